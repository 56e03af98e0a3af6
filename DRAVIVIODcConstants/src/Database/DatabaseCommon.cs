/*
 * Turns the integer codes kept in the database into display texts, and supplies the table-name
 * strings used when SQL is put together. Each code class holds int constants plus a static
 * ToString(int) that runs one switch over those constants and returns a fixed literal, or null for
 * any id it does not list. The classes share no state and call nothing, so they can be used in any
 * order. Numbers are scoped per class: the same number means different things in different
 * classes, and the same name can carry different numbers, so a raw id only makes sense together
 * with the class that defines it.
 */
#region Using Directives

using System;
using System.Data.SqlClient;
using System.Runtime.InteropServices;

#endregion

namespace DRAVIVIO.Dc.Constants.Database
{
    #region Databse table definitions
    /// <summary>
    /// Table names used to build SQL. The values must match the database objects exactly, including
    /// "User" and "Function", which may need quoting in T-SQL.
    /// </summary>
    public static class Table
    {
        /// <summary>
        /// From sApplication to sHomepage each value equals its field name with the leading s
        /// removed, for example sDeviceGroup holds "DeviceGroup". The fields are static readonly,
        /// not const, so callers read them at run time: a changed value reaches other assemblies
        /// without rebuilding them, but these fields cannot serve as case labels or attribute
        /// arguments.
        /// </summary>
        public static readonly string sApplication = "Application";
        public static readonly string sApplicationType = "ApplicationType";
        public static readonly string sAudit = "Audit";
        public static readonly string sCommunicationsService = "CommunicationsService";
        public static readonly string sConfiguration = "Configuration";
        public static readonly string sContext = "Context";
        public static readonly string sDataHandler = "DataHandler";
        public static readonly string sDataHoles = "DataHoles";
        public static readonly string sDataStore = "DataStore";
        public static readonly string sDataTracking = "DataTracking";
        public static readonly string sDataType = "DataType";
        public static readonly string sDevice = "Device";
        public static readonly string sDeviceActivity = "DeviceActivity";
        public static readonly string sDeviceConfiguration = "DeviceConfiguration";
        public static readonly string sDeviceGroup = "DeviceGroup";
        public static readonly string sDeviceGroupDataHandler = "DeviceGroupDataHandler";
        public static readonly string sDeviceState = "DeviceState";
        public static readonly string sDeviceType = "DeviceType";
        public static readonly string sDistributionList = "DistributionList";
        public static readonly string sException = "Exception";
        public static readonly string sFault = "Fault";
        public static readonly string sFaultCategory = "FaultCategory";
        public static readonly string sFaultType = "FaultType";
        public static readonly string sFileFormat = "FileFormat";
        public static readonly string sFilenameType = "FilenameType";
        public static readonly string sFileStore = "FileStore";
        public static readonly string sFunction = "Function";
        public static readonly string sJobActivity = "JobActivity";
        public static readonly string sJobState = "JobState";
        public static readonly string sModem = "Modem";
        public static readonly string sModemBatch = "ModemBatch";
        public static readonly string sModemBatchActivity = "ModemBatchActivity";
        public static readonly string sOutputType = "OutputType";
        public static readonly string sPortal = "Portal";
        public static readonly string sResource = "Resource";
        public static readonly string sRole = "Role";
        public static readonly string sRoleFunction = "RoleFunction";
        public static readonly string sSchedule = "Schedule";
        public static readonly string sScheduleType = "ScheduleType";
        public static readonly string sSite = "Site";
        public static readonly string sStateList = "StateList";
        public static readonly string sStateOverview = "StateOverview";
        /// <summary>
        /// The value "String" is plain text and has no link to the String class further down, which
        /// holds fault message ids.
        /// </summary>
        public static readonly string sString = "String";
        public static readonly string sTarget = "Target";
        public static readonly string sUser = "User";
        /// <summary>
        /// sHomepage sits after sUser, out of alphabetical order; the order has no effect because
        /// each field is read by name.
        /// </summary>
        public static readonly string sHomepage = "Homepage";

        /// <summary>
        /// Empty string entry with no field name beyond "s".
        /// </summary>
        public static readonly string s = "";
    }
    #endregion

    #region application type
    /// <summary>
    /// Each code class below pairs int constants with a static ToString(int). The "new" modifier
    /// hides object.ToString, and every unknown id returns null, so callers must handle null.
    /// </summary>
    public class ApplicationType
    {

        /// <summary>
        /// Ids start at 1; 0 has no text and returns null.
        /// </summary>
        public const int iJourney = 1;
        /// <summary>
        /// These values are const, so any assembly that uses them copies the number in at compile
        /// time; renumbering here without rebuilding callers leaves them on the old number while
        /// ToString here already uses the new one.
        /// </summary>
        public const int iCarPark = 2;
        public const int iTraffic = 3;

