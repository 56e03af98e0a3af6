/*
 * Converts a list of ushort loop separations to and from MessageData under MiCodes.iLpSeps, using
 * the ConnexBase list helpers in both directions.
 */
using DRAVIVIO.Interfaces.Device;
using DRAVIVIO.Interfaces.Device.Marksman;
using DRAVIVIO.Interfaces.Device.Connex;
using System.Collections.Generic;
using DRAVIVIO.Framework.Messaging;

namespace DRAVIVIO.Comms.Connex.Messages
{
    public class ConnexLpSeps : ConnexBase
    {
        public ConnexLpSeps() : base(MiCodes.iLpSeps, "lpseps", "show")
        {
        }

        /// <summary>
        /// Needs exactly a List&lt;ushort&gt;; a List&lt;int&gt; or a ushort array throws
        /// InvalidCastException at the cast.
        /// </summary>
        public override MessageData EncodeData(object data)
        {
            return EncodeData((List<ushort>)data);
        }

        public MessageData EncodeData(List<ushort> loopSeperationInLanes)
        {
            return EncodeDataList(loopSeperationInLanes);
        }

        public List<ushort> DecodeData(MessageData data)
        {
            return DecodeDataList<ushort>(data);
        }
    }
}
