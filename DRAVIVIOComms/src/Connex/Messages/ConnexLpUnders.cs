/*
 * Carries one byte setting. The object overload unboxes into the typed EncodeData, which uses
 * EncodeDataValue. DecodeData reads the reply with DecodeDataObject<byte>.
 */
using DRAVIVIO.Interfaces;
using DRAVIVIO.Interfaces.Device;
using DRAVIVIO.Interfaces.Device.Marksman;
using DRAVIVIO.Interfaces.Device.Connex;
using DRAVIVIO.Framework.Messaging;

namespace DRAVIVIO.Comms.Connex.Messages
{
    /// <summary>
    /// Message 774. The object overload needs a boxed byte; any other boxed type throws
    /// InvalidCastException.
    /// </summary>
    public class ConnexLpUnders : ConnexBase
    {
        public ConnexLpUnders() : base(MiCodes.iLpUnders, "lpunders", "show")
        {
        }

        public override MessageData EncodeData(object data)
        {
            return EncodeData((byte)data);
        }

        public MessageData EncodeData(byte loopUnders)
        {
            return EncodeDataValue(loopUnders);
        }

        /// <summary>
        /// The byte read here is the same type that EncodeData(byte) accepts, so a decoded value
        /// can be sent back without conversion.
        /// </summary>
        public byte DecodeData(MessageData data)
        {
            return DecodeDataObject<byte>(data);
        }
    }
}
