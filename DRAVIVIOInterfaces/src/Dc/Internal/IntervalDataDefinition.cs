namespace DRAVIVIO.Interfaces.Dc.Internal
{
    /// <summary>
    /// Scheme for the device to use in partitioning data
    /// </summary>
    public enum eIntervalBaseSpecifier
    {
        /// <summary>
        /// These are fixed codes used by the device, so do not renumber them.
        /// </summary>
        CNT = 0,
        SPD = 1,
        LEN = 2,
        CLS = 3,
        DRN = 4,
        SDS = 5,
    }
    /// <summary>
    /// Leaving dimensionB null gives a one-dimensional table, and binsB is then not needed. Each
    /// bins array includes its end marker, so three real bins take four entries.
    /// </summary>
    public struct IntervalDataDefinition
    {
        public eIntervalBaseSpecifier dimensionA;
        public eIntervalBaseSpecifier? dimensionB;
        public int[] binsA; //< vehicle count bins (must end with 0xFFFF to indicate last bin)
        public int[] binsB; //< speed/classification/length bins (must end with 0xFFFF to indicate last bin)
    }
}
