/*
 * Converts a ushort minimum-frequency setting to and from MessageData with the ConnexBase value
 * helpers, under MiCodes.iLpMinFreq and the name "lpminfreq".
 */
using DRAVIVIO.Interfaces;
using DRAVIVIO.Interfaces.Device;
using DRAVIVIO.Interfaces.Device.Marksman;
using DRAVIVIO.Interfaces.Device.Connex;
using DRAVIVIO.Framework.Messaging;


namespace DRAVIVIO.Comms.Connex.Messages
{
    public class ConnexLpMinFreq : ConnexBase
    {
        public ConnexLpMinFreq() : base(MiCodes.iLpMinFreq, "lpminfreq", "show")
        {
        }

        /// <summary>
        /// The object overload unboxes straight to ushort, so a boxed int or any other numeric type
        /// throws InvalidCastException instead of being converted.
        /// </summary>
        public override MessageData EncodeData(object data)
        {
            return EncodeData((ushort)data);
        }

        public MessageData EncodeData(ushort minFrequency)
        {
            return EncodeDataValue(minFrequency);
        }

        public ushort DecodeData(MessageData data)
        {
            return DecodeDataValue(data);
        }
    }
}
