/*
 * Names the Jtms stored procedures, grouped by verb prefix: Create, Delete, Read, Update and
 * Upsert. Each value is its field name with the leading s replaced by sp, so sCreateAnomaly gives
 * spCreateAnomaly and the string can be read straight off the field.
 */
namespace DRAVIVIO.Dc.Constants.Database.Jtms
{
    public static class StoredProcedure
    {
        public static readonly string sCreateAnomaly = "spCreateAnomaly";
        public static readonly string sCreateImportFile = "spCreateImportFile";
        public static readonly string sCreateJourney = "spCreateJourney";
        public static readonly string sCreatePlateData = "spCreatePlateData";
        public static readonly string sCreateResetLog = "spCreateResetLog";
        public static readonly string sCreateSummary = "spCreateSummary";
        /// <summary>
        /// The value keeps the plural PlateDatas exactly as the field does.
        /// </summary>
        public static readonly string sDeletePlateDatas = "spDeletePlateDatas";
        public static readonly string sReadAnomalyListByImportFile = "spReadAnomalyListByImportFile";
        public static readonly string sReadAverages = "spReadAverages";
        public static readonly string sReadCameraList = "spReadCameraList";
        public static readonly string sReadEmailList = "spReadEmailList";
        public static readonly string sReadEndPlates = "spReadEndPlates";
        public static readonly string sReadImportFileList = "spReadImportFileList";
        public static readonly string sReadImportFileListByDataPeriod = "spReadImportFileListByDataPeriod";
        public static readonly string sReadJourneyNodeList = "spReadJourneyNodeList";
        public static readonly string sReadJourneySectionList = "spReadJourneySectionList";
        public static readonly string sReadJourneyReportData = "spReadJourneyReportData";
        /// <summary>
        /// The plate-data reads differ by suffix (ForMulti, ForReset, ForStraddle), and
        /// sReadPlateDataMultisByCamera is a further, separate procedure.
        /// </summary>
        public static readonly string sReadPlateDataForMulti = "spReadPlateDataForMulti";
        public static readonly string sReadPlateDataForReset = "spReadPlateDataForReset";
        public static readonly string sReadPlateDataForStraddle = "spReadPlateDataForStraddle";
        public static readonly string sReadPlateDataMultisByCamera = "spReadPlateDataMultisByCamera";
        public static readonly string sReadSmsList = "spReadSmsList";
        public static readonly string sReadStartPlates = "spReadStartPlates";
        /// <summary>
        /// The straddle procedures are a read-for-straddle, this straddle count and
        /// sUpdatePlateDataStraddle; the multi procedures pair with sUpdatePlateDataMultiReads in
        /// the same way.
        /// </summary>
        public static readonly string sReadStraddleCount = "spReadStraddleCount";
        public static readonly string sReadSummaryByCamera = "spReadSummaryByCamera";
        public static readonly string sUpdateImportFileDates = "spUpdateImportFileDates";
        public static readonly string sUpdateJourneySection = "spUpdateJourneySection";
        public static readonly string sUpdatePlateDataMultiReads = "spUpdatePlateDataMultiReads";
        public static readonly string sUpdatePlateDataStraddle = "spUpdatePlateDataStraddle";
        /// <summary>
        /// This is the only Upsert procedure in the Jtms class; the general class has
        /// sUpsertFaultMapping.
        /// </summary>
        public static readonly string sUpsertAverages = "spUpsertAverages";
        public static readonly string s = string.Empty;
    }
}
