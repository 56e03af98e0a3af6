/*
 * Collects the general stored procedure names as static readonly strings on one static class,
 * grouped by comment from audit through to housekeeping. Most values are the field name with its
 * leading s replaced by sp. Many reads carry an spvw prefix instead, and some values add or change
 * words, so the string cannot always be rebuilt from the field name. Fields are reached by name
 * alone, whatever heading they sit under.
 */
using System;

namespace DRAVIVIO.Dc.Constants.Database
{
    public static class StoredProcedure
    {
        // Audit stored procedures
        public static readonly string sCreateAudit = "spCreateAudit";
        /// <summary>
        /// Both audit values follow the plain sp rule.
        /// </summary>
        public static readonly string sReadAuditForUser = "spReadAuditForUser";

        // Communications stored procedures
        public static readonly string sCreateCommunicationsServer = "spCreateCommunicationsServer";
        public static readonly string sDeleteCommunicationsServerById = "spDeleteCommunicationsServerById";
        /// <summary>
        /// The value uses the spvw prefix, as does sReadCommunicationsServerList, while
        /// sReadCommunicationsServiceDeviceSummaryList keeps plain sp.
        /// </summary>
        public static readonly string sReadCommunicationsServerById = "spvwCommunicationsServerById";
        public static readonly string sReadCommunicationsServiceDeviceSummaryList = "spReadCommunicationsServiceDeviceSummaryList";
        public static readonly string sReadCommunicationsServerList = "spvwCommunicationsServerList";
        /// <summary>
        /// The value names Service where the field says Server; the create and delete values in
        /// this group keep Server.
        /// </summary>
        public static readonly string sUpdateCommunicationsServer = "spUpdateCommunicationsService";

        // Context stored procedures
        public static readonly string sCreateContext = "spCreateContext";
        /// <summary>
        /// Context delete and read work by id and follow the plain sp rule.
        /// </summary>
        public static readonly string sDeleteContextById = "spDeleteContextById";
        public static readonly string sReadContextById = "spReadContextById";
        
        // DataHandler stored procedures
        public static readonly string sReadDataHandlerDetails = "spReadDataHandlerDetails";
        /// <summary>
        /// The list read uses spvw, while the details read and the ByDevice, ByDeviceGroup and
        /// ByDeviceType reads keep sp.
        /// </summary>
        public static readonly string sReadDataHandlerList = "spvwDataHandlerList";
        public static readonly string sReadDataHandlerListByDevice = "spReadDataHandlerListByDevice";
        public static readonly string sReadDataHandlersByDeviceGroup = "spReadDataHandlersByDeviceGroup";
        public static readonly string sReadDataHandlersByDeviceType = "spReadDataHandlersByDeviceType";
        /// <summary>
        /// Both device group data handler reads, by ids and by device group, use spvw;
        /// sReadDeviceGroupDataHandlerId keeps sp.
        /// </summary>
        public static readonly string sReadDeviceGroupDataHandlerByIds = "spvwDeviceGroupDataHandlerByIds";
        public static readonly string sReadDeviceGroupDataHandlerListByDeviceGroup = "spvwDeviceGroupDataHandlerListByDeviceGroup";
        public static readonly string sReadDeviceGroupDataHandlerId = "spReadDeviceGroupDataHandlerId";
        public static readonly string sCreateDeviceGroupDataHandler = "spCreateDeviceGroupDataHandler";
        /// <summary>
        /// The value appends ById, which the field name leaves out.
        /// </summary>
        public static readonly string sDeleteDeviceGroupDataHandler = "spDeleteDeviceGroupDataHandlerById";
        /// <summary>
        /// These three ByDataHandler reads use spvw and line up with the fileFormatId,
        /// filenameTypeId and outputTypeId columns.
        /// </summary>
        public static readonly string sReadFileFormatListByDataHandler = "spvwFileFormatListByDataHandler";
        public static readonly string sReadFilenameTypeListByDataHandler = "spvwFilenameTypeListByDataHandler";
        public static readonly string sReadOutputTypeListByDataHandler = "spvwOutputTypeListByDataHandler";

