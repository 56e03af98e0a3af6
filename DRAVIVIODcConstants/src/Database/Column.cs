/*
 * Collects the shared database column names as public static readonly strings on one static class,
 * grouped by comment into areas such as audit, devices, faults, filestore and users. Each value is
 * the identifier text itself, so editing a value changes it for every caller, while renaming a
 * field only breaks callers at compile time. Because the fields are readonly rather than const,
 * callers read them at run time and cannot use them as switch case labels or attribute arguments.
 * Several names here carry the same values as same-named fields in the Carpark and Jtms Column
 * classes.
 */
using System;

namespace DRAVIVIO.Dc.Constants.Database
{
    public static class Column
    {
        // Audit columns
        public static readonly string sActivityDate = "activityDate";
        /// <summary>
        /// Values follow the field name with the s dropped and the first letter lowered, so
        /// sAuditDate gives auditDate; sLastActivityDate and sLastDataActivityDate are two separate
        /// columns that differ only by Data.
        /// </summary>
        public static readonly string sAdditionalInfo = "additionalInfo";
        public static readonly string sApplicationId = "applicationId";
        public static readonly string sApplicationTypeId = "applicationTypeId";
        public static readonly string sAuditActionId = "auditActionId";
        public static readonly string sAuditDate = "auditDate";
        public static readonly string sAuditId = "auditId";
        public static readonly string sAuditObjectId = "auditObjectId";
        public static readonly string sLastActivityDate = "lastActivityDate";
        public static readonly string sLastDataActivityDate = "lastDataActivityDate";

        // Communications Service columns
        public static readonly string sAssembly = "assembly";
        /// <summary>
        /// sTimesync gives timesync and sTimeSyncPeriod gives timeSyncPeriod; the two differ in the
        /// case of the S as well as in the suffix, so pick by field rather than by similar
        /// spelling.
        /// </summary>
        public static readonly string sBatchStartMinute = "batchStartMinute";
        /// <summary>
        /// The value is classname with a lower-case n, while the plugin and data handler class
        /// columns use pluginClass and dataHandlerClass.
        /// </summary>
        public static readonly string sClassname = "classname";
        public static readonly string sCommunicationsServiceId = "communicationsServiceId";
        public static readonly string sCommunicationsServiceTypeId = "communicationsServiceTypeId";
        public static readonly string sDataTrackingId = "dataTrackingId";
        public static readonly string sHeartbeatPeriod = "heartbeatPeriod";
        public static readonly string sIsCurrentConfig = "isCurrentConfig";
        public static readonly string sIsHistoric = "isHistoric";
        public static readonly string sLostConnectionPeriod = "lostConnectionPeriod";
        public static readonly string sServerPort = "serverPort";
        public static readonly string sPluginAssembly = "pluginAssembly";
        public static readonly string sPluginClass = "pluginClass";
        public static readonly string sPluginDescription = "pluginDescription";
        public static readonly string sRetryCount = "retryCount";
        public static readonly string sStartMinute = "startMinute";
        public static readonly string sTimesync = "timesync";
        public static readonly string sTimeoutPeriod = "timeoutPeriod";
        public static readonly string sUserDefinedDeviceId = "userDefinedDeviceId";
        public static readonly string sCollectData = "collectData";
        public static readonly string sTimeSyncPeriod = "timeSyncPeriod";

        // Context columns
        public static readonly string sObjectId = "objectId";
        /// <summary>
        /// Only these two names sit under the context heading; the audit group keeps its own
        /// separate auditObjectId, which is a different string from objectId.
        /// </summary>
        public static readonly string sContextId = "contextId";

        // Database connection columns
        public static readonly string sDatabaseConnString = "databaseConnString";
        /// <summary>
        /// This group also holds the job type, schedule, output type and file format ids; grouping
        /// comments have no effect on lookup, which is by field name alone.
        /// </summary>
        public static readonly string sDataHandlerAssembly = "dataHandlerAssembly";
        public static readonly string sDataHandlerClass = "dataHandlerClass";
        public static readonly string sDataHandlerId = "dataHandlerId";
        public static readonly string sDeviceGroupDataHandlerId = "deviceGroupDataHandlerId";
        public static readonly string sDeviceGroupId = "deviceGroupId";
        public static readonly string sFileFormatId = "fileFormatId";
        public static readonly string sFilenameTypeId = "filenameTypeId";
        /// <summary>
        /// sIsDisabled (isDisabled) is a separate column from sEnabled (enabled) in the various
        /// group below; the two names have opposite senses and are both kept.
        /// </summary>
        public static readonly string sIsDisabled = "isDisabled";
        public static readonly string sJobTypeId = "jobTypeId";
        public static readonly string sOutputTypeId = "outputTypeId";
        public static readonly string sScheduleId = "scheduleId";

