/*
 * Chooses between latched and non-latched loop fault handling, numbered 0 and 1.
 */
namespace DRAVIVIO.Interfaces.Device.Connex
{
    public enum eConnexLoopFaultMode
    {
        latchedLoopFaults = 0,
        nonLatchedLoopFaults = 1
    }
}
