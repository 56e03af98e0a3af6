/*
 * Converts a list of byte peak thresholds to and from MessageData under MiCodes.iLpPeakThres. The
 * list layout is left to EncodeDataList and DecodeDataList<byte>.
 */
using DRAVIVIO.Interfaces.Device;
using DRAVIVIO.Interfaces.Device.Marksman;
using DRAVIVIO.Interfaces.Device.Connex;
using System.Collections.Generic;
using DRAVIVIO.Framework.Messaging;

namespace DRAVIVIO.Comms.Connex.Messages
{
    public class ConnexLpPeakThres : ConnexBase
    {
        public ConnexLpPeakThres() : base(MiCodes.iLpPeakThres, "lppeakthres", "show")
        {
        }

        /// <summary>
        /// The cast requires exactly a List&lt;byte&gt;; a byte array or a list of any other
        /// element type throws InvalidCastException.
        /// </summary>
        public override MessageData EncodeData(object data)
        {
            return EncodeData((List<byte>)data);
        }

        public MessageData EncodeData(List<byte> thresholds)
        {
            return EncodeDataList(thresholds);
        }

        public List<byte> DecodeData(MessageData data)
        {
            return DecodeDataList<byte>(data);
        }
    }
}
