using System.Collections.Generic;
using System.ServiceModel;

namespace DRAVIVIO.Interfaces.Dc
{
    /// <summary>
    /// Diagnostics service, allowing products to exchange lifecycle log diagnostics
    /// </summary>
    [ServiceContract]
    public interface IDcServerTracing
    {
        /// <summary>
        /// Enables tracing for the listed devices.
        /// </summary>
        [OperationContract]
        bool Enable(List<int> deviceIds);

        /// <summary>
        /// Disable takes no arguments.
        /// </summary>
        [OperationContract]
        bool Disable();
    }
}
