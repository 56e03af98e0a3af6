namespace DRAVIVIO.Interfaces.Dc
{
    /// <summary>
    /// No member has an explicit value, so each number is the member's position. Inserting or
    /// reordering members changes the code of every member after it wherever these are stored or
    /// sent as integers. data is the catch-all for retrievals not listed on their own.
    /// </summary>
    public enum eRequestType
    {
        grtConfiurationParams, //!< Read the configuration settings
        initialise, //!< Initialse request for a device
        grtFirmware, //!< Request firmware changes
        status, //!< Request for communications status connected parameter
        grtAlertStatus, //!< Request for the device monitor to return the alert status
        timeSync, //!< Request for the device to sync local time with instation
        grtIvdRequest, //!< Request for the IVD Camera device to send a trigger
        grtIvdControl, //!< Request for the IVD Camera device to send a control
        grtDiagnosticsData, //!< Request for the device to return diagnostics data
        grtValidationData, //!< Request for the device to return the current validation data.
        data, //!< All other data retrieval from a device
        osp, //!< OSP protocol requests
    }
}
