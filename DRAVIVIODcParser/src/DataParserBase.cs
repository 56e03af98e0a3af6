/*
 * Holds the state shared by the device data parsers and exposes it through IDcParser, while each
 * subclass supplies the format check, the decoding step and the conversion. Initialise copies the
 * message's ids and file name, loads a byte[] payload into the binary reader, asks the subclass
 * whether the data type is supported, then calls DecodeImpl to fill protected fields such as
 * m_startTime, m_header and m_records. The IDcParser properties and the monitorCsv, monitorXml and
 * monitorJson builders only read those fields, so they are meaningful after decoding. The New*
 * helpers create records with optional values cleared.
 */
using System;
using System.Text;
using System.Collections.Generic;

using Newtonsoft.Json;

using DRAVIVIO.Interfaces;
using DRAVIVIO.Interfaces.Dc;
using DRAVIVIO.Interfaces.Dc.Internal;
using DRAVIVIO.Interfaces.Device;
using DRAVIVIO.Interfaces.Device.Marksman;
using DRAVIVIO.Dc.Constants;


namespace DRAVIVIO.Dc.Parser
{
    ///<summary>
    /// Class that is the base parser for most of the data parsers. 
    ///</summary>
    public abstract class DataParserBase : BinaryParserBase, IDcParser
    {

        #region Class Constants

        private const string sClass = "DataParserBase"; // For easier debug

        #endregion

        #region IDCParser members



        /// <summary>
        /// Conversion Method
        /// </summary>
        /// <exception cref="DravivioException"></exception>
        byte[] IDcParser.ConvertTo(int fileFormatId)
        {
            // Forwards to the subclass, so which format ids are accepted, and what is thrown for
            // the rest, is decided per subclass.
            return ConvertToImpl(fileFormatId);
        }

        /// <summary>
        ///  Conversion Method - subclasses need to write this
        /// </summary>
        protected abstract byte[] ConvertToImpl(int fileFormatId);

        /// <summary>
        /// Property to return parseable dataTypeId
        /// </summary>
        int IDcParser.dataType
        {
            // These accessors return the protected fields as they stand: Initialise seeds
            // m_dataType, m_deviceId, m_userDefinedId and m_filename from the message, and
            // DecodeImpl may overwrite them.
            get { return m_dataType; }
        }

        /// <summary>
        /// Property to return parsed device id
        /// </summary>
        int IDcParser.deviceId
        {
            get { return m_deviceId; }
        }

        /// <summary>
        /// Property to retrieve parsed endTime
        /// </summary>
        DateTime IDcParser.endTime
        {
            get { return m_endTime; }
        }

        /// <summary>
        /// Property to return file nmame downloaded from device
        /// </summary>
        string IDcParser.fileName
        {
            get { return m_filename; }
        }

        /// <summary>
        /// Property to return file size
        /// </summary>
        long IDcParser.fileSize
        {
            // m_filesize is not assigned in this class, so it stays 0 unless a subclass sets it.
            get { return m_filesize; }
        }

        /// <summary>
        /// Property to return UID or USID
        /// </summary>
        string IDcParser.userDefinedId
        {
            get { return m_userDefinedId; }
        }

        byte[] IDcParser.rawData
        {
            get
            {
                // Nothing is loaded into the binary base when the message data is not a byte[], as
                // with the wrapper messages DcInternalParser handles.
                return this.RawData();
            }
        }

        DateTime IDcParser.startTime
        {
            get { return m_startTime; }
        }

        object IDcParser.header
        {
            get
            {
                // Header and records throw instead of returning null, so for a parser whose
                // DecodeImpl never sets them (the status, config and M660 run-header parsers)
                // these accessors fail with notInitialised.
                if (m_header == null)
                    throw new DravivioException(eDravivioException.notInitialised); 
                return m_header;
            }
        }

        List<object> IDcParser.records
        {
            get {
                if(m_records == null)
                    throw new DravivioException(eDravivioException.notInitialised); 

                return m_records;
            }
        }

