/*
 * Carries a distribution list owned by a portal, with a description, a nullable disabled flag and
 * a DravivioTimestamp, all exposed to the data contract serializer.
 */
using System.Runtime.Serialization;

namespace DRAVIVIO.Interfaces.Dc
{
   [DataContractAttribute]
   public class DistributionListDto
   {
      [DataMemberAttribute]
      public int? distributionListId { get; set; }
      [DataMemberAttribute]
      public string description { get; set; }
      [DataMemberAttribute]
      public int? portalId { get; set; }
      [DataMemberAttribute]
      public bool? isDisabled { get; set; }
      [DataMemberAttribute]
      public DravivioTimestamp timestamp { get; set; }
   }
}
