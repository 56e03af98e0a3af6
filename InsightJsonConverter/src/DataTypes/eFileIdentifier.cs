/*
 * Gives nine file identifiers fixed integer values running from 1 to 9.
 */
namespace InsightJsonConverter.DataTypes
{
    internal enum eFileIdentifier
    {
        HisBin = 1,
        HisVbv = 2,
        RealTimeVbv = 3,
        RealTimeStatistical = 4,
        IVD = 5,
        HisId = 6,
        RealTimeId = 7,
        HisAnpr = 8,
        RealTimeAnpr = 9,
    }
}
