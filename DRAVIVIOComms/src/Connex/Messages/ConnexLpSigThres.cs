/*
 * Converts a single-byte signal threshold to and from MessageData under MiCodes.iLpSigThres and
 * the name "lpsigthres", using the single-value helpers.
 */
using DRAVIVIO.Interfaces;
using DRAVIVIO.Interfaces.Device;
using DRAVIVIO.Interfaces.Device.Marksman;
using DRAVIVIO.Interfaces.Device.Connex;
using DRAVIVIO.Framework.Messaging;

namespace DRAVIVIO.Comms.Connex.Messages
{
    public class ConnexLpSigThres : ConnexBase
    {
        public ConnexLpSigThres() : base(MiCodes.iLpSigThres, "lpsigthres", "show")
        {
        }

        /// <summary>
        /// Requires a boxed byte; passing a boxed int such as 10 throws InvalidCastException
        /// instead of converting.
        /// </summary>
        public override MessageData EncodeData(object data)
        {
            return EncodeData((byte)data);
        }

        public MessageData EncodeData(byte sigThres)
        {
            return EncodeDataValue(sigThres);
        }

        public byte DecodeData(MessageData data)
        {
            return DecodeDataObject<byte>(data);
        }
    }
}