        void IDcParser.Initialise(DeviceMsg msg)
        {
            if (!m_initialised)
            {
                // The message fields are copied before the support check because every subclass's
                // isDataTypeSupported tests m_dataType.
                m_dataType = msg.dataTypeId;
                m_deviceId = msg.deviceId;
                m_userDefinedId = msg.userDefinedId;
                m_filename = msg.filename;
                // The as cast leaves m_configXml null when dataConfig is absent or is not an
                // XmlDocument.
                m_configXml = msg.dataConfig as System.Xml.XmlDocument;
                try
                {
                    // Only a byte[] payload is loaded; any failure while loading is swallowed, so
                    // bad input shows up later as a failed support check or a decode error
                    // instead.
                    if (msg.data is byte[])
                        this.LoadBinary((byte[])msg.data);
                }
                catch { }

                // The check runs after loading so a subclass can inspect the bytes, as
                // M660BinParser does by peeking at marker bytes; an unsupported type throws
                // FormatNotSupported before DecodeImpl runs.
                if (!isDataTypeSupported())
                    throw new DravivioException(eDravivioException.FormatNotSupported);

                // DecodeImpl gets the whole message, which lets DcInternalParser reach msg.data
                // when it is not bytes.
                DecodeImpl(msg);
            }

        }

        // Ascii CSV
        protected byte[] monitorCsv
        {
            get
            {
                // axles tracks the largest axle count seen so the header gets enough axle columns;
                // grossWeight latches on at the first vehicle with a weight above zero.
                int axles = 0;
                bool grossWeight = false;

                StringBuilder sb = new StringBuilder();


                // A null m_records throws here and a record that is not DravivioVehicleData fails
                // the cast; an empty list yields only the header line.
                foreach (object item in m_records)
                {
                    DravivioVehicleData vehicle = (DravivioVehicleData)item;
                    if (axles < vehicle.axleData.Count)
                        axles = vehicle.axleData.Count;


                    // Each row is date and time from vehicle.time, then the fixed columns in the
                    // order of the header inserted below; nullable numbers go through
                    // DoubleToString, so a missing value leaves an empty field between commas.
                    sb.AppendFormat("{0}", vehicle.time.ToString("yyyyMMdd"));
                    sb.AppendFormat(",{0}", vehicle.time.ToString("HHmmss.fff"));
                    sb.AppendFormat(",{0}", vehicle.lane.ToString());
                    sb.AppendFormat(",{0}", DoubleToString(vehicle.speed));
                    sb.AppendFormat(",{0}", DoubleToString(vehicle.length));
                    sb.AppendFormat(",{0}", DoubleToString(vehicle.headway));
                    sb.AppendFormat(",{0}", DoubleToString(vehicle.gap));
                    // A null direction is not equal to true and is written as 0, the same as
                    // false.
                    sb.AppendFormat(",{0}", vehicle.direction == true ? "1" : "0");
                    sb.AppendFormat(",{0}", vehicle.vehicleClass.ToString());
                    sb.AppendFormat(",{0}", vehicle.chassisHeightCode.ToString());
                    sb.AppendFormat(",{0}", vehicle.occupancyTime.ToString());
                    sb.AppendFormat(",{0}", DoubleToString(vehicle.wheelbase));

                    // A null grossWeight compares false against 0.0; once the flag is set, every
                    // later row writes this column, left empty when its weight is null.
                    if ((vehicle.grossWeight > 0.0) | grossWeight)
                    {
                        sb.AppendFormat(",{0}", DoubleToString(vehicle.grossWeight));
                        grossWeight = true;
                    }

                    // Each axle adds its weight and, only when present, its separation, so rows
                    // can differ in field count.
                    foreach (DravivioAxleData axle in vehicle.axleData)
                    {
                        sb.AppendFormat(",{0}", DoubleToString(axle.weight));
                        if (axle.separation.HasValue)
                            sb.AppendFormat(",{0}", DoubleToString(axle.separation));
                    }
                    sb.Append("\r\n");
                }

                // All header fields are inserted in front of this line break, so it ends up
                // closing the header row.
                sb.Insert(0, "\r\n"); // Add empty line at the top


                // Pairs are prepended from the highest axle down to 2, so after the inserts they
                // read in ascending order. Axle 1 Weight is added when any vehicle has an axle.
                for (int i = axles; i > 1; i--)
                {
                    // With axles = 3 the finished header reads Axle 1 Weight, Axle 2 Weight, Axle
                    // Separation 1-2, Axle 3 Weight, Axle Separation 2-3, each name followed by a
                    // comma.
                    sb.Insert(0, string.Format("Axle Separation {0}-{1},", i - 1, i));
                    sb.Insert(0, string.Format("Axle {0} Weight,", i));
                }
                if (axles > 0)
                    sb.Insert(0, "Axle 1 Weight,");
                if (grossWeight)
                    sb.Insert(0, "Gross Weight,");
                // The fixed names are inserted in reverse so the line reads Date, Time, Lane and
                // so on left to right, ending with a trailing comma.
                sb.Insert(0, "Wheelbase,");
                sb.Insert(0, "Occupancy,");
                sb.Insert(0, "Chassis Height Code,");
                sb.Insert(0, "Class,");
                sb.Insert(0, "Direction,");
                sb.Insert(0, "Gap,");
                sb.Insert(0, "Headway,");
                sb.Insert(0, "Length,");
                sb.Insert(0, "Speed,");
                sb.Insert(0, "Lane,");
                sb.Insert(0, "Time,");
                sb.Insert(0, "Date,");

                return Encoding.UTF8.GetBytes(sb.ToString());
            }
        }