        /// <summary>
        /// Called through the class name with an id. For example, ApplicationType.ToString(3) gives
        /// the traffic analysis text, and ToString(0) or ToString(4) gives null.
        /// </summary>
        public static new string ToString(int id)
        {
            // C# rejects two case labels with the same value, so giving a new constant in this
            // class a number already in use fails to compile rather than hiding an existing text.
            switch (id)
            {

                case ApplicationType.iJourney:
                    return "MCentre Journey Time";
                case ApplicationType.iCarPark:
                    return "MCentre Car Park Monitoring";
                case ApplicationType.iTraffic:
                    return "MCentre Traffic Data Analysis";
                default:
                    // Null rather than an exception or an empty text. A caller that concatenates
                    // the result gets an empty piece, while a caller that calls a method on it
                    // throws NullReferenceException.
                    return null;
            }
        }
    };
    #endregion

    #region audit action
    /// <summary>
    /// Audit action codes 1 to 3 for create, update and delete.
    /// </summary>
    public class AuditAction
    {
        /// <summary>
        /// ToString returns null for 0 and for anything above 3, so a stored action of 0 has no
        /// text.
        /// </summary>
        public const int iCreate = 1;
        public const int iUpdate = 2;
        public const int iDelete = 3;

        /// <summary>
        /// Example: AuditAction.ToString(2) returns "Update". Each returned word equals the
        /// constant name without its i prefix.
        /// </summary>
        public static new string ToString(int id)
        {
            switch (id)
            {
                case AuditAction.iCreate:
                    return "Create";
                case AuditAction.iUpdate:
                    return "Update";
                case AuditAction.iDelete:
                    return "Delete";
                default:
                    return null;
            }
        }
    };
    #endregion

    #region audit objects
    /// <summary>
    /// Audit object codes are contiguous from 1 to 19, and each text equals the constant name
    /// without its "i" prefix.
    /// </summary>
    public class AuditObject
    {
        /// <summary>
        /// Some texts here equal a Table value, such as "Device", "Modem" and "Site", but "Alert"
        /// and pairing names such as "DeviceGroupDevice" or "ModemBatchDevice" have no Table field,
        /// so an audit object text cannot always be used as a table name.
        /// </summary>
        public const int iAlert = 1;
        public const int iDeviceGroup = 2;
        public const int iDeviceGroupDevice = 3;
        public const int iDeviceGroupDataHandler = 4;
        public const int iDistributionList = 5;
        public const int iDistributionListUser = 6;
        public const int iDistributionListDevice = 7;
        public const int iDevice = 8;
        public const int iModem = 9;
        public const int iModemBatch = 10;
        public const int iModemBatchDevice = 11;
        public const int iPortal = 12;
        public const int iUser = 13;
        public const int iSchedule = 14;
        public const int iCommunicationsService = 15;
        public const int iTarget = 16;
        public const int iFault = 17;
        public const int iSite = 18;
        public const int iDataTracking = 19;

        /// <summary>
        /// Example: AuditObject.ToString(13) returns "User", and ToString(20) returns null because
        /// the codes stop at 19.
        /// </summary>
        public static new string ToString(int id)
        {
            switch (id)
            {

                case AuditObject.iAlert:
                    return "Alert";
                case AuditObject.iDeviceGroup:
                    return "DeviceGroup";
                case AuditObject.iDeviceGroupDevice:
                    return "DeviceGroupDevice";
                case AuditObject.iDeviceGroupDataHandler:
                    return "DeviceGroupDataHandler";
                case AuditObject.iDistributionList:
                    return "DistributionList";
                case AuditObject.iDistributionListUser:
                    return "DistributionListUser";
                case AuditObject.iDistributionListDevice:
                    return "DistributionListDevice";
                case AuditObject.iDevice:
                    return "Device";
                case AuditObject.iModem:
                    return "Modem";
                case AuditObject.iModemBatch:
                    return "ModemBatch";
                case AuditObject.iModemBatchDevice:
                    return "ModemBatchDevice";
                case AuditObject.iPortal:
                    return "Portal";
                case AuditObject.iUser:
                    return "User";
                case AuditObject.iSchedule:
                    return "Schedule";
                case AuditObject.iCommunicationsService:
                    return "CommunicationsService";
                case AuditObject.iTarget:
                    return "Target";
                case AuditObject.iFault:
                    return "Fault";
                case AuditObject.iSite:
                    return "Site";
                case AuditObject.iDataTracking:
                    return "DataTracking";
                default:
                    return null;
            }
        }
    };
    #endregion


    #region communications service type
    /// <summary>
    /// Two service kinds with ids 1 and 2. ToString gives the short texts "TcpIp" and "Modem", and
    /// any other id, including 0, gives null.
    /// </summary>
    public class CommunicationsServiceType
    {

        public const int iTcpIp = 1;
        public const int iModem = 2;
        public static new string ToString(int id)
        {
            switch (id)
            {

                case CommunicationsServiceType.iTcpIp:
                    return "TcpIp";
                case CommunicationsServiceType.iModem:
                    return "Modem";
                default:
                    return null;
            }
        }
    };
    #endregion

