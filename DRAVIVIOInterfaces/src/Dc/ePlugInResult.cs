namespace DRAVIVIO.Interfaces.Dc
{
    /// <summary>
    /// Result codes from the plug-in process
    /// </summary>
    public enum ePlugInResult
    {
        /// <summary>
        /// success is 0, so a default PlugInReturn reads as success until result is set.
        /// </summary>
        success = 0,
        failed = 1, 
        partialSuccess = 2,
        progress = 3
    }
}
