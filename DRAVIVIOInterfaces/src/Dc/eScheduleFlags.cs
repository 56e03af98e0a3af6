using System;

namespace DRAVIVIO.Interfaces.Dc
{
    /// <summary>
    /// Flags for why the schedule is run
    /// </summary>
    [Flags]
    public enum eScheduleFlags
    {
        /// <summary>
        /// Each flag is its own bit, so one batch can ask for several actions at once, e.g.
        /// dataRetrieve | status = 0x5. A new flag must take the next unused bit, 0x20, and a value
        /// of 0 asks for nothing.
        /// </summary>
        dataRetrieve    = 0x00000001, //!< Flag to indicate if data timer has been triggered (retrieve data from device)
        timeSync        = 0x00000002, //!< Flag to indicate if time sync timer has been triggered (time sync the device)
        status          = 0x00000004, //!< Flag to indicate if the status timer has been triggered (status retrieve from device)
        getConfig       = 0x00000008, //!< Flag to indicate if the configuration data timer has been triggered (retrieve config from device)
        setConfig       = 0x00000010, //!< Flag to indicate if the configuration data timer has been triggered (write config to device)
    }
}
