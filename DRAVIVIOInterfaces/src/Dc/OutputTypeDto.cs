/*
 * Pairs a nullable output type id with its description for data contract serialization.
 */
using System;
using System.Runtime.Serialization;

namespace DRAVIVIO.Interfaces.Dc
{
   [DataContractAttribute]
   public class OutputTypeDto
   {
      [DataMemberAttribute]
      public int? outputTypeId { get; set; }
      [DataMemberAttribute]
      public String description { get; set; }
   }
}
