/*
 * Request status codes, numbered from sent = 0 to internalError = 6.
 */
namespace DRAVIVIO.Interfaces.Insight
{
    public enum RequestStatus
    {
        sent = 0,
        deviceUnknown,
        deviceOffline,
        deviceUnsupported,
        requestUnsupported,
        retrievalComplete,
        internalError
    }
}
