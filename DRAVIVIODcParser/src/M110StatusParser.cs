/*
 * Reads an M110 status message as UTF-8 text into an M110Status object and offers it only as XML,
 * produced by that object's ToXml. It fills no header or records, so those IDcParser accessors
 * throw notInitialised for this parser.
 */
using System.Text;
using DRAVIVIO.Dc.Constants;
using DRAVIVIO.Device.Marksman;
using DRAVIVIO.Interfaces;
using DRAVIVIO.Interfaces.Dc;
using DRAVIVIO.Interfaces.Device.Marksman;

namespace DRAVIVIO.Dc.Parser
{
    /// <summary>
    /// Class to parse M110 status messages
    /// </summary>
    public class M110StatusParser : DataParserBase
    {
        #region Class Constants

        private const string sClass = "M110StatusParser"; // For easier debug

        #endregion
        private IM110Status m_status;

        protected override byte[] ConvertToImpl(int fileFormatId)
        {
            // Block anything that is not explicitly supported
            byte[] data = null;
            // A call before Initialise has set m_status fails on the null reference even for Xml.
            if (fileFormatId != (int)eFormatIds.Xml)
                throw new DravivioException(eDravivioException.FormatNotSupported);

            data = Encoding.UTF8.GetBytes(m_status.ToXml().OuterXml);

            return data;
        }


        protected override void DecodeImpl(DeviceMsg msg)
        {
            string s = Encoding.UTF8.GetString(this.RawData());

            // The whole payload is treated as text, and parsing is left to the M110Status
            // constructor.
            m_status = new M110Status(s);

        }

        protected override bool isDataTypeSupported()
        {
            bool b = false;
            switch (m_dataType)
            {
                case (int)DataTypeIds.M110Status:
                    b = true;
                    break;
            }
            return b;
        }
    }

}
