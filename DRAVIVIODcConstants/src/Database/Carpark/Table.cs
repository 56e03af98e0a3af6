/*
 * Names the single carpark table; its value is camelCase, unlike the PascalCase Jtms and Trace
 * table names.
 */
namespace DRAVIVIO.Dc.Constants.Database.Carpark
{
    public static class Table
    {
        public static readonly string sDirectionCount = "directionCount";

        public static readonly string s = string.Empty;
    }
}
