/*
 * Turns an M665 status message into a parser result. DecodeImpl marks the connection as up and
 * stamps the header with the local clock at decode time. It stores the message payload and copies
 * the device id, user-defined id and data type. ConvertToImpl exports raw bytes, this header as
 * XML, or the base class's monitor XML.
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

    public class M665StatusParser : DataParserBase
    {
        private const string sClass = "M665StatusParser";

        protected override byte[] ConvertToImpl(int fileFormatId)
        {
            byte[] rawBytes = null;

            switch (fileFormatId)
            {
                case fDravivioFileFormat.dravivioRawBinary:
                    rawBytes = RawData();
                    break;
                case fDravivioFileFormat.dravivioRawXml:
                    rawBytes = Encoding.UTF8.GetBytes(rawXml);
                    break;
                case FILE_FORMAT_MONITOR_XML:
                    rawBytes = Encoding.UTF8.GetBytes(monitorXml);
                    break;
                default:
                    throw new DravivioException(eDravivioException.FormatNotSupported);
            }

            return rawBytes;
        }

        private string rawXml
        {
            get
            {
                // The cast requires the DravivioStatusData header stored by DecodeImpl, so this is
                // only valid after a decode.
                return Functions.Serialize((DravivioStatusData)m_header);
            }
        }

        protected override void DecodeImpl(DeviceMsg msg)
        {
            DravivioStatusData header = NewStatusData();
            header.connection = true;
            // The time comes from DateTime.Now when decoding, not from the device, and start and
            // end times both take it.
            header.time = DateTime.Now;
            // The cast throws InvalidCastException unless the payload is an M665StatusData.
            header.M665Status = (M665StatusData)msg.data;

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
            if (m_dataType == (int)eDataType.eDeviceStatus)
                retVal = true;

            return retVal;
        }
    }
}
