/*
 * Holds one site's loop spacing, loop length and lane count as bytes;
 * M665DeviceConfigData.siteParams lists these per site.
 */
using System.Runtime.Serialization;

namespace DRAVIVIO.Interfaces.Device.Marksman
{
    [DataContract]
    [System.Serializable]
    public struct M665SiteParam
    {
        [DataMember]
        public byte loopSpacing;

        [DataMember]
        public byte loopLength;

        [DataMember]
        public byte numberOfLanes;
    }
}
