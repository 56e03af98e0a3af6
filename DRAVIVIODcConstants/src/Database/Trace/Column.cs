/*
 * Names the trace columns; each value is the field name without s and with a lower-case first
 * letter, as sTraceLevel gives traceLevel.
 */
namespace DRAVIVIO.Dc.Constants.Database.Trace
{
    public static class Column
    {
        public static readonly string sTraceDate = "traceDate";
        public static readonly string sTraceLevel = "traceLevel";
        public static readonly string sTraceClass = "traceClass";
        public static readonly string sTraceMachine = "traceMachine";
        public static readonly string sTraceMethod = "traceMethod";
        public static readonly string sTraceMessage = "traceMessage";

        public static readonly string s = string.Empty;
    }
}
