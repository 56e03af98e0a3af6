/*
 * Holds fixed string constants for names and formats: field names and XML namespace settings in
 * DataChannel, three context prefixes in Ctx, file extensions in FilenameExtension and two
 * date-time patterns in DateFormat. Every field is static readonly, so each reference is set once
 * when the type initialises and cannot be reassigned, but editing a value here changes it for
 * every user of that field.
 */
#region Using Directives


#endregion

namespace DRAVIVIO.Dc.Constants
{
	public static class DataChannel
	{
        /// <summary>
        /// Field names, mostly lower camel case; each value matches its field name with the leading
        /// "s" removed, as "axleData" for sAxleData.
        /// </summary>
        public static readonly string sAlert = "alert";
        public static readonly string sAxles = "axles";
        public static readonly string sAxleData = "axleData";
        public static readonly string sBattery = "battery";
        public static readonly string sCharger = "charger";
        public static readonly string sChassisHeightCode = "chassisHeightCode";
        public static readonly string sClass = "class";
        public static readonly string sConnection = "connection";
        public static readonly string sDataEnd = "dataEnd";
        public static readonly string sDataStart = "dataStart";
        public static readonly string sDirection = "direction";
        public static readonly string sEndTime = "endTime";
        public static readonly string sGap = "gap";
        public static readonly string sGrossWeight = "grossWeight";
        public static readonly string sHeadway = "headway";
        public static readonly string sHexId = "hexId";
        public static readonly string sInterval = "interval";
        public static readonly string sLane = "lane";
        public static readonly string sLength = "length";
        public static readonly string sLoop = "loop";
        public static readonly string sMains = "mains";
        public static readonly string sOccupancyTime = "occupancyTime";
        public static readonly string sOutstation = "outstation";
        public static readonly string sTime = "time";
        public static readonly string sScheme = "scheme";
        public static readonly string sSerialNo = "serialNo";
        public static readonly string sSeparation = "separation";
        public static readonly string sSpeed = "speed";
        public static readonly string sStartTime = "startTime";
        public static readonly string sState = "state";
        public static readonly string sStatus = "status";
        public static readonly string sSubSite = "subSite";
        public static readonly string sTotalCount = "totalCount";
        public static readonly string sType = "type";
        public static readonly string sVehicle = "vehicle";
        public static readonly string sVersion = "version";
        public static readonly string sWeight = "weight";
        public static readonly string sXml = "xml";
        public static readonly string sWheelbase = "wheelbase";

        /// <summary>
        /// XML namespace parts: local name, prefix and namespace URI. XML compares a namespace URI
        /// as an exact string, so any change in its spelling makes it a different namespace.
        /// </summary>
        public static readonly string sXmlNsLocal = "MonitorData";
        public static readonly string sXmlNsPrefix = "dravivio";
        public static readonly string sXmlNsUrl = "http://www.monitor-schema.example/schema";
        /// <summary>
        /// Only the attribute text of an XML declaration, in single quotes, without the surrounding
        /// "&lt;?xml" and "?&gt;".
        /// </summary>
        public static readonly string sXmlVersion = "version='1.0' encoding='UTF-8'";

        public static readonly string s = "";
    }

    /// <summary>
    /// Context prefixes, each three capital letters followed by a colon, four characters in all.
    /// </summary>
    public static class Ctx
    {
        public static readonly string sPortal = "POR:";
        public static readonly string sSystem = "SYS:";
        public static readonly string sDevice = "DEV:";
    }

    /// <summary>
    /// Extensions are stored without a leading dot.
    /// </summary>
    public static class FilenameExtension
	{
		public static readonly string sXml 	= "xml";
		public static readonly string sDat 	= "dat";
        public static readonly string sCsv = "csv";
        public static readonly string sXls = "xls";
    }

    public static class DateFormat
    {
        /// <summary>
        /// Custom .NET date-time patterns. When formatting, "/" and ":" are replaced by the
        /// culture's date and time separators, and HH gives a 24-hour clock, so 2 pm prints as 14.
        /// </summary>
        public static readonly string sUK     = "dd/MM/yyyy HH:mm:ss";
        /// <summary>
        /// The unquoted T is not a format specifier and is copied as is; the pattern has no
        /// fractional seconds and no time-zone offset.
        /// </summary>
        public static readonly string sISO    = "yyyy-MM-ddTHH:mm:ss";
    }

}
