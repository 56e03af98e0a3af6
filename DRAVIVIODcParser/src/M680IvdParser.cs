/*
 * Decodes a vehicle report into a start time and vehicle records, and converts the result into the
 * supported output formats. DecodeImpl loads the record definition and site settings from the
 * configuration XML, reads the start time from the front of the raw data, decodes the vehicle
 * records that follow, and sets the end time one reporting interval later. ConvertToImpl passes
 * each M665 format id's RecType value to the base class encoder.
 */
using System;
using System.Linq;
using System.Text;

using DRAVIVIO.Interfaces.Dc;
using DRAVIVIO.Interfaces.Device.Marksman;
using DRAVIVIO.Interfaces.Dc.Internal;
using DRAVIVIO.Device.Marksman;

namespace DRAVIVIO.Dc.Parser
{
  public class M680IvdParser : M680IvdBase
  {
    private const string sClass = "M680IvdParser";

    private IDeviceConfiguration m_deviceCfg;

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
        case FILE_FORMAT_TD_RAW:
          {
            rVal = RawData();
            break;
          }
        case FILE_FORMAT_M665_V0:
          {
            rVal = M665(RecType.type0);
            break;
          }
        case FILE_FORMAT_M665_V1:
          {
            rVal = M665(RecType.type1);
            break;
          }
        case FILE_FORMAT_M665_V2:
          {
            rVal = M665(RecType.type2);
            break;
          }
        case FILE_FORMAT_M665_V3:
          {
            rVal = M665(RecType.type3);
            break;
          }
        case FILE_FORMAT_M665_V4:
          {
            rVal = M665(RecType.type4);
            break;
          }
        case FILE_FORMAT_M665_V5:
          {
            rVal = M665(RecType.type5);
            break;
          }
        case FILE_FORMAT_M665_V6:
          {
            rVal = M665(RecType.type6);
            break;
          }
        case FILE_FORMAT_MONITOR_CSV:
          {
            rVal = monitorCsv;
            break;
          }
        default:
          {
            // Any format id not listed throws ParameterError.
            throw new DravivioException(eDravivioException.ParameterError);
          }
      }
      return rVal;
    }

    protected override void DecodeImpl(DeviceMsg msg)
    {
      // Order matters: DecodeRecords needs the definition loaded and the start time set, and
      // DecodeHeader moves the read position past the eight header bytes to where the records
      // begin.
      LoadDeviceConfigItems();
      m_header = DecodeHeader();
      m_records = DecodeRecords();
      m_endTime = m_startTime.AddSeconds(m_reportingInterval);
    }

    protected override bool isDataTypeSupported()
    {
      bool supported = false;

      if (m_dataType == DeviceMsg.MsgType.IVD1c)
      {
        supported = true;
      }
      return supported;
    }

    /// <summary>DecodeHeader reads the report start time from the IVD file and returns the DRAVIVIO header</summary>
    /// <returns>DRAVIVIO Header for the IVD report</returns>
    private DravivioVehicleHeader DecodeHeader()
    {
      DravivioVehicleHeader header = new DravivioVehicleHeader();

      // Year, month, day, hour, min & sec are read and combined into the report start time
      int year = ReadBinaryUshort(false);
      int month = ReadBinaryByte();
      int day = ReadBinaryByte();
      int hour = ReadBinaryByte();
      int minute = ReadBinaryByte();
      int second = ReadBinaryByte();
      // The eighth header byte is read and dropped so that record decoding starts after it.
      ReadBinaryByte();
      m_startTime = new DateTime(year, month, day, hour, minute, second);

      // The returned header carries no decoded fields; the time is kept only in m_startTime.
      return header;
    }

    private void LoadDeviceConfigItems()
    {
      m_deviceCfg = new DeviceConfiguration(m_configXml);

      m_recordDefinition = m_deviceCfg.ivdRecordDefinition;
      m_classScheme = m_deviceCfg.classScheme;
      m_reportingInterval = m_deviceCfg.ivdReportingInterval;
      m_site = m_deviceCfg.location;
      m_carriageway = m_deviceCfg.carriageway;
      m_sensors = m_deviceCfg.sensors;
    }
  }
}
