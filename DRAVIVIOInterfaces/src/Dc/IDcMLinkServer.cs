/*
 * Session-bound WCF dispatcher with an IClientCallback callback contract, so the service can call
 * the client back over the same session. Connect and the subscribe calls are request-reply and
 * return a bool, while the request and monitor calls are one-way. No operation here declares a
 * fault contract.
 */
#region Using Directives

using System.Collections.Generic;
using System.ServiceModel;
using System.Xml.Serialization;

#endregion

namespace DRAVIVIO.Interfaces.Dc
{
    /// <summary>
    /// Dispatcher service to link devices to connection servers
    /// </summary>
    [ServiceContract(
            SessionMode = SessionMode.Required,
            CallbackContract = typeof(IClientCallback))]
    public interface IDcMLinkServer
    {
        [OperationContract]
        bool Connect(int deviceId, string token);

        /// <summary>
        /// One-way, so the caller gets no reply and no fault back.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void Request(DRAVIVIO.Interfaces.Device.DeviceEventData deviceRequest);

        [OperationContract(IsOneWay = true)]
        void Requests(List<DRAVIVIO.Interfaces.Device.DeviceEventData> deviceRequests);

        [OperationContract(IsOneWay = true)]
        void MonitorRequest(int id, DRAVIVIO.Interfaces.Device.Marksman.OspControlData controlData);

        /// <summary>
        /// filterData is typed as object, and ServiceKnownType lets OspFilterData be serialized in
        /// that slot.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        [ServiceKnownType(typeof(DRAVIVIO.Interfaces.Device.Marksman.OspFilterData))]
        void MonitorFilter(int id, object filterData);

        [OperationContract]
        bool SubscribeClient(ulong id);

        [OperationContract]
        bool UnSubscribeClient(ulong id);
    }
}
