/*
 * Sends one DeviceMsg using the session held in the given IDcContext.
 */
namespace DRAVIVIO.Interfaces.Dc
{
    public interface IDcDeviceMessage
    {
        void Send(IDcContext context, DeviceMsg deviceMsg);
    }
}
