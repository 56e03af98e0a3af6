/*
 * Holds one vehicle record: an unsigned vehicle number, a time, and lane, direction, gap, speed,
 * length and class as plain integers.
 */
using System;

namespace DRAVIVIO.Interfaces.Device.Connex
{
    public struct ConnexOspData
    {
        public uint vehicle { get; set; }
        public DateTime time { get; set; }
        public int lane { get; set; }
        public int direction { get; set; }
        public int gap { get; set; }
        public int speed { get; set; }
        public int length { get; set; }
        public int vehicleClass { get; set; }
    }
}
