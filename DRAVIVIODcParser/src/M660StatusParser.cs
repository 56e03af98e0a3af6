using System;
using System.Collections.Generic;
using System.Text;

using DRAVIVIO.Dc.Constants;
using DataType = DRAVIVIO.Dc.Constants.Database.DataType;
using DRAVIVIO.Framework;
using DRAVIVIO.Device.Marksman;
using DRAVIVIO.Interfaces;
using DRAVIVIO.Interfaces.Device;
using DRAVIVIO.Interfaces.Device.Marksman;
using DRAVIVIO.Interfaces.Dc;
using DRAVIVIO.Interfaces.Dc.Internal;

namespace DRAVIVIO.Dc.Parser
{
     /// <summary>
     /// Implements <see cref="IDataParser"/> for DRAVIVIO M660 Status device.
     /// </summary>
    public class M660StatusParser : DataParserBase
    {
        /// <summary>
        /// Class name string; it is not read anywhere in this file.
        /// </summary>
        private const string sClass = "M660StatusParser";

        /// <summary>
        /// Maps an export format id to bytes: 2 gives the serialized status record, 1 the raw
        /// message bytes, 12 the monitoring XML. Any other id throws FormatNotSupported.
        /// </summary>
        protected override byte[] ConvertToImpl(int fileFormatId)
        {
            byte[] r = null;

            switch (fileFormatId)
            {
            case FILE_FORMAT_RAW_XML:
                r = System.Text.Encoding.UTF8.GetBytes(rawXml);
                break;
            case FILE_FORMAT_TD_RAW:
                r = base.RawData();
                break;
            case FILE_FORMAT_MONITOR_XML:
                r = System.Text.Encoding.UTF8.GetBytes(monitorXml);
                break;
            default:
                throw new DravivioException(eDravivioException.FormatNotSupported);
            }
            return r;
        }

        private string rawXml
        {
            get
            {
                // Assumes DecodeImpl has already run; before that m_header does not hold a
                // DravivioStatusData.
                return Functions.Serialize((DravivioStatusData)this.m_header);
            }
        }

        protected override void DecodeImpl(DeviceMsg msg)
        {
            DravivioStatusData f = NewStatusData();
            f.connection = true;
            // Start and end time are both set from this one local timestamp, so a status record
            // always spans zero duration.
            f.time = DateTime.Now;
            // Throws InvalidCastException if the message data is not M660StatusData.
            f.M660Status = (M660StatusData)msg.data;

            m_header = f;

            this.m_startTime = f.time;
            this.m_endTime = f.time;
            this.m_deviceId = msg.deviceId;
            // A status message carries no records, so the list stays empty.
            this.m_records = new List<object>();
            this.m_userDefinedId = msg.userDefinedId;
            this.m_dataType = msg.dataTypeId;
        }

        /// <inheritdoc/>
        protected override bool isDataTypeSupported()
        {
            bool r = false;

            // Only data type 5 is accepted; every other type is rejected.
            if (this.m_dataType == DataType.iM660Status)
            {
                r = true;
            }
            return r;
        }
    }
}
