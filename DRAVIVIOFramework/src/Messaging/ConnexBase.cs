using System;
using System.Collections.Generic;
using System.Text;

using Newtonsoft.Json.Linq;

using DRAVIVIO.Interfaces.Device;
using DRAVIVIO.Interfaces.Device.Connex;

namespace DRAVIVIO.Framework.Messaging
{
    /// <summary>
    /// Base of the Connex messages: each is one named setting under an MI code. A request is UTF-8
    /// text: the query is "&lt;verb&gt; &lt;name&gt;" ("&lt;name&gt;" when verb is null), a set is
    /// "&lt;name&gt; &lt;value&gt;" with list items joined by commas and a bool as 1 or 0. A reply
    /// is a UTF-8 JSON object keyed by setting name, e.g. {"lpthres":[10,20]}.
    /// </summary>
    public abstract class ConnexBase : IConnexMessage
    {
        #region Member Variables

        private UInt16 m_code;
        private string m_name;
        private string m_verb;

        #endregion

        protected ConnexBase(UInt16 code, string name, string verb)
        {
            m_code = code;
            m_name = name;
            m_verb = verb;
        }

        #region IConnexMessage members

        public UInt16 MiCode
        {
            get { return m_code; }
        }

        /// <summary>
        /// The query for this setting.
        /// </summary>
        public MessageData EncodeData()
        {
            return Encode((m_verb == null) ? m_name : m_verb + " " + m_name);
        }

        /// <summary>
        /// The set request for data; a message that only decodes does not override it.
        /// </summary>
        public virtual MessageData EncodeData(object data)
        {
            throw new DravivioException(eDravivioException.notImplemented);
        }

        #endregion

        #region Encoding

        protected MessageData EncodeDataValue(ushort value)
        {
            return Encode(m_name + " " + value.ToString());
        }

        protected MessageData EncodeDataBool(bool value)
        {
            return EncodeDataValue((ushort)(value ? 1 : 0));
        }

        protected MessageData EncodeDataList<T>(List<T> values)
        {
            return Encode(m_name + " " + string.Join(",", values));
        }

        private MessageData Encode(string text)
        {
            return new MessageData() { MiCode = m_code, sequenceNum = 0, data = Encoding.UTF8.GetBytes(text) };
        }

        #endregion

        #region Decoding

        /// <summary>
        /// True when the reply holds this message's setting.
        /// </summary>
        protected bool Exists(MessageData data)
        {
            return Reply(data)[m_name] != null;
        }

        /// <summary>
        /// Copies this message's setting from the reply into settings, creating settings when null.
        /// </summary>
        protected void Update(ref JToken settings, MessageData data)
        {
            if (settings == null)
                settings = new JObject();
            settings[m_name] = Reply(data)[m_name];
        }

        protected T DecodeDataObject<T>(MessageData data)
        {
            return Reply(data)[m_name].ToObject<T>();
        }

        protected ushort DecodeDataValue(MessageData data)
        {
            return DecodeDataObject<ushort>(data);
        }

        protected List<T> DecodeDataList<T>(MessageData data)
        {
            return DecodeDataObject<List<T>>(data);
        }

        protected Dictionary<string, int> DecodeDataDictionary(MessageData data)
        {
            return DecodeDataObject<Dictionary<string, int>>(data);
        }

        private JObject Reply(MessageData data)
        {
            return JObject.Parse(Encoding.UTF8.GetString(data.data));
        }

        #endregion
    }
}
