/*
 * Declares one device's whole configuration as a flat set of get/set properties, with ToXml
 * rendering the set as an XmlDocument. The properties cover identity, failure reporting, interval
 * and traffic-data output, individual-vehicle records, lp and ch settings, switch outputs, and the
 * pz, ax and eovd values. The interface holds no logic, so storage and XML layout are left to the
 * implementing class. Many settings are per-channel or per-bin lists, and several are shown
 * structs, which properties return by copy.
 */
using System.Collections.Generic;

namespace DRAVIVIO.Interfaces.Device.Marksman
{
    public interface IDeviceConfiguration
    {
        uint serialNumber { get; set; }

        byte diagLevel { get; set; }

        string location { get; set; }

        string filename { get; set; }

        List<string> headings { get; set; }

        FailureReportData mainsReporting { get; set; }

        /// <summary>
        /// InterfaceData is a struct, so this getter returns a copy. To change one of its fields,
        /// edit a local copy and assign the whole value back, because setting a field directly
        /// through the property does not compile.
        /// </summary>
        InterfaceData interfaceDetails { get; set; }

        ushort interfaceTimeout { get; set; }

        byte timeServerReqInterval { get; set; }

        FailureReportData chargerReporting { get; set; }

        FailureReportData batteryReporting { get; set; }

        BatteryThresholds batteryThresholds { get; set; }

        eDateFormat DateFormat { get; set; }

        eProtocol RetrieveProtocol { get; set; }

        eUnits Units { get; set; }

        string site { get; set; }

        string gridRef { get; set; }

        List<eSensorConfiguration> sensors { get; set; }

        List<ushort> lpSeps { get; set; }

        List<ushort> lpLens { get; set; }

        ushort interval { get; set; }

        ushort peakInterval { get; set; }

        List<PeakPeriodData> peakPeriods { get; set; }

        ChannelData channels { get; set; }

        eBreakSurveyOption fileBreak { get; set; }

        /// <summary>
        /// IntervalSpecificationData is a struct too, so like interfaceDetails it is changed on a
        /// copy and then set back whole.
        /// </summary>
        IntervalSpecificationData intSpec { get; set; }

        /// <summary>
        /// If this struct is never filled in, both of its DateTime fields hold DateTime.MinValue.
        /// </summary>
        IntervalOnOffData intervalStartStop { get; set; }

        VehicleOnOffData vbvStartStop { get; set; }

        eClassSchemeType classScheme { get; set; }

        CustomClassData customClassScheme { get; set; }

        List<ushort> lengthBins { get; set; }

        List<ushort> speedBins { get; set; }

        List<ushort> timeBins { get; set; }

        List<ushort> axleCountBins { get; set; }

        eMemoryFullOption memoryFull { get; set; }

        VehicleFilterData vbvFilter { get; set; }

        /// <summary>
        /// IntervalFilterData pairs a filter type and a comparison with one ushort value, so each
        /// filter applies a single threshold in the range 0 to 65535.
        /// </summary>
        IntervalFilterData intFilter { get; set; }

        eResolutionType vbvResolution { get; set; }
        
        eVehicleRecordFlags vbvRecordFormat { get; set; }

        //- M80 additions -
        DayLightSavingData daylightSaving { get; set; }

        PasswordData password { get; set; }

        byte timeServerUpdateInterval { get; set; }

        byte alertRepeatTime { get; set; }

        byte reportingOffset { get; set; }

        bool zeroDataReporting { get; set; }

        byte trafficDataReportingInterval { get; set; }

        eStatisticsSelectionFlag trafficDataStatisticsSelection { get; set; }

        eLaneGenerationOption laneGeneration { get; set; }

        /// <summary>
        /// This list is separate from lengthBins, so the traffic-data length classes can differ
        /// from the values in lengthBins.
        /// </summary>
        List<ushort> trafficDataLengthBins { get; set; }

        VehicleFilterData trafficDataFilter { get; set; }
        // Number of lengths only

        eReverseVehicleControl trafficDataReverseVehicleControl { get; set; }

