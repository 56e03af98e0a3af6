namespace DRAVIVIO.Interfaces.Device.Marksman
{
    public enum M210State
    {
        /// <summary>
        /// States in retrieval order: version, memory layout, current record position, then one
        /// record per pass through RP_GETDATA.
        /// </summary>
        RP_START,  // Begins here at the start of each record retrieval
        RP_GETVER,  // Get Version number
        RP_GETMEMCFG, // Get the memory configuration
        RP_GETPOS,  // Determine pointer to current record
        RP_GETDATA,  // Transfer one record
        RP_IDLE,  // Idle state
        RP_SETPASS,  // Set password
        RP_EXIT  // Exit the current operation
    }
}
