/*
 * Enumerations for the Marksman device: survey interval codes, reset and sensor-layout options,
 * classification schemes, modem and radio settings, filter, item and size codes, and several
 * [Flags] masks. Many members take explicit values with gaps. A member without a value is one more
 * than the member before it, so inserting or reordering members shifts the numbers of every later
 * implicit member. Several pairs of enums describe related things with different numbering, so
 * casting between them is sound only where their numbers are shown to line up.
 */
namespace DRAVIVIO.Interfaces.Device.Marksman
{
    public enum eIntervalCombiner
    {
        AND = 0,
        BY = 1,
    }

    public enum eUsage
    {
        alarm = 0,
        sensor = 1,
    }

    /// <summary>
    /// No member has the value 10 (DRN is 9 and WBT is 11), so casting 10 gives an unnamed value.
    /// </summary>
    public enum eIntervalSpecifier
    {
        CNT = 0,
        SPD = 1,
        GAP = 2,
        HDW = 3,
        LEN = 4,
        GWT = 5,
        AWT = 6,
        CLS = 7,
        ACT = 8,
        DRN = 9,
        WBT = 11,
        SDS = 12,
    }

    public enum eHistoricDataType
    {
        TrafficData = 1,
        IVD,
    }

    public enum eDateFormat
    {
        DDMMYY = 0,
        MMDDYY,
        YYMMDD
    }

    public enum eUnits
    {
        metric = 0,
        imperial
    }

    /// <summary>
    /// Numbering starts at 1, so deviceOnly is 1 and deviceDeleteSurveysConfigHistoric is 6; the
    /// default 0 names no option.
    /// </summary>
    public enum eResetOption
    {
        deviceOnly = 1,
        deviceDeleteSurveys,
        deviceDeleteConfig,
        deviceDeleteSurveysConfig,
        deviceDeleteSurveysHistoric,
        deviceDeleteSurveysConfigHistoric
    }

    public enum eResetType
    {
        warmStart = 0,
        coldStart
    }

    /// <summary>
    /// Implicit values run from none = 0 to loopHalfPiezoLoop = 21 (0x15). Numbering then jumps to
    /// 0x1c, leaving 22 to 27 and 0x1e (30) without members.
    /// </summary>
    public enum eSensorConfiguration
    {
        none = 0,
        tube,
        tubeOverTwoLanes,
        halfPiezo,
        fullPiezo,
        fullPiezoOverTwoLanes,
        loop,
        loopOverTwoLanes,
        nPlusOneOverTwoLanes,
        nPlusOneOverThreeLanes,
        nPlusOneOverFourLanes,
        twoLoops,
        twoTubes,
        twoTubesOverTwoLanes,
        tubeLoopTube,
        loopTubeLoop,
        twoHalfPiezo,
        twoFullPiezo,
        twoFullPiezoOverTwoLanes,
        halfPiezoLoopHalfPiezo,
        fullPiezoLoopFullPiezo,
        loopHalfPiezoLoop,
        loopTwoWimsLoop = 0x1c,
        twoWimsLoopTwoWims = 0x1d,
        loopTwoWimsLoopTwoWims = 0x1f,
        loopWimLoop = 0x20,
        loopWimLoopWim = 0x21,
        twoNPlusOneOverTwoLanes = 0x22,
        twoNPlusOneOverThreeLanes = 0x23,
        twoNPlusOneOverFourLanes = 0x24,
        nPlusTwoOverFourLanes = 0x25,
        twoNPlusTwoOverFourLanes = 0x26,
        twoTubesNear = 0x27,
        /// <summary>
        /// 40 is written in decimal but equals 0x28, so it sits between 0x27 and 0x29 like its
        /// neighbours.
        /// </summary>
        twoTubesNearOverTwoLanes = 40,
        loopFullPiezoLoop = 0x29,
        halfWimLoopHalfWim = 0x2a,
        loopFullWimLoop = 0x2b,
        loopFullWimLoopFullWim = 0x2c,
        fullWimLoopFullWim = 0x2d,
        fullWimFullWim = 0x2e,
        loopFullPiezoLoopFullPiezo = 0x2f,
        bicycleLoop = 0x30,
        TripleCombo = 0x31,
        QuadCombo = 0x32,
        ThreeBeam = 0x33
    }

