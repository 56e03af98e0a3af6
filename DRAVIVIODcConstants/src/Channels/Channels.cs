/*
 * Groups component names into eight string arrays, one per channel: data, comms, schedule,
 * services, and four user channels for admin, data, schedule and state. Each array is a plain list
 * kept in the order written, and nothing here sorts, dedupes or looks names up. A name can sit in
 * several arrays: "SysAlert" is in the comms, schedule and services lists, and "DataRetrieve" is
 * in data and schedule, so removing a name from one channel leaves it in the others. The fields
 * are public static and not readonly, so any code can swap an array or overwrite an entry, and
 * every reader then sees that change.
 */
#region Using Directives


#endregion

namespace DRAVIVIO.Dc.Constants.Channels
{
    #region Channel definitions
    public static class Channels
    {
        /// <summary>
        /// Data channel names: base handler and plugin types, data-store and fault names, and
        /// parsers for the M110, M660, M665 and M680 families, one parser per message kind such as
        /// Status or Ivd.
        /// </summary>
        public static string[] dataChannel = new string[] { 
            "DataRetrieve",
            "DcDataHandlerBase",
            "DataStoreData", 
            "DcPluginBase",
            "DeviceMessageServices",
            "DataTrackingData",
            "FaultData",
            "DataParserBase",
            "DcInternalParser",
            "M110ConfigParser", 
            "M110IvdParser", 
            "M110StatusParser", 
            "M660BinParser", 
            "M660StatusParser", 
            "M660VbvParser", 
            "M665IdParser",
            "M665IvdParser",
            "M665StatusParser",
            "M680AlertParser", 
            "M680IdParser", 
            "M680IvdParser", 
            "M680StatusParser",
            "MConfigParser",
            "SysDataTracking"
        };

        /// <summary>
        /// Comms channel, the longest list: connectors, per-family comms controllers, outstation
        /// names, and server, alert, fault and batch names. "DCommunicationsServer" and
        /// "DcCommunicationsServer" are both listed, as separate entries.
        /// </summary>
        public static string[] commsChannel = new string[] { 
            "CommsController",
            "GRModemConnector",
            "GRNetConnector",
            "GRSerialConnector",
            "M110CommsController", 
            "M660CommsController", 
            "M665CommsController", 
            "M665SerialConnector", 
            "ModemConnector",
            "OutstationManager",
            "SerialConnector",
            "LoggingStud",
            "M110",
            "M210",
            "M210Old",
            "M660",
            "M665TMU",
            "M875",
            "Marksman",
            "OutstationBase",
            "ActivityData",
            "DCommunicationsServer",
            "ConnectionControl",
            "DcControlHandlerBase",
            "MarksmanControl",
            "Services",
            "GenericData",
            "DeviceMessageServices",
            "SysAlert",
            "SysFault",
            "ModemBatchData",
            "ModemBatchActivityData",
            "DcCommunicationsServer",
            "InsightCommunicationsServer",
            "PortMonitor",
            "M830RawDataFeed",
            "DcInternalData"
        };

        /// <summary>
        /// Schedule channel; it shares "DataRetrieve" and "DcPluginBase" with the data channel.
        /// </summary>
        public static string[] scheduleChannel = new string[] { 
            "DataRetrieve",
            "TimeSync",
            "FaultSummary",
            "DcPluginBase",
            "SysAlert",
            "DcScheduleServer",
            "DravivioSchedule"
        };

        public static string[] servicesChannel = new string[] { 
            "DataTrackingData",
            "SysAlert",
            "SysFault",
            "Batch",
            "ModemCommunicationsService",
            "RemotingHost",
            "DravivioSchedule",
            "DcCommunicationsServer",
            "PortMonitor",
            "CommsConfigurationData",
            "CommsConfigurationServices",
            "JobModemActivityData",
            "JobModemActivityServices"
        };

        /// <summary>
        /// User admin channel: administration and user names, each as a Data and Services pair.
        /// </summary>
        public static string[] userAdminChannel = new string[] { 
            "AdministrationData",
            "AdministrationServices",
            "UserData",
            "UserServices"
        };

        /// <summary>
        /// User data channel, mostly Data and Services pairs, though some names, such as
        /// "FilestoreData" and "ViperServices", have no partner in this list.
        /// </summary>
        public static string[] userDataChannel = new string[] {
            "DataStoreData",
            "DataStoreServices",
            "FilestoreData",
            "DcInternalData",
            "ConnectionServices",
            "ConnectionData",
            "DataChannelData",
            "DataChannelServices",
            "DeviceData",
            "DeviceServices",
            "FaultData",
            "ModemBatchData",
            "ModemBatchServices",
            "ModemBatchActivityData",
            "ModemBatchActivityServices",
            "ResourceServices",
            "ResourceData", 
            "ScheduleServices",
            "ViperServices"
        };

        /// <summary>
        /// Smallest list, holding only the schedule Data and Services pair.
        /// </summary>
        public static string[] userScheduleChannel = new string[] { 
            "ScheduleData",
            "ScheduleServices"
        };

        /// <summary>
        /// User state channel; "FilestoreData" and "DeviceServices" also appear in the user data
        /// list.
        /// </summary>
        public static string[] userStateChannel = new string[] {
            "ActivityServices",
            "ActivityData",
            "AdministrationServices",
            "FilestoreData",
            "DeviceServices",
            "DataTrackingData",
            "FaultData",
            "JobActivityData",
            "JobActivityServices",
            "PortalData",
            "PortalServices",
            "StateData",
            "StateServices"
        };

    }
    #endregion
}
