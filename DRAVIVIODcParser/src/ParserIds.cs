using DataType = DRAVIVIO.Dc.Constants.Database.DataType;
using DeviceType = DRAVIVIO.Dc.Constants.Database.DeviceType;
using FileFormat = DRAVIVIO.Dc.Constants.Database.FileFormat;

namespace DRAVIVIO.Dc.Parser
{
    // The ids the parsers test and convert to, under the parsers' own names, taken from the
    // DataType, FileFormat and DeviceType ids of DRAVIVIO.Dc.Constants.Database.

    internal enum eDataType
    {
        eDeviceIdStatus = DataType.iM665Id,
        eDeviceId = DataType.iM680Id,
        eDeviceStatus = DataType.iM665Status,
        eDeviceIvdMonitor = DataType.iM665Ivd,
        eDeviceAlert = DataType.iM680Alert,
        eDeviceBIVD = DataType.iM680BIvd
    }

    internal enum DataTypeIds
    {
        M110IvdData = DataType.iM110Ivd,
        M110Status = DataType.iM110Status,
        M110TDataCollection = DataType.iM110TIvd
    }

    internal enum eMsgDataType
    {
        ixlano_vbv_t = DataType.iIxlaNoVbv
    }

    internal enum eDeviceType
    {
        IxlaNoRITIS = DeviceType.iIxlaNo
    }

    internal enum eFileFormats
    {
        monitor = FileFormat.iDRAVIVIOInsightJson
    }

    /// <summary>
    /// Int constants, so they serve as case labels of a switch on the file format id.
    /// </summary>
    internal static class fDravivioFileFormat
    {
        public const int dravivioRawBinary = FileFormat.iRaw;
        public const int dravivioRawXml = FileFormat.iXml;
        public const int dravivioCSV_MonitorIvdHeader_Version1 = FileFormat.iCsv;
    }
}
