/*
 * Holds a configuration message as an XML document and returns it as UTF-8 bytes on request.
 * DecodeImpl must run first, since ConvertToImpl reads the document it stores; only the raw XML
 * format is accepted.
 */
using System.Text;
using DRAVIVIO.Interfaces.Dc;
using DRAVIVIO.Interfaces.Device.Marksman;
using DRAVIVIO.Device.Marksman;
using System.Xml;

namespace DRAVIVIO.Dc.Parser
{
  public class MConfigParser : DataParserBase
  {
    private const string sClass = "M680ConfigParser";

    private XmlDocument m_data;

    protected override byte[] ConvertToImpl(int fileFormatId)
    {
      byte[] rVal = null;
      switch (fileFormatId)
      {
        case FILE_FORMAT_RAW_XML:
          {
            // The loaded document is serialised again, so whitespace and layout may differ from
            // the received string.
            rVal = System.Text.Encoding.UTF8.GetBytes(m_data.OuterXml);
            break;
          }
        default:
          {
            // Any other requested format id throws a parameter error.
            throw new DravivioException(eDravivioException.ParameterError);
          }
      }
      return rVal;
    }

    protected override void DecodeImpl(DeviceMsg msg)
    {
      // Each decode replaces the document from the previous message.
      m_data = new XmlDocument();
      // The payload must be an XML string; LoadXml throws on malformed XML.
      m_data.LoadXml((string)msg.data);
    }

    protected override bool isDataTypeSupported()
    {
      bool supported = false;

      // Configuration, configuration status and operating configuration messages share this
      // parser.
      if (m_dataType == DeviceMsg.MsgType.DeviceConfig ||
        m_dataType == DeviceMsg.MsgType.DeviceConfigStatus ||
        m_dataType == DeviceMsg.MsgType.OperatingConfig)
      {
        supported = true;
      }
      return supported;
    }
  }
}
