using System.ServiceModel;

namespace DRAVIVIO.Interfaces.Dc
{
    /// <summary>
    /// Struct for plug-in returning results
    /// </summary>
    public struct PlugInReturn
    {
        /// <summary>
        /// progressPercent goes with the progress result code. With the other codes the result and
        /// resultMessage carry the outcome.
        /// </summary>
        public ePlugInResult result;
        public string resultMessage;
        public object clientRef;
        public int progressPercent;
    }
}
