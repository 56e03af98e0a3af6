using System.Collections.Generic;

namespace DRAVIVIO.Interfaces.Device.Marksman
{
    [System.Serializable]
    public struct M665StatusData
    {
        public bool normalMode;

        public bool crcPassed;

        public bool watchdogReset;

        public bool mainsFailed;

        public bool batteryLow;

        public bool chargerFailed;

        /// <summary>
        /// One flag per loop.
        /// </summary>
        public List<bool> loopStatus;

        public byte batteryVoltage;

        // main, comms and loop card versions are used to
        // determine machine type, id settings and comms FW version
        public SoftwareVersionData cpuCardVersion;

        public SoftwareVersionData commsCardVersion;

        public SoftwareVersionData loopCardVersion;

        public byte exceptionCode;

        /// <summary>
        /// The CRC lies within 1 to 65000, so zero never matches a valid configuration.
        /// </summary>
        public ushort configurationCrc; // Configuration Crc to store a unique configuration crc {1 .. 65000}
    }
}
