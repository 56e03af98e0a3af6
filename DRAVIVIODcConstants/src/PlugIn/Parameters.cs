/*
 * Defines the short keys that name plug-in parameters, such as portal and schedule ids, the date
 * range, folders, credentials and survey hours. Each is a static readonly string, so the key text
 * cannot be reassigned at run time.
 */
#region Using Directives


#endregion

namespace DRAVIVIO.Dc.Constants.PlugIn
{
    public static class Parameters
    {

        public static readonly string sPortalId = "porId";
        public static readonly string sScheduleId = "schId";
        public static readonly string sStartDate = "stDte";
        public static readonly string sEndDate = "enDte";
        public static readonly string sDebug = "dbg";
        public static readonly string sDeviceGroupId = "devGrpId";
        public static readonly string sDistributionListId = "dsLstId";
        /// <summary>
        /// Unlike the mixed-case keys around it, this key and sUseDeviceIdNaming are all capitals.
        /// </summary>
        public static readonly string sMarksmanDataRetrieveType = "MMDRT";
        public static readonly string sNetworkPath = "nPath";
        public static readonly string sInputFolder = "ipFld";
        public static readonly string sOutputFolder = "opFld";
        public static readonly string sArchiveFolder = "arFld";
        public static readonly string sColumnCount = "cCnt";
        public static readonly string sPattern = "ptn";
        public static readonly string sPeriod = "pd";
        public static readonly string sLatency = "ltcy";
        public static readonly string sDeviceMessage = "devMsg";
        public static readonly string sUsername = "user";
        /// <summary>
        /// Holds only the key name for a password parameter, not a password.
        /// </summary>
        public static readonly string sPassword = "pwd";
        public static readonly string sGranularity = "grlt";
        public static readonly string sStartSurveyHour = "stSvyH";
        public static readonly string sEndSurveyHour = "enSvyH";
        public static readonly string sUseDeviceIdNaming = "UDIDN";

        public static readonly string s = "";

    }
}
