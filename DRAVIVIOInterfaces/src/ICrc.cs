/*
 * Contract for 16-bit checks over bytes: a plain checksum, or a CRC that starts from a given seed.
 */
namespace DRAVIVIO.Interfaces
{
    public interface ICrc
    {
        ushort CalculateChecksum(byte[] data);
        ushort CalculateCrc(byte[] data, ushort seed);
    }
}