        // Datastore stored procedures
        public static readonly string sReadDatastoreByDeviceAndDataType = "spReadDatastoreByDeviceAndDataType";
        /// <summary>
        /// This field sits in the datastore group and uses spvw; Parms is spelled exactly as in the
        /// value.
        /// </summary>
        public static readonly string sReadDeviceWithParms = "spvwDeviceWithParms";
        public static readonly string sCreateDatastore = "spCreateDatastore";
        public static readonly string sUpdateDatastore = "spUpdateDatastore";
        public static readonly string sDeleteDatastore = "spDeleteDatastore";
        public static readonly string sReadDataTypeListByDeviceType = "spReadDataTypeListByDeviceType";

        // DataTracking stored procedures
        public static readonly string sCreateDataTracking = "spCreateDataTracking";
        /// <summary>
        /// Device creation sits with data tracking creation here; device updates and deletes are in
        /// the management group below.
        /// </summary>
        public static readonly string sCreateDevice = "spCreateDevice";
        public static readonly string sCreateDeviceActivity = "spCreateDeviceActivity";

        // DataTracking Management stored procedures
        public static readonly string sDeleteDataTrackingById = "spDeleteDataTrackingById";
        /// <summary>
        /// Data tracking deletes come in two forms, by id and by device, as two separate
        /// procedures.
        /// </summary>
        public static readonly string sDeleteDataTrackingByDevice = "spDeleteDataTrackingByDevice";
        public static readonly string sDeleteDeviceActivityById = "spDeleteDeviceActivityById";
        public static readonly string sDeleteDeviceById = "spDeleteDeviceById";
        public static readonly string sDeleteDeviceMessageFaults = "spDeleteDeviceMessageFaults";
        public static readonly string sReadApplicationListByPortalId = "spReadApplicationListByPortalId";
        public static readonly string sReadCurrentFaultsByPortal = "spReadCurrentFaultsByPortal";
        public static readonly string sReadDataTrackingByDataTypeDeviceId = "spReadDataTrackingByDataTypeDeviceId";
        public static readonly string sReadDataTrackingByDevice = "spReadDataTrackingByDevice";
        public static readonly string sReadDeviceActivitiesByDevice = "spReadDeviceActivitiesByDevice";
        public static readonly string sReadDeviceById = "spReadDeviceById";
        public static readonly string sReadDevicesBySystemId = "spReadDevicesBySystemId";
        public static readonly string sReadDeviceFaultsByDeviceId = "spReadDeviceFaultsByDeviceId";
        public static readonly string sReadDeviceGroupByDevice = "spReadDeviceGroupByDevice";
        /// <summary>
        /// The value appends ById; sReadDeviceGroupsByPortal on the next line is a separate list
        /// read.
        /// </summary>
        public static readonly string sReadDeviceGroup = "spReadDeviceGroupById";
        public static readonly string sReadDeviceGroupsByPortal = "spReadDeviceGroupsByPortal";
        /// <summary>
        /// The device list reads by distribution list and by modem or modem batch use spvw, as does
        /// the not-in-distribution-list read below.
        /// </summary>
        public static readonly string sReadDeviceListByDistributionList = "spvwDeviceListByDistributionList";
        public static readonly string sReadDeviceListByModem = "spvwDeviceListByModem";
        public static readonly string sReadDeviceListByModemBatch = "spvwDeviceListByModemBatch";
        public static readonly string sReadDevicesAvailableToDeviceGroup = "spReadDevicesAvailableToDeviceGroup";
        /// <summary>
        /// A super portal variant sits alongside the plain available-to-device-group read, and the
        /// separate sReadDevicesOnSuperPortal read keeps plain sp.
        /// </summary>
        public static readonly string sReadDevicesAvailableToSuperPortalDeviceGroup = "spReadDevicesAvailableToSuperPortalDeviceGroup";
        public static readonly string sReadDevicesByDeviceGroup = "spReadDevicesByDeviceGroup";
        public static readonly string sReadDevicesByPortal = "spReadDevicesByPortal";
        public static readonly string sReadDevicesBySite = "spReadDevicesBySite";
        public static readonly string sReadDevicesOnSuperPortal = "spReadDevicesOnSuperPortal";
        public static readonly string sReadDeviceListNotInDistributionList = "spvwDeviceListNotInDistributionList";
        public static readonly string sReadDeviceTypes = "spReadDeviceTypes";
        public static readonly string sReadFaultMatrixByDevice = "spReadFaultMatrixByDevice";
        public static readonly string sReadFaultMatrixByDeviceGroup = "spReadFaultMatrixByDeviceGroup";
        public static readonly string sReadFaultsByDeviceAndCategory = "spReadFaultsByDeviceAndCategory";
        public static readonly string sReadGreatestFaultSeverityByDevice = "spReadGreatestFaultSeverityByDevice";
        public static readonly string sReadGreatestFaultSeverityByPortal = "spReadGreatestFaultSeverityByPortal";
        /// <summary>
        /// The licence counter and portal-by-device reads both use spvw.
        /// </summary>
        public static readonly string sReadLicenceCountersByPortalId = "spvwLicenceCountersByPortalId";
        public static readonly string sReadPortalByDeviceId = "spvwPortalByDeviceId";
        public static readonly string sReadSitesByPortal = "spReadSitesByPortal";
        /// <summary>
        /// The state reads cover a device, a portal, a device list and a device list by portal,
        /// each as its own procedure.
        /// </summary>
        public static readonly string sReadStateByDevice = "spReadStateByDevice";
        public static readonly string sReadStateByPortal = "spReadStateByPortal";
        public static readonly string sReadStateDeviceList = "spReadStateDeviceList";
        public static readonly string sReadStateDeviceListByPortal = "spReadStateDeviceListByPortal";
        public static readonly string sUpdateDataTracking = "spUpdateDataTracking";
        public static readonly string sUpdateDevice = "spUpdateDevice";
        /// <summary>
        /// Parameter and connection updates are separate procedures from sUpdateDevice, and both
        /// work by id.
        /// </summary>
        public static readonly string sUpdateDeviceParamsById = "spUpdateDeviceParamsById";
        public static readonly string sUpdateDeviceConnectionById = "spUpdateDeviceConnectionById";

