/*
 * Declares the readable and writable settings of a Connex device as properties, together with
 * ToXml, which turns the current values into an XmlDocument. Single settings are held as byte or
 * ushort values, while per-item settings such as sensors, loop lengths, separations and thresholds
 * are held as lists. Nothing in the interface ties the lengths of these lists to each other.
 * Enum-typed settings limit the fault mode, calculation methods, class scheme and record content
 * to named values.
 */
using System.Collections.Generic;
using System.Xml;
using DRAVIVIO.Interfaces.Device.Marksman;

namespace DRAVIVIO.Interfaces.Device.Connex
{
    /// <summary>
    /// Configuration settings of a Connex device
    /// </summary>
    public interface IConnexConfiguration
    {
        ushort lpHold
        {
            get;
            set;
        }
        byte lpUnders
        {
            get;
            set;
        }
        byte lpOvers
        {
            get;
            set;
        }
        eConnexLoopFaultMode lpFaultMode
        {
            get;
            set;
        }
        ushort lpFaultTime
        {
            get;
            set;
        }
        ushort lpDrift
        {
            get;
            set;
        }
        ushort lpPositive
        {
            get;
            set;
        }
        byte lpSpikeThres
        {
            get;
            set;
        }
        /// <summary>
        /// Entries are ushort, unlike lpCycles, which is a byte list, so values above 255 can be
        /// stored here but not there.
        /// </summary>
        List<ushort> lpWarmCycles
        {
            get;
            set;
        }
        List<byte> lpCycles
        {
            get;
            set;
        }
        byte lpScan
        {
            get;
            set;
        }
        ushort lpTimeDiff
        {
            get;
            set;
        }
        eLoopCalculation lpCalc
        {
            get;
            set;
        }
        byte lpSigThres
        {
            get;
            set;
        }
        byte lpSigFilter
        {
            get;
            set;
        }
        ushort lpDropoutTimeout
        {
            get;
            set;
        }
        eChassisHeightCalculationMethod chCalc
        {
            get;
            set;
        }
        /// <summary>
        /// Each entry takes one eConnexSensorConfiguration value; that enum's numbering is not
        /// contiguous, so casting an arbitrary integer can produce a value with no named member.
        /// </summary>
        List<eConnexSensorConfiguration> sensors
        {
            get;
            set;
        }
        List<ushort> lpLens
        {
            get;
            set;
        }
        List<ushort> lpSeps
        {
            get;
            set;
        }
        List<byte> carriageway
        {
            get;
            set;
        }
        List<byte> lpThres
        {
            get;
            set;
        }
        ushort lpMaxFreq
        {
            get;
            set;
        }
        ushort lpMinFreq
        {
            get;
            set;
        }
        ushort lpTuningTime
        {
            get;
            set;
        }
        ushort lpFreqRange
        {
            get;
            set;
        }
        List<ushort> lpFreq
        {
            get;
            set;
        }
        byte lpThresHyst
        {
            get;
            set;
        }
        List<byte> lpPeakThres
        {
            get;
            set;
        }
        List<byte> lpDiv
        {
            get;
            set;
        }
        /// <summary>
        /// This is the only signed list here, so its entries can be negative, within -128 to 127.
        /// </summary>
        List<sbyte> lpAdj
        {
            get;
            set;
        }
        List<byte> lpBicThres
        {
            get;
            set;
        }
        LoopNonOverlappedData lpNonOverlap
        {
            get;
            set;
        }
        LoopStraddleData lpStraddle
        {
            get;
            set;
        }
        eClassSchemeType classScheme
        {
            get;
            set;
        }
        ushort vehMsgPeriod
        {
            get;
            set;
        }
        /// <summary>
        /// eConnexRecContent is a flags enum, so several record fields are chosen by OR-ing its
        /// members together.
        /// </summary>
        eConnexRecContent vehRecContent
        {
            get;
            set;
        }
        string apn
        {
            get;
            set;
        }
        string apnUser
        {
            get;
            set;
        }
        string apnPassword
        {
            get;
            set;
        }
        /// <summary>
        /// Both radio access settings are plain bytes rather than an enum, so any value from 0 to
        /// 255 can be assigned.
        /// </summary>
        byte radioAccessTechnology
        {
            get;
            set;
        }
        byte radioAccessTechnology2
        {
            get;
            set;
        }

        /// <summary>
        /// Write the configuration as an XML document
        /// </summary>
        XmlDocument ToXml();
    }
}
