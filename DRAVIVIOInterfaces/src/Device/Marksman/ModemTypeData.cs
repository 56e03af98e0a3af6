namespace DRAVIVIO.Interfaces.Device.Marksman
{
    public struct ModemTypeData
    {
        /// <summary>
        /// type is one of Serial, Analog, GPRS or GPRS_Advanced; version is in Major.Minor form.
        /// </summary>
        public string type; // Serial, Analog, GPRS or GPRS_Advanced 
        public string version; // Major.Minor
    }
}
