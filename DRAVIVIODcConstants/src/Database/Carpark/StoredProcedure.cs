/*
 * Names the carpark stored procedures; each value here is its field name with the leading s
 * replaced by sp, so sReadCarparksByPortalId gives spReadCarparksByPortalId.
 */
namespace DRAVIVIO.Dc.Constants.Database.Carpark
{
    public static class StoredProcedure
    {
        public static readonly string sReadCarparksByPortalId = "spReadCarparksByPortalId";

        public static readonly string sReadVehicleCountByCarparkId = "spReadVehicleCountByCarparkId";

        public static readonly string sReadDetectionPointCountsByDeviceId = "spReadDetectionPointCountsByDeviceId";
        public static readonly string sUpdateDetectionPointCountsByDeviceId = "spUpdateDetectionPointCountsByDeviceId";
        public static readonly string s = string.Empty;
    }
}
