/*
 * Pairs a timestamp with an int count and is marked [Serializable].
 */
using System;

namespace DRAVIVIO.Interfaces.Device.Marksman
{
    [Serializable]
    public struct M210CountData
    {
        public DateTime time;

        public int count;
    }
}
