using System;

namespace DRAVIVIO.Interfaces.Dc.Internal
{
    /// <summary>
    /// Struct for data retrieved from a device
    /// </summary>
    public struct DravivioIntervalData
    {
        /// <summary>
        /// startDate and endDate bound the period the counts in data cover. Both array dimensions
        /// are used when the interval is split in two dimensions.
        /// </summary>
        public DateTime startDate;  // Start date of the data in one or both dimensions
        public DateTime endDate;    // End date of the data in one or both dimensions
        public int channel; // Which channel of data this is
        public int[,] data; //! Binary data retrieved from the device
    }
}
