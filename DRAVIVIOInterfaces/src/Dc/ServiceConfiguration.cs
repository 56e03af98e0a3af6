using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DRAVIVIO.Interfaces.Dc
{
    /// <summary>
    /// Data for configuring a service
    /// </summary>
    [DataContract]
    public struct ServiceConfiguration
    {
        /// <summary>
        /// Name of the service
        /// </summary>
        [DataMember]
        public string description;

        /// <summary>
        /// Retry communications count
        /// </summary>
        [DataMember]
        public int retryCount;

        /// <summary>
        /// Communications timeout in milliseconds
        /// </summary>
        [DataMember]
        public int timeoutPeriod;

        /// <summary>
        /// Time between infrastructure heartbeats in seconds
        /// </summary>
        [DataMember]
        public int heartbeatPeriod;

        /// <summary>
        /// Time after which service connection is assumed dead without further communication in seconds
        /// </summary>
        [DataMember]
        public int lostConnectionPeriod;

        /// <summary>
        /// A reference to the enum of service types a service uses
        /// </summary>
        [DataMember]
        public int serviceTypeId;

        /// <summary>
        /// Flag to test enable/disable the device
        /// </summary>
        [DataMember]
        public bool enabled;

        /// <summary>
        /// Devices which should be written
        /// </summary>
        [DataMember]
        public Dictionary<int, ServiceDeviceConfiguration> device;
    }

    /// <summary>
    /// Data for configuring a service device
    /// </summary>
    [DataContract]
    public struct ServiceDeviceConfiguration
    {
        /// <summary>
        /// Reference key of the device in the database
        /// </summary>
        [DataMember]
        public int deviceId;

        /// <summary>
        /// Device type code on the instation
        /// </summary>
        [DataMember]
        public int deviceType;

        /// <summary>
        /// Serial number of the device to be written
        /// </summary>
        [DataMember]
        public string serialNumber;

        /// <summary>
        /// Description of the device
        /// </summary>
        [DataMember]
        public string description;

        /// <summary>
        /// Connections port number
        /// </summary>
        [DataMember]
        public int serverPort;

        /// <summary>
        /// Flag to allow pushing data for this device
        /// </summary>
        [DataMember]
        public bool dataPushAllowed;

        /// <summary>
        /// Telephone number of the outstation
        /// </summary>
        [DataMember]
        public string telephoneNumber;

        /// <summary>
        /// Flag to test enable/disable the device
        /// </summary>
        [DataMember]
        public bool enabled;

        /// <summary>
        /// An identifier for the device, used in ctn implementations
        /// </summary>
        [DataMember]
        public string identifier;
    }
}
