/*
 * Supplies the M110T data-collection parser's format check, conversion and helpers: a
 * length-to-class banding and a byte transform for payloads that do not begin with '{'. Conversion
 * returns the loaded bytes or the base class's monitor XML.
 */
using System;
using System.Text;
using DRAVIVIO.Dc.Constants;
using DRAVIVIO.Interfaces;
using DRAVIVIO.Interfaces.Dc;
using DRAVIVIO.Interfaces.Dc.Internal;
using DRAVIVIO.Interfaces.Device;
using DRAVIVIO.Interfaces.Device.Marksman;


namespace DRAVIVIO.Dc.Parser
{
    /// <summary>
    /// Parsing note:
    /// Red mapped to white segment
    /// 4 inches per segment max amount is 1 (24 inches)
    /// 48 inches per segment min amount is 0.25 (12 inches)
    /// </summary>
    public partial class M110TIvdParser : DataParserBase
    {
        #region Class Constants

        private const string sClass = "M110TIvdParser"; // For easier debug

        #endregion

        protected override byte[] ConvertToImpl(int fileFormatId)
        {
            byte[] data = null;
            // Dr3 and MonitorXml share the monitor XML output; every other id throws
            // FormatNotSupported.
            switch (fileFormatId)
            {
                case (int)eFormatIds.Binary:
                    data = base.RawData();
                    break;
                case (int)eFormatIds.Dr3:
                case (int)eFormatIds.MonitorXml:
                    data = Encoding.UTF8.GetBytes(base.monitorXml);
                    break;
                default:
                    throw new DravivioException(eDravivioException.FormatNotSupported);
            }
            return data;
        }


        protected override bool isDataTypeSupported()
        {
            bool b = false;
            switch (m_dataType)
            {
                case (int)DataTypeIds.M110TDataCollection :
                    b = true;
                    break;
            }
            return b;
        }

        private int NtisClass(double? length)
        {

            if (length == null)
                return 0;

            // Same banding as M110IvdParser: null gives 0, up to 5.2 gives 1, up to 6.6 gives 2,
            // up to 11.6 gives 3, anything longer gives 4.
            if (length <= NTIS_Class[0])
                return 1;
            if (length > NTIS_Class[0] && length <= NTIS_Class[1])
                return 2;
            if (length > NTIS_Class[1] && length <= NTIS_Class[2])
                return 3;

            return 4;
        }

        // Taken from I3 Importer
        private double[] NTIS_Class = { 5.2, 6.6, 11.6 };

        private byte[] Decrypt(byte[] data)
        {
            byte key = 12;

            // A payload starting with '{' is returned untouched; an empty array throws on this
            // index.
            if (data[0] == '{')
                return data;

            // Every byte is lowered by key in place, so the caller's array is changed; a byte
            // below key goes negative and Convert.ToByte throws OverflowException.
            for (int i = 0; i < data.Length; i++)
            {
                data[i] = Convert.ToByte((data[i] - key));
            }

            return data;

        }
    }
}
