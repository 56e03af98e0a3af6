/*
 * Names the one trace procedure, spCreateTrace, following the sp-prefix rule.
 */
namespace DRAVIVIO.Dc.Constants.Database.Trace
{
    public static class StoredProcedure
    {
        public static readonly string sCreateTrace = "spCreateTrace";

        public static readonly string s = string.Empty;
    }
}
