namespace DRAVIVIO.Interfaces.Device
{
    /// <summary>
    /// What an outstation supports (IDevice.OutstationFunctionality).
    /// </summary>
    public enum eOutstationFunctionality
    {
    }
}
