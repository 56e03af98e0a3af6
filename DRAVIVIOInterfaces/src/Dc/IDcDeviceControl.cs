#region Using Directives

using System.ServiceModel;

#endregion

namespace DRAVIVIO.Interfaces.Dc
{
    /// <summary>
    /// These calls only send requests to the device. A true result means the request was sent, not
    /// that the device answered.
    /// </summary>
    [ServiceContract]
    public interface IDcDeviceControl
    {
        /// <summary> Requests a device status update </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <param name="deviceId"> Device identifier </param>
        /// <returns> Returns true if the request has been sent </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        bool RequestDeviceStatusUpdate(int contextId, int deviceId);

        /// <summary> Requests a device configuration </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <param name="deviceId"> Device identifier </param>
        /// <returns> Returns true if the request has been sent </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        bool RequestDeviceConfiguration(int contextId, int deviceId);

        /// <summary> Sends a device configuration </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <param name="deviceId"> Device identifier </param>
        /// <param name="configurationFilestoreId"> Filestore identifier </param>
        /// <returns> Returns true if the request has been sent </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        bool SendDeviceConfiguration(int contextId, int deviceId, int configurationFilestoreId);
    }
}
