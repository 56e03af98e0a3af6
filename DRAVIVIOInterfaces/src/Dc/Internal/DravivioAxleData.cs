/*
 * Holds one axle's weight and separation, each of which may be absent.
 */
namespace DRAVIVIO.Interfaces.Dc.Internal
{
    public struct DravivioAxleData
    {
        public double? weight;
        public double? separation;
    }
}
