/*
 * Holds column-name strings for the carpark area. They are static readonly fields on a static
 * class named Column, the same class name used in the general and Jtms namespaces, so a caller's
 * imports decide which Column it gets.
 */
namespace DRAVIVIO.Dc.Constants.Database.Carpark
{
    public static class Column
    {
        public static readonly string sDescription = "description";
        public static readonly string sCarparkId = "carparkId";
        public static readonly string sZoneId = "zoneId";
        public static readonly string sPortalId = "portalId";
        public static readonly string sUserId = "userId";
        public static readonly string sCapacity = "capacity";
        public static readonly string sResetOccupancy = "resetOccupancy";
        public static readonly string sDetectionPointId = "detectionPointId";
        /// <summary>
        /// The two direction fields map to the short values dir0 and dir1, not to text built from
        /// their field names.
        /// </summary>
        public static readonly string sDirection_0 = "dir0";
        public static readonly string sDirection_1 = "dir1";
        public static readonly string sZoneInDirection = "zoneInDirection";
        public static readonly string sDeviceId = "deviceId";
        public static readonly string sLastUpdated = "lastUpdated";
        public static readonly string sEndTime = "endTime";
        public static readonly string s = string.Empty;
    }
}