    /// <summary>
    /// Values mix decimal and hex: dk7 = 20 = 0x14, italy9 = 30 = 0x1e, tha9 = 38 = 0x26. They run
    /// 0 to 36, then 38 and 39 (37 is skipped), then continue from m110_ntis = 100 (0x64) to FHWA =
    /// 0x77.
    /// </summary>
    public enum eClassSchemeType
    {
        none = 0,
        tnz13 = 1,
        fhwa13 = 2,
        eur13 = 3,
        swed13 = 4,
        asra13 = 5,
        cal15 = 6,
        eur6 = 7,
        swiss7 = 8,
        aust13 = 9,
        stg11 = 10,
        bic2 = 11,
        nlb13 = 12,
        uncs5 = 13,
        nl6 = 14,
        wmjdt6 = 15,
        fhwa15 = 0x10,
        ukncc30 = 0x11,
        custom = 0x12,
        nidoe5 = 0x13,
        dk7 = 20,
        lpsig9 = 0x15,
        eur13_2001 = 0x16,
        eur14 = 0x17,
        eur15 = 0x18,
        swed14 = 0x19,
        swiss10 = 0x1a,
        na16 = 0x1b,
        tr9 = 0x1c,
        dk10 = 0x1d,
        italy9 = 30,
        italy10 = 0x1f,
        rws7 = 0x20,
        urban10 = 0x21,
        urban11 = 0x22,
        eur7 = 0x23,
        lengthBin = 0x24,
        tha9 = 38,
        ind7 = 39,
        m110_ntis = 100,
        swiss10_active = 0x65,
        eur6_active = 0x66,
        lpsig9_active = 0x67,
        ndc12 = 0x68,
        vd14 = 0x69,
        vd14_active = 0x6a,
        va8 = 0x6b,
        aust15 = 0x6c,
        user = 0x6d,
        dir2 = 110,
        trap1 = 0x6f,
        /// <summary>
        /// Schemes of the M665 IVD header (M665IvdParser).
        /// </summary>
        A11 = 0x70,
        A17 = 0x71,
        UKLite = 0x72,
        ASFA = 0x73,
        FHWASimple = 0x74,
        BillerSimple = 0x75,
        SchemeM = 0x76,
        FHWA = 0x77
    }

    public enum eHiOccState
    {
        clear = 0,
        alarm
    }

    public enum eSwitchSense
    {
        output = 0,
        input
    }

    public enum eSwitchPolarity
    {
        activeHigh = 0,
        activeLow
    }

    public enum eSwitchSensorType
    {
        none = 0,
        Loop,
        Axle
    }

    /// <summary>
    /// Kernel to LocalETLink take 0 to 10, and 11 is unused. MainCode to SPIBusDriver take 12 to
    /// 19. SwitchIODriver is 0x17 (23), leaving 20 to 22 unused.
    /// </summary>
    public enum eRTDiagModule
    {
        Kernel = 0,
        VehicleProcessor,
        DataHandler,
        BackgroundTask,
        EventProcessor,
        MessageHandler,
        RealTimeClockDriver,
        InstationLink,
        RemoteETLink,
        TimeServerLink,
        LocalETLink,
        MainCode = 12,
        DiskIODriver,
        TCPIPStack,
        EthernetChipDriver,
        ModemDriver,
        PIPDriver,
        AlgorithmHandler,
        SPIBusDriver,
        SwitchIODriver = 0x17
    }

    public enum eRTDiagControl
    {
        off = 0,
        Partial,
        Full
    }

    public enum eRetrieveAbortType
    {
        nofileRetrieve = 1,
        fileRetrieveAborted,
        fileRetrieveNotAborted
    }

    public enum eRetrieveEndType
    {
        endOfFile = 1,
        endOfRetrieve
    }

    public enum eUploadErrorType
    {
        noDiskSpace = 1,
        noFreeFileHandles,
        unknownError
    }

    public enum eUploadEndType
    {
        completed = 0,
        aborted = 1
    }

    public enum eModemMode
    {
        serial = 1,
        tcpIp
    }

    /// <summary>
    /// The two external modem values have bit 0x80 set; the internal ones do not.
    /// </summary>
    public enum eModemType
    {
        internalGsm = 1,
        internalGprs = 2,
        externalGsm = 0x80,
        externalGprs = 0x81
    }

    public enum eReverseVehicleControl
    {
        off = 0,
        discard,
        swap
    }

    public enum eLaneGenerationOption
    {
        allZones = 0,
        byZone
    }

    public enum eLoopCalculation
    {
        leadingEventOnly = 0,
        trailingEventsOnly,
        leadingAndTrailingEvents,
        crossCorrelation
    }

    public enum eLoopFaultMode
    {
        latchedLoopFaults = 0,
        nonLatchedLoopFaults,
        dtpFaultMode
    }

    public enum eMemoryFullOption
    {
        stop = 0,
        overWrite
    }

