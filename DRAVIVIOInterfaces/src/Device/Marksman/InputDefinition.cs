using System.Collections.Generic;

namespace DRAVIVIO.Interfaces.Device.Marksman
{
    public struct InputDefinition
    {
        public List<eUsage> Usage;

        public eSwitchSensorType SensorType;

        /// <summary>
        /// LoopMap is read only for presence loop sensors and holds one entry per output, 0 to 15,
        /// so it has 16 entries.
        /// </summary>
        public List<byte> LoopMap; // Only needed if sensorType == ePRESENCE_LOOP Is loop map for outputs 0 to 15.
    }
}
