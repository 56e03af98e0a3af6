namespace DRAVIVIO.Interfaces.Device
{
    /// <summary>
    /// Data type ids of device files (the DataType ids of DRAVIVIO.Dc.Constants.Database), as int
    /// constants, so they compare with DeviceMsg.dataTypeId directly.
    /// </summary>
    public static class eFileTypes
    {
        public const int eM660File = 15;
    }
}
