using DRAVIVIO.Interfaces;

namespace DRAVIVIO
{
    /// <summary>
    /// ITrace that writes each message through System.Diagnostics.Trace, with the level as the
    /// category.
    /// </summary>
    public class DravivioTrace : ITrace
    {
        public void Trace(fTraceLevel level, string message)
        {
            System.Diagnostics.Trace.WriteLine(message, level.ToString());
        }

        public void TraceComms(fTraceLevel level, string className, string methodName, string message)
        {
            Trace(level, string.Format("{0}.{1}: {2}", className, methodName, message));
        }

        public void TraceParams(fTraceLevel level, params object[] parameters)
        {
            Trace(level, string.Join(", ", parameters));
        }
    }
}
