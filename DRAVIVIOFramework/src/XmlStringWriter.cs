/*
 * Builds XML text in memory: every Write method goes straight to one XmlWriter that writes into a
 * StringBuilder, and the xml getter flushes that writer before reading the builder, because the
 * XmlWriter buffers output and the builder can lag behind the calls made so far. Writing can go on
 * after a read, so the text grows between reads.
 */
using System;
using System.Text;
using System.Xml;

namespace DRAVIVIO
{
    /// <summary>
    /// An XmlWriter that writes into a string; xml returns the text written so far. No XML
    /// declaration is added unless one is written as the "xml" processing instruction.
    /// </summary>
    public class XmlStringWriter
    {
        private StringBuilder m_sb = new StringBuilder();
        private XmlWriter m_writer;

        public XmlStringWriter()
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            // Auto lets the writer accept either a fragment or a whole document, judging from the
            // calls it gets; Document level would reject, for example, two top-level elements.
            settings.ConformanceLevel = ConformanceLevel.Auto;
            m_writer = XmlWriter.Create(m_sb, settings);
        }

        public string xml
        {
            get
            {
                m_writer.Flush();
                return m_sb.ToString();
            }
        }

        public void WriteProcessingInstruction(string name, string text)
        {
            m_writer.WriteProcessingInstruction(name, text);
        }

        public void WriteStartElement(string localName)
        {
            m_writer.WriteStartElement(localName);
        }

        public void WriteStartElement(string prefix, string localName, string ns)
        {
            m_writer.WriteStartElement(prefix, localName, ns);
        }

        public void WriteEndElement()
        {
            m_writer.WriteEndElement();
        }

        public void WriteAttributeString(string localName, string value)
        {
            m_writer.WriteAttributeString(localName, value);
        }

        public void WriteElementString(string localName, string value)
        {
            m_writer.WriteElementString(localName, value);
        }

        public void WriteValue(string value)
        {
            m_writer.WriteValue(value);
        }

        public void WriteRaw(string data)
        {
            m_writer.WriteRaw(data);
        }
    }
}
