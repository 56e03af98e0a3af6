using System;
using System.Globalization;
using System.IO;
using System.Xml.Serialization;

namespace DRAVIVIO
{
    /// <summary>
    /// Shared conversions of the parsers.
    /// </summary>
    public static class Functions
    {
        /// <summary>
        /// ISO 8601 text of the time as written, e.g. 2024-05-01T13:45:10.250Z, the timestamp
        /// shape of Insight JSON.
        /// </summary>
        public static string IsoDateEx(DateTime time)
        {
            return time.ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fff'Z'", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Converts value to T, reading text in the invariant culture.
        /// </summary>
        public static T Cast<T>(object value)
        {
            return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// As Cast, but a null, DBNull or empty value gives null.
        /// </summary>
        public static T? DbCast<T>(object value) where T : struct
        {
            if (value == null || value == DBNull.Value || (value is string && (string)value == string.Empty))
                return null;
            return Cast<T>(value);
        }

        /// <summary>
        /// XML serialisation of data.
        /// </summary>
        public static string Serialize<T>(T data)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (StringWriter sw = new StringWriter(CultureInfo.InvariantCulture))
            {
                serializer.Serialize(sw, data);
                return sw.ToString();
            }
        }
    }
}
