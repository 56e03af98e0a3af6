/*
 * Serializable transfer types for trace settings, trace records, paging requests and a 64-bit
 * device timestamp; the first three format themselves as text.
 */
using System;
using System.Runtime.Serialization;

namespace DRAVIVIO.Interfaces
{
    [Serializable]
    public struct TraceControlDto
    {
        public fTraceLevel levels;
        public fTraceChannel channels;
        public fTraceOutput output;
        public string database;

        public override string ToString()
        {
            // Doubled braces are literal, so the result is wrapped as {levels[...] channels[...]
            // output[...] database[...]}.
            return string.Format(
                "{{levels[{0}] channels[{1}] output[{2}] database[{3}]}}",
                levels, channels, output, database);
        }
    }

    [Serializable]
    public struct TraceDto
    {
        public fTraceLevel level;
        public DateTime time;
        public string className;
        public string methodName;
        public string message;

        public override string ToString()
        {
            // Writes one comma-separated line: the date as yyyyMMdd, the time as HHmmss.fff, then
            // class, method and message. The level is not written.
            return string.Format(
                "{0},{1},{2},{3},{4}",
                time.ToString("yyyyMMdd"), time.ToString("HHmmss.fff"), className, methodName, message);
        }
    }

    /// <summary>
    /// Data contract whose private fields are serialized directly, independent of the public
    /// properties.
    /// </summary>
    [DataContract()]
    public class DravivioPagingInfo
    {
        [DataMember()]
        private int m_fromIndex;    // Inclusive
        [DataMember()]
        private int m_pageSize;
        [DataMember()]
        private string m_sort = String.Empty;
        #region constructor
        public DravivioPagingInfo()
        { }

        /// <summary>
        /// Null arguments leave the defaults in place: 0 for both numbers and an empty sort string.
        /// </summary>
        public DravivioPagingInfo(int? fromIndex, int? pageSize, string sort)
        {
            if (fromIndex.HasValue)
            {
                m_fromIndex = fromIndex.Value;
            }
            if (pageSize.HasValue)
            {
                m_pageSize = pageSize.Value;
            }
            if (sort != null)
            {
                m_sort = sort;
            }
        }
        #endregion

        #region public properties
        public int fromIndex
        {
            get
            {
                return m_fromIndex;
            }
            set
            {
                m_fromIndex = value;
            }
        }

        public int pageSize
        {
            get
            {
                return m_pageSize;
            }
            set
            {
                m_pageSize = value;
            }
        }

        public string sort
        {
            get
            {
                return m_sort;
            }
            set
            {
                m_sort = value;
            }
        }

        public override string ToString()
        {
            return string.Format(
                "{{fromIndex[{0}] pageSize[{1}] sort[{2}]}}",
                m_fromIndex, m_pageSize, m_sort);
        }

        #endregion
    }

    // Class used to encapsulate device timestamps in a serializable form for WCF
    [Serializable()]
    [DataContract()]
    public class DravivioTimestamp
    {

        [DataMember()]
        public ulong Value;
        /// <summary>
        /// A byte array is read as its first eight bytes in the machine's byte order, and
        /// BitConverter throws if it is shorter than eight. Any other value goes through
        /// Convert.ToUInt64, which throws for negative numbers or types it cannot convert. A null
        /// tsData throws at the GetType call.
        /// </summary>
        public DravivioTimestamp(object tsData)
        {
            if (tsData.GetType() == typeof(byte[]))
            {
                Value = BitConverter.ToUInt64((byte[])tsData, 0);
            }
            else
            {
                Value = Convert.ToUInt64(tsData);
            }
        }
    }


}
