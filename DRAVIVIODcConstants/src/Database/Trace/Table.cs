/*
 * Names the one trace table, in the PascalCase style of Jtms tables.
 */
namespace DRAVIVIO.Dc.Constants.Database.Trace
{
    public static class Table
    {
        public static readonly string sTrace = "Trace";

        public static readonly string s = string.Empty;
    }
}
