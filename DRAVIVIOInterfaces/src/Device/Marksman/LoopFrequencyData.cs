using System.Runtime.Serialization;

namespace DRAVIVIO.Interfaces.Device.Marksman
{
    [DataContract]
    [System.Serializable]
    public struct LoopFrequencyData
    {
        /// <summary>
        /// Zero on engine1 or engine2 leaves the normal setting; other values select a card
        /// frequency within 0 to 15.
        /// </summary>
        [DataMember]
        public byte engine1; // Normally zero on {0..15}, sQuanta if AFE_301 and also (sQuanta75 if GS_201S)
        [DataMember]
        public byte engine2; // Normally zero on {0..15}, (sQuanta75 if GS_201S)
        [DataMember]
        public byte engine3; // Currently Not available
    }
}
