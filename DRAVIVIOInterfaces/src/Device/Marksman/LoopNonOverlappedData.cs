using System.Runtime.Serialization;

namespace DRAVIVIO.Interfaces.Device.Marksman
{
    [DataContract]
    [System.Serializable]
    public struct LoopNonOverlappedData
    {
        [DataMember]
        public bool onOff; // Mode On(TRUE) = 1 or OFF(FALSE) = 0  ..Marksman compaitablity
        /// <summary>
        /// Zero-height mode is engaged automatically when any loop's chassis height falls below
        /// chassisValue; this applies when lpOvers and lpUnders are both zero.
        /// </summary>
        [DataMember]
        public ushort chassisValue; // If the chassis height of any loop goes below this value, SCRL mode is automatically engaged needed if lpOVers = 0 and lpUnders = 0
        /// <summary>
        /// After time elapses, zero-height readings count as vehicles and normal mode returns one
        /// second later; 2000 gives three seconds in total.
        /// </summary>
        [DataMember]
        public ushort time; // Cancel time {0...65000}ms; after this time has elapsed, zero height readings are counted as vehicles, and after a further one second normal mode restored.
    }
}
