/*
 * Links an object id to a fault type and its fault category, each given as an id plus a
 * description, with a nullable latency in minutes for that pairing.
 */
using System.Runtime.Serialization;

namespace DRAVIVIO.Interfaces.Dc
{
   [DataContractAttribute]
   public class FaultMatrixDto
   {
      [DataMemberAttribute]
      public int? objectId { get; set; }
      [DataMemberAttribute]
      public int? faultTypeId { get; set; }
      [DataMemberAttribute]
      public string faultTypeDescription { get; set; }
      [DataMemberAttribute]
      public int? latencyMinutes { get; set; }
      [DataMemberAttribute]
      public int? faultCategoryId { get; set; }
      [DataMemberAttribute]
      public string faultCategoryDescription { get; set; }
   }
}