        // XML version of data.
        protected string monitorXml
        {
            get
            {
                // The document is built as a string: a root element in the DataChannel namespace
                // at version 1.2, the outstation id, and the data start and end from m_startTime
                // and m_endTime.
                XmlStringWriter xw = new XmlStringWriter();

                xw.WriteProcessingInstruction("xml", "version='1.0' encoding='UTF-8'");

                xw.WriteStartElement(DataChannel.sXmlNsPrefix, DataChannel.sXmlNsLocal, DataChannel.sXmlNsUrl);
                xw.WriteAttributeString(DataChannel.sVersion, "1.2");
                xw.WriteElementString(DataChannel.sOutstation, m_userDefinedId);

                xw.WriteElementString(DataChannel.sDataStart, Functions.IsoDateEx(m_startTime));
                xw.WriteElementString(DataChannel.sDataEnd, Functions.IsoDateEx(m_endTime));

                // Records take precedence over the header: a non-empty list is written only when
                // its first item's type is exactly DravivioVehicleData (GetType does not match
                // subclasses), otherwise no record element is added; the header is checked for
                // alert or status data only when there are no records.
                if (m_records != null && m_records.Count > 0)
                {
                    if (m_records[0].GetType() == typeof(DravivioVehicleData))
                        XmlWriteVehicleRecords(ref xw);
                }
                else if (m_header != null && m_header.GetType() == typeof(DravivioAlertData))
                {
                    XmlWriteAlertRecord(ref xw);
                }
                else if (m_header != null && m_header.GetType() == typeof(DravivioStatusData))
                {
                    XmlWriteStatusRecord(ref xw);
                }

                xw.WriteEndElement(); // End outstation

                return xw.xml;

            }
        }

        // JSON version of monitor data
        protected byte[] monitorJson
        {
            get
            {
                // Assumes every record is DravivioVehicleData; any other type makes the cast
                // throw. A null m_records throws as well.
                List<InsightJsonDataItem> insightItems = new List<InsightJsonDataItem>();

                // Null length and null direction become 0.0 and 0; the other values are copied
                // across as they are.
                foreach (object item in m_records)
                {
                    DravivioVehicleData vehicle = (DravivioVehicleData)item;

                    var ij = new InsightJsonDataItem
                    {
                        vehicleId = vehicle.vehicleNumber,
                        vehicleClass = vehicle.vehicleClass,
                        headway = vehicle.headway,
                        timestamp = Functions.IsoDateEx(vehicle.time),
                        lane = vehicle.lane,
                        direction = (vehicle.direction == true) ? 1 : 0,
                        speed = vehicle.speed,
                        length = (vehicle.length.HasValue) ? vehicle.length.Value : 0.0,
                        gap = vehicle.gap
                    };
                    insightItems.Add(ij);
                }

                // message_time is the current UTC time in ISO 8601 form with milliseconds and a
                // literal Z, so it differs on every read.
                var jsonObject = new InsightJson
                {
                    insight = "1.0.0",
                    external_id = m_userDefinedId,
                    device_type = m_deviceType,
                    vehicles = insightItems,
                    message_time =  DateTime.UtcNow.ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fff'Z'")
                };

                var s = JsonConvert.SerializeObject(jsonObject);
                // Rename the property to compensate for case insensitive languages
                s = s.Replace("vehicleClass", "class");
                return Encoding.UTF8.GetBytes(s);
            }
        }

