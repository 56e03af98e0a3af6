namespace DRAVIVIO.Interfaces
{
    /// <summary>
    /// File format ids as the parsers name them; the values are the FileFormat ids of
    /// DRAVIVIO.Dc.Constants.Database, except Dr3, which has none there.
    /// </summary>
    public enum eFormatIds
    {
        Binary = 1,
        Xml = 2,
        MonitorXml = 12,
        Dr3 = 16
    }
}
