namespace DRAVIVIO.Interfaces.Device.Wideye
{
    /// <summary>
    /// IVD vehicle record format; it travels as one byte (MxxxIvdVehicleRecordFormat).
    /// </summary>
    public enum eIvdRecordFormat : byte
    {
    }
}