    #region data handler
    /// <summary>
    /// Handler ids have gaps at 6 and 9 to 11, and those ids return null. Several ids share a text,
    /// for example 1, 8 and 14 all give "Marksman Realtime VBV", so the text cannot be mapped back
    /// to a single id.
    /// </summary>
    public class DataHandler
    {
        /// <summary>
        /// Handler ids share names with DataType ids but not numbers. For example, iM665Ivd is 1
        /// here and 13 in DataType, and iM680Alert is 2 here and 14 there, so a DataType code
        /// passed to this ToString gives a wrong text or null.
        /// </summary>
        public const int iM665Ivd = 1;
        public const int iM680Alert = 2;
        public const int iM660Vbv = 3;
        public const int iM660Bin = 4;
        public const int iM665Td = 5;
        public const int iM680Td = 7;
        public const int iM680Ivd = 8;
        public const int iM680Status = 12;
        public const int iM665Status = 13;
        public const int iM110Ivd = 14;

        /// <summary>
        /// Example: ToString(5) and ToString(7) both return the same realtime traffic text, so on
        /// screen the iM665Td and iM680Td handlers look alike, and ToString(12) and ToString(13)
        /// likewise share the status text.
        /// </summary>
        public static new string ToString(int id)
        {
            switch (id)
            {
                case DataHandler.iM665Ivd:
                    return "Marksman Realtime VBV";

                case DataHandler.iM680Alert:
                    return "Marksman Realtime Alert";

                case DataHandler.iM660Vbv:
                    return "Marksman Historic VBV";

                case DataHandler.iM660Bin:
                    return "Marksman Historic Interval";

                case DataHandler.iM665Td:
                    return "Marksman Realtime Traffic";

                case DataHandler.iM680Td:
                    return "Marksman Realtime Traffic";

                case DataHandler.iM680Ivd:
                    return "Marksman Realtime VBV";

                case DataHandler.iM680Status:
                    return "Marksman Status";

                case DataHandler.iM665Status:
                    return "Marksman Status";

                case DataHandler.iM110Ivd:
                    return "Marksman Realtime VBV";

                default:
                    return null;
            }
        }
    };
    #endregion

    #region data type
    /// <summary>
    /// Data type ids run from 0, where 0 is Connection, with gaps at 18, 21 and 41 to 49. Many ids
    /// share generic text such as "Status" for 4, 5, 6 and 27, so the device is lost in the text.
    /// </summary>
    public class DataType
    {
        /// <summary>
        /// iConnection is 0, so a default int, such as an unset field, reads as Connection.
        /// ToString(0) here returns text rather than null, unlike classes whose ids start at 1.
        /// </summary>
        public const int iConnection = 0;
        public const int iDisconnection = 1;
        public const int iM665Id = 2;
        public const int iM680Id = 3;
        public const int iM665Status = 4;
        public const int iM660Status = 5;
        public const int iM680Status = 6;
        public const int iM665Config = 7;
        public const int iM660Config = 8;
        public const int iM680Config = 9;
        public const int iM665Diag = 10;
        public const int iM680Diag = 11;
        /// <summary>
        /// iM680Val is the only id whose text is "Validation", and iDravivioDcInternal below is the
        /// only one whose text is "Internal".
        /// </summary>
        public const int iM680Val = 12;
        public const int iM665Ivd = 13;
        public const int iM680Alert = 14;
        public const int iM660Vbv = 15;
        public const int iM660Bin = 16;
        public const int iM665Td = 17;
        public const int iM680Td = 19;
        public const int iM680Ivd = 20;
        public const int iM680BIvd = 22;
        /// <summary>
        /// Ids 23 and 34 both return the realtime NPD text, and ids 24, 31 and 33 all return "Full
        /// Connection".
        /// </summary>
        public const int iTattileNpd = 23;
        public const int iM680FullConnection = 24;
        public const int iDravivioDcInternal = 25;
        public const int iM110Ivd = 26;
        public const int iM110Status = 27;
        public const int iM110Config = 28;
        public const int iM210Count = 29;
        public const int iCommsServiceStart = 30;
        public const int iM665FullConnection = 31;
        public const int iCommsFault = 32;
        public const int iM875FullConnection = 33;
        public const int iM875Npd = 34;
        public const int iM875Config = 35;
        public const int iM680Osp = 36;
        public const int iM680OspPlus = 37;
        public const int iM680OspHints = 38;
        public const int iM830RawDataFeed = 39;
        public const int iM110TIvd = 40;
        /// <summary>
        /// The highest id here. DeviceType numbers its entries on its own scale, for example
        /// DeviceType.iIxlaNo is 12 and DeviceType.iCiM110T is 10, so no arithmetic leads from a
        /// device type to its data type ids.
        /// </summary>
        public const int iIxlaNoVbv = 50;
        public static new string ToString(int id)
        {

            // Example: ToString(13), ToString(20), ToString(22), ToString(26) and ToString(40) all
            // return "Realtime VBV", so texts cannot tell an iM665Ivd record from an iM110Ivd one;
            // compare ids when the source matters.
            switch (id)
            {
                case DataType.iConnection:
                    return "Connection";
                case DataType.iDisconnection:
                    return "Disconnection";
                case DataType.iM665Id:
                    return "Identity";
                case DataType.iM680Id:
                    return "Identity";
                case DataType.iM665Status:
                    return "Status";
                case DataType.iM660Status:
                    return "Status";
                case DataType.iM680Status:
                    return "Status";
                case DataType.iM665Config:
                    return "Configuration";
                case DataType.iM660Config:
                    return "Configuration";
                case DataType.iM680Config:
                    return "Configuration";
                case DataType.iM665Diag:
                    return "Diagnostic";
                case DataType.iM680Diag:
                    return "Diagnostic";
                case DataType.iM680Val:
                    return "Validation";
                case DataType.iM665Ivd:
                    return "Realtime VBV";
                case DataType.iM680Alert:
                    return "Realtime Alert";
                case DataType.iM660Vbv:
                    return "Historic VBV";
                case DataType.iM660Bin:
                    return "Historic Interval";
                case DataType.iM665Td:
                    return "Realtime Traffic";
                case DataType.iM680Td:
                    return "Realtime Traffic";
                case DataType.iM680Ivd:
                    return "Realtime VBV";
                case DataType.iM680BIvd:
                    return "Realtime VBV";
                case DataType.iTattileNpd:
                    return "Realtime NPD";
                case DataType.iM680FullConnection:
                    return "Full Connection";
                case DataType.iDravivioDcInternal:
                    return "Internal";
                case DataType.iM110Ivd:
                    return "Realtime VBV";
                case DataType.iM110Status:
                    return "Status";
                case DataType.iM110Config:
                    return "Configuration";
                case DataType.iM210Count:
                    return "Count";
                // Ids 30 and 32 return texts that start with "Service", unlike the device data
                // texts around them.
                case DataType.iCommsServiceStart:
                    return "Service Start";
                case DataType.iM665FullConnection:
                    return "Full Connection";
                case DataType.iCommsFault:
                    return "Service Fault";
                case DataType.iM875FullConnection:
                    return "Full Connection";
                case DataType.iM875Npd:
                    return "Realtime NPD";
                case DataType.iM875Config:
                    return "Configuration";
                case DataType.iM680Osp:
                    return "OSP";
                case DataType.iM680OspPlus:
                    return "OSP Plus";
                case DataType.iM680OspHints:
                    return "OSP Hints";
                // Unlike most texts in this switch, this one carries the model number inside the
                // text itself.
                case DataType.iM830RawDataFeed:
                    return "M830 Raw Data Feed";
                case DataType.iM110TIvd:
                    return "Realtime VBV";
                case DataType.iIxlaNoVbv:
                    return "Q-Free Vehicle by vehicle data";
                default:
                    return null;
            }
        }
    };
    #endregion

