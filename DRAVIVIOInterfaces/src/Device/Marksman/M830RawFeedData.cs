/*
 * Wraps one outstation record: its id, start time, Int32 duration, status string and its list of
 * M830DetectionData entries.
 */
using System;
using System.Collections.Generic;

namespace DRAVIVIO.Interfaces.Device.Marksman
{
    [Serializable]
    public struct M830RawFeedData
    {
        public string outstationId;

        public DateTime recordStartTime;

        public Int32 recordDuration;

        public string status;

        public List<M830DetectionData> detections;
    }
}
