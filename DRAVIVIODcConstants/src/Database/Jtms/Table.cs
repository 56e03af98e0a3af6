/*
 * Names the Jtms tables as static readonly strings. Their values are PascalCase, unlike the
 * camelCase column names and the Carpark table value directionCount.
 */
namespace DRAVIVIO.Dc.Constants.Database.Jtms
{
    public static class Table
    {
        public static readonly string sAnomaly = "Anomaly";
        public static readonly string sAverages = "Averages";
        public static readonly string sCamera = "Camera";
        public static readonly string sEmail = "Email";
        public static readonly string sImportFile = "ImportFile";
        public static readonly string sJourney = "Journey";
        public static readonly string sJourneyNode = "JourneyNode";
        public static readonly string sJourneySection = "JourneySection";
        /// <summary>
        /// Table values match the nouns in the Jtms procedure names, for example PlateData in
        /// spCreatePlateData.
        /// </summary>
        public static readonly string sPlateData = "PlateData";
        public static readonly string sResetLog = "ResetLog";
        public static readonly string sSummary = "Summary";
        
        public static readonly string s = string.Empty;
    }
}
