/*
 * Carries one ushort setting both ways. The object overload unboxes and forwards to the typed
 * EncodeData, which passes the value to EncodeDataValue. DecodeData reads it back through
 * DecodeDataValue.
 */
using DRAVIVIO.Interfaces;
using DRAVIVIO.Interfaces.Device;
using DRAVIVIO.Interfaces.Device.Marksman;
using DRAVIVIO.Interfaces.Device.Connex;
using DRAVIVIO.Framework.Messaging;

namespace DRAVIVIO.Comms.Connex.Messages
{
    /// <summary>
    /// Message 794. The object overload needs a boxed ushort; another boxed numeric type throws
    /// InvalidCastException.
    /// </summary>
    public class ConnexLpPositive : ConnexBase
    {
        public ConnexLpPositive() : base(MiCodes.iLpPositive, "lppositive", "show")
        {
        }

        public override MessageData EncodeData(object data)
        {
            return EncodeData((ushort)data);
        }

        public MessageData EncodeData(ushort timeInMilliSeconds)
        {
            return EncodeDataValue(timeInMilliSeconds);
        }

        /// <summary>
        /// Reading uses DecodeDataValue, the same value helper as encoding, so the decoded result
        /// has the same ushort type that was written.
        /// </summary>
        public ushort DecodeData(MessageData data)
        {
            return DecodeDataValue(data);
        }
    }
}
