namespace DRAVIVIO.Interfaces.Dc
{
    /// <summary>
    /// Context key and its code from Digital Control
    /// </summary>
    public enum eContextKey
    {
        /// <summary>
        /// These codes are exchanged as numbers, so existing values must keep their numbers when
        /// members are added.
        /// </summary>
        deviceId = 1, //!< RealDataDecoder/Outstation/Device
        portalId = 2, //!< RealDataDecoder/Outstation/Portal
    }
}
