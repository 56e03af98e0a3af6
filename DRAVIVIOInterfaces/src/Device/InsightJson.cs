/*
 * Describes a message with header strings and a list of vehicles. In each vehicle the lane,
 * direction and length are always present, while the other fields may be null.
 */
using System.Collections.Generic;


namespace DRAVIVIO.Interfaces.Device
{
    public struct InsightJson
    {
        public string insight;

        public string external_id;

        public string device_type;

        public string message_time;

        public List<InsightJsonDataItem> vehicles;
    }

    public struct InsightJsonDataItem
    {
        public int? vehicleId;

        public int? vehicleClass;

        public double? headway;

        public string timestamp;

        public int lane;

        public int direction;

        public double? speed;

        public double length;

        public double? gap;
    }
}
