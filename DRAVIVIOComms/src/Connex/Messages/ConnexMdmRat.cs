/*
 * Converts a single byte named rat to and from MessageData under ConnexMiCodes.iMdmRat and the
 * name "mdmrat", using the single-value helpers.
 */
using DRAVIVIO.Interfaces;
using DRAVIVIO.Interfaces.Device;
using DRAVIVIO.Interfaces.Device.Connex;
using DRAVIVIO.Framework.Messaging;

namespace DRAVIVIO.Comms.Connex.Messages
{
    public class ConnexMdmRat : ConnexBase
    {
        public ConnexMdmRat() : base(ConnexMiCodes.iMdmRat, "mdmrat", "show")
        {
        }

        /// <summary>
        /// Convert.ToByte accepts any convertible value, so a boxed int 5 becomes 5, while 300
        /// throws OverflowException.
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
