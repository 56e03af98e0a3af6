/*
 * Converts a list of ushort warm-cycle counts to and from MessageData under
 * ConnexMiCodes.iLpWarmCycles, using the ConnexBase list helpers.
 */
using DRAVIVIO.Interfaces.Device;
using DRAVIVIO.Interfaces.Device.Connex;
using System.Collections.Generic;
using DRAVIVIO.Framework.Messaging;

namespace DRAVIVIO.Comms.Connex.Messages
{
    public class ConnexLpWarmCycles : ConnexBase
    {
        public ConnexLpWarmCycles() : base(ConnexMiCodes.iLpWarmCycles, "lpwarmcycles", "show")
        {
        }

        /// <summary>
        /// Needs exactly a List&lt;ushort&gt;; a List&lt;int&gt; or a ushort array fails the cast
        /// with InvalidCastException.
        /// </summary>
        public override MessageData EncodeData(object data)
        {
            return EncodeData((List<ushort>)data);
        }

        public MessageData EncodeData(List<ushort> loopWarmCycles)
        {
            return EncodeDataList(loopWarmCycles);
        }

        public List<ushort> DecodeData(MessageData data)
        {
            return DecodeDataList<ushort>(data);
        }
    }
}
