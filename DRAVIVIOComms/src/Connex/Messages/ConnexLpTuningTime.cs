/*
 * Carries one ushort setting. Object input is unboxed, then passed to EncodeDataValue, and replies
 * are read back through DecodeDataValue.
 */
using DRAVIVIO.Interfaces;
using DRAVIVIO.Interfaces.Device;
using DRAVIVIO.Interfaces.Device.Marksman;
using DRAVIVIO.Interfaces.Device.Connex;
using DRAVIVIO.Framework.Messaging;

namespace DRAVIVIO.Comms.Connex.Messages
{
    /// <summary>
    /// Message 817. The object overload unboxes, so a boxed int throws InvalidCastException.
    /// </summary>
    public class ConnexLpTuningTime : ConnexBase
    {
        public ConnexLpTuningTime() : base(MiCodes.iLpTuningTime, "lptuningtime", "show")
        {
        }

        /// <summary>
        /// Boxing 500 as an int fails here even though it fits. Box it as (ushort)500 or call the
        /// typed overload.
        /// </summary>
        public override MessageData EncodeData(object data)
        {
            return EncodeData((ushort)data);
        }

        public MessageData EncodeData(ushort tuningTime)
        {
            return EncodeDataValue(tuningTime);
        }

        public ushort DecodeData(MessageData data)
        {
            return DecodeDataValue(data);
        }
    }
}
