using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DRAVIVIO.Interfaces.Device.Marksman
{
    [DataContract]
    [System.Serializable]
    public struct M665DeviceConfigData
    {
        [DataMember]
        public byte numberOfSites; // Range is {1 .. 10}

        [DataMember]
        public byte maxAbsenceTime; // Range is {0 .. 25}, Zero equals 10000 
       
        /// <summary>
        /// For single site devices only. For multi-sites devices loop sapcing is assigned in the siteParams.
        /// The list order determines the loop address order.
        /// There is currently no validation performed on how the loops are addressed.
        /// </summary>
        [DataMember]
        public List<M665LoopInstance> loopConfiguration;

        [DataMember]
        public List<M665SiteParam> siteParams; // the list length MUST match numberOfSites

        [DataMember]
        public M665Alg3Params alg3Params;

        /// <summary>
        /// Matches the configuration CRC reported in status data, so a change of settings shows as
        /// a change of this value.
        /// </summary>
        [DataMember]
        public ushort configurationCrc; // As used in status data
    }
}
