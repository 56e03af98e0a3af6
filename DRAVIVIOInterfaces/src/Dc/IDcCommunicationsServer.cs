/*
 * Contract for a communications server that handles per-device requests and configuration change
 * notices. Unlike the Dc contracts shown, its operations declare no fault contract.
 */
using System.ServiceModel;
using DRAVIVIO.Interfaces.Device.Marksman;

namespace DRAVIVIO.Interfaces.Dc
{
    [ServiceContract]
    public interface IDcCommunicationsServer
    {
        /// <summary>
        /// The ServiceKnownType attributes list the runtime types the serializer will accept in the
        /// object data parameter, so a payload type that is not listed cannot be sent through
        /// Request.
        /// </summary>
        [OperationContract]
        [ServiceKnownType(typeof(M665ConfigData))]
        [ServiceKnownType(typeof(UploadData))]
        [ServiceKnownType(typeof(IvdRequestData))]
        [ServiceKnownType(typeof(System.Collections.Generic.List<bool>))]
        [ServiceKnownType(typeof(RetrieveRequestData))]
        [ServiceKnownType(typeof(OspControlData))]
        void Request(int deviceId, eRequestType type, object data);

        [OperationContract]
        void DeviceConfigChanged(int deviceId);

        [OperationContract]
        void ServerConfigChanged();

        [OperationContract]
        bool DeviceStatus(int deviceId);
    }
}
