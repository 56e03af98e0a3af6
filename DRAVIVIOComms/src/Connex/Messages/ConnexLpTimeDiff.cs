/*
 * Converts a ushort loop time-difference value to and from MessageData under MiCodes.iLpTimeDiff
 * and the name "lplooptimedif", using the value helpers.
 */
using DRAVIVIO.Interfaces;
using DRAVIVIO.Interfaces.Device;
using DRAVIVIO.Interfaces.Device.Marksman;
using DRAVIVIO.Interfaces.Device.Connex;
using DRAVIVIO.Framework.Messaging;

namespace DRAVIVIO.Comms.Connex.Messages
{
    public class ConnexLpTimeDiff : ConnexBase
    {
        public ConnexLpTimeDiff() : base(MiCodes.iLpTimeDiff, "lplooptimedif", "show")
        {
        }

        /// <summary>
        /// Unboxes straight to ushort, so a boxed int such as 50 throws InvalidCastException
        /// instead of being narrowed.
        /// </summary>
        public override MessageData EncodeData(object data)
        {
            return EncodeData((ushort)data);
        }

        public MessageData EncodeData(ushort timeDiff)
        {
            return EncodeDataValue(timeDiff);
        }

        public ushort DecodeData(MessageData data)
        {
            return DecodeDataValue(data);
        }
    }
}
