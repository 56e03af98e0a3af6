/*
 * Defines the serialized activity summary: two nullable last-activity dates, two 24-hour counters
 * and a list of connection/disconnection count pairs held in a small struct.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DRAVIVIO.Interfaces.Dc
{
   [DataContractAttribute]
   public class ActivitySummaryDto
   {
      [DataMember]
      public DateTime? lastDeviceControlActivityDate { get; set; }
      [DataMember]
      public DateTime? lastDataActivityDate { get; set; }
      [DataMember]
      public int last24HourConnections { get; set; }
      [DataMember]
      public int last24HoursDisconnections { get; set; }
      [DataMember]
      public List <ActivitySummaryCounts > counts { get; set; }
   }

   /// <summary>
   /// A value type with no contract attributes, so list entries are copied on read and a default
   /// entry has both counts at zero.
   /// </summary>
   public struct ActivitySummaryCounts
   {
      public int connectionCount { get; set; }
      public int disconnectionCount { get; set; }
   }
}
