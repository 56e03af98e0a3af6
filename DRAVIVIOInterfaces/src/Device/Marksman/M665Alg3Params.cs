using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DRAVIVIO.Interfaces.Device.Marksman
{
    [DataContract]
    [System.Serializable]
    public struct M665Alg3Params
    {
        [DataMember]
        public e665Statistics statisticsSelection; // 665 Only has six options, no B&M

        [DataMember]
        public eResolutionType timeResolution;

        [DataMember]
        public eResolutionType speedResolution;

        /// <summary>
        /// lengthResolution is in metres, not millimetres.
        /// </summary>
        [DataMember]
        public eResolutionType lengthResolution; // In Meters not mM

        [DataMember]
        public eResolutionType gapHeadwayResolution;

        [DataMember]
        public int reportingInterval;

        [DataMember]
        public int reportingOffset;

        [DataMember]
        public bool omitZeroData;

        /// <summary>
        /// slackPeriod is only read when useSlackPeriod is true.
        /// </summary>
        [DataMember]
        public bool useSlackPeriod;  // If True then Slack Period is required in device.M665.alg3.commsData.slackPeriod

        [DataMember]
        public SlackPeriodData slackPeriod;

        [DataMember]
        public eClassSchemeType classScheme; //The other schemes are NOT IMPLEMENTED IN 665!

        /// <summary>
        /// Lengths run from 0 to 65529 mm in ascending order, one per class; unused classes must be
        /// set to zero. Not needed for UK_61.
        /// </summary>
        [DataMember]
        public List<ushort> lengthBins;  // Not required if classScheme is UK_61; Else length for each class {0 .. 65529}mm in ascending order required. Lengths not used for a class must be set to zero.

        /// <summary>
        /// The lineGeneration value determines how and if multiple loop faults
        /// will have their data combined into an overall single set of traffic data
        /// </summary>
        [DataMember]
        public byte laneGeneration;

        [DataMember]
        public e665ReverseDirectionVehicles reverseDirectionVehicles;
    }
}
