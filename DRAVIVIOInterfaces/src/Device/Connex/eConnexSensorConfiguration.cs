/*
 * Sensor layouts whose values skip 3 and 4, so the numbering is not contiguous.
 */
namespace DRAVIVIO.Interfaces.Device.Connex
{
    public enum eConnexSensorConfiguration
    {
        none = 0,
        loop = 1,
        twoLoops = 2,
        cycleLoop = 5,
        twoLoopsLength = 6
    }
}
