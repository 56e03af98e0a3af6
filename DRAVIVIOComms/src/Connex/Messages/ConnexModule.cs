/*
 * Decodes a message under ConnexMiCodes.iModule, built with null as its third constructor
 * argument, into a map from string keys to boolean flags.
 */
using DRAVIVIO.Interfaces;
using DRAVIVIO.Interfaces.Device;
using DRAVIVIO.Interfaces.Device.Connex;
using System.Collections.Generic;
using DRAVIVIO.Framework.Messaging;

namespace DRAVIVIO.Comms.Connex.Messages
{
    public class ConnexModule : ConnexBase
    {
        public ConnexModule() : base(ConnexMiCodes.iModule, "module", null)
        {
        }

        /// <summary>
        /// Convert.ToBoolean turns each integer into true when it is non-zero, so 0 gives false and
        /// 1 or 2 give true. Each key of the decoded dictionary gives exactly one entry.
        /// </summary>
        public Dictionary<string, bool> DecodeData(MessageData data)
        {
            Dictionary<string, bool> newData = new Dictionary<string, bool>();

            Dictionary<string, int> intData = DecodeDataDictionary(data);
            foreach (KeyValuePair<string, int> keyValue in intData)
                newData.Add(keyValue.Key, System.Convert.ToBoolean(keyValue.Value));

            return newData;
        }
    }
}
