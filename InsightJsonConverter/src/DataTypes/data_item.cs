/*
 * Holds one vehicle record for the Insight JSON output; every field except direction is nullable,
 * so missing values can serialize as null.
 */
using Newtonsoft.Json;

namespace InsightJsonConverter.DataTypes
{
    /// <summary>
    /// Individual vehicle data entry structure
    /// </summary>
    internal struct data_item
    {
        public int? vehicle_id;
        public int? vehicle_class;
        public double? headway;
        public string timestamp;
        public int? lane;
        public int direction;
        public double? speed;
        public double? length;
        public double? gap;
    }
}
