/*
 * Describes one stored file: the full path it is kept under, the filename and path it had
 * originally, its creation date, and nullable archived and compressed flags.
 */
using System;
using System.Runtime.Serialization;

namespace DRAVIVIO.Interfaces.Dc
{
   [DataContractAttribute]
   public class FilestoreDto
   {
      [DataMemberAttribute]
      public int? filestoreId { get; set; }
      [DataMemberAttribute]
      public string fullPath { get; set; }
      [DataMemberAttribute]
      public string originalFilename { get; set; }
      [DataMemberAttribute]
      public string originalFilepath { get; set; }
      [DataMemberAttribute]
      public DateTime? createdDate { get; set; }
      [DataMemberAttribute]
      public bool? archived { get; set; }
      [DataMemberAttribute]
      public bool? compressed { get; set; }
   }
}
