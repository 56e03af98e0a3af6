/*
 * Records the outcome of a request to one device and turns its request type and status into
 * readable text through two fixed lookup tables.
 */
using DRAVIVIO.Interfaces.Dc;
using System;
using System.Collections.Generic;

namespace DRAVIVIO.Interfaces.Insight
{
    [Serializable]
    public struct RequestStatusMsg
    {
        /// <summary>
        /// Any request type missing from this table reads as "unknown action" in RequestName.
        /// </summary>
        private static readonly Dictionary<eRequestType, string> requestNames = new Dictionary<eRequestType, string>()
        {
            { eRequestType.data, "data"},
            { eRequestType.grtAlertStatus, "alert status"},
            { eRequestType.grtConfiurationParams, "get/set config"},
            { eRequestType.grtDiagnosticsData, "diagnostics"},
            { eRequestType.grtFirmware, "upload firmware"},
            { eRequestType.grtIvdControl, "ivd control"},
            { eRequestType.grtIvdRequest, "ivd request"},
            { eRequestType.grtValidationData, "validate"},
            { eRequestType.initialise, "initialise"},
            { eRequestType.osp, "osp"},
            { eRequestType.status, "get status"},
            { eRequestType.timeSync, "synchronise time"}
        };

        /// <summary>
        /// Shared by all instances and filled once when the type is initialised.
        /// </summary>
        private static readonly Dictionary<RequestStatus, string> statusNames = new Dictionary<RequestStatus, string>()
        {
            { RequestStatus.deviceOffline, "Device offline"},
            { RequestStatus.deviceUnknown, "Device unknown"},
            { RequestStatus.deviceUnsupported, "Device unsupported"},
            { RequestStatus.internalError, "Internal error"},
            { RequestStatus.requestUnsupported, "Request unsupported for device"},
            { RequestStatus.retrievalComplete, "All requested data retrieved"},
            { RequestStatus.sent, "Request sent"}
        };

        /// <summary>
        /// Joins the two lookups; for example, status sent with request type timeSync gives
        /// "Request sent (synchronise time)", and an unlisted status reads "unknown status".
        /// </summary>
        public string Message
        {
            get
            {
                return string.Format(
                    "{0} ({1})", 
                    statusNames.ContainsKey(status) ? statusNames[status] : "unknown status", 
                    RequestName);
            }
        }

        public string RequestName
        {
            get
            {
                return requestNames.ContainsKey(requestType) ? requestNames[requestType] : "unknown action";
            }
        }
        /// <summary>
        /// Public fields written by the sender. The properties above read only requestType and
        /// status, so deviceId and time never appear in Message.
        /// </summary>
        public int deviceId;
        public eRequestType requestType;
        public RequestStatus status;
        public DateTime time;
    }
}
