/*
 * Describes one detection by id and type strings, together with its start, reference and end
 * times.
 */
using System;

namespace DRAVIVIO.Interfaces.Device.Marksman
{
    [Serializable]
    public struct M830DetectionData
    {
        public string id;

        public string type;

        public DateTime startTime;

        public DateTime refTime;

        public DateTime endTime;
    }
}
