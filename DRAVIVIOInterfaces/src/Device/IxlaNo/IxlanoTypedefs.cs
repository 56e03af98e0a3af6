/*
 * Defines the bit masks and the configuration record for the IxlaNo device. There are two
 * protocol-support masks (a basic one and an extended one), a store-code mask on a 64-bit base, a
 * diagnostic-fault mask, and a struct of three lists. Each mask member is a single bit, so
 * capabilities, stored fields or faults combine by OR into one value. They are read back with a
 * bitwise AND or HasFlag.
 */
using System;
using System.Collections.Generic;

namespace DRAVIVIO.Interfaces.Device.IxlaNo
{

    #region IxlaNoExtendedProtocolSupport
    /// <summary>
    /// Every member is its own bit, from 0x1 to 0x80000, so all twenty fit in an int. For example,
    /// RequestOldestNumberPlateData | RequestRealTimeVehicleBuffer gives 0x0101.
    /// </summary>
    [Flags]
    public enum eExtendedProtocolSupport
    {
        RequestOldestNumberPlateData = 0x0001,
        DeleteLastTransmittedNumberPlateData = 0x0002,
        RequestExtraConfigurationStructure = 0x0004,
        TransmitExtraConfigurationStructure = 0x0008,
        RequestWimConfigurationStructure = 0x0010,
        TransmitWimConfigurationStructure = 0x0020,
        RequestTnlConfigurationStructure = 0x0040,
        TransmitTnlConfigurationStructure = 0x0080,
        RequestRealTimeVehicleBuffer = 0x0100,
        TransmitHeartbeatRequest = 0x0200,
        TransmitRebootRequest = 0x0400,
        RequestModemConfiguration = 0x0800,
        TransmitModemConfiguration = 0x1000,
        SubscribeRealTimeEvent = 0x2000,
        RequestLoopParameters = 0x4000,
        RequestClassMetadata = 0x8000,
        /// <summary>
        /// The eight-digit hex form continues the same bit sequence (0x8000, then 0x10000); the
        /// extra leading zeros change nothing.
        /// </summary>
        RequestCategoryNames = 0x00010000,
        RequestAtmsInfo = 0x00020000,
        RequestAtmsFile = 0x00040000,
        RequestLastAtmsFile = 0x00080000,
    }
    #endregion

    #region IxlaNoProtocolSupport
    /// <summary>
    /// Sixteen single-bit members fill exactly the low 16 bits, so a mask with every member set is
    /// 0xFFFF.
    /// </summary>
    [Flags]
    public enum eProtocolSupport
    {
        RequestConnectstructure = 0x0001,
        RequestOldestVehicleData = 0x0002,
        DeleteLastTransmittedVehicleData = 0x0004,
        RequestConfigurationStructure = 0x0008,
        TransmitConfigurationStructure = 0x0010,
        UpdateTime = 0x0020,
        RequestLastStoredVehicleData = 0x0040,
        TransmitFirmwareData = 0x0080,
        TransmitFirmwarePage = 0x0100,
        RequestLog = 0x0200,
        RequestOldestBluetoothMacData = 0x0400,
        DeleteLastTransmittedBluetoothMacData = 0x0800,
        DeleteAllVehicleData = 0x1000,
        RequestOldestEnvironmentalData = 0x2000,
        DeleteLastTransmittedEnvironmentalData = 0x4000,
        RequestExtendedProtocol = 0x8000
    }
    #endregion