    #region device type
    /// <summary>
    /// Device ids are contiguous from 1 to 13.
    /// </summary>
    public class DeviceType
    {
        /// <summary>
        /// DeviceType ids are numbered apart from DataType and DataHandler. For example, iGrtM680
        /// is 1 here, while iM680Status is 6 in DataType and 12 in DataHandler.
        /// </summary>
        public const int iGrtM680 = 1;
        public const int iGrtM720 = 2;
        public const int iGrtM665 = 3;
        public const int iVegaAnpr = 4;
        public const int iGrtM660 = 5;
        public const int iGrtM110 = 6;
        public const int iGrtM210 = 7;
        public const int iGrtM875 = 8;
        public const int iGrtM830 = 9;
        public const int iCiM110T = 10;
        public const int iFenbedexRadar = 11;
        public const int iIxlaNo = 12;
        public const int iVms = 13;
        /// <summary>
        /// Example: ToString(6) returns the M110 access point text, ToString(14) returns null, and
        /// ToString(0) also returns null because no device type is 0.
        /// </summary>
        public static new string ToString(int id)
        {
            switch (id)
            {

                case DeviceType.iGrtM680:
                    return "Golden River M68x Series";

                case DeviceType.iGrtM720:
                    return "Golden River M72x Series";

                case DeviceType.iGrtM665:
                    return "Golden River M665(TMU)";

                case DeviceType.iVegaAnpr:
                    return "Vega ANPR Camera";

                case DeviceType.iGrtM660:
                    return "Golden River M660";

                case DeviceType.iGrtM110:
                    return "Golden River M110 Access Point";

                case DeviceType.iGrtM210:
                    return "Golden River M210 Logging Stud";

                case DeviceType.iGrtM875:
                    return "Golden River M875 ANPR";

                case DeviceType.iGrtM830:
                    return "Golden River M830 Bluetooth Traffic Monitoring";

                case DeviceType.iCiM110T:
                    return "Evnero intelligence M110T";

                case DeviceType.iFenbedexRadar:
                    return "Fenbedex Radar Device";

                // These last two texts are lower case, unlike the others.
                case DeviceType.iIxlaNo:
                    return "ixlano";

                case DeviceType.iVms:
                    return "vms";

                default:
                    return null;
            }
        }
    };
    #endregion

