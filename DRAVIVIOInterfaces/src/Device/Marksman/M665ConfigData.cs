/*
 * Bundles the four M665 configuration blocks into one DataContract struct with the same types as
 * IM665Configuration's properties, so a whole configuration serializes as one value.
 */
using System.Runtime.Serialization;

namespace DRAVIVIO.Interfaces.Device.Marksman
{
    [DataContract]
    [System.Serializable]
    public struct M665ConfigData
    {
        [DataMember]
        public M665CommunicationsData communicationsData;

        [DataMember]
        public M665CommunicationsExtData communicationsExtData;

        [DataMember]
        public M665DeviceConfigData deviceConfigData;

        [DataMember]
        public M665LoopParamsData loopParamsData;
    }
}
