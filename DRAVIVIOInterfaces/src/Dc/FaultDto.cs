/*
 * Serializes one fault: its type id and description, free-text additional info, the fault date and
 * nullable links to a data tracking record, a device and a portal.
 */
using System;
using System.Runtime.Serialization;

namespace DRAVIVIO.Interfaces.Dc
{
   [DataContractAttribute]
   public class FaultDto
   {
      [DataMemberAttribute]
      public int? faultId { get; set; }
      [DataMemberAttribute]
      public int? faultTypeId { get; set; }
      [DataMemberAttribute]
      public string additionalInfo { get; set; }
      [DataMemberAttribute]
      public DateTime? faultDate { get; set; }
      [DataMemberAttribute]
      public int? dataTrackingId { get; set; }
      [DataMemberAttribute]
      public int? deviceId { get; set; }
      [DataMemberAttribute]
      public int? portalId { get; set; }
      /// <summary>
      /// Separate from faultDate; startDate and endDate are carried as two independent nullable
      /// values.
      /// </summary>
      [DataMemberAttribute]
      public DateTime? startDate { get; set; }
      [DataMemberAttribute]
      public DateTime? endDate { get; set; }
      [DataMemberAttribute]
      public string faultTypeDescription { get; set; }
   }
}
