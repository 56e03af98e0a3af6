using System;
using System.Collections.Generic;
using DRAVIVIO.Interfaces.Device.Marksman;

namespace DRAVIVIO.Interfaces.Dc.Internal
{
    /// <summary>
    /// One vehicle record. Nullable fields are null when the record format or class scheme does not
    /// supply them, so a missing value must not be read as zero.
    /// </summary>
    public struct DravivioVehicleData
    {
        public int vehicleNumber; // Vehicle record in HEADER_t, LIVE_t, VEH_IND_t or VEH_LG_t
        public DateTime time;      // Device time at time of message received
        public int lane;          // Lane that vehicle has triggered on
        public int? subSite;
        public string indexMark;    // True if the message was sent due to Nth vehicle or N minute request
        /// <summary>
        /// Mind the units: speed is in km/h, length in metres, headway and gap in seconds. Convert
        /// before combining with data kept in other units.
        /// </summary>
        public double? speed;       // Kph 
        public double? length;      // m
        public double? headway;     // s
        public double? grossWeight; // kgv
        public double? gap;         // s
        /// <summary>
        /// null means direction is unknown, which is distinct from false.
        /// </summary>
        public bool? direction;     // True if vehicle is heading towards the outstation
        public int? vehicleClass;    // Vehicle class
        public double? overhang;    // s
        public eClassSchemeType? classScheme;
        public int? chassisHeightCode; // Code representing the vehicle chassis height
        public double? wheelbase; // separation between first and last axles
        public int? axles;         // Number of axles the vehicle has
        /// <summary>
        /// May be null when no per-axle data is reported. Check it before iterating.
        /// </summary>
        public List<DravivioAxleData> axleData;    // Data per axle   
        public int? occupancyTime; //!< The time the vehicle covered the detector (for axle loading compensation)
        public int? resultCode;
        public long? deltaTime;
    }
}