        // Daatstore columns
        public static readonly string sConfigKey = "configKey";
        /// <summary>
        /// sDataStoreId, whose value dataStoreId has a capital S, is in the data tracking group
        /// below, not in this group.
        /// </summary>
        public static readonly string sDataTypeId = "dataTypeId";

        // DataTracking coluimns
        public static readonly string sConfigurationChangesPending = "configurationChangesPending";
        /// <summary>
        /// The data tracking group mixes device identity (deviceId, serialNumber, ipAddress,
        /// latitude, longitude) with counts such as deviceCount and portalCount.
        /// </summary>
        public static readonly string sDataAlertLatency = "dataAlertLatency";
        public static readonly string sDataEndTime = "dataEndTime";
        public static readonly string sDataPushAllowed = "dataPushAllowed";
        public static readonly string sDataStartTime = "dataStartTime";
        public static readonly string sDataStoreId = "dataStoreId";
        public static readonly string sDeviceActivityId = "deviceActivityId";
        public static readonly string sDeviceCount = "deviceCount";
        public static readonly string sDeviceTypeId = "deviceTypeId";
        /// <summary>
        /// The value deviceId matches Carpark.Column.sDeviceId exactly.
        /// </summary>
        public static readonly string sDeviceId = "deviceId";
        public static readonly string sIpAddress = "ipAddress";
        public static readonly string sIsConnected = "isConnected";
        public static readonly string sIsSummary = "isSummary";
        public static readonly string sLatitude = "latitude";
        public static readonly string sLatencyMinutes = "latencyMinutes";
        public static readonly string sLongitude = "longitude";
        public static readonly string sPortalCount = "portalCount";
        public static readonly string sSerialNumber = "serialNumber";

        // Devicegroup coluimns
        public static readonly string sDeviceIdList = "deviceIdList";

        // DistributionList columns
        public static readonly string sDistributionListId = "distributionListId";
        /// <summary>
        /// sUserId and sUserIdList are separate columns; sUserId has the same value as
        /// Carpark.Column.sUserId.
        /// </summary>
        public static readonly string sUserCount = "userCount";
        public static readonly string sUserId = "userId";
        public static readonly string sUserIdList = "userIdList";

        // Exception columns
        public static readonly string sDetails = "details";
        /// <summary>
        /// Exception rows are named by exceptionId and a details column.
        /// </summary>
        public static readonly string sExceptionId = "exceptionId";

        // Fault columns
        public static readonly string sCode = "code";
        /// <summary>
        /// Fault counts come in three families, plain, current and historic, plus a separate
        /// totalCurrentFaultCount column; each family is a distinct string, so summing or choosing
        /// between them is left to callers.
        /// </summary>
        public static readonly string sConfigFaultCount = "configFaultCount";
        public static readonly string sDataFaultCount = "dataFaultCount";
        public static readonly string sDeviceFaultCount = "deviceFaultCount";
        public static readonly string sCurrentConfigFaultCount = "currentConfigFaultCount";
        public static readonly string sCurrentDataFaultCount = "currentDataFaultCount";
        public static readonly string sCurrentDeviceFaultCount = "currentDeviceFaultCount";
        public static readonly string sTotalCurrentFaultCount = "totalCurrentFaultCount";
        /// <summary>
        /// Fault category and fault type each have a paired Id and Description column.
        /// </summary>
        public static readonly string sFaultCategoryDescription = "faultCategoryDescription";
        public static readonly string sFaultCategoryId = "faultCategoryId";
        public static readonly string sFaultDate = "faultDate";
        public static readonly string sFaultTypeDescription = "faultTypeDescription";
        public static readonly string sFaultId = "faultId";
        public static readonly string sFaultTypeId = "faultTypeId";
        public static readonly string sHistoricDataFaultCount = "historicDataFaultCount";
        public static readonly string sHistoricDeviceFaultCount = "historicDeviceFaultCount";
        /// <summary>
        /// sHoleEnd and sHoleStart are a pair of separate columns, listed end first here.
        /// </summary>
        public static readonly string sHoleEnd = "holeEnd";
        public static readonly string sHoleStart = "holeStart";
        public static readonly string sIgnoreNoTarget = "ignoreNoTarget";
        public static readonly string sIsLite = "isLite";
        public static readonly string sLocation = "location";
        public static readonly string sParameterGroup = "parameterGroup";
        public static readonly string sPrimaryDestination = "primaryDestination";
        public static readonly string sSubDestination = "subDestination";
        public static readonly string sSeverity = "severity";
        public static readonly string sTitle = "title";

