/*
 * Converts a single-byte loop-overs setting to and from MessageData under MiCodes.iLpOvers. It
 * encodes with EncodeDataValue and decodes with DecodeDataObject<byte>.
 */
using DRAVIVIO.Interfaces;
using DRAVIVIO.Interfaces.Device;
using DRAVIVIO.Interfaces.Device.Marksman;
using DRAVIVIO.Interfaces.Device.Connex;
using DRAVIVIO.Framework.Messaging;

namespace DRAVIVIO.Comms.Connex.Messages
{
    public class ConnexLpOvers : ConnexBase
    {
        public ConnexLpOvers() : base(MiCodes.iLpOvers, "lpovers", "show")
        {
        }

        /// <summary>
        /// Unboxes directly to byte, so the argument must be a boxed byte; a boxed int such as 3
        /// throws InvalidCastException.
        /// </summary>
        public override MessageData EncodeData(object data)
        {
            return EncodeData((byte)data);
        }

        public MessageData EncodeData(byte loopOvers)
        {
            return EncodeDataValue(loopOvers);
        }

        public byte DecodeData(MessageData data)
        {
            return DecodeDataObject<byte>(data);
        }
    }
}
