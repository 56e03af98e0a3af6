/*
 * Holds a stream number, a type number and a raw byte payload.
 */
namespace DRAVIVIO.Interfaces.Device.Marksman
{
    public struct IvdReportData
    {
        public int stream;
        public int type;
        public byte[] data;
    }
}
