/*
 * Converts a single byte named rat to and from MessageData under ConnexMiCodes.iMdmRat2 and the
 * name "mdmrat2", using the single-value helpers.
 */
using DRAVIVIO.Interfaces;
using DRAVIVIO.Interfaces.Device;
using DRAVIVIO.Interfaces.Device.Connex;
using DRAVIVIO.Framework.Messaging;

namespace DRAVIVIO.Comms.Connex.Messages
{
    public class ConnexMdmRat2 : ConnexBase
    {
        public ConnexMdmRat2() : base(ConnexMiCodes.iMdmRat2, "mdmrat2", "show")
        {
        }

        /// <summary>
        /// Convert.ToByte accepts any convertible input, so a boxed long 7 becomes 7, while a
        /// negative number throws OverflowException.
        /// </summary>
        public override MessageData EncodeData(object data)
        {
            return EncodeData(System.Convert.ToByte(data));
        }

        public MessageData EncodeData(byte rat)
        {
            return EncodeDataValue(rat);
        }

        public byte DecodeData(MessageData data)
        {
            return DecodeDataObject<byte>(data);
        }
    }
}