    #region IxlaNoStoreCode
    /// <summary>
    /// Each member is a single bit. The device's own bits run up to 0x400000; the bits above are
    /// the further record fields IxlaNoVbvParser tests, and they take the enum past an int.
    /// </summary>
    [Flags]
    public enum eStoreCode : long
    {
        temperature = 0x00001,
        space = 0x00002,
        weight = 0x00004,
        length = 0x00008,
        gap_length = 0x00010,
        speed = 0x00020,
        car_space = 0x00040,
        car_weight = 0x00080,
        chassis_profile = 0x00100,
        axle_space_resolution = 0x00200,
        loop_time = 0x00400,
        legal_status = 0x00800,
        chassis_code = 0x01000,
        noise = 0x02000,
        weather = 0x04000,
        high_resolution = 0x08000,
        ext_sensor_weight = 0x10000,
        ext_position = 0x20000,
        ext_wheel_weight = 0x40000,
        ext_last_axle_speed = 0x80000,
        ext_extended_validity_code = 0x100000,
        ext_air_temperature = 0x200000,
        ext_ai = 0x400000,
        UNKNOWN_C = 0x800000,
        UNKNOWN_D = 0x1000000,
        UNKNOWN_E = 0x2000000,
        UNKNOWN_F = 0x4000000,
        TOTALS = 0x8000000,
        PEAK1 = 0x10000000,
        PEAK2 = 0x20000000,
        SEMI_FLAG = 0x40000000,
        CHS_OR_CH_FLAG = 0x80000000,
        /// <summary>
        /// This is bit 32, the first one beyond an int. Casting an eStoreCode to int keeps only the
        /// low 32 bits, so PLPR (0x1000000000) would become 0.
        /// </summary>
        NATIONAL_RECORDS = 0x100000000,
        MORE_FLAGS = 0x200000000,
        UNKNOWN_J = 0x400000000,
        PRESUMPTIVE_GVW = 0x800000000,
        PLPR = 0x1000000000,
        POSSIBLE_DEVICE_ID = 0x2000000000,
    };
    #endregion

    #region IxlaNoDiagnosticFaults
    /// <summary>
    /// Bits 0x1 to 0x80 are unit-wide faults. Bits 0x100 to 0x800000 give two sensor bits per lane
    /// for lanes one to eight. Bits 0x1000000 to 0x80000000 add one more bit per lane.
    /// </summary>
    [Flags]
    public enum eDiagnosticFaults
    {
        MainsFail = 0x001,
        LowBattery = 0x002,
        CommunicationsFailure = 0x004,
        MemoryCorruption = 0x008,
        BrownoutReset = 0x010,
        CpuOrRtcFailure = 0x020,
        FrontDoorOpen = 0x40,
        BackDoorOpen = 0x80,
        SensorOneLoopOneLaneOne = 0x000100,
        SensorTwoLoopTwoLaneOne = 0x000200,
        SensorOneLoopOneLaneTwo = 0x000400,
        SensorTwoLoopTwoLaneTwo = 0x000800,
        SensorOneLoopOneLaneThree = 0x001000,
        SensorTwoLoopTwoLaneThree = 0x002000,
        SensorOneLoopOneLaneFour = 0x004000,
        SensorTwoLoopTwoLaneFour = 0x008000,
        SensorOneLoopOneLaneFive = 0x010000,
        SensorTwoLoopTwoLaneFive = 0x020000,
        SensorOneLoopOneLaneSix = 0x040000,
        SensorTwoLoopTwoLaneSix = 0x080000,
        SensorOneLoopOneLaneSeven = 0x100000,
        SensorTwoLoopTwoLaneSeven = 0x200000,
        SensorOneLoopOneLaneEight = 0x400000,
        SensorTwoLoopTwoLaneEight = 0x800000,
        LoopOneSensorOneLaneOne = 0x1000000,
        LoopOneSensorOneLaneTwo = 0x2000000,
        LoopOneSensorOneLaneThree = 0x4000000,
        LoopOneSensorOneLaneFour = 0x8000000,
        LoopOneSensorOneLaneFive = 0x10000000,
        LoopOneSensorOneLaneSix = 0x20000000,
        LoopOneSensorOneLaneSeven = 0x40000000,
        /// <summary>
        /// 0x80000000 exceeds int.MaxValue, so it is cast unchecked and stores -2147483648. Tests
        /// with &amp; or HasFlag still work, but any mask holding this fault compares as a negative
        /// number.
        /// </summary>
        LoopOneSensorOneLaneEight = unchecked((int)0x80000000),
    } 
    #endregion

    #region IxlanoConfigData
    /// <summary>
    /// A value type whose three fields are list references. A default instance holds null lists
    /// that must be created before use. Copying the struct copies only the references, so both
    /// copies share the same lists.
    /// </summary>
    public struct IxlanoConfigData
    {
        public List<eStoreCode> StoreCodes;
        public List<UInt16> ClassAxles;
        public List<string> ClassNames;
    } 
    #endregion
}
