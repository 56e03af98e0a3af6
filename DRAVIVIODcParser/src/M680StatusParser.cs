/*
 * Wraps a device status message in a status header and offers it as monitor XML, serialized status
 * XML or the raw data. DecodeImpl takes the status object directly from the message rather than
 * parsing bytes, stamps it with the local current time, and sets the start and end times to that
 * same moment with an empty record list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DRAVIVIO.Interfaces.Dc;
using DRAVIVIO.Interfaces.Device.Marksman;
using DRAVIVIO.Interfaces.Dc.Internal;

namespace DRAVIVIO.Dc.Parser
{
  public class M680StatusParser : DataParserBase
  {
    private const string sClass = "M680StatusParser";

    protected override byte[] ConvertToImpl(int fileFormatId)
    {
      byte[] rVal = null;
      switch (fileFormatId)
      {
        case FILE_FORMAT_MONITOR_XML:
          {
            rVal = System.Text.Encoding.UTF8.GetBytes(monitorXml);
            break;
          }
        case FILE_FORMAT_RAW_XML:
          {
            rVal = Encoding.UTF8.GetBytes(rawXml);
            break;
          }
        case FILE_FORMAT_TD_RAW:
          {
            rVal = RawData();
            break;
          }
        default:
          {
            throw new DravivioException(eDravivioException.ParameterError);
          }
      }
      return rVal;
    }

    /// <summary>RawXml is a property that returns an xml version of the status header for output</summary>
    private string rawXml
    {
      get
      {
        // Serializes the header set by DecodeImpl, so it is only meaningful after decoding.
        return DRAVIVIO.Functions.Serialize((DravivioStatusData)m_header);
      }
    }

    /// <summary>DecodeImpl takes in a M680 status block and stores the decoded status data in the header.</summary>
    /// <param name="msg"></param>
    protected override void DecodeImpl(DeviceMsg msg)
    {
      DravivioStatusData status = NewStatusData();
      status.connection = true;
      status.time = DateTime.Now;

      // The cast throws InvalidCastException when msg.data is not M680StatusData.
      status.M680Status = (M680StatusData)msg.data;

      m_header = status;
      m_startTime = status.time;
      m_endTime = status.time;
      m_deviceId = msg.deviceId;
      m_records = new List<object>();
      m_userDefinedId = msg.userDefinedId;
      m_dataType = msg.dataTypeId;
    }

    protected override bool isDataTypeSupported()
    {
      bool supported = false;

      if (m_dataType == DeviceMsg.MsgType.DeviceStatus)
      {
        supported = true;
      }
      return supported;
    }
  }
}
