namespace DRAVIVIO.Interfaces.Device.Marksman
{
    public struct M210OspData
    {
        /// <summary>
        /// The vehicle no in the outstation internal storage
        /// </summary>
        public short VehicleNum;
        /// <summary>
        /// Arrival time in ms since midnight.
        /// </summary>
        public int ArrivalTime;
        /// <summary>
        /// Departure time in ms since midnight.
        /// We currently have NO way of measuring this so this is always 0!
        /// </summary>
        public int DepartureTime;
        /// <summary>
        /// The OSP reference level that was in use at the arrival time of the vehicle.
        /// </summary>
        public short CurrentRef;
        /// <summary>
        /// The chassis peak from the arrival event to midnight.
        /// </summary>
        public short PositivePeak;
        /// <summary>
        /// The chassis dip from the arrival event to midnight
        /// </summary>
        public short NegativePeak;
    }
}
