using System;
using System.Collections.Generic;
using System.Text;

using DRAVIVIO.Interfaces;
using FileFormat = DRAVIVIO.Dc.Constants.Database.FileFormat;

namespace DRAVIVIO
{
    /// <summary>
    /// Base of the binary messages and data parsers. Reading and writing use separate buffers.
    /// Multi-byte values are little-endian unless a call passes true for big-endian; reading past
    /// the end throws DravivioException(endOfStream). Fixed-width strings are ASCII, NUL-padded on
    /// write and cut at the first NUL on read.
    /// </summary>
    public abstract class BinaryParserBase
    {
        #region Class Constants

        // Output file format ids, the ids of DRAVIVIO.Dc.Constants.Database.FileFormat
        protected const int FILE_FORMAT_TD_RAW = FileFormat.iRaw;
        protected const int FILE_FORMAT_RAW_XML = FileFormat.iXml;
        protected const int FILE_FORMAT_MONITOR_CSV = FileFormat.iCsv;
        protected const int FILE_FORMAT_M665_V0 = FileFormat.iM665Type0;
        protected const int FILE_FORMAT_M665_V1 = FileFormat.iM665Type1;
        protected const int FILE_FORMAT_M665_V2 = FileFormat.iM665Type2;
        protected const int FILE_FORMAT_M665_V3 = FileFormat.iM665Type3;
        protected const int FILE_FORMAT_M665_V4 = FileFormat.iM665Type4;
        protected const int FILE_FORMAT_M665_V5 = FileFormat.iM665Type5;
        protected const int FILE_FORMAT_M665_V6 = FileFormat.iM665Type6;
        protected const int FILE_FORMAT_MONITOR_XML = FileFormat.iDRAVIVIOMonitor;

        protected const int MILLISECONDS_PER_SECOND = 1000;

        #endregion

        #region Member Variables

        private byte[] m_readBuffer = new byte[0];
        private int m_readPosition = 0;
        private List<byte> m_writeBuffer = new List<byte>();

        #endregion

        #region Read buffer

        /// <summary>
        /// Makes data the read buffer and moves the read position to its start.
        /// </summary>
        protected void LoadBinary(byte[] data)
        {
            m_readBuffer = data;
            m_readPosition = 0;
        }

        protected byte[] RawData()
        {
            return m_readBuffer;
        }

        protected int currentPosition
        {
            get { return m_readPosition; }
        }

        protected byte ReadBinaryByte()
        {
            return ReadBinary(1)[0];
        }

        protected ushort ReadBinaryUshort(bool bigEndian = false)
        {
            byte[] b = ReadBinary(2);
            if (bigEndian)
                return (ushort)((b[0] << 8) | b[1]);
            return (ushort)(b[0] | (b[1] << 8));
        }

        protected uint ReadBinaryUint(bool bigEndian = false)
        {
            byte[] b = ReadBinary(4);
            if (bigEndian)
                return ((uint)b[0] << 24) | ((uint)b[1] << 16) | ((uint)b[2] << 8) | b[3];
            return b[0] | ((uint)b[1] << 8) | ((uint)b[2] << 16) | ((uint)b[3] << 24);
        }

        /// <summary>
        /// Returns the next count bytes and moves past them.
        /// </summary>
        /// <exception cref="DravivioException">endOfStream when fewer than count bytes are left</exception>
        protected byte[] ReadBinary(uint count)
        {
            if (m_readPosition + (long)count > m_readBuffer.Length)
                throw new DravivioException(eDravivioException.endOfStream);

            byte[] retval = new byte[count];
            Array.Copy(m_readBuffer, m_readPosition, retval, 0, count);
            m_readPosition += (int)count;
            return retval;
        }

        /// <summary>
        /// Reads a fixed-width ASCII string of length bytes; the text ends at the first NUL.
        /// </summary>
        protected string ReadBinaryString(uint length)
        {
            string s = Encoding.ASCII.GetString(ReadBinary(length));
            int nul = s.IndexOf('\0');
            return (nul < 0) ? s : s.Substring(0, nul);
        }

        protected byte PeekByte()
        {
            return PeekByteAtOffset((uint)m_readPosition);
        }

        /// <summary>
        /// Returns the byte at offset from the start of the read buffer; the read position stays.
        /// </summary>
        protected byte PeekByteAtOffset(uint offset)
        {
            if (offset >= m_readBuffer.Length)
                throw new DravivioException(eDravivioException.endOfStream);
            return m_readBuffer[offset];
        }

        /// <summary>
        /// Moves the read position to offset from the start of the read buffer.
        /// </summary>
        protected void AdvanceToOffset(uint offset)
        {
            m_readPosition = (int)offset;
        }

        #endregion

        #region Write buffer

        protected void ResetWriteBuffer()
        {
            m_writeBuffer.Clear();
        }

        protected void AddByte(byte data)
        {
            m_writeBuffer.Add(data);
        }

        protected void AddBytes(byte[] data)
        {
            m_writeBuffer.AddRange(data);
        }

        protected void AddUshort(ushort data, bool bigEndian = false)
        {
            if (bigEndian)
            {
                AddByte((byte)(data >> 8));
                AddByte((byte)data);
            }
            else
            {
                AddByte((byte)data);
                AddByte((byte)(data >> 8));
            }
        }

        protected void AddUint(uint data)
        {
            AddUshort((ushort)data);
            AddUshort((ushort)(data >> 16));
        }

        /// <summary>
        /// Adds data as ASCII in exactly length bytes: longer text is cut, shorter is NUL-padded.
        /// </summary>
        protected void AddString(string data, int length)
        {
            byte[] text = Encoding.ASCII.GetBytes(data);
            for (int i = 0; i < length; i++)
                AddByte(i < text.Length ? text[i] : (byte)0);
        }

        protected byte[] GetBinary()
        {
            return m_writeBuffer.ToArray();
        }

        #endregion

        #region Events

        /// <summary>
        /// Raises evt when anything is listening.
        /// </summary>
        protected void FireEvent(DravivioEventDelegate evt, object sender, EventArgs args)
        {
            if (evt != null)
                evt(sender, args);
        }

        #endregion
    }
}
