/*
 * Turns an M680 device identity message into a parser result. DecodeImpl stores the message
 * payload in a new ID header and copies the device id, user-defined id and data type. Start and
 * end time both take the header's time, and there are no records. ConvertToImpl exports the raw
 * bytes or the header as UTF-8 XML, and isDataTypeSupported accepts only eDeviceId.
 */
namespace DRAVIVIO.Dc.Parser
{
    using System.Collections.Generic;
    using System.Text;
    using Device.Marksman;
    using Interfaces;
    using Interfaces.Dc;
    using Interfaces.Dc.Internal;
    using Interfaces.Device;
    using Interfaces.Device.Marksman;

    public class M680IdParser : DataParserBase
    {
        private const string sClass = "M680IdParser";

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
                default:
                    throw new DravivioException(eDravivioException.FormatNotSupported);
            }
            return rawBytes;
        }

        private string rawXml
        {
            get
            {
                // The cast needs the DravivioIdData stored by DecodeImpl, so XML export is only
                // valid after a decode.
                return Functions.Serialize((DravivioIdData)m_header);
            }
        }

        protected override void DecodeImpl(DeviceMsg msg)
        {
            DravivioIdData header = NewIdData();
            // The cast throws InvalidCastException unless the payload is an M680IdData.
            header.M680Id = (M680IdData)msg.data;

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
            if (m_dataType == (int)eDataType.eDeviceId)
                retVal = true;

            return retVal;
        }
    }
}
