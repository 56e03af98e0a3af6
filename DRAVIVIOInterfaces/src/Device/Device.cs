/*
 * Defines the event-argument types for communication, tracing and device events, constant tables
 * of message codes for several device families, and small value holders for device replies.
 * CommsEventData and TracingData are filled by their constructors and expose their values through
 * getters only. DeviceEventData carries an int message code and an untyped payload as a data
 * contract. The serializer learns which payload types to accept by calling RegisterKnownTypes,
 * which fills a static list that TypeCheck later reads. ExtMessageCodes values sit above the
 * UInt16 range, while the per-family tables hold UInt16 or byte constants.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace DRAVIVIO.Interfaces.Device
{
    /// <summary>
    /// The three fields are assigned only by the public constructor, and no member writes them
    /// afterward, so an instance keeps the values it was built with.
    /// </summary>
    public class CommsEventData : EventArgs
    {
        private UInt64 m_clientRef;
        private eCommsEventType m_commsEventType;
        /// <summary>
        /// Untyped payload; readers must cast it to whatever type the sender stored.
        /// </summary>
        private object m_messageData;

        /// <summary>
        /// Private, so code outside the class must supply the client reference, event type and
        /// payload.
        /// </summary>
        private CommsEventData()
        {

        }

        public CommsEventData(UInt64 clientRef, eCommsEventType eventType, object data)
        {
            m_clientRef = clientRef;
            m_commsEventType = eventType;
            m_messageData = data;
        }
        public UInt64 GetClientRef
        {
            get
            {
                return m_clientRef;
            }
        }

        public eCommsEventType GetEventType
        {
            get
            {
                return m_commsEventType;
            }
        }

        public object GetMessageData
        {
            get
            {
                return m_messageData;
            }
        }
    }

    /// <summary>
    /// The trace level defaults to debug and changes only when the five-argument constructor is
    /// used.
    /// </summary>
    public class TracingData : EventArgs
    {
        private UInt64 m_clientRef;
        private string m_className;
        private string m_method;
        private object m_data;
        /// <summary>
        /// Stays at debug whenever the four-argument constructor runs on its own.
        /// </summary>
        private eTraceDataLevel m_level = eTraceDataLevel.debug;

        private TracingData()
        {

        }

        public TracingData(UInt64 clientRef, string className, string method, object data)
        {
            m_clientRef = clientRef;
            m_className = className;
            m_method = method;
            m_data = data;
        }

        /// <summary>
        /// Chains to the four-argument constructor first, so this assignment overrides the debug
        /// default after the other fields are set.
        /// </summary>
        public TracingData(UInt64 clientRef, string className, string method, object data, eTraceDataLevel level)
            : this(clientRef, className, method, data)
        {
            m_level = level;
        }

        public UInt64 ClientRef
        {
            get
            {
                return m_clientRef;
            }
        }

        public string ClassName
        {
            get
            {
                return m_className;
            }
        }

        public string Method
        {
            get
            {
                return m_method;
            }
        }

        public object data
        {
            get
            {
                return m_data;
            }
        }

        public eTraceDataLevel level
        {
            get
            {
                return m_level;
            }
        }
    }

    /// <summary>
    /// Because m_data is typed object, the data-contract serializer needs every concrete payload
    /// type listed up front. The KnownType attribute names the static method that supplies that
    /// list.
    /// </summary>
    [Serializable()]
    [DataContract()]
    [KnownType("RegisterKnownTypes")]
    public class DeviceEventData : EventArgs
    {
        /// <summary>
        /// Shared by all instances and empty until RegisterKnownTypes fills it, so its contents
        /// depend on which assemblies were loaded when that method ran.
        /// </summary>
        [DataMember()]
        private static List<Type> m_type = new List<Type>();
        [DataMember()]
        private UInt64 m_clientRef;
        [DataMember()]
        private int m_messageCode;
        [DataMember()]
        private object m_data;

        /// <summary>
        /// Private, so outside code cannot create an event without a client reference, code and
        /// payload.
        /// </summary>
        private DeviceEventData()
        {

        }

        /// <summary>
        /// messageCode is an int, wide enough for the ExtMessageCodes values (all above 65535) as
        /// well as the UInt16 and byte codes in the per-family tables.
        /// </summary>
        public DeviceEventData(UInt64 clientRef, int messageCode, object data)
        {
            m_clientRef = clientRef;
            m_messageCode = messageCode;
            m_data = data;
        }

        public UInt64 GetClientRef
        {
            get
            {
                return m_clientRef;
            }
            internal set { }
        }

        public int GetEventType
        {
            get
            {
                return m_messageCode;
            }
            internal set { }
        }

        public object GetData
        {
            get
            {
                return m_data;
            }
            internal set { }
        }

        /// <summary>
        /// Returns true for a null payload. Otherwise it returns true only when the payload's exact
        /// runtime type is in the registered list, because Contains compares Type objects and
        /// subclasses of a registered type do not match. Before RegisterKnownTypes has run, every
        /// non-null payload fails.
        /// </summary>
        public bool TypeCheck()
        {
            if (m_data == null) return true;
            return m_type.Contains(m_data.GetType());
        }

        /// <summary>
        /// The data-contract serializer calls this through the KnownType attribute, and it can also
        /// be called directly to fill the list that TypeCheck reads. It scans only assemblies
        /// already loaded into the current AppDomain, so payload types in assemblies loaded later
        /// are not found.
        /// </summary>
        public static IEnumerable<Type> RegisterKnownTypes()
        {


            // Selects every class in the messages namespace across the loaded assemblies. These
            // classes are not registered themselves; only the return types of their DecodeData
            // methods are. The query is deferred until the first foreach, and an exception from
            // GetTypes on any assembly propagates out of this method.
            var messageClasses =
                from assembly in AppDomain.CurrentDomain.GetAssemblies()
                from type in assembly.GetTypes()
                where type.IsClass && type.Namespace == "DRAVIVIO.Comms.Marksman.Messages"
                select type;

            // Selects every non-interface type in the Marksman interfaces namespace, which
            // includes the code tables and SoftwareVersionData declared in this file.
            var marksmanTypes =
                from assembly in AppDomain.CurrentDomain.GetAssemblies()
                from type in assembly.GetTypes()
                where type.IsInterface == false && type.Namespace == "DRAVIVIO.Interfaces.Device.Marksman"
                select type;

            // Registered explicitly ahead of the namespace scan. Both types live in the scanned
            // namespace, so the Contains check in the second loop skips them there.
            m_type.Add(typeof(DRAVIVIO.Interfaces.Device.Marksman.UploadData));
            m_type.Add(typeof(DRAVIVIO.Interfaces.Device.Marksman.UploadResumeData));

            // Lets a payload that is a pair of a UInt16 code and an arbitrary value pass
            // TypeCheck.
            m_type.Add(typeof(KeyValuePair<UInt16, object>));

            foreach (var x in messageClasses)
            {
                MethodInfo m;
                // GetMethod with only a name looks for a public method. It returns null when there
                // is none and throws AmbiguousMatchException if the class has more than one public
                // overload named DecodeData.
                if ((m = x.GetMethod("DecodeData")) != null)
                {
                    // Duplicates are detected by full name, so when several message classes return
                    // the same type from DecodeData it is added only once.
                    if(m_type.Exists(t=> t.FullName == m.ReturnType.FullName)==false)
                    m_type.Add(m.ReturnType);
                }
            }
            // Here duplicates are detected by Type identity through Contains rather than by name.
            foreach (var t in marksmanTypes)
            {
                if (!m_type.Contains(t))
                {
                    m_type.Add(t);
                }
            }

            // Returns the static list itself, so the serializer and TypeCheck share one
            // collection.
            return m_type;
        }
    }

    /// <summary>
    /// Every value here has 0x0001 in its upper 16 bits; for example, 0x00010001 is 65537. None of
    /// them can therefore equal a UInt16 code from the per-family tables when both are stored in
    /// the same int message code.
    /// </summary>
    public class ExtMessageCodes
    {
        public const int iDeviceConfiguration = 0x00010001;
        public const int iConnected = 0x00010002;
        public const int iM680FullConnection = 0x00010003;
        public const int iM665FullConnection = 0x0001000C;
        public const int iM875FullConnection = 0x0001000D; // Same as 665 at this time but left separate in case they ever diffrentiate the connections
        public const int iDisconnected = 0x00010004;
        public const int iConnectionFailed = 0x00010005;
        public const int iInterfaceLocked = 0x00010006;
        public const int iMiOk = 0x00010007;
        public const int iMiFail = 0x00010008;
        public const int iMiGroupOk = 0x00010009;
        public const int iRawMessage = 0x0001000A;
        public const int iInitialise = 0x0001000B;
        public const int iSettingState = 0x0001000E;
        public const int iProgressing = 0x0001000E;
    }

    namespace IxlaNo
    {
        /// <summary>
        /// Most codes are UInt16, but several response codes are typed byte. Those still compare
        /// against UInt16 or int values through implicit widening.
        /// </summary>
        public class IxlanoMiCodes
        {
            public const UInt16 iRequestLatest = 0x5842;            // 22594d
            public const UInt16 iDeleteLatest = 0x5844;             // 22596d - 7.2.3.1
            public const UInt16 iConnectRequest = 0x5841;           // 22593d
            public const UInt16 iHeartbeat = 0x5748;                // 22344d
            public const UInt16 iConfiguration = 0x5846;            // 22598d
            public const UInt16 iUpdateTimeRequest = 0x5848;        // 22600d
            public const UInt16 iExtendedProtocolSupport = 0x5850;  // 22608d
            public const UInt16 iExtraConfiguration = 0x5741;       // 22337d
            public const UInt16 iRequestAll = 0x6842;               // 26690d
            public const UInt16 iRequestResponse = 0x0001;          // 01
            public const UInt16 iConnectResponse = 0x0004;          // 04
            public const UInt16 iConnect = 0x0004;
            public const UInt16 iConfigurationResponse = 0x0006;    // 06
            public const UInt16 iTime = 0x0007;                     // 07
            public const byte iEndOfVehiclesResponse = 0x5A;        // 7.2.3.6 90     or 0x5A      G5000 append 0x00 bytes for missing fields.
            public const byte iDeleteResponse = 0x59;               // 7.2.3.2 89     or 0x59
            public const UInt16 iExtendedProtocolSupportResponse = 0x0010; //            or 0x0010
            public const UInt16 iExtraConfigurationResponse = 0x0011;      //            or 0x0011
            public const byte iUpdateTimeSetResponse = 0x54;        // 84             or 0x54
            public const byte iUpdateTimeAckResponse = 0x74;        // 116            or 0x74
            public const UInt16 iReject = 0x00FF;                   //                or 0x00FF
        }
    }


    namespace Marksman
    {
        /// <summary>
        /// Marksman message and parameter codes, grouped into numeric ranges by the block comments.
        /// Some names share a value: iAlertStatusRequest and iDeviceData are both 15, and
        /// iMonitoringDataControl and iDeviceDataRequest are both 31. Because these are constants,
        /// a switch cannot carry case labels for both names of such a pair. Values are not always
        /// listed in numeric order, so check the whole class before reusing a number.
        /// </summary>
        public class MiCodes
        {
            /*
             * Messages sent from outstation to base station
             * bit/0xrrr0/Msb OR 0xrrr1/Lsb
             */

            public const UInt16 iOutstationId = 1;
            public const UInt16 iMessageAck = 2;
            public const UInt16 iReject = 3;
            public const UInt16 iReset = 4;
            public const UInt16 iClockUpdate = 5;
            public const UInt16 iClockReply = 6;
            public const UInt16 iTimeAdjust = 7;
            public const UInt16 iClearConfigChanged = 8;
            public const UInt16 iTimeZone = 9;
            public const UInt16 iClockUpdateUTC = 10;
            public const UInt16 iClockReplyUTC = 11;
            public const UInt16 iBusy = 12;

            public const UInt16 iStatusRequest = 13;
            public const UInt16 iStatusReply = 14;
            public const UInt16 iAlertStatusRequest = 15;
            public const UInt16 iDeviceData = 15;
            public const UInt16 iAlertStatusReply = 16;
            public const UInt16 iLoopPresenceRequest = 17;
            public const UInt16 iLoopPresenceReply = 18;

            public const UInt16 iMonitoringDataControl = 31;
            public const UInt16 iDeviceDataRequest = 31;
            public const UInt16 iOspControl = 32;
            public const UInt16 iOsp = 33;
            public const UInt16 iOspPlus = 34;

            public const UInt16 iLoopParametersRequest = 35;
            public const UInt16 iLoopParameters = 36;
            public const UInt16 iRTDiagRequest = 37;
            public const UInt16 iRTDiagReply = 38;
            public const UInt16 iClearDebug = 39;
            public const UInt16 iResetCards = 40;
            public const UInt16 iRTDiagLevel = 41;
            public const UInt16 iInjectRTDiagCommand = 42;
            public const UInt16 iCommsParameters = 49;
            public const UInt16 iCommsParametersRequest = 50;
            public const UInt16 iFaultLogRequest = 51;
            public const UInt16 iFaultLogReply = 52;

            public const UInt16 iSerial = 56;
            public const UInt16 iCommsExtParams = 57;
            public const UInt16 iCommsExtParamsRequest = 58;
            public const UInt16 iDriftThreshold = 59;
            public const UInt16 iBatteryCalibration = 60;

            public const UInt16 iM665VehicleData = 61;
            public const UInt16 iM665HistoricVehicleData = 62;
            public const UInt16 iM665ReqVehicleData = 63;
            public const UInt16 iHeartBeat = 66;
            public const UInt16 iM665EndReqVehicleData = 67;
            public const UInt16 iHints = 68;
            public const UInt16 iOspFilter = 69;
            public const UInt16 iPlateImage = 70;
            public const UInt16 iSnapShot = 71;
            public const UInt16 iCardPower = 72;
            public const UInt16 iPipControl1 = 73;
            public const UInt16 iPipControl2 = 74;
            public const UInt16 iVerificationControl = 80;
            public const UInt16 iDiagnosticLevel = 81;
            public const UInt16 iMainsFailureReport = 82;
            public const UInt16 iChargerFailureReport = 83;
            public const UInt16 iBatteryFailureReport = 84;
            public const UInt16 iErrorReport = 85;
            public const UInt16 iBatteryPowerThres = 86;
            public const UInt16 iLowBatteryReportingLevel = 87;


            /*
             * Geodetic address in form xhhhhllllllllllll
             * where x = thousands;
             * hhhh is the 4 most significant digits of the site address 
             * and llllllllllll the 12 least significant digits of the 
             * site address
             */
            public const UInt16 iGeodeticAddress = 128;
            public const UInt16 iSite = 256;

            public const UInt16 iLocation = 257;
            public const UInt16 iFileName = 258;
            public const UInt16 iHeadings = 259;
 
            public const UInt16 iGridRef = 260;
            public const UInt16 iSensors = 261;
            public const UInt16 iLpSeps = 262;

            public const UInt16 iLpLens = 263;
            public const UInt16 iAxSeps = 264;

            /// <summary>
            /// From here to iRetrieveRequestWithAck the codes run unbroken from 512 to 555, with
            /// only iTimeUpdate (672) listed among them.
            /// </summary>
            public const UInt16 iInterval = 512;
            public const UInt16 iPeakInterval = 513;
            public const UInt16 iPeakPeriods = 514;
            public const UInt16 iChannels = 515;
            public const UInt16 iBreak = 516;
            public const UInt16 iIntSpec = 517;
            public const UInt16 iIntOnOff = 518;
            public const UInt16 iVbvOnOff = 519;
            public const UInt16 iStartRec = 520;
            public const UInt16 iStopRec = 521;

            public const UInt16 iRetrieveRequest = 522;
            public const UInt16 iRetrieve = 523;
            public const UInt16 iRetrieveEnd = 524;
            public const UInt16 iRetrieveAbortRequest = 525;
            public const UInt16 iRetrieveAbortReply = 526;
            public const UInt16 iClass = 527;
            public const UInt16 iCustomClass = 528;
            public const UInt16 iLengthBins = 529;
            public const UInt16 iSpeedBins = 530;
            public const UInt16 iWeightBins = 531;
            public const UInt16 iAxleCountBins = 532;
            public const UInt16 iTimeBins = 533;
            public const UInt16 iMemFull = 534;
            public const UInt16 iVbvFilter = 535;
            public const UInt16 iIntFilter = 536;
            public const UInt16 iTteFilter = 537;
            public const UInt16 iWeightAutoCal = 538;
            public const UInt16 iVbvRecordFormat = 539;
            public const UInt16 iDayLightSaving = 540;
            public const UInt16 iUpload = 541;
            public const UInt16 iUploadAck = 542;
            public const UInt16 iUploadEnd = 543;
            public const UInt16 iUploadError = 544;
            public const UInt16 iDeleteFile = 545;
            public const UInt16 iVbvResolution = 546;
            public const UInt16 iDateFormat = 547;
            public const UInt16 iFileCheckHash = 548;
            public const UInt16 iFileHash = 549;
            public const UInt16 iFileRename = 550;
            public const UInt16 iUploadResumeStart = 551;
            public const UInt16 iUploadResumeData = 552;
            public const UInt16 iUploadResumeEnd = 553;
            public const UInt16 iUploadResumeAck = 554;

            /// <summary>
            /// Listed among the 5xx codes, but 672 belongs to the block that continues with
            /// iChecksumPeriod at 673.
            /// </summary>
            public const UInt16 iTimeUpdate = 672;   // One minute,seconds update

            public const UInt16 iRetrieveRequestWithAck = 555;

            public const UInt16 iChecksumPeriod = 673;
            public const UInt16 iPassword = 674;
            public const UInt16 iInterface = 675;
            public const UInt16 iFreeMemory = 676;
            public const UInt16 iDiagnosticLogging = 677;

            public const UInt16 iRequestestPeripheralDiagnostics = 678;
            public const UInt16 iPheripheralDiagnosticsData = 679;
            public const UInt16 iPheripheralTest = 680;
            public const UInt16 iPheripheralTestReply = 681;
            public const UInt16 iChMod = 682;
            public const UInt16 iDir = 683;
            public const UInt16 iTimeOut = 685;
            public const UInt16 iValidationDiag = 686;
            public const UInt16 iDirEnd = 687;
            public const UInt16 iInstationRequest = 688;
            public const UInt16 iCloseUnit = 689;
            public const UInt16 iDirCompleteRequest = 691;
            public const UInt16 iDirCompleteReply = 692;
            public const UInt16 iFormat = 693;
            public const UInt16 iRouteDiagInterface = 694;

            public const UInt16 iModemType = 719;
            public const UInt16 iModem = 720;
            public const UInt16 iEthernet = 721;
            public const UInt16 iGprs = 722;
            public const UInt16 iCdma = 723;
            public const UInt16 iBluetooth = 724;

            public const UInt16 iMacAddress = 728;
            public const UInt16 iGprsIpAddresss = 729;
            public const UInt16 iGsmSignalStrength = 730;
            public const UInt16 iGsmIMEI = 731;
            public const UInt16 iGsmSIM = 733;
            /// <summary>
            /// These two values, 726 and 727, come numerically before iMacAddress at 728 even
            /// though they are listed after it.
            /// </summary>
            public const UInt16 i3GSignalStrength = 726;
            public const UInt16 i4GSignalStrength = 727;
            public const UInt16 iRAT = 753;
            public const UInt16 iModemNetworkRegistrationStatus = 754;
            public const UInt16 iAuthenticationProtocol = 734;
            public const UInt16 iUserDetails = 735;
            public const UInt16 iHostTable = 736;
            public const UInt16 iClientKeyTab = 737;
            public const UInt16 iServerKeyTab = 738;
            public const UInt16 iKerberosConfiguration = 739;
            public const UInt16 iServiceName = 740;

            /*
             * Messages sent from base to outstation
             */
            public const UInt16 iLpMode = 768;
            /// <summary>
            /// The loop block that starts at 768 runs to 820 but skips 801, 808, 811 and 812.
            /// </summary>
            public const UInt16 iLpHold = 769;
            public const UInt16 iLpThres = 770;
            public const UInt16 iLpCycles = 771;
            public const UInt16 iLpDiv = 772;
            public const UInt16 iLpCalc = 773;
            public const UInt16 iLpUnders = 774;
            public const UInt16 iLpOvers = 775;
            public const UInt16 iLpFaultMode = 776;
            public const UInt16 iLpFaultTime = 777;
            public const UInt16 iLpScans = 778;
            public const UInt16 iLpFreq = 779;
            public const UInt16 iLpNonOverlap = 780;
            public const UInt16 iLpStraddle = 781;
            public const UInt16 iCarriageway = 782;
            public const UInt16 iLpAdj = 783;
            public const UInt16 iChHigh = 784;
            public const UInt16 iChMedium = 785;
            public const UInt16 iChCalc = 786;
            public const UInt16 iChVeryLow = 787;
            public const UInt16 iLpRef = 788;
            public const UInt16 iLpPeak = 789;
            public const UInt16 iLpDip = 790;
            public const UInt16 iLpSigThres = 791;
            public const UInt16 iLpSigFilter = 792;
            public const UInt16 iLpDrift = 793;
            public const UInt16 iLpPositive = 794;
            public const UInt16 iLpWarmCycles = 795;
            public const UInt16 iLpStep = 796;
            public const UInt16 iLpSpikeThres = 797;
            public const UInt16 iLpStopTime = 798;
            public const UInt16 iLpStopCount = 799;
            public const UInt16 iLpStartTime = 800;
            public const UInt16 iDropoutTimeout = 802;
            public const UInt16 iChUsrAvLow = 803;
            public const UInt16 iLpBicThres = 804;
            public const UInt16 iChAutoAvLow = 805;
            public const UInt16 iChAutoCnt = 806;
            public const UInt16 iChReset = 807;
            public const UInt16 iLpPeakThres = 809;
            public const UInt16 iLpEovAdjust = 810;
            public const UInt16 iLpSensFreq = 813;
            public const UInt16 iLpMaxFreq = 814;
            public const UInt16 iLpMinFreq = 815;
            public const UInt16 iLpFreqRange = 816;
            public const UInt16 iLpTuningTime = 817;
            public const UInt16 iLpTimeDiff = 818;
            public const UInt16 iLpCardMode = 819;
            public const UInt16 iLpThresHyst = 820;

            public const UInt16 iPzThres = 896;
            public const UInt16 iPzFilter = 897;
            public const UInt16 iSwConfig = 960;
            public const UInt16 iSwOutputDef0 = 961;
            public const UInt16 iSwOutputDef1 = 962;
            public const UInt16 iSwOutputDef2 = 963;
            public const UInt16 iSwOutputDef3 = 964;
            public const UInt16 iSwOutputDef4 = 965;
            public const UInt16 iSwOutputDef5 = 966;
            public const UInt16 iSwOutputDef6 = 967;
            public const UInt16 iSwOutputDef7 = 968;
            public const UInt16 iSwActivationDuration = 977;
            public const UInt16 iSwInputDef = 1009;
            public const UInt16 iSwInputDefLpMap = 1010;
            /// <summary>
            /// Numerically 972 falls between iSwOutputDef7 (968) and iSwActivationDuration (977),
            /// although it is listed last in this group.
            /// </summary>
            public const UInt16 iSwOutput = 972;

            public const UInt16 iAlertRepeatTime = 1026;

            public const UInt16 iTrafficDataStatisticSelection = 1027; //645
            public const UInt16 iReportingBackoff = 1029;
            public const UInt16 iTrafficDataReportInterval = 1030;
            public const UInt16 iReportingOffSet = 1031;
            public const UInt16 iZeroDataReportingControl = 1032;
            public const UInt16 iTrafficDataSlackPeriod = 1033;
            public const UInt16 iTrafficDataLaneGeneration = 1034;
            public const UInt16 iTrafficDataReverseVehicle = 1035;
            public const UInt16 iHiOccSmoothingFactor = 1036;
            public const UInt16 iHiOccArtificialRaising = 1037;
            public const UInt16 iHiOccZeroOccupancyPeriod = 1038;
            public const UInt16 iHiOccOccupancyThreshold = 1039;
            public const UInt16 iHiOccOccupancyPeriod = 1040;
            public const UInt16 iHiOccLowerThreshold = 1041;
            public const UInt16 iTrafficDataVehicleFilter = 1042;//645

            /*
             * Parameter for how many seconds between loop edge (enter/leave) data including presence to be sent to each randomly selected endpoint. Zero disables this event
             */
            public const UInt16 iLoopEdgeReportInterval = 1046;

            public const UInt16 iIvdReportInterval = 1047;//645
            public const UInt16 iAnprIvd = 1072; //645
            public const UInt16 iAnprIvdHistoric = 1073; //645
            public const UInt16 iAnprIvdHistoricEnd = 1074; //645
            public const UInt16 iAnprIvdHistoricReq = 1075; //645
            public const UInt16 iTimeUpdateRequestInterval = 1081; //645

            public const UInt16 iAxFactor = 1088; //645
            public const UInt16 iAxFilter = 1089;
            public const UInt16 iEovdAcc = 1090; //645
            public const UInt16 iEovdGap = 1091;//645
            public const UInt16 iEovdSep = 1092; //645
            public const UInt16 iEovdSpeed = 1093;//645
            public const UInt16 iAxMinSep = 1097; //645

            /* Message Parameter for length bins*/
            public const UInt16 iTrafficDataLengthBins = 1104;

            public const UInt16 iIvdSlackPeriod = 1105; //645
            public const UInt16 iIvdVehicleRecordFormat = 1106; //645
            public const UInt16 iIvdDataResolution = 1107; //645
            public const UInt16 iIvdVehicleFilter = 1108; //645
            public const UInt16 iIvdRecordDefinition = 1109; //645

            /* Parameter to control if SPRS or enhanced types of traffic data are reported */
            public const UInt16 iTrafficDataControl = 1120;

            /* Parameter to control if IVD messages are reported for vehicles */
            public const UInt16 iIvdDataControl = 1121;

            /* Parameter to control if IVD messages are reported for loop edges */
            public const UInt16 iLoopEdgeDataControl = 1122;

            /* Request which IVD messages are actively reported */
            public const UInt16 iIvdRequest = 1123;

            /* Parameter to control if HiRes Occupancy messages are reported or high, medium or low type traffic messages are reported */
            public const UInt16 iHiOccDataControl = 1128;

            /* Parameter to control if threshold crossing events for flow, speed, occ messages are reported. */
            public const UInt16 iFlowThresholdDataControl = 1130;
            public const UInt16 iSpeedThresholdDataControl = 1131;
            public const UInt16 iOccupancyThresholdDataControl = 1132;

            /// <summary>
            /// iHistoricTrafficData (1153) is listed before iTrafficData (1152).
            /// </summary>
            public const UInt16 iHistoricTrafficData = 1153;
            public const UInt16 iTrafficData = 1152;
            public const UInt16 iIndividualVehicleData = 1154; //645
            public const UInt16 iHistoricIVD = 1155; //645
            public const UInt16 iAlertData = 1156; //645
            public const UInt16 iSelfDescribingIVD = 1157; //645
            public const UInt16 iLoopEdgeData = 1158; //645

            /* Message type Request historic data */
            public const UInt16 iRequestHistoricData = 1160;

            /* Message type end of historic data marker */
            public const UInt16 iEndOfHistoricData = 1161;

            /* Message type to abort a historic data request */
            public const UInt16 iAbortHistoricData = 1162;

            /*
             * Message Parameter for flow aggregation Period
             */
            public const UInt16 iFlowAggregationPeriod = 1168;

            /*
             * Message Parameter for flow Smoothing Factor
             */
            public const UInt16 iFlowSmoothingFactor = 1169;

            /*
             * Message Parameter for list of flow threshold (i.e. min and max pairs)
             */
            public const UInt16 iFlowThresholds = 1170;

            /*
             * Message Parameter for speed Aggregation Period
             */
            public const UInt16 iSpeedAggregationPeriod = 1176;

            /*
             * Message Parameter for speed Smoothing Factor
             */
            public const UInt16 iSpeedSmoothingFactor = 1177;

            /*
             * Message Parameter for list of speed threshold (i.e. min and max pairs)
             */
            public const UInt16 iSpeedThresholds = 1178;

            /*
             * Message Parameter for speed settling threshold
             */
            public const UInt16 iSpeedMinimumCount = 1179;

            /*
             * Message Parameter for occupancy Aggregation Period
             */
            public const UInt16 iOccupancyAggregationPeriod = 1184;

            /*
             * Message Parameter for occupancy Smoothing Factor
             */
            public const UInt16 iOccupancySmoothingFactor = 1185;

            /*
             * Message Parameter for list of occupancy thresholds (i.e. list of threshold values
             */
            public const UInt16 iOccupancyThresholds = 1186;

         

        }

        /// <summary>
        /// Sequential codes from 0x01 to 0x20 (1 to 32), with no value repeated.
        /// </summary>
        public class M210MessageCodes
        {
            public const UInt16 iData = 0x01;
            public const UInt16 iChangePassword = 0x02;
            public const UInt16 iAbort = 0x03;
            public const UInt16 iProgress = 0x04;
            public const UInt16 iReset = 0x05;
            public const UInt16 iLibraryVersion = 0x06;
            public const UInt16 iHardwareVersion = 0x07;
            public const UInt16 iDebugFile = 0x08;
            public const UInt16 iState = 0x09;
            public const UInt16 iOSP = 0x0A;
            public const UInt16 iSurveyOffset = 0x0B;
            public const UInt16 iMagRead = 0x0C;
            public const UInt16 iDigPot = 0x0D;
            public const UInt16 iDetectThreshold = 0x0E;
            public const UInt16 iMagLog = 0x0F;
            public const UInt16 iFirmware = 0x10;
            public const UInt16 iCalibrate = 0x11;
            public const UInt16 iBattery = 0x12;
            public const UInt16 iSolar = 0x13;
            public const UInt16 iSleepMode = 0x14;
            public const UInt16 iStrap = 0x15;
            public const UInt16 iTemp = 0x16;
            public const UInt16 iTempOffset = 0x17;
            public const UInt16 iRadioChannel = 0x18;
            public const UInt16 iAlgOverUnders = 0x19;
            public const UInt16 iAlgMaxCountDiff = 0x1A;
            public const UInt16 iTrackingAlgorithm = 0x1B;
            public const UInt16 iTrackingInterval = 0x1C;
            public const UInt16 iDetectFilterTime = 0x1D;
            public const UInt16 iLastDataRetrevial = 0x1E;
            public const UInt16 iLocationInfo = 0x1F;
            public const UInt16 iLqiRssi = 0x20;
        }

        /// <summary>
        /// Holds a single code, 0x1001 (4097), well above the 0x01 to 0x20 range of
        /// M210MessageCodes.
        /// </summary>
        public class M211MessageCodes
        {
            public const UInt16 iTxPower = 0x1001;
        }

        /// <summary>
        /// Serializable value type holding a three-part version number and a date.
        /// </summary>
        [Serializable]
        public struct SoftwareVersionData
        {
            public UInt32 major;
            public UInt32 minor;
            public UInt32 build;
            public DateTime date;

            /// <summary>
            /// Formats only the three numbers; for example, major 2, minor 10 and build 345 give
            /// "V2.10.345", and the date is left out.
            /// </summary>
            public override string ToString()
            {
                return $"V{major}.{minor}.{build}";
            }
        }
    }
    namespace Connex
    {
        /// <summary>
        /// Codes run from 0x0500 upward and are consecutive, apart from the unused 0x050C to 0x050F
        /// between iInfoEth (0x050B) and iWarmReset (0x0510).
        /// </summary>
        public class ConnexMiCodes
        {
            public const UInt16 iShowSlp = 0x0500;
            public const UInt16 iShowLim = 0x0501;
            public const UInt16 iShowAlp = 0x0502;
            public const UInt16 iShowSvm = 0x0503;
            public const UInt16 iShowIcs = 0x0504;
            public const UInt16 iShowMdm = 0x0505;
            public const UInt16 iInfoGen = 0x0506;
            public const UInt16 iInfoSlp = 0x0507;
            public const UInt16 iInfoBgt = 0x0508;
            public const UInt16 iInfoMon = 0x0509;
            public const UInt16 iInfoMdm = 0x050A;
            public const UInt16 iInfoEth = 0x050B;
            public const UInt16 iWarmReset = 0x0510;
            public const UInt16 iSave = 0x0511;

            public const UInt16 iModule = 0x0512;
            public const UInt16 iApn = 0x0513;
            public const UInt16 iApnUser = 0x0514;
            public const UInt16 iApnPassword = 0x0515;
            public const UInt16 iMdmRat = 0x0516;
            public const UInt16 iMdmRat2 = 0x0517;
            public const UInt16 iGetFile = 0x0518;
            public const UInt16 iDownload = 0x0519;
            public const UInt16 iReset = 0x051A;
            public const UInt16 iDir = 0x051B;
            public const UInt16 iSendFile = 0x051C;
            public const UInt16 iVehMsgPeriod = 0x051D;
            public const UInt16 iVehRecContent = 0x051E;
            public const UInt16 iLpWarmCycles = 0x051F;
            public const UInt16 iSensors = 0x0520;
            public const UInt16 iLpFreq = 0x0521;
            public const UInt16 iLpFaultMode = 0x0522;
        }

        /// <summary>
        /// Value type of twelve auto-properties. Assigning it copies every property, with the
        /// strings shared by reference.
        /// </summary>
        public struct ConnexMdmData
        {
            public string reg { get; set; }
            public int SS { get; set; }
            public string SQ { get; set; }
            public UInt32 area { get; set; }
            public UInt32 cell { get; set; }
            public string rat { get; set; }
            public string Model { get; set; }
            public string Ver { get; set; }
            public string IMEI { get; set; }
            public string CCID { get; set; }
            public string NO { get; set; }
            public string PDP { get; set; }
        }

        /// <summary>
        /// Copying this struct copies only the Sockets reference, so every copy shares one list,
        /// and a change made through any copy is seen by all of them.
        /// </summary>
        public struct ConnexEthData
        {
            public string Status { get; set; }
            public UInt32 Req { get; set; }
            public string PHY { get; set; }
            public string MAC { get; set; }
            public string IP { get; set; }
            public string GW { get; set; }
            public string SN { get; set; }
            public string DNS { get; set; }
            /// <summary>
            /// Newtonsoft.Json reads and writes this property under the key "DHCP Lease (s)"; the
            /// other properties use their own names.
            /// </summary>
            [Newtonsoft.Json.JsonProperty("DHCP Lease (s)")]
            public string DHCPLease { get; set; }
            public List<ConnexEthSocketData> Sockets { get; set; }
        }

        /// <summary>
        /// The fields are private and reached only through the properties below.
        /// </summary>
        public struct ConnexEthSocketData
        {
            UInt32 m_sock;
            string m_host;
            string m_ip;
            string m_con;

            public UInt32 Sock { readonly get { return m_sock; } set { m_sock = value; } }
            public string host { readonly get { return m_host; } set { m_host = value; } }
            public string ip { readonly get { return m_ip; } set { m_ip = value; } }
            /// <summary>
            /// The getter maps the stored text: exactly "yes" (case-sensitive) gives "Connected",
            /// and anything else, including null, gives "Disconnected". Values do not round-trip:
            /// storing "yes" reads back as "Connected", and storing that text again reads back as
            /// "Disconnected".
            /// </summary>
            public string con { get { return ((m_con == "yes") ? "Connected" : "Disconnected"); } set { m_con = value; } } //Disconnected or Connected
        
        }
    }
}