        // DeviceGroup / Device stored procedures
        public static readonly string sCreateDeviceGroup = "spCreateDeviceGroup";
        /// <summary>
        /// The value appends ById, which the field name leaves out.
        /// </summary>
        public static readonly string sDeleteDeviceGroup = "spDeleteDeviceGroupById";
        public static readonly string sUpdateDeviceGroup = "spUpdateDeviceGroup";
        public static readonly string sUpdateDeviceGroupDevice = "spUpdateDeviceGroupDevice";

        // Distribution list / Device stored procedures
        public static readonly string sCreateDistributionList = "spCreateDistributionList";
        /// <summary>
        /// Devices and users are attached to a distribution list by separate procedures, and
        /// removed by separate ones as well.
        /// </summary>
        public static readonly string sCreateDistributionListDevices = "spCreateDistributionListDevices";
        public static readonly string sCreateDistributionListUsers = "spCreateDistributionListUsers";
        public static readonly string sDeleteDevicesFromDistributionList = "spDeleteDevicesFromDistributionList";
        public static readonly string sDeleteDistributionListById = "spDeleteDistributionListById";
        public static readonly string sDeleteDistributionListUsers = "spDeleteDistributionListUsers";
        public static readonly string sReadDistributionListById = "spReadDistributionListById";
        public static readonly string sReadDistributionLists = "spReadDistributionLists";
        public static readonly string sReadUsersByDistributionList = "spReadUsersByDistributionList";
        /// <summary>
        /// The value is spReadUsersByRolePortal, adding Portal to the field's wording.
        /// </summary>
        public static readonly string sReadUsersByRole = "spReadUsersByRolePortal";
        public static readonly string sReadUsersNotOnDistributionList = "spReadUsersNotOnDistributionList";
        public static readonly string sReadUsersOnSuperPortal = "spReadUsersOnSuperPortal";
        public static readonly string sReadUsersByDevice = "spReadUsersByDevice";
        public static readonly string sUpdateDistributionList = "spUpdateDistributionList";

        // Exception stored procedures
        public static readonly string sCreateException = "spCreateException";

        // Fault stored procedure
        public static readonly string sReadTargetsByDeviceAndDataType = "spReadTargetsByDeviceAndDataType";
        /// <summary>
        /// Both fields in this group read targets, one by device and data type and one by device
        /// group and data handler; sReadTargetById sits under user management.
        /// </summary>
        public static readonly string sReadTargetsByDeviceGroupAndDataHandler = "spReadTargetsByDeviceGroupAndDataHandler";

