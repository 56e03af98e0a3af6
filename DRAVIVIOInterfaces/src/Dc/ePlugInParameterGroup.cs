namespace DRAVIVIO.Interfaces.Dc
{
    /// <summary>
    /// Groupings of plug in functions
    /// </summary>
    public enum ePlugInParameterGroup
    {
        /// <summary>
        /// Values are explicit so each group keeps its code as entries are added, and a new group
        /// takes the next unused number. none is 0, so it is also what an unset field holds.
        /// </summary>
        none = 0, //! < grouping not set

        marksmanDataRetrieve = 1, //! < data retrieve functions to import data from marksman

        TattileVegaLoader = 2, //! < Loader Code for Tattile Vega CWA Device functions

        TemporaryAnprSurveyReport = 3,  //!< Specific function for the Temporary ANPR Survey report

        JourneyAveragesReport = 4, //! < Specific function for Journey Averages report
        
        faultSummary = 5, //! < Specific function for generating a fault summary report
    }
}
