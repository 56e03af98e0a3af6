/*
 * Carries an old and a new password with a read-write flag.
 */
namespace DRAVIVIO.Interfaces.Device.Marksman
{
    public struct ChangePasswordData
    {
        public string oldPassword;
        public string newPassword;
        public bool isReadWrite;
    }
}
