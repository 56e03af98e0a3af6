/*
 * Plain value types that carry Marksman device data: a monitoring-data header, a negative
 * acknowledgement, vehicle and OSP records, and settings for passwords, peak periods, filters,
 * on/off windows, reporting back-off, slack periods, traffic statistics and time updates. Each is
 * a struct of public fields with no logic. Some are marked [Serializable], and some also carry
 * [DataContract], under which only fields marked [DataMember] are written. List fields stay null
 * in a default instance and are shared, not duplicated, when the struct is copied.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace DRAVIVIO.Interfaces.Device.Marksman
{
    #region MonitoringDataHeader
    public struct MonitoringDataHeader
    {
        /// <summary>
        /// eMonitoringDataType values are not contiguous (1 to 3, then 129, 131, 132 and 240), so a
        /// number cast into this field may land on an unnamed value.
        /// </summary>
        public eMonitoringDataType dataType;
        public byte sourceDetectionZone;
        public byte recordType;
        /// <summary>
        /// eIvdResolution is a [Flags] mask, so this field may hold several bits at once; for
        /// example, time | speed = 3.
        /// </summary>
        public eIvdResolution dataResolution;
        public ushort reportingInterval;
        public DateTime dataTimeStamp;
        public byte dataQuality;
    } 
    #endregion

    #region NackData
    public struct NackData
    {
        public ushort miCode;
        public MessageRejectCode errorCode;
    }
    #endregion

    #region VehicleRecord
    public struct VehicleRecord
    {
        public DateTime arrivalTime;
        public byte lane;
        public byte direction;
        public ushort speed;
        public ushort length;
        public ushort gap;
        public ushort headway;
        public byte vehicleClass;
        /// <summary>
        /// A default record has chassisHeight set to unknown, because that member's value is 0.
        /// </summary>
        public eChassisHeight chassisHeight;
    } 
    #endregion

    #region OspControlData
    public struct OspControlData
    {
        /// <summary>
        /// ospOff is 0, so a default OspControlData means OSP is off. The other bits combine; for
        /// example, osp | hints = 5.
        /// </summary>
        public eOspOptionFlags ospOptions;
        public byte startLane;
        public byte endLane;
        public TimeSpan maxTime;
        public ushort maxVehicles;
    } 
    #endregion

    #region OspData
    [Serializable]
    public struct OspData
    {
        /// <summary>
        /// This is a [Flags] mask, so one record may name several sensor kinds; for example, loop |
        /// axle = 3.
        /// </summary>
        public eOspDataTypeFlag sensorType;
        public ushort vehicle;
        public DateTime time;
        public byte lane;
        public byte direction;
        public ushort gap;
        public ushort headway;
        public ushort speed;
        public ushort length;
        public byte axles;
        public byte vehicleClass;
        public eChassisHeight chassisHeight;
        public ushort resultCode;
        public ushort wheelBase;
        public ushort grossWeight;
        /// <summary>
        /// Both lists are null in a default record and must be assigned before axles are added. A
        /// copy of the record shares these lists with the original.
        /// </summary>
        public List<ushort> axleSeparations;
        public List<ushort> axleWeights;
    } 
    #endregion

    #region OspPlusData
    [Serializable]
    public struct OspPlusData
    {
        /// <summary>
        /// Uses the single-valued eSensorType rather than a flag mask, so each event names exactly
        /// one sensor kind.
        /// </summary>
        public eSensorType sensorType;
        public byte sensorNumber;
        public eSensorEventType eventType;
        public byte lane;
        public ushort addionalData;
        public uint timeTag;
        public uint reference;
    } 
    #endregion

    #region PasswordData
    /// <summary>
    /// Under [DataContract], DataContractSerializer writes only fields marked [DataMember]; a field
    /// added here without that mark would be skipped. All three current fields are marked.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContractAttribute]
    public struct PasswordData
    {
        [System.Runtime.Serialization.DataMemberAttribute]
        public eUser user;
        [System.Runtime.Serialization.DataMemberAttribute]
        public string readWritePassword;
        [System.Runtime.Serialization.DataMemberAttribute]
        public string readOnlyPassword;
    } 
    #endregion

    #region PeakPeriodData
    [Serializable]
    [System.Runtime.Serialization.DataContractAttribute]
    public struct PeakPeriodData
    {
        /// <summary>
        /// Hours and minutes are plain bytes, with no range check in this struct.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public byte startHour;
        [System.Runtime.Serialization.DataMemberAttribute]
        public byte startMinute;
        [System.Runtime.Serialization.DataMemberAttribute]
        public byte stopHour;
        [System.Runtime.Serialization.DataMemberAttribute]
        public byte stopMinute;
    } 
    #endregion

    #region VehicleFilterData
    [Serializable]
    [System.Runtime.Serialization.DataContractAttribute]
    public struct VehicleFilterData
    {
        [System.Runtime.Serialization.DataMemberAttribute]
        public eFilterType filterType;
        [System.Runtime.Serialization.DataMemberAttribute]
        public eComparison comparator;
        [System.Runtime.Serialization.DataMemberAttribute]
        public ushort value;
    } 
    #endregion

    #region OspFilterData
    /// <summary>
    /// Has the same three fields as VehicleFilterData and TimetagFilterData, but is a distinct type
    /// with no serialization attributes. Moving a filter from one type to another means copying it
    /// field by field.
    /// </summary>
    public struct OspFilterData
    {
        public eFilterType filterType;
        public eComparison comparator;
        public ushort value;
    } 
    #endregion

    #region TimetagFilterData
    public struct TimetagFilterData
    {
        public eFilterType filterType;
        public eComparison comparator;
        public ushort value;
    } 
    #endregion

    #region VehicleOnOffData
    [Serializable]
    [System.Runtime.Serialization.DataContractAttribute]
    public struct VehicleOnOffData
    {
        /// <summary>
        /// A default record holds DateTime.MinValue in both times.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public DateTime startTime;
        [System.Runtime.Serialization.DataMemberAttribute]
        public DateTime stopTime;
    } 
    #endregion

    #region ReportingBackoffData
    [Serializable]
    public struct ReportingBackoffData
    {
        public bool enabled;
        public byte rate;
        public ushort interval;
    } 
    #endregion

    #region SlackPeriodData
    [Serializable]
    public struct SlackPeriodData
    {
        public ushort interval;
        public byte startHour;
        public byte endHour;
    } 
    #endregion

    #region TrafficDataInstance
    public struct TrafficDataInstance
    {
        public byte averageSpeed;
        /// <summary>
        /// flowBins is null in a default instance. The other statistics are bytes, so each is
        /// limited to 0–255.
        /// </summary>
        public List<byte> flowBins;
        public byte averageHeadway;
        public byte occupancy;
    } 
    #endregion

    #region TimeUpdateData
    public struct TimeUpdateData
    {
        /// <summary>
        /// eTimeUpdateMethod starts at 1, so a default TimeUpdateData holds 0, which names no
        /// method.
        /// </summary>
        public eTimeUpdateMethod method;
        public ushort secondsBetweenUpdates;
    } 
    #endregion
}
