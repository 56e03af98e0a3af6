/*
 * Decodes an M680 binary per-vehicle message that describes itself. The header carries the start
 * time, class scheme, reporting interval, site name and a record-definition block. DecodeHeader
 * copies these into base-class fields before DecodeRecords runs, and the end time is the start
 * plus the interval. A device configuration, when given as XML, supplies carriageway and sensor
 * settings. ConvertToImpl exports XML, CSV, raw bytes or one of seven M665-compatible record
 * types.
 */
namespace DRAVIVIO.Dc.Parser
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using Interfaces;
    using Interfaces.Dc;
    using Interfaces.Dc.Internal;
    using Interfaces.Device;
    using Interfaces.Device.Marksman;
    using Comms.Marksman.Messages;
    using Device.Marksman;

    public class M680BIvdParser : M680IvdBase
    {
        private const string sClass = "M680BIvdParser";
        /// <summary>
        /// Built from m_configXml in LoadDeviceConfigItems; it stays null when no configuration XML
        /// is set.
        /// </summary>
        IDeviceConfiguration m_deviceCfg;

        protected override byte[] ConvertToImpl(int fileFormatId)
        {
            byte[] bytes = null;
            switch (fileFormatId)
            {
                case FILE_FORMAT_MONITOR_XML:
                    bytes = Encoding.UTF8.GetBytes(monitorXml);
                    break;
                case fDravivioFileFormat.dravivioCSV_MonitorIvdHeader_Version1:
                    bytes = monitorCsv;
                    break;
                case fDravivioFileFormat.dravivioRawBinary:
                    bytes = RawData();
                    break;
                case FILE_FORMAT_M665_V0:
                    // The M665 formats are M665-compatible exports, each built with its record
                    // type in the base class.
                    bytes = M665(RecType.type0);
                    break;
                case FILE_FORMAT_M665_V1:
                    bytes = M665(RecType.type1);
                    break;
                case FILE_FORMAT_M665_V2:
                    bytes = M665(RecType.type2);
                    break;
                case FILE_FORMAT_M665_V3:
                    bytes = M665(RecType.type3);
                    break;
                case FILE_FORMAT_M665_V4:
                    bytes = M665(RecType.type4);
                    break;
                case FILE_FORMAT_M665_V5:
                    bytes = M665(RecType.type5);
                    break;
                case FILE_FORMAT_M665_V6:
                    bytes = M665(RecType.type6);
                    break;
                default:
                    throw new DravivioException(eDravivioException.FormatNotSupported);
            }
            return bytes;
        }
        /// <summary>
        /// The header must be decoded first because it sets m_startTime and the base-class record
        /// settings. The end time then adds reportingInterval as seconds, so 900 gives start plus
        /// 15 minutes.
        /// </summary>
        protected override void DecodeImpl(DeviceMsg msg)
        {
            LoadDeviceConfigItems();
            m_header = DecodeHeader();
            m_records = DecodeRecords();
            m_endTime = m_startTime.AddSeconds(((BIvdHeader)m_header).reportingInterval);
        }

        protected override bool isDataTypeSupported()
        {
            bool retVal = false;
            if (m_dataType == (int)eDataType.eDeviceBIVD)
                retVal = true;

            return retVal;
        }

        /// <summary>
        /// Configuration is optional here. Without XML, m_carriageway and m_sensors keep their
        /// previous values and decoding still proceeds.
        /// </summary>
        private void LoadDeviceConfigItems()
        {
            if (m_configXml != null)
            {
                m_deviceCfg = new DeviceConfiguration(m_configXml);
                m_carriageway = m_deviceCfg.carriageway;
                m_sensors = m_deviceCfg.sensors;
            }
        }

        /// <summary>
        /// Layout: a ushort year, then month, day, hour, minute and second bytes, a class-scheme
        /// byte, a ushort reporting interval, and one-byte lengths for the site string and record
        /// definition. The site string and the definition bytes follow.
        /// </summary>
        private BIvdHeader DecodeHeader()
        {
            BIvdHeader header = new BIvdHeader();

            //binary specific header
            int year = ReadBinaryUshort(false);
            int month = ReadBinaryByte();
            int day = ReadBinaryByte();
            int hour = ReadBinaryByte();
            int minute = ReadBinaryByte();
            int second = ReadBinaryByte();
            m_startTime = new System.DateTime(year, month, day, hour, minute, second);
            // The scheme byte is cast straight to eClassSchemeType, unlike the code table in the
            // M665 parser.
            header.classScheme = (eClassSchemeType)ReadBinaryByte();
            header.reportingInterval = ReadBinaryUshort(false);
            uint siteLength = ReadBinaryByte();
            uint recordLength = ReadBinaryByte();
            header.site = ReadBinaryString(siteLength);

            // The definition bytes are wrapped in a MessageData tagged iIvdRecordDefinition, so
            // the standard record-definition decoder can parse them.
            MxxxIvdRecordDefinition mivd = new MxxxIvdRecordDefinition();
            MessageData msg = new MessageData();
            msg.MiCode = MiCodes.iIvdRecordDefinition;
            msg.data = ReadBinary(recordLength);
            header.recordDefinition = mivd.DecodeData(msg);

            // Copying to base fields gives the record decoding and export paths the definition,
            // scheme, interval and site of this message.
            m_recordDefinition = header.recordDefinition;
            m_classScheme = header.classScheme;
            m_reportingInterval = header.reportingInterval;
            m_site = header.site;
            return header;
        }

        /// <summary>
        /// The value stored in m_header; DecodeImpl unboxes it to read reportingInterval.
        /// </summary>
        public struct BIvdHeader
        {
            public eClassSchemeType classScheme;
            public ushort reportingInterval;
            public List<IvdRecordDefinitionData> recordDefinition;
            public string site;
        }
    }
}
