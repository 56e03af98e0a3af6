/*
 * Describes one loop position: whether a loop is present, its site and lane numbers, and its
 * direction. M665DeviceConfigData.loopConfiguration holds a list of these.
 */
using System.Runtime.Serialization;

namespace DRAVIVIO.Interfaces.Device.Marksman
{
    [DataContract]
    [System.Serializable]
    public struct M665LoopInstance
    {
        [DataMember]
        public bool loopPresent;

        [DataMember]
        public byte siteNumber;

        [DataMember]
        public byte laneNumber;

        [DataMember]
        public bool upstreamLoop; // True is upstream, false is downstream
    }
}