        // Fault stored procedures
        public static readonly string sCreateFaultException = "spCreateFaultException";
        public static readonly string sCreateFault = "spCreateFault";
        public static readonly string sDeleteFault = "spDeleteFault";
        /// <summary>
        /// sDeleteFaultByDataTrackingId and sDeleteFaultsByDataTrackingId (plural Faults) are two
        /// fields with two different values, so pick by the exact name.
        /// </summary>
        public static readonly string sDeleteFaultByDataTrackingId = "spDeleteFaultByDataTrackingId";
        public static readonly string sDeleteFaultMapping = "spDeleteFaultMapping";
        public static readonly string sDeleteFaultHistoryByDeviceAndCategory = "spDeleteFaultHistoryByDeviceAndCategory";
        public static readonly string sDeleteFaultsByDataTrackingId = "spDeleteFaultsByDataTrackingId";
        /// <summary>
        /// sReadHomepageByIds and sReadString sit in this group and are reached by name like any
        /// other field.
        /// </summary>
        public static readonly string sReadHomepageByIds = "spReadHomepageByIds";
        public static readonly string sReadString = "spReadString";
        public static readonly string sUpdateFaultAsHistoric = "spUpdateFaultAsHistoric";
        public static readonly string sUpdateFault = "spUpdateFault";
        /// <summary>
        /// This and Jtms sUpsertAverages are the two upsert procedures in these classes.
        /// </summary>
        public static readonly string sUpsertFaultMapping = "spUpsertFaultMapping";

        // Filestore stored procedure
        public static readonly string sCreateFilestore = "spCreateFilestore";
        /// <summary>
        /// Filestore reads by id and configuration id by device use spvw; create and update keep
        /// sp.
        /// </summary>
        public static readonly string sReadFilestoreById = "spvwFilestoreById";
        public static readonly string sReadConfigurationFilestoreIdByDevice = "spvwConfigurationFilestoreIdByDevice";
        public static readonly string sUpdateFilestore = "spUpdateFilestore";

        // IvdControl stored procedure
        public static readonly string sCreateIvdControl = "spCreateIvdControl";
        public static readonly string sDeleteIvdControlById = "spDeleteIvdControlById";
        /// <summary>
        /// The IVD control read uses spvw; create, delete and update keep sp.
        /// </summary>
        public static readonly string sReadIvdControlByDeviceId = "spvwIvdControlByDeviceId";
        public static readonly string sUpdateIvdControlById = "spUpdateIvdControlById";

        // Job stored procedures
        public static readonly string sCreateJobActivity = "spCreateJobActivity";
        public static readonly string sDeleteJobActivityById = "spDeleteJobActivityById";
        /// <summary>
        /// The job activity reads by id, by modem batch activity and reference id, and list reads
        /// all use spvw.
        /// </summary>
        public static readonly string sReadJobActivityById = "spvwJobActivityById";
        public static readonly string sReadJobActivityByModemBatchActivityIdAndReferenceId = "spvwJobActivityByModemBatchActivityIdAndReferenceId";
        public static readonly string sReadJobActivityListByModemBatchActivityId = "spvwJobActivityListByModemBatchActivityId";
        public static readonly string sReadJobActivityListByReferenceId = "spvwJobActivityListByReferenceId";
        public static readonly string sUpdateJobActivity = "spUpdateJobActivity";
        /// <summary>
        /// The update by reference id and modem batch activity id is a separate procedure from
        /// sUpdateJobActivity.
        /// </summary>
        public static readonly string sUpdateJobActivityByReferenceIdAndModemBatchActivityId = "spUpdateJobActivityByReferenceIdAndModemBatchActivityId";

