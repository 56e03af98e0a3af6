namespace DRAVIVIO.Dc.Parser
{
    // The ids the parsers test and convert to, under the parsers' own names; the values are the
    // DataType, FileFormat and DeviceType ids of DRAVIVIO.Dc.Constants.Database.

    internal enum eDataType
    {
        eDeviceIdStatus = 2,    // M665 id
        eDeviceId = 3,          // M680 id
        eDeviceStatus = 4,      // M665 status
        eDeviceIvdMonitor = 13, // M665 IVD
        eDeviceAlert = 14,      // M680 alert
        eDeviceBIVD = 22        // M680 B-IVD
    }

    internal enum DataTypeIds
    {
        M110IvdData = 26,
        M110Status = 27,
        M110TDataCollection = 40
    }

    internal enum eMsgDataType
    {
        ixlano_vbv_t = 50
    }

    internal enum eDeviceType
    {
        IxlaNoRITIS = 12
    }

    internal enum eFileFormats
    {
        monitor = 15    // Insight JSON
    }

    /// <summary>
    /// Int constants, so they serve as case labels of a switch on the file format id.
    /// </summary>
    internal static class fDravivioFileFormat
    {
        public const int dravivioRawBinary = 1;
        public const int dravivioRawXml = 2;
        public const int dravivioCSV_MonitorIvdHeader_Version1 = 3;
    }
}
