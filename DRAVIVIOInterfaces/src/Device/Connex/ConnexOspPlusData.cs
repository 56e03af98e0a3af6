/*
 * Holds one sensor event: a double time tag, a lane, a sensor designation, an on flag and a peak
 * value, marked Serializable.
 */
using System;

namespace DRAVIVIO.Interfaces.Device.Connex
{
    [Serializable]
    public struct ConnexOspPlusData
    {
        public Double timeTag { get; set; }
        public int lane { get; set; }
        public eSensorDesignation sensor { get; set; }
        public bool on { get; set; }
        public int peak { get; set; }
    }
}
