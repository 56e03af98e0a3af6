namespace DRAVIVIO.Interfaces.Device.Marksman
{
    /// <summary>
    /// A Transport Event classifies either a flow of vechcles rather than
    /// a single vehicle or describes a grouping of vehicles. An Event begins with
    /// the arrival of a vehicle and ends with the arrival of the next upgrade vehicle.
    /// Vehicles that are less than 3 metres apart are generally considered to be part of the same event.
    /// </summary>
    public struct IvdData
    {
        /// <summary>
        /// Distances below are in centimetres and speed in cm/s, so 1500 cm/s is 54 km/h.
        /// </summary>
        public int vehicle_number; // Vehicle no in file
        public System.DateTime arrival_time; // Raw
        /// <summary>
        /// delta_time is in milliseconds from the previous vehicle; a value of 2500 means 2.5
        /// seconds.
        /// </summary>
        public long delta_time; // This is a count of milliseconds
        public int lane; // Raw
        public int direction; // Outbound or in bound
        public float gap; // Raw cm
        public float headway; // Raw cm
        public float speed; // Raw cm/s
        public float length; // Raw cm
        public int vClass; // Raw
        public int chassis_height; // Raw
        public int axles; // Raw
        public int gross_weight; // Raw
        /// <summary>
        /// The axle arrays are expected to agree with axles: n axles give n weights and n minus one
        /// separations.
        /// </summary>
        public float[] axle_separation; // Raw
        public float[] axle_weight; // Raw
        public int result_code; // Raw
        public float wheelbase; // Signatures Wheelbase
        public int time_since_midnight; // Milliseconds
        public float overhang; // Calculated
    }
}
