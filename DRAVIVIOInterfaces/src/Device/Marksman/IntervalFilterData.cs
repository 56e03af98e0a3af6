using System.Runtime.Serialization;

namespace DRAVIVIO.Interfaces.Device.Marksman
{
    [DataContract]
    [System.Serializable]
    public struct IntervalFilterData
    {
        [DataMember]
        public eFilterType filterType;

        [DataMember]
        public eComparison comparator;

        /// <summary>
        /// The unit of value follows filterType: millimetres for a length filter, km/h for a speed
        /// filter, with 65529 as the upper limit in both.
        /// </summary>
        [DataMember]
        public ushort value; // {0...65529}mm for length filter or {0...65529}kmh for speed filter
    }
}
