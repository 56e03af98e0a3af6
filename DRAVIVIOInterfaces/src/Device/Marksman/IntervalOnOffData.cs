/*
 * Holds a start and a stop DateTime, marked for both DataContract and [Serializable]
 * serialization.
 */
using System;
using System.Runtime.Serialization;

namespace DRAVIVIO.Interfaces.Device.Marksman
{
    [DataContract]
    [System.Serializable]
    public struct IntervalOnOffData
    {
        [DataMember]
        public DateTime startTime;
        [DataMember]
        public DateTime stopTime;
    }
}
