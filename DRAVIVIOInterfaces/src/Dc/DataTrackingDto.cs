/*
 * Carries a data tracking record for a device and data type, with the type description copied in
 * as text and three nullable dates: dataStart plus a separate startDate/endDate pair.
 */
using System;
using System.Runtime.Serialization;

namespace DRAVIVIO.Interfaces.Dc
{
   [DataContractAttribute]
   public class DataTrackingDto
   {
      [DataMemberAttribute]
      public int? dataTrackingId { get; set; }
      [DataMemberAttribute]
      public int? deviceId { get; set; }
      [DataMemberAttribute]
      public int? dataTypeId { get; set; }
      [DataMemberAttribute]
      public string dataTypeDescription { get; set; }
      [DataMemberAttribute]
      public DateTime? dataStart { get; set; }
      [DataMemberAttribute]
      public DateTime? startDate { get; set; }
      [DataMemberAttribute]
      public DateTime? endDate { get; set; }
   }
}
