/*
 * Lists the Jtms column names as static readonly strings, ordered alphabetically by field.
 * sDescription, sEmail, sEndDate, sFilestoreId, sPortalId and sStartDate carry the same values as
 * same-named fields in Database.Column. Since this class is also named Column, the namespace a
 * caller imports or qualifies decides which one it binds to.
 */
namespace DRAVIVIO.Dc.Constants.Database.Jtms
{
    public static class Column
    {
        public static readonly string sAlertPeriod = "alertPeriod";
        public static readonly string sAlertThreshold = "alertThreshold";
        public static readonly string sAverageJourneyTime = "averageJourneyTime";
        public static readonly string sAverageSpeed = "averageSpeed";
        public static readonly string sCameraId = "cameraId";
        public static readonly string sCurrentJourneyTime = "currentJourneyTime";
        public static readonly string sDate = "date";
        public static readonly string sDescription = "description";
        public static readonly string sDistance = "distance";
        public static readonly string sEmail = "email";
        public static readonly string sEndCameraId = "endCameraId";
        public static readonly string sEndDate = "endDate";
        /// <summary>
        /// sEndJourneyNodeId gives endJourneyNodeId, which is a different string from the endNodeId
        /// produced by sEndNode on the next line.
        /// </summary>
        public static readonly string sEndJourneyNodeId = "endJourneyNodeId";
        /// <summary>
        /// The value is endNodeId, adding an Id suffix that the field name lacks.
        /// </summary>
        public static readonly string sEndNode = "endNodeId";
        public static readonly string sFilestoreId = "filestoreId";
        public static readonly string sFlow = "flow";
        /// <summary>
        /// flow, flowIn and flowOut are three distinct columns.
        /// </summary>
        public static readonly string sFlowIn = "flowIn";
        public static readonly string sFlowOut = "flowOut";
        public static readonly string sGranularity = "granularity";
        public static readonly string sImportDate = "importDate";
        public static readonly string sImportFileId = "importFileId";
        public static readonly string sIsAlerting = "isAlerting";
        public static readonly string sJourneyId = "journeyId";
        public static readonly string sJourneyNodeId = "journeyNodeId";
        public static readonly string sJourneySeconds = "journeySeconds";
        public static readonly string sJourneySectionId = "journeySectionId";
        public static readonly string sLane = "lane";
        public static readonly string sLineNumber = "lineNumber";
        public static readonly string sMatchesCount = "matchesCount";
        /// <summary>
        /// The value spells out maximumSeconds, so it cannot be rebuilt from the field name.
        /// </summary>
        public static readonly string sMaxSeconds = "maximumSeconds";
        public static readonly string sMultiCount = "multiCount";
        public static readonly string sNetbiosName = "netbiosName";
        public static readonly string sOcrMean = "ocrMean";
        public static readonly string sOcrScore = "ocrScore";
        public static readonly string sPath = "path";
        public static readonly string sPeriod = "period";
        public static readonly string sPeriodStart = "periodStart";
        public static readonly string sPlate = "plate";
        public static readonly string sPlateDataId = "plateDataId";
        /// <summary>
        /// sPlateDataIdList is a separate name from sPlateDataId, the same pairing that
        /// Database.Column uses for sUserId and sUserIdList.
        /// </summary>
        public static readonly string sPlateDataIdList = "plateDataIdList";
        public static readonly string sPortalId = "portalId";
        public static readonly string sRawData = "rawData";
        public static readonly string sRecordCount = "recordCount";
        public static readonly string sResetCount = "resetCount";
        public static readonly string sSectionName = "sectionName";
        public static readonly string sStartCameraId = "startCameraId";
        public static readonly string sStartDate = "startDate";
        public static readonly string sStartIndex = "startIndex";
        /// <summary>
        /// As with the end pair, startJourneyNodeId and the startNodeId from sStartNode below are
        /// different strings.
        /// </summary>
        public static readonly string sStartJourneyNodeId = "startJourneyNodeId";
        public static readonly string sStartLane = "startLane";
        /// <summary>
        /// The value is startNodeId, again adding an Id suffix that the field lacks.
        /// </summary>
        public static readonly string sStartNode = "startNodeId";
        public static readonly string sStartPoint = "startPoint";
        /// <summary>
        /// straddle is paired with the straddle read and update procedures in Jtms.StoredProcedure.
        /// </summary>
        public static readonly string sStraddle = "straddle";
        public static readonly string sTransitId = "transitId";
        public static readonly string sTrend = "trend";
        public static readonly string s = string.Empty;
    }
}
