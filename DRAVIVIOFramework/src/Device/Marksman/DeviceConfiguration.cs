/*
 * Builds a Marksman device configuration from XML and writes it back out, using reflection over
 * the properties that IDeviceConfiguration declares. The constructor looks up each such property
 * by name under the document element and sets it through ReadValue. ToXml walks the same property
 * list and emits each value through WriteValue. The two methods recurse through the same three
 * shapes, text values, sequences of item elements and structures of fields, so what one writes the
 * other can parse. IsText and Fields serve both directions, which keeps the rules on what counts
 * as text and which fields are visited the same each way.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Xml;

using DRAVIVIO.Interfaces.Device.Marksman;

namespace DRAVIVIO.Device.Marksman
{
    /// <summary>
    /// Configuration of a Marksman device, read from the XML that ToXml writes: a
    /// &lt;DeviceConfiguration&gt; element with one element per member, named as the member. A value
    /// is its text (an enum by name, numbers and times in the invariant culture), a list holds one
    /// &lt;item&gt; per entry and a structure one element per field. A null member is left out, and a
    /// member that the XML does not hold keeps its default.
    /// </summary>
    public class DeviceConfiguration : IDeviceConfiguration
    {
        #region Class Constants

        /// <summary>
        /// Names the root element that ToXml creates; the constructor does not check the root's
        /// name and reads the children of whatever the document element is.
        /// </summary>
        private const string sClass = "DeviceConfiguration"; // For easier debug
        /// <summary>
        /// Element name of each list entry, both when writing and when reading, so both directions
        /// must use the same name.
        /// </summary>
        private const string sItem = "item";

        #endregion

        /// <summary>
        /// Only properties whose element is present are set; the others keep their defaults, which
        /// is null for lists and structure classes and zero for numbers and enums. A document
        /// without a root element throws NullReferenceException at the lookup.
        /// </summary>
        public DeviceConfiguration(XmlDocument xml)
        {
            foreach (PropertyInfo p in typeof(IDeviceConfiguration).GetProperties())
            {
                // The XmlElement string indexer returns the first child element with that exact,
                // case-sensitive name, so any later duplicate is ignored.
                XmlElement e = xml.DocumentElement[p.Name];
                if (e != null)
                    p.SetValue(this, ReadValue(e, p.PropertyType));
            }
        }

        public uint serialNumber { get; set; }

        public byte diagLevel { get; set; }

        public string location { get; set; }

        public string filename { get; set; }

        public List<string> headings { get; set; }

        public FailureReportData mainsReporting { get; set; }

        public InterfaceData interfaceDetails { get; set; }

        public ushort interfaceTimeout { get; set; }

        public byte timeServerReqInterval { get; set; }

        public FailureReportData chargerReporting { get; set; }

        public FailureReportData batteryReporting { get; set; }

        public BatteryThresholds batteryThresholds { get; set; }

        /// <summary>
        /// An enum member is text: written as its name by Convert.ToString and read back by
        /// Enum.Parse in ReadValue.
        /// </summary>
        public eDateFormat DateFormat { get; set; }

        public eProtocol RetrieveProtocol { get; set; }

        public eUnits Units { get; set; }

        public string site { get; set; }

        public string gridRef { get; set; }

        public List<eSensorConfiguration> sensors { get; set; }

        public List<ushort> lpSeps { get; set; }

        public List<ushort> lpLens { get; set; }

        public ushort interval { get; set; }

        public ushort peakInterval { get; set; }

        public List<PeakPeriodData> peakPeriods { get; set; }

        public ChannelData channels { get; set; }

        public eBreakSurveyOption fileBreak { get; set; }

        public IntervalSpecificationData intSpec { get; set; }

        public IntervalOnOffData intervalStartStop { get; set; }

        public VehicleOnOffData vbvStartStop { get; set; }

        public eClassSchemeType classScheme { get; set; }

        public CustomClassData customClassScheme { get; set; }

        public List<ushort> lengthBins { get; set; }

        public List<ushort> speedBins { get; set; }

        public List<ushort> timeBins { get; set; }

        public List<ushort> axleCountBins { get; set; }

        public eMemoryFullOption memoryFull { get; set; }

        public VehicleFilterData vbvFilter { get; set; }

        public IntervalFilterData intFilter { get; set; }

        public eResolutionType vbvResolution { get; set; }

        public eVehicleRecordFlags vbvRecordFormat { get; set; }

        public DayLightSavingData daylightSaving { get; set; }

        public PasswordData password { get; set; }

        public byte timeServerUpdateInterval { get; set; }

        public byte alertRepeatTime { get; set; }

        public byte reportingOffset { get; set; }

        public bool zeroDataReporting { get; set; }

        public byte trafficDataReportingInterval { get; set; }

        public eStatisticsSelectionFlag trafficDataStatisticsSelection { get; set; }

        public eLaneGenerationOption laneGeneration { get; set; }

        public List<ushort> trafficDataLengthBins { get; set; }

        public VehicleFilterData trafficDataFilter { get; set; }

        public eReverseVehicleControl trafficDataReverseVehicleControl { get; set; }

        public ushort ivdReportingInterval { get; set; }

        public List<IvdRecordDefinitionData> ivdRecordDefinition { get; set; }

        public VehicleFilterData ivdFilter { get; set; }

        public List<byte> hiOccThresholds { get; set; }

        public List<byte> hiOccLowerThresholds { get; set; }

        public List<byte> hiOccPeriods { get; set; }

        public byte hiOccArtificialRaisingLevel { get; set; }

        public ushort hiOccSmoothingFactor { get; set; }

        public byte hiOccZeroOccupancyPeriod { get; set; }

        /// <summary>
        /// A negative value such as -5 round-trips as the text "-5" through the invariant culture.
        /// </summary>
        public int timeZone { get; set; }

        public byte wideDriftThreshold { get; set; }

        public AggregationPeriodData speedAggregationPeriod { get; set; }

        public ushort speedSmoothingFactor { get; set; }

        public ushort speedMinimumCount { get; set; }

        public AlgorithmThresholds speedThresholds { get; set; }

        public AggregationPeriodData flowAggregationPeriod { get; set; }

        public ushort flowSmoothingFactor { get; set; }

        public AlgorithmThresholds flowThresholds { get; set; }

        /// <summary>
        /// Each entry is written as an item element holding "True" or "False", which
        /// Convert.ChangeType parses back to bool.
        /// </summary>
        public List<bool> controlTrafficData { get; set; }

        public List<bool> controlIvd { get; set; }

        public List<bool> controlLoopEdgeReproting { get; set; }

        public List<bool> controlHiOccAlgorithm { get; set; }

        public List<bool> controlFlowAlgorithm { get; set; }

        public List<bool> controlSpeedAlgorithm { get; set; }

        public LoopStraddleData lpStraddle { get; set; }

        public EthernetData ethernet { get; set; }

        public GprsData gprs { get; set; }

        public RadioAccessTechnology radioAccessTechnology { get; set; }

        public eLoopMode lpMode { get; set; }

        public ushort lpHold { get; set; }

        public List<byte> lpThres { get; set; }

        public List<byte> lpCycles { get; set; }

        public List<byte> lpDiv { get; set; }

        public eLoopCalculation lpCalc { get; set; }

        public byte lpUnders { get; set; }

        public byte lpOvers { get; set; }

        public eLoopFaultMode lpFaultMode { get; set; }

        public ushort lpFaultTime { get; set; }

        public byte lpScan { get; set; }

        public LoopFrequencyData lpFreq { get; set; }

        public LoopNonOverlappedData lpNonOverlap { get; set; }

        public List<byte> carriageway { get; set; }

        public List<ushort> chHigh { get; set; }

        public eChassisHeightCalculationMethod chMediumCalc { get; set; }

        public List<ushort> chMedium { get; set; }

        public eChassisHeightCalculationMethod chCalc { get; set; }

        public ushort chVeryLow { get; set; }

        public List<byte> lpSensFreq { get; set; }

        public ushort lpMaxFreq { get; set; }

        public ushort lpMinFreq { get; set; }

        public ushort lpTuningTime { get; set; }

        public ushort lpFreqRange { get; set; }

        public ushort lpTimeDiff { get; set; }

        public eMlldCardMode lpCardMode { get; set; }

        public byte lpThresHyst { get; set; }

        public List<uint> lpRef { get; set; }

        public byte lpPeak { get; set; }

        public List<byte> lpPeakThres { get; set; }

        public byte lpDip { get; set; }

        public byte lpSigThres { get; set; }

        public byte lpSigFilter { get; set; }

        public ushort lpDrift { get; set; }

        public ushort lpPositive { get; set; }

        public byte lpWarmCycles { get; set; }

        public int lpStep { get; set; }

        public byte lpSpikeThres { get; set; }

        public ushort lpStopTime { get; set; }

        public byte lpStopCount { get; set; }

        public ushort lpStartTime { get; set; }

        public ushort lpDropoutTimeout { get; set; }

        public List<ushort> chUsrAvLow { get; set; }

        public List<byte> lpBicThres { get; set; }

        public List<ushort> chAutoAvLow { get; set; }

        public List<byte> chAutoCnt { get; set; }

        public List<sbyte> lpAdj { get; set; }

        public OspFilterData ospFilter { get; set; }

        public List<PinConfig> swConfiguration { get; set; }

        /// <summary>
        /// Each entry is a KeyValuePair, which is neither text nor enumerable, so it is written as
        /// a structure of its non-public fields and rebuilt by Activator.CreateInstance plus
        /// FieldInfo.SetValue.
        /// </summary>
        public List<KeyValuePair<Condition, eCombiner>> swOutputDef0 { get; set; }

        public List<KeyValuePair<Condition, eCombiner>> swOutputDef1 { get; set; }

        public List<KeyValuePair<Condition, eCombiner>> swOutputDef2 { get; set; }

        public List<KeyValuePair<Condition, eCombiner>> swOutputDef3 { get; set; }

        public List<KeyValuePair<Condition, eCombiner>> swOutputDef4 { get; set; }

        public List<KeyValuePair<Condition, eCombiner>> swOutputDef5 { get; set; }

        public List<KeyValuePair<Condition, eCombiner>> swOutputDef6 { get; set; }

        public List<KeyValuePair<Condition, eCombiner>> swOutputDef7 { get; set; }

        public InputDefinition swInputDef { get; set; }

        public byte swActivationDuration { get; set; }

        public ushort pzThres { get; set; }

        public byte pzFilter { get; set; }

        /// <summary>
        /// Written with the invariant culture, so 1.5 appears as "1.5" and not "1,5", whatever the
        /// machine's locale.
        /// </summary>
        public double axFactor { get; set; }

        public ushort axFilter { get; set; }

        public List<ushort> axSeps { get; set; }

        public ushort axMinSep { get; set; }

        public ushort eovdAcc { get; set; }

        public ushort eovdGap { get; set; }

        public ushort eovdSep { get; set; }

        public ushort eovdSpeed { get; set; }

        public bool lpEovAdjust { get; set; }

        public byte lowBatteryReportingLevel { get; set; }

        public SlackPeriodData ivdSlackPeriod { get; set; }

        public ReportingBackoffData reportingBackoff { get; set; }

        /// <summary>
        /// Elements follow the order GetProperties returns; reading looks them up by name, so that
        /// order does not matter for a round trip.
        /// </summary>
        public XmlDocument ToXml()
        {
            XmlDocument xml = new XmlDocument();
            xml.AppendChild(xml.CreateElement(sClass));
            foreach (PropertyInfo p in typeof(IDeviceConfiguration).GetProperties())
                WriteValue(xml.DocumentElement, p.Name, p.GetValue(this));
            return xml;
        }

        private static void WriteValue(XmlElement parent, string name, object value)
        {
            // A null member gets no element, so reading it back leaves that member at its default;
            // a null list entry is skipped the same way, and that list reads back one entry
            // shorter.
            if (value == null)
                return;

            // The element is appended before it is filled, so an empty list still produces an
            // empty element, which reads back as an empty list rather than null.
            XmlElement e = parent.OwnerDocument.CreateElement(name);
            parent.AppendChild(e);
            // The text check must come before the IEnumerable check: a string is also an
            // IEnumerable of char, and without this order it would be written as one item per
            // character.
            if (IsText(value.GetType()))
                e.InnerText = Convert.ToString(value, CultureInfo.InvariantCulture);
            else if (value is IEnumerable)
                foreach (object item in (IEnumerable)value)
                    WriteValue(e, sItem, item);
            else
                foreach (FieldInfo f in Fields(value.GetType()))
                    WriteValue(e, f.Name, f.GetValue(value));
        }

        /// <summary>
        /// Reverses WriteValue for the target type. Enums come first because Convert.ChangeType
        /// cannot turn text into an enum type; Enum.Parse accepts a name or a number.
        /// </summary>
        private static object ReadValue(XmlElement e, Type type)
        {
            if (type.IsEnum)
                return Enum.Parse(type, e.InnerText);
            // Primitive, string or DateTime text is converted in the invariant culture, e.g. "12"
            // for a ushort or "True" for a bool.
            if (IsText(type))
                return Convert.ChangeType(e.InnerText, type, CultureInfo.InvariantCulture);

            // && binds tighter than ||, so this matches any array or a List<T>. Any other
            // enumerable type falls through to the structure branch below.
            if (type.IsArray || type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                // Entries are collected in a List of the element type first, because the entry
                // count is known only after the item elements have been read.
                Type itemType = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                IList list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(itemType));
                // SelectNodes with a bare name matches only direct child elements named item, in
                // document order, so <lpThres><item>10</item><item>20</item></lpThres> gives {10,
                // 20}.
                foreach (XmlElement item in e.SelectNodes(sItem))
                    list.Add(ReadValue(item, itemType));
                if (!type.IsArray)
                    return list;
                // An array target gets the entries copied into an array of exactly list.Count
                // elements.
                Array array = Array.CreateInstance(itemType, list.Count);
                list.CopyTo(array, 0);
                return array;
            }

            // Structures need a parameterless constructor. For a struct the instance is boxed, so
            // SetValue fills the boxed copy that is returned.
            object value = Activator.CreateInstance(type);
            foreach (FieldInfo f in Fields(type))
            {
                // A field with no element keeps the value it got from the constructor.
                XmlElement field = e[f.Name];
                if (field != null)
                    f.SetValue(value, ReadValue(field, f.FieldType));
            }
            return value;
        }

        private static bool IsText(Type type)
        {
            // DateTime is not primitive, so it is listed here explicitly; decimal and other
            // non-primitive value types are not text and go through the structure branch.
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(DateTime);
        }

        // Non-public fields too: a KeyValuePair keeps its key and value in private fields.
        private static FieldInfo[] Fields(Type type)
        {
            // The order of the returned fields is not fixed, but reading looks each field up by
            // name, so that order does not matter.
            return type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }
    }
}
