/*
 * Describes a device group in a portal, optionally tied to one device type and one distribution
 * list by nullable ids, and carries a DravivioTimestamp alongside them.
 */
using System.Runtime.Serialization;

namespace DRAVIVIO.Interfaces.Dc
{
   [DataContractAttribute]
   public class DeviceGroupDto
   {
      [DataMemberAttribute]
      public int? deviceGroupId { get; set; }
      [DataMemberAttribute]
      public int? portalId { get; set; }
      [DataMemberAttribute]
      public string description { get; set; }
      [DataMemberAttribute]
      public int? deviceTypeId { get; set; }
      [DataMemberAttribute]
      public int? distributionListId { get; set; }
      [DataMemberAttribute]
      public DravivioTimestamp timestamp { get; set; }
   }
}