    #region fault category
    /// <summary>
    /// The three categories are numbered 1 to 3; FaultType codes below use their own separate
    /// numbering.
    /// </summary>
    public class FaultCategory
    {
        /// <summary>
        /// Nothing in this class ties a FaultType code to one of these categories; the two sets of
        /// numbers overlap only by chance, as FaultType.iNotConnected and FaultCategory.iDevice are
        /// both 1.
        /// </summary>
        public const int iDevice = 1;
        public const int iData = 2;
        public const int iConfiguration = 3;
        /// <summary>
        /// Example: ToString(2) returns "Data Faults", and ToString(0) or ToString(4) returns null.
        /// </summary>
        public static new string ToString(int id)
        {
            switch (id)
            {

                case FaultCategory.iDevice:
                    return "Device Faults";

                case FaultCategory.iData:
                    return "Data Faults";

                case FaultCategory.iConfiguration:
                    return "Configuration Faults";
                default:
                    return null;
            }
        }
    };
    #endregion

    #region fault type
    /// <summary>
    /// Fault types are contiguous from 1 to 17. These codes differ from the String fault codes, for
    /// example NotConnected is 1 here but 0 in String.
    /// </summary>
    public class FaultType
    {
        /// <summary>
        /// NotConnected is 1, so a fault type of 0, such as an unset int, gives null from ToString.
        /// </summary>
        public const int iNotConnected = 1;
        public const int iPower = 2;
        public const int iCharger = 3;
        public const int iBatteryLow = 4;
        public const int iLoop = 5;
        public const int iPiezo = 6;
        public const int iWim = 7;
        public const int iTube = 8;
        public const int iEthernetShutdown = 9;
        public const int iDeviceResetting = 10;
        public const int iTimingError = 11;
        public const int iWatchdog = 12;
        public const int iDeviceInitialising = 13;
        public const int iCRC = 14;
        public const int iNoTarget = 15;
        public const int iNoData = 16;
        public const int iMissingData = 17;
        /// <summary>
        /// Texts use title case, as in "Power Failure", while most String fault texts use sentence
        /// case, as in "Power failure", so comparing texts across the two classes fails unless case
        /// is ignored. "Battery Low" is spelled the same in both.
        /// </summary>
        public static new string ToString(int id)
        {
            switch (id)
            {

                case FaultType.iNotConnected:
                    return "Not Connected";

                case FaultType.iPower:
                    return "Power Failure";

                case FaultType.iCharger:
                    return "Charger Failure";

                case FaultType.iBatteryLow:
                    return "Battery Low";

                case FaultType.iLoop:
                    return "Loop Sensor Failure";

                case FaultType.iPiezo:
                    return "Piezo Sensor Failure";

                case FaultType.iWim:
                    return "Wim Sensor Failure";

                case FaultType.iTube:
                    return "Tube Sensor Failure";

                case FaultType.iEthernetShutdown:
                    return "Ethernet Card Shutdown";

                case FaultType.iDeviceResetting:
                    return "Device Resetting";

                case FaultType.iTimingError:
                    return "Timing Error";

                case FaultType.iWatchdog:
                    return "Watchdog Reset";

                case FaultType.iDeviceInitialising:
                    return "Device Initialising";

                case FaultType.iCRC:
                    return "CRC Failure";

                // The text for iNoTarget spells out a meaning instead of echoing the constant
                // name, so searching the texts for "Target" does not find it.
                case FaultType.iNoTarget:
                    return "No Data Destination Configured";

                case FaultType.iNoData:
                    return "No Data";

                case FaultType.iMissingData:
                    return "Missing Data";
                default:
                    return null;
            }
        }
    };
    #endregion

    #region file format
    /// <summary>
    /// Format ids 1 to 15. Ids 5 to 11 map in order to M665 Type0 to Type6, for example iM665Type3
    /// is 8 and gives "M665 Type3".
    /// </summary>
    public class FileFormat
    {
        /// <summary>
        /// iXls returns "Excel", not "Xls", and ReportType returns the same "Excel" text for its id
        /// 2, so a format text alone does not show which class produced it.
        /// </summary>
        public const int iRaw = 1;
        public const int iXml = 2;
        public const int iCsv = 3;
        public const int iXls = 4;
        public const int iM665Type0 = 5;
        public const int iM665Type1 = 6;
        public const int iM665Type2 = 7;
        public const int iM665Type3 = 8;
        public const int iM665Type4 = 9;
        public const int iM665Type5 = 10;
        public const int iM665Type6 = 11;
        public const int iDRAVIVIOMonitor = 12;
        public const int iDRAVIVIOInterval = 13;
        public const int iDRAVIVIOMonitorAggregate = 14;
        public const int iDRAVIVIOInsightJson = 15;
        /// <summary>
        /// Example: ToString(12) returns the monitor data text, and ToString(16) returns null
        /// because 15 is the last format.
        /// </summary>
        public static new string ToString(int id)
        {
            switch (id)
            {
                case FileFormat.iRaw:
                    return "Raw";

                case FileFormat.iXml:
                    return "Xml";

                case FileFormat.iCsv:
                    return "Csv";

                case FileFormat.iXls:
                    return "Excel";

                case FileFormat.iM665Type0:
                    return "M665 Type0";

                case FileFormat.iM665Type1:
                    return "M665 Type1";

                case FileFormat.iM665Type2:
                    return "M665 Type2";

                case FileFormat.iM665Type3:
                    return "M665 Type3";

                case FileFormat.iM665Type4:
                    return "M665 Type4";

                case FileFormat.iM665Type5:
                    return "M665 Type5";

                case FileFormat.iM665Type6:
                    return "M665 Type6";

                case FileFormat.iDRAVIVIOMonitor:
                    return "Evnero Monitor Data";

                case FileFormat.iDRAVIVIOInterval:
                    return "Evnero Interval Data";

                case FileFormat.iDRAVIVIOMonitorAggregate:
                    return "Evnero Monitor Data (Aggregated)";

                case FileFormat.iDRAVIVIOInsightJson:
                    return "Evnero Insight Json";

                default:
                    return null;
            }
        }
    };
    #endregion