    public enum eBreakSurveyOption
    {
        off = 0,
        weekly,
        daily,
        hourly,
        fifteenMinutes,
        fiveMinutes,
        minute
    }

    public enum eHighPriorityOption
    {
        none = 0,
        deleteDataOnFail,
        noDeleteDataOnFail
    }
    public enum eTimeUpdateMethod
    {
        instation = 1,
        timeServer = 2,
    }

    public enum eChassisHeightCalculationMethod
    {
        automatic = 0,
        manual = 1,
    }

    public enum eResolutionType
    {
        normal = 0,
        hi = 1
    }

    /// <summary>
    /// Implicit members are individualeVehicle = 2 and loopEdge = 3. The later values 129, 131 and
    /// 132 equal eDataType HiOcc, SpeedThreshold and FlowThreshold (0x81, 0x83, 0x84).
    /// </summary>
    public enum eMonitoringDataType
    {
        traffic = 1,
        individualeVehicle,
        loopEdge,
        hiOccupancy = 129,
        speedThresholdAlgorithm = 131,
        flowThresholdAlgorithm = 132,
        switchInput = 240
    }

    public enum e665ReverseDirectionVehicles
    {
        doNotSwitch = 0,
        switchOnExtremeLanes,
        switchOnAllLanes
    }

    /// <summary>
    /// Only the first four members are single bits. The values 0x80 to 0x86 overlap them: for
    /// example, TLDSLCC = 0x81 includes the averageSpeed bit, so HasFlag(averageSpeed) is also true
    /// for TLDSLCC, TLDSL (0x83) and TLDSC (0x85).
    /// </summary>
    [System.FlagsAttribute]
    public enum e665Statistics
    {
        averageSpeed = 1,
        classifiedFlow = 2,
        averageHeadway = 4,
        occupancy = 8,
        TLDSLGCC = 0x80,
        TLDSLCC = 0x81,
        LDSLHCC = 130,
        TLDSL = 0x83,
        LSLH = 0x84,
        TLDSC = 0x85,
        LSCH = 0x86
    }

    public enum eMonth
    {
        none = 0,
        january,
        february,
        march,
        april,
        may,
        june,
        july,
        august,
        september,
        october,
        november,
        december
    }

    public enum eComparison
    {
        equalTo = 0,
        lessThan,
        greaterThan,
        notEqualTo,
        lessEqualThan,
        greaterEqualThan,
    }

    public enum eCombiner
    {
        or = 0,
        and,
    }

    public enum eProtocol
    {
        yModem = 0,
        yModemS,
        yModemG,
    }

    public enum eUser
    {
        none = 0,
        user1,
        user2,
        user3,
        user4,
        user5,
    }

    public enum eChassisHeight
    {
        unknown = 0,
        verylow,
        low,
        medium,
        high,
    }

    /// <summary>
    /// Values 0 to 13 match eFilterType member for member, so a cast in that range keeps its
    /// meaning. gap, headway and the algorithm codes (0x41 and above) have no eFilterType
    /// counterpart.
    /// </summary>
    public enum eDataType
    {
        none = 0,
        speed = 1,
        axleWeight,
        grossWeight,
        chassisLength,
        wheelBase,
        vehicleClass,
        axleCount,
        direction,
        laneNumber,
        resultCode,
        axleSeparation,
        overHang,
        noFilter,
        gap = 14,
        headway,
        loopSensor = 0x41,
        HiOcc = 0x81,
        SpeedThreshold = 0x83,
        FlowThreshold = 0x84
    }

    public enum eFilterType
    {
        none = 0,
        speed = 1,
        axleWeight,
        grossWeight,
        chassisLength,
        wheelBase,
        vehicleClass,
        axleCount,
        direction,
        laneNumber,
        resultCode,
        axleSeparation,
        overHang,
        noFilter
    }

    [System.FlagsAttribute]
    public enum eOspOptionFlags
    {
        ospOff = 0,
        osp = 1,
        ospPlus = 2,
        hints = 4
    }

    [System.FlagsAttribute]
    public enum eOspDataTypeFlag
    {
        none = 0,
        loop = 1,
        axle = 2,
        microwave = 4,
        wim = 8
    }

    /// <summary>
    /// Numbering starts at 1, so zero has the value 1, constant has 2, and allPurpose has 22.
    /// </summary>
    public enum eItemCode
    {
        zero = 1,
        constant,
        vehicleNumber,
        arrivalTime,
        deltaTime,
        lane,
        direction,
        gap,
        headway,
        speed,
        length,
        vehicleClass,
        chassisHeight,
        axles,
        grossWeight,
        axleSeperation,
        axleWeight,
        resultCode,
        wheelbase,
        timeSinceMidnight,
        overhang,
        allPurpose
    }

