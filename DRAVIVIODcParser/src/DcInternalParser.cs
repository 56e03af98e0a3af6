/*
 * Unwraps a message whose data is itself a DeviceMsg, hands it to a status parser chosen by the
 * inner data type, then copies that parser's results into the base fields so IDcParser readers see
 * the inner message. Conversion is delegated to the same inner parser, so ConvertTo works only
 * after Initialise has created it.
 */
using DRAVIVIO.Dc.Constants;
using DataType = DRAVIVIO.Dc.Constants.Database.DataType;
using DRAVIVIO.Interfaces;
using DRAVIVIO.Interfaces.Dc;
using DRAVIVIO.Interfaces.Dc.Internal;

namespace DRAVIVIO.Dc.Parser
{
    /// <summary>
    /// Class to hanldle DeviceMsg type of incoming data
    /// </summary>
    public class DcInternalParser : DataParserBase
    {
        private IDcParser m_internalParser;

        protected override byte[] ConvertToImpl(int fileFormatId)
        {
            return m_internalParser.ConvertTo(fileFormatId);
        }

        protected override void DecodeImpl(DeviceMsg msg)
        {
            // The outer message has already passed the iDravivioDcInternal check; its data is cast
            // to DeviceMsg, and the outer ids are copied on so the inner parser reports the same
            // user id and handler.
            DeviceMsg internalMsg = (DeviceMsg)msg.data;
            internalMsg.userDefinedId = msg.userDefinedId;
            internalMsg.handlerId = msg.handlerId;

            switch (internalMsg.dataTypeId)
            {
                case DataType.iM665Status: // M665 Status message
                    m_internalParser = new M665StatusParser();
                    break;
                case DataType.iM680Status: // M680 Status message
                    m_internalParser = new M680StatusParser();
                    break;
                default:
                    throw new DravivioException(eDravivioException.FormatNotSupported);
            }
            m_internalParser.Initialise(internalMsg);

            //
            // Public properties to be retrieved from base class
            //
            m_startTime = m_internalParser.startTime;
            m_endTime = m_internalParser.endTime;
            // Reading header and records through IDcParser throws notInitialised if the inner
            // parser left them null.
            m_header = m_internalParser.header;
            m_deviceId = m_internalParser.deviceId;
            m_records = m_internalParser.records;
            m_userDefinedId = m_internalParser.userDefinedId;

            //
            // Member variables
            //
            m_filesize = m_internalParser.fileSize;
            m_filename = m_internalParser.fileName;
            // From here m_dataType holds the inner type instead of iDravivioDcInternal.
            m_dataType = m_internalParser.dataType;
        }


        protected override bool isDataTypeSupported()
        {
            bool b = false;
            switch (m_dataType)
            {
                case DataType.iDravivioDcInternal:
                    b = true;
                    break;
            }
            return b;
        }
    }
}