    #region filename type
    /// <summary>
    /// Filename type ids are 1 to 3.
    /// </summary>
    public class FilenameType
    {
        /// <summary>
        /// Example: ToString(3) returns "Original name"; the texts for ids 1 and 2 differ only by
        /// the trailing word "Unique".
        /// </summary>
        public const int iDcDate = 1;
        public const int iDcDateUnique = 2;
        public const int iOriginal = 3;
        public static new string ToString(int id)
        {
            switch (id)
            {

                case FilenameType.iDcDate:
                    return "MCentre Date";

                case FilenameType.iDcDateUnique:
                    return "MCentre Date Unique";

                case FilenameType.iOriginal:
                    return "Original name";
                default:
                    return null;
            }
        }
    };
    #endregion

    #region function
    /// <summary>
    /// Permission codes from 200 to 235 in groups of four, ordered Create, Read, Update, Delete per
    /// object. For example Schedule starts at 208, so Read Schedule is 209.
    /// </summary>
    public class Function
    {
        /// <summary>
        /// Within each block, (id - 200) / 4 picks the object and (id - 200) % 4 the action. For id
        /// 226 that is 26 / 4 = 6, the User block, and 26 % 4 = 2, Update, which matches
        /// iUpdateUser. Nothing here computes this; it holds only while new codes keep the layout.
        /// </summary>
        public const int iCreateState = 200;
        public const int iReadState = 201;
        public const int iUpdateState = 202;
        public const int iDeleteState = 203;
        public const int iCreateDataChannel = 204;
        public const int iReadDataChannel = 205;
        public const int iUpdateDataChannel = 206;
        public const int iDeleteDataChannel = 207;
        public const int iCreateSchedule = 208;
        public const int iReadSchedule = 209;
        public const int iUpdateSchedule = 210;
        public const int iDeleteSchedule = 211;
        public const int iCreateDistribution = 212;
        public const int iReadDistribution = 213;
        public const int iUpdateDistribution = 214;
        public const int iDeleteDistribution = 215;
        public const int iCreateData = 216;
        public const int iReadData = 217;
        public const int iUpdateData = 218;
        public const int iDeleteData = 219;
        public const int iCreateAdmin = 220;
        public const int iReadAdmin = 221;
        public const int iUpdateAdmin = 222;
        public const int iDeleteAdmin = 223;
        public const int iCreateUser = 224;
        public const int iReadUser = 225;
        public const int iUpdateUser = 226;
        public const int iDeleteUser = 227;
        public const int iCreateSysAdmin = 228;
        public const int iReadSysAdmin = 229;
        public const int iUpdateSysAdmin = 230;
        public const int iDeleteSysAdmin = 231;
        public const int iCreateAdvancedState = 232;
        public const int iReadAdvancedState = 233;
        public const int iUpdateAdvancedState = 234;
        public const int iDeleteAdvancedState = 235;
        /// <summary>
        /// Any id below 200 or above 235 returns null, and each id from 200 to 235 has a text, so
        /// the range has no gaps.
        /// </summary>
        public static new string ToString(int id)
        {
            switch (id)
            {

                case Function.iCreateState:
                    return "Create State";

                case Function.iReadState:
                    return "Read State";

                case Function.iUpdateState:
                    return "Update State";

                case Function.iDeleteState:
                    return "Delete State";

                case Function.iCreateDataChannel:
                    return "Create Data Channel";

                case Function.iReadDataChannel:
                    return "Read Data Channel";

                case Function.iUpdateDataChannel:
                    return "Update Data Channel";

                case Function.iDeleteDataChannel:
                    return "Delete Data Channel";

                case Function.iCreateSchedule:
                    return "Create Schedule";

                case Function.iReadSchedule:
                    return "Read Schedule";

                case Function.iUpdateSchedule:
                    return "Update Schedule";

                case Function.iDeleteSchedule:
                    return "Delete Schedule";

                case Function.iCreateDistribution:
                    return "Create Distribution";

                case Function.iReadDistribution:
                    return "Read Distribution";

                case Function.iUpdateDistribution:
                    return "Update Distribution";

                case Function.iDeleteDistribution:
                    return "Delete Distribution";

                case Function.iCreateData:
                    return "Create Data";

                case Function.iReadData:
                    return "Read Data";

                case Function.iUpdateData:
                    return "Update Data";

                case Function.iDeleteData:
                    return "Delete Data";

                // The Admin constants return the full word "Administration", and the SysAdmin ones
                // return "System Administration", so the texts are longer than the constant names.
                case Function.iCreateAdmin:
                    return "Create Administration";

                case Function.iReadAdmin:
                    return "Read Administration";

                case Function.iUpdateAdmin:
                    return "Update Administration";

                case Function.iDeleteAdmin:
                    return "Delete Administration";

                case Function.iCreateUser:
                    return "Create User";

                case Function.iReadUser:
                    return "Read User";

                case Function.iUpdateUser:
                    return "Update User";

                case Function.iDeleteUser:
                    return "Delete User";

                case Function.iCreateSysAdmin:
                    return "Create System Administration";

                case Function.iReadSysAdmin:
                    return "Read System Administration";

                case Function.iUpdateSysAdmin:
                    return "Update System Administration";

                case Function.iDeleteSysAdmin:
                    return "Delete System Administration";

                case Function.iCreateAdvancedState:
                    return "Create Advanced State";

                case Function.iReadAdvancedState:
                    return "Read Advanced State";

                case Function.iUpdateAdvancedState:
                    return "Update Advanced State";

                case Function.iDeleteAdvancedState:
                    return "Delete Advanced State";

                default:
                    return null;
            }
        }
    };
    #endregion