    /// <summary>
    /// Codes 1 to 8 equal their bit width, but from 9 onward they do not: tenBits is 9, sixteenBits
    /// is 11 and sixtyfourBits is 15. A width therefore cannot be read off the code directly beyond
    /// eightBits.
    /// </summary>
    public enum eSizeCode
    {
        specialItem = 0,
        oneBit,
        twoBits,
        threeBits,
        fourBits,
        fiveBits,
        sixBits,
        sevenBits,
        eightBits,
        tenBits = 9,
        tweleveBits,
        sixteenBits,
        twentyfourBits,
        thirtytwoBits,
        fourtyeightBits,
        sixtyfourBits
    }

    /// <summary>
    /// The unit code of a deltaTime item in an IVD record definition.
    /// </summary>
    public enum eTimeUnits
    {
        tenthsOfMilliseconds = 1
    }

    /// <summary>
    /// The unit code of a speed, length, gap or headway item in an IVD record definition.
    /// </summary>
    public enum eCentimeterSecondUnits
    {
        centimeterPerSecond = 1
    }

    /// <summary>
    /// There are fifteen single bits, from 0x1 to 0x4000, and all = 0x7fff is every one of them
    /// ORed together. Adding a sixteenth flag would leave it outside all unless all is widened.
    /// </summary>
    [System.FlagsAttribute]
    public enum eVehicleRecordFlags
    {
        vehicleNumber = 1,
        arrivalTime = 2,
        lane = 4,
        direction = 8,
        headway = 16,
        gap = 32,
        speed = 0x40,
        length = 0x80,
        axles = 0x100,
        vehicleClass = 0x200,
        chassisHeight = 0x400,
        wheelBase = 0x800,
        grossWeight = 0x1000,
        axleSeparations = 0x2000,
        axleWeight = 0x4000,
        all = 0x7fff,
    }

    [System.FlagsAttribute]
    public enum eLogModeFlags
    {
        none = 0,
        interval = 1,
        vbv = 2,
        trafficData = 4,
        ivd = 8,
        loopEdgeData = 0x10
    }

    /// <summary>
    /// This enum has no [Flags] attribute, but unretrieved = 33 equals open (32) plus retrieved
    /// (1). A bitwise test for the retrieved bit is therefore also true for unretrieved.
    /// </summary>
    public enum eFileAttrbute
    {
        retrieved = 1,
        System = 4,
        folder = 16,
        open = 32,
        unretrieved = 33
    }

    [System.FlagsAttribute]
    public enum eModemModel
    {
        ELS61 = 1,
        ELS62 = 2,
        RC7620 = 4,
    }

    /// <summary>
    /// The same technology takes different numbers here than in eRadioAccessTechnology; for
    /// example, lte is 5 here and 3 there. Casting one enum to the other changes the meaning.
    /// </summary>
    public enum eRC7620RadioAccessTechnology
    {
        auto=0x00,
        gsm=0x01,
        umts=0x02,
        umtsGsm=0x04,
        lte=0x05,
        lteUmts=0x07,
        lteGsm=0x09
    }

    public enum eRadioAccessTechnology
    {
        gsm = 0,
        gsmUmts = 1,
        umts = 2,
        lte = 3,
        umtsLte = 4,
        gsmLte =5,
        gsmUmtsLte =6,
        lte4g=7,
    }
    /// <summary>
    /// gsm, umts, lte and lte4g have the same numbers as in eRadioAccessTechnology (0, 2, 3, 7);
    /// notSet = 255 lies outside both enums.
    /// </summary>
    public enum eRatPreferredTechnology
    {
        gsm = 0,
        umts = 2,
        lte = 3,
        lte4g = 7,
        notSet = 255
    }

    public enum eLogOnMode
    {
        lockInterface = 0,
        readOnly = 1,
        readWrite = 2,
    }

    /// <summary>
    /// none is the implicit 0. The flags use bits 1, 4 and 8, so bit 2 is unused.
    /// </summary>
    [System.FlagsAttribute]
    public enum eAlgorithmStatusFlags
    {
        none,
        hiOcc = 1,
        speedThresholdAlgorithm = 4,
        flowThresholdAlgorithm = 8,
    }

    /// <summary>
    /// Bits 1 to 32 are assigned, then 128; bit 64 is unused.
    /// </summary>
    [System.FlagsAttribute]
    public enum eConfigSetupFlag
    {
        getLocalCommunication = 1,
        setLocalCommunication = 2,
        getSensorParameters = 4,
        setSensorParameters = 8,
        getConfigurationParameters = 16,
        setConfigurationParameters = 32,
        timeSyncNotReceived = 128
    }

