/*
 * Pairs a nullable device type id with its text description for data contract serialization.
 */
using System;
using System.Runtime.Serialization;

namespace DRAVIVIO.Interfaces.Dc
{
   [DataContractAttribute]
   public class DeviceTypeDto
   {
      [DataMemberAttribute]
      public int? deviceTypeId { get; set; }
      [DataMemberAttribute]
      public String description { get; set; }
   }
}