    #region job state
    /// <summary>
    /// Job states; only iInProgress is non-terminal among these names.
    /// </summary>
    public class JobState
    {
        public const int iInProgress = 1;
        public const int iFailed = 2;
        public const int iSuccess = 3;
        public const int iTimeout = 4;
        /// <summary>
        /// Example: ToString(2) returns "Failed"; any id outside 1 to 4, including 0, returns null.
        /// </summary>
        public static new string ToString(int id)
        {
            switch (id)
            {

                case JobState.iInProgress:
                    return "In Progress";
                case JobState.iFailed:
                    return "Failed";
                case JobState.iSuccess:
                    return "Success";
                case JobState.iTimeout:
                    return "Timeout";
                default:
                    return null;
            }
        }
    };
    #endregion

    #region job type
    /// <summary>
    /// Job type ids 1 and 2.
    /// </summary>
    public class JobType
    {
        /// <summary>
        /// iSchedule and iModemBatch are 1 and 2 here, while AuditObject uses 14 and 10 for the
        /// same names, so a job type id must not be read as an audit object id.
        /// </summary>
        public const int iSchedule = 1;
        public const int iModemBatch = 2;
        public static new string ToString(int id)
        {
            switch (id)
            {

                case JobType.iSchedule:
                    return "Schedule";

                case JobType.iModemBatch:
                    return "Modem Batch";

                default:
                    return null;
            }
        }
    };
    #endregion

    #region output type
    /// <summary>
    /// Output destination ids 1 to 5.
    /// </summary>
    public class OutputType
    {
        public const int iFileSystem = 1;
        public const int iApplication = 2;
        public const int iEmail = 3;
        public const int iFtp = 4;
        public const int iCarpark = 5;
        /// <summary>
        /// Example: ToString(4) returns "FTP server", ToString(3) returns "Email forwarding", and
        /// ToString(6) returns null.
        /// </summary>
        public static new string ToString(int id)
        {
            switch (id)
            {

                case OutputType.iFileSystem:
                    return "File System";

                case OutputType.iApplication:
                    return "Application";

                case OutputType.iEmail:
                    return "Email forwarding";

                case OutputType.iFtp:
                    return "FTP server";

                case OutputType.iCarpark:
                    return "Carpark";

                default:
                    return null;
            }
        }
    };

    #endregion

    #region report type
    /// <summary>
    /// Report type ids 1 to 3.
    /// </summary>
    public class ReportType
    {
        /// <summary>
        /// Ids here differ from FileFormat for the same names. ReportType.ToString(1) returns
        /// "Xml", while FileFormat.ToString(1) returns "Raw" and FileFormat gives "Xml" for 2.
        /// </summary>
        public const int iXml = 1;
        public const int iExcel = 2;
        public const int iPdf = 3;

        public static new string ToString(int id)
        {
            switch (id)
            {

                case ReportType.iXml:
                    return "Xml";

                case ReportType.iExcel:
                    return "Excel";

                case ReportType.iPdf:
                    return "Pdf";

                default:
                    return null;
            }
        }
    };
    #endregion

    #region role
    /// <summary>
    /// Role ids are spaced in hundreds, with 380 between the portal admin and recipient-only roles.
    /// Unlisted ids return null.
    /// </summary>
    public class Role
    {
        /// <summary>
        /// ToString matches exact ids only. 250 or 400 return null, not the text of the nearest
        /// role, so the hundreds spacing gives no rank lookup by range.
        /// </summary>
        public const int iSysAdmin = 100;
        public const int iSysMaintenance = 200;
        public const int iPortalAdmin = 300;
        /// <summary>
        /// iPortalGrass returns "Portal Monitor", a text that does not repeat the constant name.
        /// </summary>
        public const int iPortalGrass = 380;
        public const int iRecipientOnly = 500;
        public static new string ToString(int id)
        {
            switch (id)
            {

                case Role.iSysAdmin:
                    return "System Administrator";

                case Role.iSysMaintenance:
                    return "System Maintenance User";

                case Role.iPortalAdmin:
                    return "Portal Administrator";

                case Role.iPortalGrass:
                    return "Portal Monitor";

                case Role.iRecipientOnly:
                    return "Email Recipient Only";

                default:
                    return null;
            }
        }
    };
    #endregion

