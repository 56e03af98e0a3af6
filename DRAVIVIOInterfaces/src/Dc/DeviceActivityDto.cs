/*
 * Serializes one device activity entry: data type id and description, device and filestore ids and
 * the activity date, all nullable so a partial entry can be sent.
 */
using System;
using System.Runtime.Serialization;

namespace DRAVIVIO.Interfaces.Dc
{
   [DataContractAttribute]
   public class DeviceActivityDto
   {
      [DataMemberAttribute]
      public int? deviceActivityId { get; set; }
      [DataMemberAttribute]
      public int? dataTypeId { get; set; }
      [DataMemberAttribute]
      public int? deviceId { get; set; }
      [DataMemberAttribute]
      public int? filestoreId { get; set; }
      [DataMemberAttribute]
      public DateTime? activityDate { get; set; }
      [DataMemberAttribute]
      public string  dataTypeDescription { get; set; }
   }
}
