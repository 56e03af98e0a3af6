/*
 * Serializes one datastore record that ties a device and a data type to a start/end time span and
 * a filestore id; every member is nullable, so any can travel unset.
 */
using System;
using System.Runtime.Serialization;

namespace DRAVIVIO.Interfaces.Dc
{
   [DataContractAttribute]
   public class DatastoreDto
   {
      [DataMemberAttribute]
      public int? datastoreId { get; set; }
      [DataMemberAttribute]
      public int? deviceId { get; set; }
      [DataMemberAttribute]
      public DateTime? dataStartTime { get; set; }
      [DataMemberAttribute]
      public DateTime? dataEndTime { get; set; }
      [DataMemberAttribute]
      public int? dataTypeId { get; set; }
      [DataMemberAttribute]
      public int? filestoreId { get; set; }           
   }
}
