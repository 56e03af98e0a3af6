using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DRAVIVIO.Interfaces.Device.Marksman
{
    [DataContract]
    [System.Serializable]
    public struct M665LoopParamsData
    {
        [DataMember]
        public byte lpMode;  // eLoopMode

        [DataMember]
        public ushort lpUnders; // ushort

        [DataMember]
        public ushort lpOvers; // ushort

        [DataMember]
        public ushort lpHold; // Not used in V -> I or V -> V switching rate mode

        [DataMember]
        public byte lpScan;

        [DataMember]
        public byte lpCalc; // eLoopCalculation

        /// <summary>
        /// Four copies of these values are made, one for each unit type.
        /// </summary>
        [DataMember]
        public List<byte> lpCycles; // Four copies of these values will be created - one for each unit type

        [DataMember]
        public List<byte> lpThres;

        [DataMember]
        public LoopFrequencyData lpFreq; // Turns up to 3 cards on - AFE_301 SensorType Loops and also (sQuanta75 if GS_201S)

        /// <summary>
        /// lpFaultMode must be within 0 to 2.
        /// </summary>
        [DataMember]
        public byte lpFaultMode; // Value must be between zero and two inclusive

        /// <summary>
        /// Zero disables it; with lpFaultMode at 1 the value must be within 1000 and 65000 ms.
        /// </summary>
        [DataMember]
        public ushort lpFaultTime; // Set to zero to disable.Value must be between 1000 and 65000 inclusive if lpFaultMode is 1

        [DataMember]
        public LoopNonOverlappedData lpNonOverlap; 

        [DataMember]
        public LoopStraddleData lpStraddle;

        [DataMember]
        public List<byte> lpDiv; // Set to zero to disable.Value must be between one and 100 inclusive if  lpFaultMode is 1

        /// <summary>
        /// lpAdj only applies when bit 4 of lpMode is set.
        /// </summary>
        [DataMember]
        public List<sbyte> lpAdj; // Loop sensitivity specific to a loop on 54-63. Lpmode bit 4 must be SET

        [DataMember]
        public byte chVeryLow;  // This may also restrict the values of usrChVeryLow, chVeryLowLimit

        [DataMember]
        public byte chMedium;

        [DataMember]
        public byte chHigh;

        [DataMember]
        public eChassisHeightCalculationMethod chCalc; // Set to one to calculate user values from chVeryLow and chHigh, unsing same distribution as defaults

        /// <summary>
        /// With chCalc at 1, these values derive from chVeryLow and chHigh and should not be set
        /// directly.
        /// </summary>
        [DataMember]
        public List<ushort> chUsrAvLow; // Very low height used to cancel loops showing no vehicle present for every loop. if chCalc = 1 then these values are dependant on chVeryLow Value
    }
}
