using System.Collections.Generic;
using System.ServiceModel;

namespace DRAVIVIO.Interfaces.Dc
{
    /// <summary>
    /// Struct to create data to send to plug-in
    /// </summary>
    public struct PlugInData
    {
        /// <summary>
        /// Named inputs for the plug-in. PlugInReturn has a clientRef of the same type, so a caller
        /// can pair each result with the request it made.
        /// </summary>
        public Dictionary<string, object> parameters;
        public object clientRef;
    }
}
