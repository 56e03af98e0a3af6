/*
 * Named options for GPRS or 4G, each set as only or preferred.
 */
namespace DRAVIVIO.Interfaces.Device.Connex
{
    public enum eRatConnexOptions
    {
        onlyGPRS=1,
        only4G=5,
        preferredGPRS=8,
        preferred4G=9
    }
}
