/*
 * Unit conversion consts: multiply by a factor to convert, so 60 mph times dKphPerMph gives
 * 96.56064 kph.
 */
namespace DRAVIVIO.Dc.Constants
{
    public static class Factors
    {
        public const double dKilosPerPound = 0.45359237;
        public const double dKphPerMph = 1.609344;
        public const double dMphPerKph = 0.621371192;
        public const double dMphPerMps = 2.23693629;
    }
}