        // Modem / ModemBatch stored procedures
        public static readonly string sCreateModem = "spCreateModem";
        public static readonly string sCreateModemBatch = "spCreateModemBatch";
        public static readonly string sCreateModemBatchActivity = "spCreateModemBatchActivity";
        /// <summary>
        /// The value appends ById; the same holds for sDeleteModemBatchActivity below.
        /// </summary>
        public static readonly string sDeleteModem = "spDeleteModemById";
        public static readonly string sDeleteModemBatchById = "spDeleteModemBatchById";
        public static readonly string sDeleteModemBatchByModem = "spDeleteModemBatchByModem";
        public static readonly string sDeleteModemBatchActivity = "spDeleteModemBatchActivityById";
        /// <summary>
        /// All modem batch, modem batch activity and modem list reads in this group use spvw.
        /// </summary>
        public static readonly string sReadModemBatchById = "spvwModemBatchById";
        public static readonly string sReadModemBatchBySystemId = "spvwModemBatchBySystemId";
        public static readonly string sReadModemBatchListByPortalId = "spvwModemBatchListByPortalId";
        public static readonly string sReadModemBatchActivityById = "spvwModemBatchActivityById";
        public static readonly string sReadModemBatchActivityListByModemBatchId = "spvwModemBatchActivityListByModemBatchId";
        public static readonly string sReadModemList = "spvwModemList";
        public static readonly string sUpdateModemBatch = "spUpdateModemBatch";
        public static readonly string sUpdateModemBatchActivity = "spUpdateModemBatchActivity";
        public static readonly string sUpdateModemBatchDevice = "spUpdateModemBatchDevice";

        // Portal / Site stored procedures
        public static readonly string sCreatePortal = "spCreatePortal";
        public static readonly string sCreateSite = "spCreateSite";
        /// <summary>
        /// Portal delete is by id, while site delete has no ById in its value.
        /// </summary>
        public static readonly string sDeletePortalById = "spDeletePortalById";
        public static readonly string sDeleteSite = "spDeleteSite";
        public static readonly string sReadPortalByCode = "spReadPortalByCode";
        /// <summary>
        /// The portal reads by id and list use spvw, while sReadPortalByCode and sReadSiteById keep
        /// sp.
        /// </summary>
        public static readonly string sReadPortalById = "spvwPortalById";
        public static readonly string sReadPortalList = "spvwPortalList";
        public static readonly string sReadSiteById = "spReadSiteById";
        public static readonly string sUpdatePortal = "spUpdatePortal";
        public static readonly string sUpdateSite = "spUpdateSite";

        // Schedule stored procedures
        public static readonly string sCreateSchedule = "spCreateSchedule";
        public static readonly string sDeleteScheduleById = "spDeleteScheduleById";
        /// <summary>
        /// All schedule reads, including the schedule type list, use spvw.
        /// </summary>
        public static readonly string sReadScheduleById = "spvwScheduleById";
        public static readonly string sReadScheduleList = "spvwScheduleList";
        public static readonly string sReadScheduleListByPortal = "spvwScheduleListByPortal";
        public static readonly string sReadScheduleTypeList = "spvwScheduleTypeList";
        public static readonly string sUpdateSchedule = "spUpdateSchedule";

        // User management stored procedures
        public static readonly string sCreateUser = "spCreateUser";
        public static readonly string sDeleteUserById = "spDeleteUserById";
        public static readonly string sResetUserPassword = "spResetUserPassword";
        public static readonly string sReadFunctionListByUser = "spReadFunctionListByUser";
        /// <summary>
        /// The role list, target list, user reads by id and name, and service read use spvw; the
        /// function list, target-by-id and user list reads keep sp.
        /// </summary>
        public static readonly string sReadRoleList = "spvwRoleList";
        public static readonly string sReadTargetById = "spReadTargetById";
        public static readonly string sReadTargetListByDeviceGroupDataHandler = "spvwTargetListByDeviceGroupDataHandler";
        public static readonly string sReadUserById = "spvwUserById";
        public static readonly string sReadUserByName = "spvwUserByName";
        public static readonly string sReadUserList = "spReadUserList";
        public static readonly string sReadServiceBySystemId = "spvwServiceBySystemId";
        public static readonly string sUpdateUser = "spUpdateUser";
        public static readonly string sUserLogin = "spUserLogin";

        // Target stored procedures
        public static readonly string sCreateTarget = "spCreateTarget";
        /// <summary>
        /// The value appends ById, which the field name leaves out.
        /// </summary>
        public static readonly string sDeleteTarget = "spDeleteTargetById";
        public static readonly string sUpdateTarget = "spUpdateTarget";

        // Various stored procedures
        public static readonly string sHouseKeeping = "spHouseKeeping";

        public static readonly string s = string.Empty;
    }
}
