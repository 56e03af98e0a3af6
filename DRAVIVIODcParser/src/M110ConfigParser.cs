using System;
using System.Text;
using System.Xml;
using DRAVIVIO.Dc.Constants;
using DataType = DRAVIVIO.Dc.Constants.Database.DataType;
using DRAVIVIO.Interfaces;
using DRAVIVIO.Interfaces.Dc;

namespace DRAVIVIO.Dc.Parser
{
    /// <summary>
    /// Class to parse M110 Config Messages
    /// <remarks>Only conversion to XML is supported, any other format will generate a DravivioException</remarks>
    /// </summary>
    public class M110ConfigParser : DataParserBase
    {
        private XmlDocument m_cfg;

        /// <exception cref="DravivioException"></exception>
        protected override byte[] ConvertToImpl(int fileFormatId)
        {
            // Block anything that is not explicitly supported
            if (fileFormatId != (int)eFormatIds.Xml)
                throw new DravivioException(eDravivioException.FormatNotSupported);

            byte[] data = null;

            // The config is built as an XmlDocument in DecodeImpl; calling this method before
            // decode throws.
            data = Encoding.UTF8.GetBytes(m_cfg.OuterXml);

            return data;
        }

        protected override void DecodeImpl(DeviceMsg msg)
        {

            string s = Encoding.UTF8.GetString(this.RawData());
            // Line endings split on '\n' alone, so a trailing '\r' stays inside the value.
            string[] items = s.Split('\n');
            XmlStringWriter xw = new XmlStringWriter();
            xw.WriteStartElement("M110Configuration");

            foreach (string item in items)
                xw.WriteRaw(GetXmlConfigItem(item));

            xw.WriteEndElement();

            m_cfg = new XmlDocument();
            m_cfg.LoadXml(xw.xml);

        }

        protected override bool isDataTypeSupported()
        {
            bool b = false;
            switch (m_dataType)
            {
                case DataType.iM110Config:
                    b = true;
                    break;
            }
            return b;
        }

        private string GetXmlConfigItem(string rawitem)
        {
            if (rawitem == null)
                return string.Empty;

            if (string.Empty == rawitem)
                return string.Empty;

            if (rawitem.StartsWith("#"))
                return string.Empty;

            string[] elem_val = rawitem.Split('=');
            // Only the text before the second '=' is kept. For "a=b=c" the output is <a>b</a>.
            if (elem_val.Length < 2)
                return string.Empty;

            StringBuilder sb = new StringBuilder();
            // Double quotes are stripped from both tag and value, e.g. name="x" becomes
            // <name>x</name>; then the tag is encoded as an XML name and the value escaped as XML
            // text.
            string elem = XmlConvert.EncodeLocalName(Clean(elem_val[0]).Trim());
            sb.AppendFormat("<{0}>", elem);
            sb.Append(System.Security.SecurityElement.Escape(Clean(elem_val[1])));
            sb.AppendFormat("</{0}>", elem);
            return sb.ToString();
        }

        private string Clean(string data)
        {
            StringBuilder sb = new StringBuilder(data);
            sb.Replace("\"", String.Empty);
            return sb.ToString();
        }
    }
}
