/*
 * Converts a byte loop-scan value to and from MessageData under MiCodes.iLpScans and the name
 * "lpscan", using the ConnexBase single-value helpers.
 */
using DRAVIVIO.Interfaces;
using DRAVIVIO.Interfaces.Device;
using DRAVIVIO.Interfaces.Device.Marksman;
using DRAVIVIO.Interfaces.Device.Connex;
using DRAVIVIO.Framework.Messaging;

namespace DRAVIVIO.Comms.Connex.Messages
{
    public class ConnexLpScan : ConnexBase
    {
        public ConnexLpScan() : base(MiCodes.iLpScans, "lpscan", "show")
        {
        }

        /// <summary>
        /// Expects a boxed byte. A boxed int is not converted; the unboxing cast throws
        /// InvalidCastException.
        /// </summary>
        public override MessageData EncodeData(object data)
        {
            return EncodeData((byte)data);
        }

        public MessageData EncodeData(byte loopScanTime)
        {
            return EncodeDataValue(loopScanTime);
        }

        public byte DecodeData(MessageData data)
        {
            return DecodeDataObject<byte>(data);
        }
    }
}