        ushort ivdReportingInterval { get; set; }

        List<IvdRecordDefinitionData> ivdRecordDefinition { get; set; }

        /// <summary>
        /// vbvFilter, trafficDataFilter and ivdFilter share the VehicleFilterData type, so each of
        /// these outputs has its own filter of the same shape.
        /// </summary>
        VehicleFilterData ivdFilter { get; set; }

        List<byte> hiOccThresholds { get; set; }  // Vehicle detector

        List<byte> hiOccLowerThresholds { get; set; }  // Vehicle detector
        
        List<byte> hiOccPeriods { get; set; }   // Vehicle detector

        byte hiOccArtificialRaisingLevel { get; set; }

        ushort hiOccSmoothingFactor { get; set; }

        byte hiOccZeroOccupancyPeriod { get; set; }

        /// <summary>
        /// This is a signed int, unlike the byte and ushort settings around it, so a negative value
        /// can be stored.
        /// </summary>
        int timeZone { get; set; }

        byte wideDriftThreshold { get; set; }

        AggregationPeriodData speedAggregationPeriod { get; set; }  // Vehicle, SWS_900 and Vehicle Detector only

        ushort speedSmoothingFactor { get; set; }  // Vehicle, SWS_900 and Vehicle Detector only

        ushort speedMinimumCount { get; set; }  // Vehicle, SWS_900 and Vehicle Detector only

        AlgorithmThresholds speedThresholds { get; set; }  // Vehicle detector only

        AggregationPeriodData flowAggregationPeriod { get; set; }   // Vehicle SWS_900 and Vehicle Detector only

        ushort flowSmoothingFactor { get; set; }   // Vehicle SWS_900 and Vehicle Detector only

        AlgorithmThresholds flowThresholds { get; set; }  // Vehicle detector only

        /// <summary>
        /// Each control list is a separate List&lt;bool&gt;, so the same entry can be on for
        /// traffic data and off for ivd.
        /// </summary>
        List<bool> controlTrafficData { get; set; }

        List<bool> controlIvd { get; set; }

        List<bool> controlLoopEdgeReproting { get; set; }

        List<bool> controlHiOccAlgorithm { get; set; }  // Vehicle detector only

        List<bool> controlFlowAlgorithm { get; set; }  // Vehicle detector only

        List<bool> controlSpeedAlgorithm { get; set; }  // Vehicle detector only

        /// <summary>
        /// lpStraddle, lpFreq and lpNonOverlap use the structs LoopStraddleData, LoopFrequencyData
        /// and LoopNonOverlappedData, so each is read and written as a whole copy.
        /// </summary>
        LoopStraddleData lpStraddle { get; set; }

        EthernetData ethernet { get; set; }

        GprsData gprs { get; set; }

        RadioAccessTechnology radioAccessTechnology { get; set; }

        eLoopMode lpMode { get; set; }

        ushort lpHold { get; set; }

        List<byte> lpThres { get; set; }

        List<byte> lpCycles { get; set; }

        List<byte> lpDiv { get; set; }

        eLoopCalculation lpCalc { get; set; }

        byte lpUnders { get; set; }

        byte lpOvers { get; set; }

        eLoopFaultMode lpFaultMode { get; set; }

        ushort lpFaultTime { get; set; }

        byte lpScan { get; set; }

        LoopFrequencyData lpFreq { get; set; }

        LoopNonOverlappedData lpNonOverlap { get; set; }

        List<byte> carriageway { get; set; }

        List<ushort> chHigh { get; set; }   // Number of (1.. maximum not inclusive) -1. Use eChassisHeightCalculationMethod.Assign2 or eChassisHeightCalculationMethod.Assign1 for these parameters.

        eChassisHeightCalculationMethod chMediumCalc { get; set; }

        List<ushort> chMedium { get; set; }  // Use eChassisHeightCalculationMethod.Default to calculate these values

        eChassisHeightCalculationMethod chCalc { get; set; }

        ushort chVeryLow { get; set; }

        List<byte> lpSensFreq { get; set; }

