/*
 * Turns an M665 device identity message into a parser result. DecodeImpl puts the message payload
 * into a new ID header and copies the device id, user-defined id and data type from the message.
 * It sets start and end time both to the header's time, and leaves the record list empty.
 * ConvertToImpl then exports either the raw bytes or that header serialized to XML as UTF-8.
 * isDataTypeSupported accepts only the device ID status type.
 */
namespace DRAVIVIO.Dc.Parser
{
    using System.Collections.Generic;
    using System.Text;
    using Interfaces;
    using Interfaces.Dc;
    using Interfaces.Dc.Internal;
    using Interfaces.Device;
    using Interfaces.Device.Marksman;

    public class M665IdParser : DataParserBase
    {
        private const string sClass = "M665IdParser";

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
                // The cast requires m_header to be the DravivioIdData stored by DecodeImpl, so the
                // XML export only works after a decode.
                return Functions.Serialize((DravivioIdData)m_header);
            }
        }

        protected override void DecodeImpl(DeviceMsg msg)
        {
            DravivioIdData header = NewIdData();
            // The cast throws InvalidCastException unless the message payload is an M665IdData.
            header.M665Id = (M665IdData)msg.data;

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
            if (m_dataType == (int)eDataType.eDeviceIdStatus)
                retVal = true;

            return retVal;
        }
    }
}
