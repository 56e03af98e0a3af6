using System.Runtime.Serialization;

namespace DRAVIVIO.Interfaces.Device.Marksman
{
    [DataContract]
    [System.Serializable]
    public struct LoopStraddleData
    {
        [DataMember]
        public bool onOff; // Mode On(TRUE) = 1 or OFF(FALSE) = 0  ..Marksman compaitablity
        [DataMember]
        public bool IgnoreDirection; // If FALSE then reverse stradlles are corrected, if TRUE then average speed is used {0..3}
        [DataMember]
        public ushort time; // Straddle time {1...2000}ms; indicates when the vehicle has straddled the next lower loop
        /// <summary>
        /// length is in millimetres, from 150 to 3000; a longer vehicle is treated as not
        /// straddling the lower loop.
        /// </summary>
        [DataMember]
        public ushort length; // Straddle length {150...3000}; indicates the lower loop has not been straddled if vehicle length exceeds this value (mm)
        /// <summary>
        /// maxChassisPercentage is applied only when above zero, up to 100.
        /// </summary>
        [DataMember]
        public ushort maxChassisPercentage; // Straddle Chassis % Only if above 0 {0...100}%
    }
}
