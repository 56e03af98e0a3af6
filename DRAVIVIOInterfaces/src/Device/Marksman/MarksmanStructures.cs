using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DRAVIVIO.Interfaces.Device.Marksman
{
    /// <summary>
    /// EmitDefaultValue true writes zero values as well, so a receiver sees every field, even an
    /// aggregation period of 0.
    /// </summary>
    [Serializable]
    [DataContract]
    public struct AggregationPeriodData
    {
        /// <summary>
        /// Controls the data aggregation period. 
        /// </summary>
        [DataMember(EmitDefaultValue = true)]
        public UInt16 aggregationPeriod;

        /// <summary>
        /// Controls, among other things, the type and the length of the measurements used to generate limit values. 
        /// Allowed values are:
        ///     1. Coded in Binary seconds or minutes;
        ///     2. VonRoll coding (causes a table in VonRoll format to be generated).
        /// </summary>
        [DataMember(EmitDefaultValue = true)]
        public byte units;
    }
   
    /// <summary>
    /// Which of hiOccState, band, swInputPin and swState have meaning depends on type. The
    /// remaining fields keep their defaults.
    /// </summary>
    [Serializable]
    public struct AlertData
    {
        public DateTime alertTime;
        public eMonitoringDataType type;
        public Byte lane;
        public Byte transaction;
        public eHiOccState hiOccState;
        public Byte band;
        public Byte swInputPin;
        public Byte swState;
    }

    /// <summary>
    /// status holds the reported bytes for dataType. An empty list means nothing was reported.
    /// </summary>
    [Serializable()]
    public struct AlertStatusData
    {
        public eMonitoringDataType dataType;
        public List<byte> status;
    }
    /// <summary>
    /// Separate rising and falling lists allow switching on at one level and off at another, which
    /// gives hysteresis around a boundary.
    /// </summary>
    [DataContract]
    [Serializable()]
    public struct AlgorithmThresholds
    {
        [DataMember(EmitDefaultValue = true)]
        public List<UInt16> risingThresholds;
        [DataMember(EmitDefaultValue = true)]
        public List<UInt16> fallingThresholds;
    }

    /// <summary>
    /// Separate failure and recovery levels stop the battery state flapping around a single value.
    /// </summary>
    [Serializable]
    [DataContract]
    public struct BatteryThresholds
    {
        [DataMember(EmitDefaultValue=true)]
        public byte failure;
        [DataMember(EmitDefaultValue = true)]
        public byte recovery;
    }

    [Serializable]
    public struct CardInfoData
    {
        public eCardType cardType;
        public SoftwareVersionData softwareVersion;
        public byte sensorsCount;
        public eExtraCardInfo extraCardInfo;
    }
	
	/// <summary>
	/// channelsToLane has one entry per channel, giving that channel's lane. Its values should stay
	/// within lanesCount.
	/// </summary>
	[DataContract]
    [Serializable()]
    public struct ChannelData
    {
        /// <summary>
        /// Specifies the number of axle channels to be used for classification
        /// based on slices. If data is to be logged for sensors, additional channels
        /// may be required. Allowed values are:
        ///     0 (vehicle scheme utilises all data and PAL channel)
        ///     1, 2 or 3.
        /// </summary>
        [DataMember(EmitDefaultValue = true)]
        public byte channelsToLog;

        /// <summary>
        /// The number of lanes in use
        /// </summary>
        [DataMember(EmitDefaultValue = true)]
        public byte lanesCount;

        /// <summary>
        /// The lane each channel is assigned to
        /// </summary>
        [DataMember(EmitDefaultValue = true)]
        public List<byte> channelsToLane;
    }
	
    /// <summary>
    /// A test comparing the item selected by dataType against value using comparator. value is
    /// 16-bit, so it ranges from 0 to 65535.
    /// </summary>
    [Serializable]
    public struct Condition
    {
        public eDataType dataType;
        public eComparison comparator;
        public UInt16 value;
    }

    /// <summary>
    /// newName is space padded, so trim it before comparing names. newClass should not hold more
    /// entries than maxClasses.
    /// </summary>
    [Serializable]
    [DataContract]
    public struct CustomClassData
    {
        /// <summary>
        /// An alphanumeric space padded character string defining the name of the
        /// vehicle classification scheme
        /// </summary>
        [DataMember(EmitDefaultValue = true)]
        public string newName;

        /// <summary>
        /// Contains the maximum number of vehicle classes a scheme can contain
        /// </summary>
        [DataMember(EmitDefaultValue = true)]
        public byte maxClasses;

        /// <summary>
        /// Defines the scheme the custom scheme is based on
        /// </summary>
        [DataMember(EmitDefaultValue = true)]
        public eClassSchemeType schemeBasedOn;

        /// <summary>
        /// Contains the vehicle classes of the vehicle classification scheme
        /// </summary>
        [DataMember(EmitDefaultValue = true)]
        public List<byte> newClass;
    }

    /// <summary>
    /// The Sunday and month are held separately, so each change date is given as a Sunday within a
    /// month rather than as a fixed date.
    /// </summary>
    [Serializable]
    [DataContract]
    public struct DayLightSavingData
    {
        /// <summary>
        /// Controls whether the daylight saving time is used or not
        /// </summary>
        [DataMember(EmitDefaultValue = true)]
        public bool onOff;

        /// <summary>
        /// Determines the day the clock is put back
        /// </summary>
        [DataMember(EmitDefaultValue = true)]
        public byte winterSunday;

        /// <summary>
        /// Determines the month the clock is put back in
        /// </summary>
        [DataMember(EmitDefaultValue = true)]
        public eMonth winterMonth;

        /// <summary>
        /// Determines the day the clock is put forward
        /// </summary>
        [DataMember(EmitDefaultValue = true)]
        public byte summerSunday;

        /// <summary>
        /// Determines the month the clock is put forward in
        /// </summary>
        [DataMember(EmitDefaultValue = true)]
        public eMonth summerMonth;
    }
    /// <summary>
    /// The type and the file name together decide which file is deleted.
    /// </summary>
    public struct DeleteFileData
    {
        public eFileRetrieveType retrieveType; // If eFileRetrieveType::specifiedFile then use "specifiedFile" else ignore it
        public string specificFile;
    }

    [Serializable()]
    public struct DirectoryData
    {
        public string fileName;
        public eFileAttrbute attribute;
        public uint size;
        public DateTime creationTime;
    }

    /// <summary>
    /// Addresses are text here except deviceAddress, which is a uint. All ports are 16-bit.
    /// </summary>
    [Serializable]
    [DataContract]
    public struct EthernetData
    {
        //
        // Outstation IP port.
        [DataMember(EmitDefaultValue = true)]
        public UInt16 OutstationIpPort;

        //
        // Outstation IP address.
        [DataMember(EmitDefaultValue = true)]
        public string OutstationIpAddress;

        //
        // Instation IP port.
        [DataMember(EmitDefaultValue = true)]
        public UInt16 InstationIpPort;

        //
        // Instation IP address.
        [DataMember(EmitDefaultValue = true)]
        public string InstationIpAddress;

        //
        // subNet mask.
        [DataMember(EmitDefaultValue = true)]
        public string subNetMask;

        //
        // Default gateway.
        [DataMember(EmitDefaultValue = true)]
        public string defaultGateway;

        //
        // Time server IP address.
        [DataMember(EmitDefaultValue = true)]
        public string timeServerIpAddress;

        //
        // Time server IP port.
        [DataMember(EmitDefaultValue = true)]
        public UInt16 timeServerIpPort;

        //
        // Engineers terminal IP port.
        [DataMember(EmitDefaultValue = true)]
        public UInt16 engineersTerminalIpPort;

        //
        // Mac Address.
        [DataMember(EmitDefaultValue = true)]
        public byte[] macAddress; // Ethernet only. 24 bit MAC address, eg. 12:34:56 

        // 
        // Number of milliseconds to wait for ACK after each part of the file. 
        [DataMember(EmitDefaultValue = true)]
        public UInt16 timeOut;

        //
        // Max. number of sends before aborting the session. 
        [DataMember(EmitDefaultValue = true)]
        public byte resends;

        //
        // Contains High Priority Data option.
        [DataMember(EmitDefaultValue = true)]
        public eHighPriorityOption highPriorityOption;

        //
        //Holds the timeout value in seconds for the heartbeat
        [DataMember(EmitDefaultValue = true)]
        public UInt16 heartbeat;

        //
        //Holds the IP address for the outstation modem. 
        [DataMember(EmitDefaultValue = true)]
        public uint deviceAddress;
    }

    /// <summary>
    /// Values are 16-bit counts or codes. EmitDefaultValue keeps zeros in the output.
    /// </summary>
    [Serializable()]
    [DataContract]
    public struct FailureReportData
    {
        [DataMember(EmitDefaultValue=true)]
        public ushort fault;
        [DataMember(EmitDefaultValue = true)]
        public ushort clearance;
    };

    public struct FileAttributeData
    {
        public string fileName;
        public eFileAttrbute attribute;
    }
    /// <summary>
    /// SHA1 holds a 20-byte digest. Check error before relying on length or SHA1.
    /// </summary>
    [Serializable]
    [DataContract]
    public struct FileHashData
    {
        [DataMember(EmitDefaultValue=true)]
        public byte error;
        [DataMember(EmitDefaultValue = true)]
        public UInt32 length;
        [DataMember(EmitDefaultValue = true)]
        public byte[] SHA1; 
    }
    /// <summary>
    /// Progress is a float, so partial values such as 0.5 are possible.
    /// </summary>
    public struct FileProgress
    {
        public string filename;
        public float Progress;
    }

    /// <summary>
    /// The sizes are uint, which caps each at 4,294,967,295.
    /// </summary>
    [Serializable()]
    public struct FreeMemoryData
    {
        public uint freeSpaceOnDisk;
        public uint freeSpaceWithRetrievedFiles;
        public uint diskSize;
    }

    /// <summary>
    /// destinationIpAddress and destinationHostAddress are both carried. Fields left empty are
    /// still written because EmitDefaultValue is true.
    /// </summary>
    [Serializable]
    [DataContract]
    public struct GprsData
    {
        [DataMember(EmitDefaultValue=true)]
        public UInt16 engineersTerminalIpPort;
        [DataMember(EmitDefaultValue = true)]
        public string accessPointName;
        [DataMember(EmitDefaultValue = true)]
        public string destinationIpAddress;
        [DataMember(EmitDefaultValue = true)]
        public string destinationHostAddress;
        [DataMember(EmitDefaultValue = true)]
        public UInt16 destinationIpPort;
        [DataMember(EmitDefaultValue = true)]
        public string Username;
        [DataMember(EmitDefaultValue = true)]
        public string Password;
    }

    /// <summary>
    /// The length and average fields are 16-bit while the counts and ratio are bytes, so the counts
    /// cap at 255.
    /// </summary>
    [Serializable]
    public struct HintsData
    {
        public eSensorTypeFlag sensorType;
        public byte peaks;
        public byte trough;
        public byte peakTroughRatio;
        public byte chassisAutoCount;
        public UInt16 unitOneLength;
        public UInt16 deepestTrough;
        public UInt16 overhang;
        public UInt16 chassisPercentage;
        public UInt16 averageChassisLow;
    }
}
