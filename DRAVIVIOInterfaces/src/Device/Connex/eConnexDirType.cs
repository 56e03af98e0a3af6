/*
 * Tells whether a directory entry is a file or a directory.
 */
namespace DRAVIVIO.Interfaces.Device.Connex
{
    public enum eConnexDirType
    {
        file = 0x1,
        dir = 0x2
    }
}