        // Filestore columns
        public static readonly string sCompressed = "compressed";
        /// <summary>
        /// Besides filestoreId, three other filestore id columns exist: configurationFilestoreId,
        /// idFilestoreId and statusFilestoreId. Each is a distinct string.
        /// </summary>
        public static readonly string sConfigurationFilestoreId = "configurationFilestoreId";
        /// <summary>
        /// The field starts with a lower-case f, but its value fileSize follows the same camelCase
        /// as the other values.
        /// </summary>
        public static readonly string sfileSize = "fileSize";
        /// <summary>
        /// The value filestoreId matches Jtms.Column.sFilestoreId.
        /// </summary>
        public static readonly string sFilestoreId = "filestoreId";
        public static readonly string sFullPath = "fullPath";
        public static readonly string sIdFilestoreId = "idFilestoreId";
        public static readonly string sImage = "image";
        public static readonly string sOriginalFilename = "originalFilename";
        public static readonly string sOriginalFilepath = "originalFilepath";
        public static readonly string sStatusFilestoreId = "statusFilestoreId";
        public static readonly string sTimeStamp = "timeStamp";

        // IVD/Control Column
        public static readonly string sIvdControlId = "ivdControlId";

        // Job columns
        public static readonly string sJobActivityId = "jobActivityId";
        /// <summary>
        /// jobStateId and state are two separate columns; the job type id sits in the database
        /// connection group above.
        /// </summary>
        public static readonly string sJobStateId = "jobStateId";
        public static readonly string sState = "state";

        // Modem / ModemBatch columns
        public static readonly string sModemBatchActivityId = "modemBatchActivityId";
        /// <summary>
        /// sReferenceId belongs to this group by heading; job activity procedure names in
        /// StoredProcedure also include ReferenceId.
        /// </summary>
        public static readonly string sModemBatchId = "modemBatchId";
        public static readonly string sModemCount = "modemCount";
        public static readonly string sModemId = "modemId";
        public static readonly string sModemName = "modemName";
        public static readonly string sReferenceId = "referenceId";

        // Portal / Site columns
        public static readonly string sCreatedDate = "createdDate";
        /// <summary>
        /// The flag columns here are deleted, isLockedOut and isSuper; deleted lacks the is prefix
        /// that the other two carry.
        /// </summary>
        public static readonly string sExpiryDate = "expiryDate";
        /// <summary>
        /// The value portalId is repeated with the same text in the Carpark and Jtms Column
        /// classes.
        /// </summary>
        public static readonly string sPortalId = "portalId";
        public static readonly string sSiteId = "siteId";
        public static readonly string sDeleted = "deleted";
        public static readonly string sIsLockedOut = "isLockedOut";
        public static readonly string sIsSuper = "isSuper";

        // Schedule columns
        public static readonly string sEndDate = "endDate";
        /// <summary>
        /// startDate and endDate have the same values as Jtms.Column.sStartDate and sEndDate;
        /// scheduleId is in the database connection group.
        /// </summary>
        public static readonly string sScheduleTypeId = "scheduleTypeId";
        public static readonly string sStartDate = "startDate";

        // User management columns
        public static readonly string sEmail = "email";
        /// <summary>
        /// The value email matches Jtms.Column.sEmail.
        /// </summary>
        public static readonly string sEmailFrom = "emailFrom";
        public static readonly string sFirstName = "firstName";
        public static readonly string sHomepage = "homepage";
        public static readonly string sLanguageCode = "languageCode";
        public static readonly string sLastLoggedInDate = "lastLoggedInDate";
        public static readonly string sLastModifiedDate = "lastModifiedDate";
        public static readonly string sLastName = "lastName";
        public static readonly string sPassword = "password";
        public static readonly string sRoleId = "roleId";
        /// <summary>
        /// The value SMS stays entirely upper-case; it is the only value in this class that does
        /// not follow the lower-camel pattern. The other sms columns use smsAccountUsername,
        /// smsFrom and so on.
        /// </summary>
        public static readonly string sSMS = "SMS";
        /// <summary>
        /// sSmsAccountPassword and sPassword are two distinct column names.
        /// </summary>
        public static readonly string sSmsAccountPassword = "smsAccountPassword";
        public static readonly string sSmsAccountUsername = "smsAccountUsername";
        public static readonly string sSmsFrom = "smsFrom";
        public static readonly string sSmsGateway = "smsGateway";
        public static readonly string sTelephoneNumber = "telephoneNumber";
        public static readonly string sUsername = "username";
        public static readonly string sXml = "xml";

        // Target columns
        public static readonly string sTargetId = "targetId";

        // Various columns
        public static readonly string sDescription = "description";
        /// <summary>
        /// The value description here is also used by the Carpark and Jtms Column classes.
        /// </summary>
        public static readonly string sEnabled = "enabled";
        public static readonly string sFunctionId = "functionId";
        public static readonly string sIdentifier = "identifier";
        public static readonly string sSystemId = "systemId";
        public static readonly string sParameters = "parameters";
        public static readonly string s = string.Empty;
    }
}
