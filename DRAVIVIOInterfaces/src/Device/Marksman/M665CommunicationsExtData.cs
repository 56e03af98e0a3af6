/*
 * Holds extra M665 link settings: SIM, login and modem strings, a power-saving flag, a resend
 * count and a timeout, all as DataContract members.
 */
using System.Runtime.Serialization;

namespace DRAVIVIO.Interfaces.Device.Marksman
{
    [DataContract]
    [System.Serializable]
    public struct M665CommunicationsExtData
    {
        // Advanced communications Compaitablity with Marksman extended configurations

        [DataMember]
        public string simPinString;

        [DataMember]
        public string username;

        [DataMember]
        public string password;

        [DataMember]
        public string baudRateString;

        /// <summary>
        /// The baud rate is stored both as baudRateString and as this int. Nothing in the struct
        /// keeps the two in step.
        /// </summary>
        [DataMember]
        public int baudRate;

        [DataMember]
        public string modemRegString;

        [DataMember]
        public bool powerSaving;

        [DataMember]
        public string modemPdpContext;

        [DataMember]
        public byte resends;

        [DataMember]
        public byte timeout;
    }
}
