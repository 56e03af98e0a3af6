using System.Runtime.Serialization;

namespace DRAVIVIO.Interfaces.Dc
{
    /// <summary>
    /// Data for configuring a modem batch
    /// </summary>
    [DataContract]
    public struct ModemBatch
    {
        /// <summary>
        /// ModemBatchId for modems with 2 below and less ModemBatchId 1
        /// </summary>
        [DataMember]
        public int batchId;

        /// <summary>
        /// Name of the modem the configuration is running on
        /// </summary>
        [DataMember]
        public string modemName;

        /// <summary>
        /// Minute offset from the beginning of the day to start this batch
        /// </summary>
        [DataMember]
        public int startMinute;

        /// <summary>
        /// ScheduleTypeId for when in the batch sequence this configuration group occurs
        /// </summary>
        [DataMember]
        public int scheduleTypeId;

        /// <summary>
        /// Names of devices to be configured during this modem batch
        /// </summary>
        [DataMember]
        public string deviceIdList;

        /// <summary>
        /// Flags to indicate which function should take place in the batch
        /// </summary>
        [DataMember]
        public eScheduleFlags flags;
    }
}