        ushort lpMaxFreq { get; set; }

        ushort lpMinFreq { get; set; }

        ushort lpTuningTime { get; set; }

        ushort lpFreqRange { get; set; }

        ushort lpTimeDiff { get; set; }

        eMlldCardMode lpCardMode { get; set; }

        byte lpThresHyst { get; set; }

        /// <summary>
        /// lpRef is the only uint list here, so its entries can go above 65535.
        /// </summary>
        List<uint> lpRef { get; set; }  // Use LoopParametersData.lpHold instead of eLoopCalculation.Default_Tracking for these parameters

        byte lpPeak { get; set; }

        List<byte> lpPeakThres { get; set; }  // In Percentage.

        byte lpDip { get; set; }

        byte lpSigThres { get; set; }

        byte lpSigFilter { get; set; }

        ushort lpDrift { get; set; }

        ushort lpPositive { get; set; }

        byte lpWarmCycles { get; set; }

        int lpStep { get; set; }

        byte lpSpikeThres { get; set; }

        ushort lpStopTime { get; set; }

        byte lpStopCount { get; set; }

        ushort lpStartTime { get; set; }

        ushort lpDropoutTimeout { get; set; }

        List<ushort> chUsrAvLow { get; set; }

        List<byte> lpBicThres { get; set; }

        List<ushort> chAutoAvLow { get; set; }

        List<byte> chAutoCnt { get; set; }

        /// <summary>
        /// The sbyte entries allow values from -128 to 127, which makes this the only signed list
        /// among the per-loop lp lists.
        /// </summary>
        List<sbyte> lpAdj { get; set; }

        OspFilterData ospFilter { get; set; }

        List<PinConfig> swConfiguration { get; set; }

        /// <summary>
        /// swOutputDef0 to swOutputDef7 give one definition per output, numbered 0 to 7. Each is a
        /// List of KeyValuePair rather than a Dictionary, so the order of pairs is kept and the
        /// same Condition may appear more than once with different combiners.
        /// </summary>
        List<KeyValuePair<Condition, eCombiner>> swOutputDef0 { get; set; }

        List<KeyValuePair<Condition, eCombiner>> swOutputDef1 { get; set; }

        List<KeyValuePair<Condition, eCombiner>> swOutputDef2 { get; set; }

        List<KeyValuePair<Condition, eCombiner>> swOutputDef3 { get; set; }

        List<KeyValuePair<Condition, eCombiner>> swOutputDef4 { get; set; }

        List<KeyValuePair<Condition, eCombiner>> swOutputDef5 { get; set; }

        List<KeyValuePair<Condition, eCombiner>> swOutputDef6 { get; set; }

        List<KeyValuePair<Condition, eCombiner>> swOutputDef7 { get; set; }

        /// <summary>
        /// InputDefinition is a struct that holds two Lists. Copying it copies only the list
        /// references, so a copy and the stored value share the same Usage and LoopMap lists.
        /// </summary>
        InputDefinition swInputDef { get; set; }

        byte swActivationDuration { get; set; }

        ushort pzThres { get; set; }

        byte pzFilter { get; set; }

        /// <summary>
        /// axFactor is the only floating-point setting here; every other numeric setting is a whole
        /// number.
        /// </summary>
        double axFactor { get; set; }

        ushort axFilter { get; set; }

        List<ushort> axSeps { get; set; }  // must be between 50mm and 2000mm

        ushort axMinSep { get; set; }

        ushort eovdAcc { get; set; }

        ushort eovdGap { get; set; }

        ushort eovdSep { get; set; }

        ushort eovdSpeed { get; set; }

        bool lpEovAdjust { get; set; }

        //- M80 additions -     
        byte lowBatteryReportingLevel { get; set; }

        SlackPeriodData ivdSlackPeriod { get; set; }
        
        ReportingBackoffData reportingBackoff { get; set; }

        /// <summary>
        /// Returns the configuration as an XmlDocument; the element layout is decided by the
        /// implementing class.
        /// </summary>
        System.Xml.XmlDocument ToXml();
    }
}
