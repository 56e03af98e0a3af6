/*
 * Carries one byte setting both ways. Both EncodeData overloads end in EncodeDataValue, and
 * DecodeData reads the byte back with DecodeDataObject<byte>.
 */
using DRAVIVIO.Interfaces;
using DRAVIVIO.Interfaces.Device;
using DRAVIVIO.Interfaces.Device.Marksman;
using DRAVIVIO.Interfaces.Device.Connex;
using DRAVIVIO.Framework.Messaging;

namespace DRAVIVIO.Comms.Connex.Messages
{
    /// <summary>
    /// Message 792. The object overload needs a boxed byte; a boxed int throws
    /// InvalidCastException.
    /// </summary>
    public class ConnexLpSigFilter : ConnexBase
    {
        public ConnexLpSigFilter() : base(MiCodes.iLpSigFilter, "lpsigfilter", "show")
        {
        }

        /// <summary>
        /// Nothing is converted here. Callers that already hold a byte can call the typed overload
        /// and skip the boxing.
        /// </summary>
        public override MessageData EncodeData(object data)
        {
            return EncodeData((byte)data);
        }

        public MessageData EncodeData(byte sigFilter)
        {
            return EncodeDataValue(sigFilter);
        }

        public byte DecodeData(MessageData data)
        {
            return DecodeDataObject<byte>(data);
        }
    }
}
