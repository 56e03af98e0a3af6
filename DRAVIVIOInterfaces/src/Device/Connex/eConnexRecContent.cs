/*
 * Flag bits for vehicle record fields; for example, timestamp plus lane gives 1 | 4 = 5.
 */
using System;

namespace DRAVIVIO.Interfaces.Device.Connex
{
    [Flags]
    public enum eConnexRecContent
    {
        none = 0,
        timestamp = 1,
        vehicleId = 2,
        lane = 4,
        direction = 8,
        length = 16,
        @class = 32,
        speed = 64,
        gap = 128
    }
}
