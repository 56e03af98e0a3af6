/*
 * Carries a full device record over a data contract: identity, type, portal and site links,
 * location, communication settings, connection and configuration state, and several filestore
 * references with their dates. Every value member is nullable, so a device can be sent with any
 * field unset. The class has both Serializable and DataContract, so it can go through runtime
 * serialization as well as the data contract serializer, which writes only the members marked
 * DataMember.
 */
using System;
using System.Runtime.Serialization;

namespace DRAVIVIO.Interfaces.Dc
{
   [Serializable]
   [DataContractAttribute]
   public class DeviceDto
   {
      [DataMemberAttribute]
      public int? deviceId { get; set; }
      [DataMemberAttribute]
      public string userDefinedDeviceId { get; set; }
      [DataMemberAttribute]
      public string deviceDescription { get; set; }
      [DataMemberAttribute]
      public string deviceTypeDescription { get; set; }
      [DataMemberAttribute]
      public int? portalId { get; set; }
      [DataMemberAttribute]
      public int? deviceTypeId { get; set; }
      [DataMemberAttribute]
      public string serialNumber { get; set; }
      [DataMemberAttribute]
      public string location { get; set; }
      /// <summary>
      /// Decimal rather than double, so coordinates keep their exact decimal digits through
      /// serialization.
      /// </summary>
      [DataMemberAttribute]
      public decimal? latitude { get; set; }
      [DataMemberAttribute]
      public decimal? longitude { get; set; }
      [DataMemberAttribute]
      public int? communicationsServiceId { get; set; }
      [DataMemberAttribute]
      public string ipAddress { get; set; }
      [DataMemberAttribute]
      public int? serverPort { get; set; }
      [DataMemberAttribute]
      public DateTime? lastModifiedDate { get; set; }
      [DataMemberAttribute]
      public bool? enabled { get; set; }
      [DataMemberAttribute]
      public int? configurationFilestoreId { get; set; }
      [DataMemberAttribute]
      public bool? isConnected { get; set; }
      [DataMemberAttribute]
      public bool? configurationChangedPending { get; set; }
      [DataMemberAttribute]
      public bool? dataPushAllowed { get; set; }
      [DataMemberAttribute]
      public string telephoneNumber { get; set; }
      [DataMemberAttribute]
      public int? modemId { get; set; }
      [DataMemberAttribute]
      public string parameters { get; set; }
      [DataMemberAttribute]
      public int? siteId { get; set; }
      [DataMemberAttribute]
      public string identifier { get; set; }
      /// <summary>
      /// The configuration, id and status filestore references are int? ids, not embedded
      /// FilestoreDto objects; the id and status ones each have a matching date.
      /// </summary>
      [DataMemberAttribute]
      public int? idFilestoreId { get; set; }
      [DataMemberAttribute]
      public DateTime? idDate { get; set; }
      [DataMemberAttribute]
      public int? statusFilestoreId { get; set; }
      [DataMemberAttribute]
      public DateTime? statusDate { get; set; }
      [DataMemberAttribute]
      public DateTime? lastDataActivityDate { get; set; }
      [DataMemberAttribute]
      public DravivioTimestamp timestamp { get; set; }
   }
}