    #region schedule type
    /// <summary>
    /// Schedule type ids are ordinal codes, not minutes. Id 0 means disabled and id 4 means every
    /// 15 minutes, so interval length comes from the text or a separate map, not from the id.
    /// </summary>
    public class ScheduleType
    {
        /// <summary>
        /// iDisabled is 0 and has a text, so an unset schedule type shows "Disabled" instead of
        /// null.
        /// </summary>
        public const int iDisabled = 0;
        public const int i1Minute = 1;
        public const int i5Minute = 2;
        public const int i10Minute = 3;
        public const int i15Minute = 4;
        public const int i20Minute = 5;
        public const int i30Minute = 6;
        public const int i1Hour = 7;
        public const int i6Hour = 8;
        public const int i12Hour = 9;
        public const int iDaily = 10;
        /// <summary>
        /// Minutes per id, where needed, follow from the texts. Id 2 is 5 minutes, id 7 is 60 and
        /// id 9 is 720, so the id grows with the interval but is not proportional to it.
        /// </summary>
        public static new string ToString(int id)
        {
            switch (id)
            {
                case ScheduleType.iDisabled:
                    return "Disabled";

                case ScheduleType.i1Minute:
                    return "Every Minute";

                case ScheduleType.i5Minute:
                    return "Every 5 Minutes";

                case ScheduleType.i10Minute:
                    return "Every 10 Minutes";

                case ScheduleType.i15Minute:
                    return "Every 15 Minutes";

                case ScheduleType.i20Minute:
                    return "Every 20 Minutes";

                case ScheduleType.i30Minute:
                    return "Every 30 Minutes";

                case ScheduleType.i1Hour:
                    return "Every Hour";

                case ScheduleType.i6Hour:
                    return "Every 6 Hours";

                case ScheduleType.i12Hour:
                    return "Every 12 Hours";

                case ScheduleType.iDaily:
                    return "Daily";

                default:
                    return null;
            }
        }
    };
    #endregion

    #region strings
    /// <summary>
    /// Fault message ids start at 0, unlike FaultType, and the order differs. For example LoopFail
    /// is 8 here while FaultType.iLoop is 5.
    /// </summary>
    public class String
    {
        // core
        public const int iFault_NotConnected = 0;
        /// <summary>
        /// No arithmetic maps FaultType to these ids. FaultType.iPower is 2 but iFault_PowerFail is
        /// 1, and FaultType.iCRC is 14 while iFault_CrcFail is 13.
        /// </summary>
        public const int iFault_PowerFail = 1;
        public const int iFault_ChargerFail = 2;
        public const int iFault_BatteryLow = 3;
        public const int iFault_TimingError = 4;
        public const int iFault_Resetting = 5;
        public const int iFault_Watchdog = 6;
        public const int iFault_EthernetShutDown = 7;
        public const int iFault_LoopFail = 8;
        public const int iFault_WimFail = 9;
        public const int iFault_PiezoFail = 10;
        public const int iFault_TubeFail = 11;
        public const int iFault_Initialising = 12;
        public const int iFault_CrcFail = 13;
        /// <summary>
        /// iFault_UnhandledData has no FaultType counterpart by name, and FaultType's iNoTarget,
        /// iNoData and iMissingData have no entry here.
        /// </summary>
        public const int iFault_UnhandledData = 14;
        /// <summary>
        /// The return type uses the string keyword, which always means System.String. The bare name
        /// String in this namespace, as in the case labels below, resolves to this class, because
        /// names declared in the namespace win over those brought in by using System.
        /// </summary>
        public static new string ToString(int id)
        {
            switch (id)
            {
                case String.iFault_NotConnected:
                    return "Not connected";

                case String.iFault_PowerFail:
                    return "Power failure";

                case String.iFault_ChargerFail:
                    return "Charger failure";

                case String.iFault_BatteryLow:
                    return "Battery Low";

                case String.iFault_TimingError:
                    return "Timing error";

                case String.iFault_Resetting:
                    return "Unit resetting";

                case String.iFault_Watchdog:
                    return "Watchdog reset";

                case String.iFault_EthernetShutDown:
                    return "Ethernet being shut down";

                case String.iFault_LoopFail:
                    return "Loop sensor failure";

                case String.iFault_WimFail:
                    return "Wim sensor failure";

                case String.iFault_PiezoFail:
                    return "Piezo sensor failure";

                case String.iFault_TubeFail:
                    return "Tube sensor failure";

                case String.iFault_Initialising:
                    return "Initialising";

                case String.iFault_CrcFail:
                    return "Device data CRC failed";
                    
                // Composite format text with two slots, meant for string.Format with the data type
                // and the save location; passing it without arguments leaves the braces in the
                // output.
                case String.iFault_UnhandledData:
                    return "Data type: {0}, saved to: {1}";
                // Example: ToString(15) or ToString(-1) returns null, since the ids run from 0 to
                // 14.
                default:
                    return null;
            }
        }
    };
    #endregion

}