        /// <summary>
        /// Read by Initialise as the guard around loading and decoding.
        /// </summary>
        private bool m_initialised = false;

        #region Member Variables

        protected string m_filename = string.Empty;
        protected int m_deviceId;
        protected string m_deviceType;
        protected string m_userDefinedId;
        protected long m_filesize;
        protected int m_dataType;
        protected DateTime m_startTime;
        protected DateTime m_endTime;
        /// <summary>
        /// m_header and m_records stay null until DecodeImpl sets them, and the interface accessors
        /// throw while they are null.
        /// </summary>
        protected object m_header;
        protected List<object> m_records;

        protected bool m_useVehicleEndTime = false;

        protected ITrace m_trace = new DravivioTrace();
        protected IAspect m_aspect;
        protected System.Xml.XmlDocument m_configXml;
        protected event DravivioEventDelegate m_tracingEvent; // Any class that raises events that are passed on need this
        #endregion

        #region  Virtuals

        /// <summary>
        /// Called from Initialise after the support check passes; implementations fill the
        /// protected fields from msg and the loaded bytes.
        /// </summary>
        protected abstract void DecodeImpl(DeviceMsg msg);
        #endregion

        #region Protecteds
        protected DravivioVehicleData NewVehicleData()
        {
            // axleData starts as an empty list so monitorCsv and XmlWriteVehicleRecords can walk
            // it without a null check; every optional value starts null, so the XML writer omits
            // it and the CSV writer leaves its field empty. time and lane are not set here.
            DravivioVehicleData item = new DravivioVehicleData();
            item.axleData = new List<DravivioAxleData>();
            item.chassisHeightCode = null;
            item.classScheme = null;
            item.direction = null;
            item.gap = null;
            item.grossWeight = null;
            item.headway = null;
            item.indexMark = null;
            item.length = null;
            item.occupancyTime = null;
            item.speed = null;
            item.vehicleClass = null;
            item.wheelbase = null;


            return item;
        }

        protected DravivioAlertData NewAlertData()
        {
            DravivioAlertData item = new DravivioAlertData();
            // Alert, header, status and id records are stamped with local DateTime.Now when
            // created; a parser with a device time must overwrite it.
            item.time = DateTime.Now;
            return item;
        }

        protected DravivioAxleData NewAxleData()
        {
            DravivioAxleData item = new DravivioAxleData();
            item.separation = null;
            item.weight = null;

            return item;
        }

        protected DravivioVehicleHeader NewVehicleHeader()
        {
            DravivioVehicleHeader item = new DravivioVehicleHeader();
            item.time = DateTime.Now;

            return item;
        }

        protected DravivioStatusData NewStatusData()
        {
            DravivioStatusData item = new DravivioStatusData();
            item.time = DateTime.Now;
            // With all three status slots null, XmlWriteStatusRecord writes only time and
            // connection until a parser fills the matching slot.
            item.M680Status = null;
            item.M665Status = null;
            item.M660Status = null;
            
            return item;
        }

        protected DravivioIdData NewIdData()
        {
            DravivioIdData item = new DravivioIdData();
            item.time = DateTime.Now;
            item.M665Id = null;
            item.M680Id = null;

            return item;
        }

        /// <summary>
        /// Called by Initialise after loading; returning false makes Initialise throw
        /// FormatNotSupported.
        /// </summary>
        protected abstract bool isDataTypeSupported();

