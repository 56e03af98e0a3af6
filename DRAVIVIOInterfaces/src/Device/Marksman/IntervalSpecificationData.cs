/*
 * Holds three interval specifiers laid out in sequence, with a combiner between each neighbouring
 * pair, plus an int count named NumOfSpecifiersToUse. Every field is a DataContract member.
 */
using System.Runtime.Serialization;

namespace DRAVIVIO.Interfaces.Device.Marksman
{
    [DataContract]
    [System.Serializable]
    public struct IntervalSpecificationData
    {
        [DataMember]
        public int NumOfSpecifiersToUse;

        [DataMember]
        public eIntervalSpecifier firstSpecifier;
        [DataMember]
        public eIntervalCombiner firstCombiner;

        [DataMember]
        public eIntervalSpecifier secondSpecifier;
        [DataMember]
        public eIntervalCombiner secondCombiner;

        [DataMember]
        public eIntervalSpecifier thirdSpecifier;
    }
}
