/*
 * Holds an M665's identity and link settings: Id and Location, modem strings, and three IP and
 * port pairs. The addresses are kept as strings beside ushort ports, so they reach callers
 * unparsed, unlike the IPAddress fields in ModemData.
 */
using System.Runtime.Serialization;

namespace DRAVIVIO.Interfaces.Device.Marksman
{
    [DataContract]
    [System.Serializable]
    public struct M665CommunicationsData
    {
        [DataMember]
        public ushort Id; // In Range 4 to 29999

        [DataMember]
        public string Location;

        [DataMember]
        public string modemDialString;

        [DataMember]
        public string instationIp;

        [DataMember]
        public ushort instationPort;

        [DataMember]
        public string tmuInitialIp;

        [DataMember]
        public ushort tmuInitialPort;

        [DataMember]
        public string tmuEtIp;

        [DataMember]
        public ushort tmuEtPort;

        [DataMember]
        public string modemIntString;

        [DataMember]
        public string modemSetupString;

        /// <summary>
        /// Uses the same byte type as IDeviceConfiguration.wideDriftThreshold.
        /// </summary>
        [DataMember]
        public byte wideDriftThres; // Only if capability of the outstation and in range {1 .. 127}
    }
}