        protected void FireTracingEvent(object sender, ulong deviceId, string sClass, string sMethod, string message, eTraceDataLevel level)
        {
            // Wraps the details in a TracingData and raises m_tracingEvent through the base
            // FireEvent helper.
            FireEvent(m_tracingEvent, sender, new TracingData(deviceId, sClass, sMethod, message, level));
        }

        #endregion

        #region Privates

        /// <summary>
        /// Rounds to at most two decimals with no trailing zeros, e.g. 12.345 gives "12.35" and 7.0
        /// gives "7". The result always uses a dot as decimal separator. Null in gives null out,
        /// which AppendFormat writes as an empty field.
        /// </summary>
        private string DoubleToString(double? data)
        {
            if (!data.HasValue)
                return null;

            return data.Value.ToString("###0.##", System.Globalization.CultureInfo.InvariantCulture);
        }

        private void XmlWriteVehicleRecords(ref XmlStringWriter xw)
        {
            // Every record is cast, but the caller checked only the first item's type, so a mixed
            // list throws here.
            foreach (object item in m_records)
            {
                DravivioVehicleData vehicle = (DravivioVehicleData)item;

                xw.WriteStartElement(DataChannel.sVehicle);
                xw.WriteAttributeString(DataChannel.sVersion, "1.3");
                xw.WriteElementString(DataChannel.sTime, Functions.IsoDateEx(vehicle.time));
                xw.WriteElementString(DataChannel.sLane, vehicle.lane.ToString());
                // Each optional element is skipped when its value is null, so a vehicle from
                // NewVehicleData with only time and lane set yields just those two elements.
                if (vehicle.subSite.HasValue)
                    xw.WriteElementString(DataChannel.sSubSite, vehicle.subSite.ToString());
                if (vehicle.speed.HasValue)
                    xw.WriteElementString(DataChannel.sSpeed, DoubleToString(vehicle.speed));
                if (vehicle.length.HasValue)
                    xw.WriteElementString(DataChannel.sLength, DoubleToString(vehicle.length));
                if (vehicle.headway.HasValue)
                    xw.WriteElementString(DataChannel.sHeadway, DoubleToString(vehicle.headway));
                if (vehicle.grossWeight.HasValue)
                    xw.WriteElementString(DataChannel.sGrossWeight, DoubleToString(vehicle.grossWeight));
                if (vehicle.gap.HasValue)
                    xw.WriteElementString(DataChannel.sGap, DoubleToString(vehicle.gap));
                // The nullable bool prints as True or False and is lowercased to true or false.
                if (vehicle.direction.HasValue)
                    xw.WriteElementString(DataChannel.sDirection, vehicle.direction.ToString().ToLower());
                // The class element needs both scheme and class; with only one of them nothing is
                // written.
                if (vehicle.classScheme.HasValue && vehicle.vehicleClass.HasValue)
                {
                    xw.WriteStartElement(DataChannel.sClass);
                    xw.WriteAttributeString(DataChannel.sScheme, vehicle.classScheme.ToString());
                    xw.WriteValue(vehicle.vehicleClass.ToString());
                    xw.WriteEndElement();
                }
                if (vehicle.chassisHeightCode.HasValue)
                    xw.WriteElementString(DataChannel.sChassisHeightCode, vehicle.chassisHeightCode.ToString());
                if (vehicle.wheelbase.HasValue)
                    xw.WriteElementString(DataChannel.sWheelbase, DoubleToString(vehicle.wheelbase));
                if (vehicle.axles.HasValue)
                    xw.WriteElementString(DataChannel.sAxles, vehicle.axles.ToString());
                // Weights and separations are written as flat sibling elements inside AxleData in
                // axle order, so a reader pairs them by position.
                if (vehicle.axleData != null && vehicle.axleData.Count > 0)
                {
                    xw.WriteStartElement(DataChannel.sAxleData);
                    foreach (DravivioAxleData axle in vehicle.axleData)
                    {
                        if (axle.weight.HasValue)
                            xw.WriteElementString(DataChannel.sWeight, DoubleToString(axle.weight));
                        if (axle.separation.HasValue)
                            xw.WriteElementString(DataChannel.sSeparation, DoubleToString(axle.separation));
                    }
                    xw.WriteEndElement(); // End AxleData
                }
                if (vehicle.occupancyTime.HasValue)
                    xw.WriteElementString(DataChannel.sOccupancyTime, vehicle.occupancyTime.ToString());

                xw.WriteEndElement(); // End vehicle
            }
        }

