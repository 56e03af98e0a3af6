/*
 * Carries one byte hysteresis setting. Unlike the unboxing messages, the object overload converts
 * its input, so callers may pass other numeric types. Decoding returns DecodeDataObject<byte>.
 */
using DRAVIVIO.Interfaces;
using DRAVIVIO.Interfaces.Device;
using DRAVIVIO.Interfaces.Device.Marksman;
using DRAVIVIO.Interfaces.Device.Connex;
using DRAVIVIO.Framework.Messaging;

namespace DRAVIVIO.Comms.Connex.Messages
{
    /// <summary>
    /// Message 820. Convert.ToByte accepts any convertible numeric or string value, but throws
    /// OverflowException outside 0 to 255.
    /// </summary>
    public class ConnexLpThresHyst : ConnexBase
    {
        public ConnexLpThresHyst() : base(MiCodes.iLpThresHyst, "lpthreshyst", "show")
        {
        }

        public override MessageData EncodeData(object data)
        {
            // Worked cases: a boxed int 12 becomes 12, a double 2.5 rounds to even and gives 2,
            // null gives 0, and 300 throws OverflowException.
            return EncodeData(System.Convert.ToByte(data));
        }

        public MessageData EncodeData(byte thresHyst)
        {
            return EncodeDataValue(thresHyst);
        }

        public byte DecodeData(MessageData data)
        {
            return DecodeDataObject<byte>(data);
        }
    }
}
