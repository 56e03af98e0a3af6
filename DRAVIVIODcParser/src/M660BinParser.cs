/*
 * Reads only the run start and end times from an M660 binary file and exposes the bytes unchanged
 * for Binary conversion. The support check peeks at two marker bytes before decoding, and
 * DecodeImpl then reads two date-time blocks from a fixed offset. No header or records are set, so
 * those IDcParser accessors throw notInitialised.
 */
using System;
using DRAVIVIO.Dc.Constants;
using DataType = DRAVIVIO.Dc.Constants.Database.DataType;
using DRAVIVIO.Interfaces;
using DRAVIVIO.Interfaces.Dc;

namespace DRAVIVIO.Dc.Parser
{
    /// <summary>
    /// Class to parse M660 Binary data. Currently only the Run data header is processed
    /// </summary>
    public class M660BinParser : DataParserBase
    {
        #region Class Constants

        private const string sClass = "M660BinParser"; // For easier debug

        #endregion

        protected override byte[] ConvertToImpl(int fileFormatId)
        {
            byte[] data = null;
            if (fileFormatId == (int)DRAVIVIO.Interfaces.eFormatIds.Binary)
                data = base.RawData();
            else
                throw new DravivioException(eDravivioException.FormatNotSupported);

            return data;
        }

        protected override void DecodeImpl(DeviceMsg msg)
        {
            // Run time starts at offset 199
            AdvanceToOffset(199);
            // Each block is read as day, month, year, hour, minute, second; an invalid combination
            // such as month 0 makes the DateTime constructor throw ArgumentOutOfRangeException.
            int d = ReadBinaryUshort(false);
            int m = ReadBinaryUshort(false);
            int y = ReadBinaryUshort(false);
            int h = ReadBinaryUshort(false);
            int n = ReadBinaryUshort(false);
            int s = ReadBinaryUshort(false);

            m_startTime = new DateTime(y, m, d, h, n, s);

            // One value between the start and end blocks is read and discarded to reach the end
            // time.
            ReadBinaryUshort(false);
            d = ReadBinaryUshort(false);
            m = ReadBinaryUshort(false);
            y = ReadBinaryUshort(false);
            h = ReadBinaryUshort(false);
            n = ReadBinaryUshort(false);
            s = ReadBinaryUshort(false);

            m_endTime = new DateTime(y, m, d, h, n, s);

        }

        protected override bool isDataTypeSupported()
        {
            bool b = false;
            try
            {
                // The type must be iM660Bin, the byte at the current read position 'G' and the
                // byte at offset 128 'm'; any read failure, such as a file too short, counts as
                // unsupported.
                byte b1 = PeekByte();
                byte b2 = PeekByteAtOffset(128);
                if (m_dataType == DataType.iM660Bin && b1 == 'G' && b2 == 'm')
                {
                    b = true;
                }
            }
            catch { }
            return b;
        }
    }

}
