/*
 * Decodes an M680 alert from the base class's binary buffer. The alert has a fixed layout: a
 * timestamp, then type, lane, transaction and state bytes. It stores the alert as the header and
 * sets start and end time to the alert time, leaving the record list empty. The message itself
 * supplies only the device id, user-defined id and data type. ConvertToImpl exports raw bytes or
 * the base monitor XML.
 */
namespace DRAVIVIO.Dc.Parser
{
    using System.Collections.Generic;
    using System.Text;
    using Interfaces;
    using Interfaces.Dc;
    using Interfaces.Dc.Internal;
    using Interfaces.Device;

    public class M680AlertParser : DataParserBase
    {
        protected override byte[] ConvertToImpl(int fileFormatId)
        {
            byte[] rawBytes = null;

            switch (fileFormatId)
            {
                case fDravivioFileFormat.dravivioRawBinary:
                    rawBytes = RawData();
                    break;
                case FILE_FORMAT_MONITOR_XML:
                    rawBytes = Encoding.UTF8.GetBytes(monitorXml);
                    break;
                default:
                    throw new DravivioException(eDravivioException.FormatNotSupported);
            }

            return rawBytes;
        }

        protected override void DecodeImpl(DeviceMsg msg)
        {
            DravivioAlertData header = NewAlertData();

            // The layout is 11 bytes: a ushort year, then month, day, hour, minute and second
            // bytes, then type, lane, transaction and state bytes.
            int year = ReadBinaryUshort(false);
            int month = ReadBinaryByte();
            int day = ReadBinaryByte();
            int hour = ReadBinaryByte();
            int minute = ReadBinaryByte();
            int second = ReadBinaryByte();
            // Out-of-range date fields, such as month 13, make the DateTime constructor throw
            // ArgumentOutOfRangeException.
            header.time = new System.DateTime(year, month, day, hour, minute, second);
            // The type byte is cast directly to eAlertType, so any value passes through, including
            // ones with no named member.
            header.type = (eAlertType)ReadBinaryByte();
            header.lane = ReadBinaryByte();
            
            header.transaction = ReadBinaryByte();
            header.state = ReadBinaryByte();

            m_header = header;
            m_startTime = header.time;
            m_endTime = header.time;
            m_deviceId = msg.deviceId;
            m_records = new List<object>();
            m_userDefinedId = msg.userDefinedId;
            m_dataType = msg.dataTypeId;
        }

        protected override bool isDataTypeSupported()
        {
            bool retVal = false;
            if (m_dataType == (int)eDataType.eDeviceAlert)
                retVal = true;

            return retVal;
        }
    }
}
