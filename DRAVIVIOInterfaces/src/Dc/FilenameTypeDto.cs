/*
 * Pairs a nullable filename type id with its description for serialization.
 */
using System.Runtime.Serialization;

namespace DRAVIVIO.Interfaces.Dc
{
   [DataContractAttribute]
   public class FilenameTypeDto
   {
      [DataMemberAttribute]
      public int? filenameTypeId { get; set; }
      [DataMemberAttribute]
      public string description { get; set; }
   }
}
