/*
 * Contract to map a network folder to a local drive with credentials, and to unmap it.
 */
namespace DRAVIVIO.Interfaces
{
    public interface INetworkShare
    {
        void MapDrive(string localDrive, string networkFolderPath, string user, string password);

        void UnmapDrive(string localDrive);
    }
}
