/*
 * Records one loop event as a time, a byte loop number and a byte edge-event value.
 */
using System;

namespace DRAVIVIO.Interfaces.Device.Marksman
{
    public struct LoopEdgeData
    {
        public DateTime eventTime;
        public byte loopNumber;
        public byte loopEdgeEvent;
    }
}
