namespace DRAVIVIO.Interfaces.Device.Marksman
{
    public struct M210LocationData
    {
        public string Site;
        public string Location;
        /// <summary>
        /// Heading 0 means opposite; headings 1 to 16 step by 22.5 degrees, so heading 5 is 90
        /// degrees.
        /// </summary>
        public byte Heading; //Is "opposite" for heading0. Heading1 - Heading16 represents {0, 22.5, 45, 67.5, 90, 112.5, 135, 157.5, 180, 202.5, 225, 247.5, 270, 292.5, 315, 337.5}degrees respectively
        public string Lane;
    }
}