    public enum eSensorType
    {
        none = 0,
        loop = 1,
        tube,
        microwave,
        piezo,
        wim,
        switchIO = 6
    }

    /// <summary>
    /// hpld is 0 here but 1 in eMlldCardMode, so the two enums cannot be cast into each other.
    /// </summary>
    public enum eExtraCardInfo
    {
        hpld = 0,
        spld,
        mlld
    }

    public enum eMlldCardMode
    {
        mlld = 0,
        hpld
    }

    /// <summary>
    /// There is no lpMode1; lpMode2 to lpMode6 take the values 2 to 6.
    /// </summary>
    public enum eLoopMode
    {
        lpMode0 = 0,
        lpMode2 = 2,
        lpMode3,
        lpMode4,
        lpMode5,
        lpMode6
    }

    /// <summary>
    /// loop = 1 through switchIO = 6 match eSensorType's values for the same names.
    /// </summary>
    public enum eCardType
    {
        loop = 1,
        tube,
        microwave,
        piezo,
        wim,
        switchIO
    }

    /// <summary>
    /// The bit order differs from eSensorType: there, piezo is 4 and wim is 5, while here wim is 8
    /// and piezo is 16. Mapping a type n to the flag 1 &lt;&lt; (n - 1) turns piezo (4) into 8,
    /// which is the wim flag.
    /// </summary>
    [System.FlagsAttribute]
    public enum eSensorTypeFlag
    {
        none = 0,
        loop = 1,
        tube = 2,
        microwave = 4,
        wim = 8,
        piezo = 16
    }

    /// <summary>
    /// sensorOn to sensorTrough take 0 to 7, 8 is unused, and sensorFault is 9.
    /// </summary>
    public enum eSensorEventType
    {
        sensorOn = 0,
        sensorOff,
        sensorOnAdjusted,
        sensorOffAdjusted,
        sensorStop,
        sensorStart,
        sensorPeak,
        sensorTrough,
        sensorFault = 0x09
    }

    [System.FlagsAttribute]
    public enum eStatisticsSelectionFlag
    {
        averageSpeed = 1,
        flow = 2,
        averageHeadway = 4,
        occupancy = 8
    }

    [System.FlagsAttribute]
    public enum eIvdResolution
    {
        time = 1,
        speed = 2,
        length = 4,
        gapHeadway =8
    }

    [System.FlagsAttribute]
    public enum eClearDebugFlags
    {
        mainApplication = 1,
        loopEngines = 2,
        wimEngines = 4,
        piezoEngines = 8,
        microwaveEngines = 0x10,
        switchIOEngines = 0x20
    }

    /// <summary>
    /// Has no [Flags] attribute, so ToString of a combined value 3 gives "3" rather than a list of
    /// names. The values match the interval and vbv bits of eCapabilitiesFlag.
    /// </summary>
    public enum eSurveyTypeFlags
    {
        interval = 1,
        Vbv = 2
    }

    [System.FlagsAttribute]
    public enum eCapabilitiesFlag
    {
        interval = 1,
        vbv = 2,
        loopSigAnalysis = 4
    }

    [System.FlagsAttribute]
    public enum eExtendedErrorFlag
    {
        none = 0,
        timeError = 1,
        resetting = 2,
        watchdogKick = 4,
        ethernetCardOff = 8
    }

    /// <summary>
    /// Values 1 to 5 are contiguous, then historic jumps to 8.
    /// </summary>
    public enum eFullDirFilter
    {
        all = 1,
        retrieved = 2,
        unRetrieved = 3,
        closed = 4,
        open = 5,
        historic = 8
    }

    /// <summary>
    /// Under [DataContract], DataContractSerializer writes only the members marked [EnumMember]. A
    /// value outside all = 1 to specific = 6, including the default 0, has no member and cannot be
    /// serialized.
    /// </summary>
    [System.Serializable]
    [System.Runtime.Serialization.DataContractAttribute]
    public enum eFileRetrieveType
    {
        [System.Runtime.Serialization.EnumMember]
        all=1,
        [System.Runtime.Serialization.EnumMember]
        retrieved,
        [System.Runtime.Serialization.EnumMember]
        unRetrieved,
        [System.Runtime.Serialization.EnumMember]
        unRetrievedAndRetrieved,
        [System.Runtime.Serialization.EnumMember]
        openAndUnretrieved,
        [System.Runtime.Serialization.EnumMember]
        specific
    }
}
