using System;
using DRAVIVIO.Interfaces.Device.Marksman;

namespace DRAVIVIO.Interfaces.Dc.Internal
{
    /// <summary>
    /// Struct containing vehicle header information
    /// </summary>
    public struct DravivioVehicleHeader
    {
        /// <summary>
        /// alg3 is null unless the header carried M665 algorithm 3 parameters.
        /// </summary>
        public M665Alg3Params? alg3;
        public DateTime time;
    }
}