        private void XmlWriteAlertRecord(ref XmlStringWriter xw)
        {
            // monitorXml has already matched m_header's type to DravivioAlertData; all four
            // elements are written unconditionally.
            DravivioAlertData alert = (DravivioAlertData)m_header;

            xw.WriteStartElement(DataChannel.sAlert);
            xw.WriteAttributeString(DataChannel.sVersion, "1.0");
            xw.WriteElementString(DataChannel.sTime, Functions.IsoDateEx(alert.time));
            xw.WriteElementString(DataChannel.sLane, alert.lane.ToString());
            xw.WriteElementString(DataChannel.sType, alert.type.ToString());
            xw.WriteElementString(DataChannel.sState, alert.state.ToString());
            xw.WriteEndElement(); // End Alert
        }

        private void XmlWriteStatusRecord(ref XmlStringWriter xw)
        {
            DravivioStatusData status = (DravivioStatusData)m_header;

            xw.WriteStartElement(DataChannel.sStatus);
            xw.WriteAttributeString(DataChannel.sVersion, "1.0");
            xw.WriteElementString(DataChannel.sTime, Functions.IsoDateEx(status.time));
            xw.WriteElementString(DataChannel.sConnection, status.connection.ToString().ToLower());
            // The data type chooses the slot: a match on DeviceMsg.MsgType.DeviceStatus reads the
            // M680 status, otherwise a match on eDataType.eDeviceStatus reads the M665 status; if
            // neither matches or the slot is null, only time and connection are written.
            if (m_dataType == DeviceMsg.MsgType.DeviceStatus)// M680
            {
                if (status.M680Status.HasValue)
                {
                    M680StatusData? data = (M680StatusData)status.M680Status;

                    xw.WriteElementString(DataChannel.sMains, data.Value.powerMains.ToString().ToLower());
                    xw.WriteElementString(DataChannel.sBattery, data.Value.powerBattery.ToString().ToLower());
                    xw.WriteElementString(DataChannel.sCharger, data.Value.powerCharger.ToString().ToLower());

                    StringBuilder sb = new StringBuilder();
                    // Loop states are joined as 1 and 0, e.g. {true, false, true} gives "1,0,1";
                    // the trailing comma is removed, and an empty array gives an empty element.
                    foreach (bool loop in data.Value.loopStatus)
                        sb.AppendFormat("{0},", Convert.ToInt16(loop));
                    if (sb.Length > 0)
                        sb.Remove(sb.Length - 1, 1);
                    xw.WriteElementString(DataChannel.sLoop, sb.ToString());
                }
            }
            else if (m_dataType == (int)eDataType.eDeviceStatus) // M665
            {
                if (status.M665Status.HasValue)
                {
                    M665StatusData? data = (M665StatusData)status.M665Status;

                    // The M665 fields mainsFailed, batteryLow and chargerFailed fill the same
                    // Mains, Battery and Charger elements that the M680 power flags use.
                    xw.WriteElementString(DataChannel.sMains, data.Value.mainsFailed.ToString().ToLower());
                    xw.WriteElementString(DataChannel.sBattery, data.Value.batteryLow.ToString().ToLower());
                    xw.WriteElementString(DataChannel.sCharger, data.Value.chargerFailed.ToString().ToLower());

                    StringBuilder sb = new StringBuilder();
                    foreach (bool loop in data.Value.loopStatus)
                        sb.AppendFormat("{0},", Convert.ToInt16(loop));
                    if (sb.Length > 0)
                        sb.Remove(sb.Length - 1, 1);
                    xw.WriteElementString(DataChannel.sLoop, sb.ToString());

                }
            }
            xw.WriteEndElement(); // End Status
        }
        #endregion
        #endregion
    }
}
