/*
 * Converts a list of byte loop thresholds to and from MessageData under MiCodes.iLpThres, with
 * EncodeDataList and DecodeDataList<byte> doing the list layout.
 */
using DRAVIVIO.Interfaces.Device;
using DRAVIVIO.Interfaces.Device.Marksman;
using DRAVIVIO.Interfaces.Device.Connex;
using System.Collections.Generic;
using DRAVIVIO.Framework.Messaging;

namespace DRAVIVIO.Comms.Connex.Messages
{
    public class ConnexLpThres : ConnexBase
    {
        public ConnexLpThres() : base(MiCodes.iLpThres, "lpthres", "show")
        {
        }

        /// <summary>
        /// The cast requires exactly a List&lt;byte&gt;; any other list or array type throws
        /// InvalidCastException.
        /// </summary>
        public override MessageData EncodeData(object data)
        {
            return EncodeData((List<byte>)data);
        }

        public MessageData EncodeData(List<byte> loopThresValues)
        {
            return EncodeDataList(loopThresValues);
        }

        public List<byte> DecodeData(MessageData data)
        {
            return DecodeDataList<byte>(data);
        }
    }
}
