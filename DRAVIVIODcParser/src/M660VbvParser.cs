/*
 * Parses a binary traffic-counter file into a header and a list of vehicle records, and returns
 * that data in raw, CSV or XML form. DecodeImpl first reads a chain of header blocks, each found
 * by adding the previous block's size to its offset, then jumps to the first record and decodes a
 * fixed count of records, each tagged by a type byte. The software version from the site block
 * must be parsed before the logging block, because it decides whether the type-8 field mask is
 * read. Per-lane arrival times, the current day in m_date and the records already stored are
 * shared state. Later records take their time or headway from earlier ones in the same lane, so
 * records must be decoded in file order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DRAVIVIO.Interfaces;
using DRAVIVIO.Interfaces.Dc.Internal;
using DRAVIVIO.Interfaces.Device.Marksman;

namespace DRAVIVIO.Dc.Parser
{
    /// <summary>
    /// Decoder whose results land in the inherited fields m_header, m_records, m_startTime and
    /// m_endTime.
    /// </summary>
    public class M660VbvParser : DataParserBase
    {
        /// <summary>
        /// Multiplier from the raw 16-bit weight field to the stored gross weight: a raw 1000
        /// becomes 4535.9237. It is applied to the gross weight field of record types 4, 6, 7, 8
        /// and 9.
        /// </summary>
        const double m_weightFactor = 4.5359237;      // 1 lb = 0.45359237 kg –> msec weight (max 65534 lb) * 45359237/10000 to scale to 1 lb/bit
        /// <summary>
        /// Holds the last arrival time per lane, indexed by lane number; the 4-bit lane fields give
        /// 0 to 15. Entries start as DateTime.MinValue. Types 7 and 8 without an absolute time add
        /// headway to the stored entry, so they rely on an earlier record in the same lane.
        /// </summary>
        private DateTime[] m_arrivalTime = new DateTime[16];

        /// <summary>
        /// Class scheme from the binning block, copied into every vehicle record that carries a
        /// class.
        /// </summary>
        private eClassSchemeType m_classScheme;
        /// <summary>
        /// Day that record times count from; it is set from the header's first-record date and
        /// replaced whenever a type-5 date record is met.
        /// </summary>
        private DateTime m_date;
        /// <summary>
        /// Major.minor version parsed from the site block; it must be set before ReadLoggingParams
        /// runs.
        /// </summary>
        private double m_softwareVersion;

        /// <summary>
        /// Returns the decoded data in the requested output format; any format id other than the
        /// three handled throws FormatNotSupported.
        /// </summary>
        protected override byte[] ConvertToImpl(int fileFormatId)
        {
            byte[] retval = null;

            switch (fileFormatId)
            {
                case FILE_FORMAT_TD_RAW: retval = RawData(); break;
                case FILE_FORMAT_MONITOR_CSV: retval = monitorCsv; break;
                case FILE_FORMAT_MONITOR_XML: retval = Encoding.UTF8.GetBytes(monitorXml); break;
                default:
                    throw (new DravivioException(eDravivioException.FormatNotSupported));
            }

            return retval;
        }

        protected override void DecodeImpl(DRAVIVIO.Interfaces.Dc.DeviceMsg msg)
        {
            // Reading the header also moves the read position through the header blocks. When the
            // end time is unreadable, it sets m_useVehicleEndTime for DecodeRecord.
            VbvHeader hdr = ReadHeader();
            // Stored before any record is decoded because DecodeVehicleType8 reads the format mask
            // through m_header.
            m_header = hdr;
            m_startTime = hdr.siteParams.startTime;
            m_endTime = hdr.siteParams.endTime;
            m_date = hdr.miscParams.dateOfFirstVbvRecord;
            m_classScheme = hdr.binningParams.classSchemeType;
            // Numbering starts at the header's first vehicle number, which ReadMiscParams has
            // already raised by one.
            int vehicleNumber = Convert.ToInt32(((VbvHeader)m_header).miscParams.firstVehicleNumber);

            // Records start at an absolute offset taken from the misc block, not directly after
            // the header.
            AdvanceToOffset(hdr.miscParams.firstRecordOffset);
            // Must exist before the loop, since the gap and headway code of types 6, 7 and 9
            // searches it for the previous vehicle in the lane.
            m_records = new List<object>();
            // The loop counts every record, including identification, speed and date records. Only
            // records reported as decoded are stored and advance the vehicle number, so a date
            // record between vehicles 10 and 11 leaves the next vehicle numbered 11.
            for (int i = 0; i < hdr.miscParams.numberOfRecords; i++)
            {
                DravivioVehicleData rec;
                if (DecodeRecord(vehicleNumber, out rec))
                {
                    m_records.Add(rec);
                    vehicleNumber++;
                }
            }
        }

        protected override bool isDataTypeSupported()
        {
            // Stays false if either peek throws, because the catch swallows the error.
            bool retval = false;
            try
            {
                byte dataFormat = PeekByte();
                byte sensorDataIndicator = PeekByteAtOffset(128);
                // Accepts only when the caller's file type is the M660 type and both marker bytes
                // match.
                if ((m_dataType == DRAVIVIO.Interfaces.Device.eFileTypes.eM660File) && (dataFormat == 0x47) && (sensorDataIndicator == 0x56))
                {
                    retval = true;
                }
            }
            catch { }

            return retval;
        }

        private VbvHeader ReadHeader()
        {
            // Header blocks are chained: each starts with its own size, and the next block begins
            // that many bytes later.
            VbvHeader retval = new VbvHeader();

            retval.siteParams = ReadSiteParams();

            // 131 is the fixed start of the site block, so a site block of size 200 puts the
            // binning block at 331.
            ushort offset = (ushort)(131 + retval.siteParams.sizeOfBlock);
            retval.binningParams = ReadBinningParams(offset);

            offset += retval.binningParams.sizeOfBlock;
            retval.loggingParams = ReadLoggingParams(offset);

            offset += retval.loggingParams.sizeOfBlock;
            retval.miscParams = ReadMiscParams(offset);

            offset += retval.miscParams.sizeOfBlock;
            retval.sensorParams = ReadSensorParams(offset);

            // If the end time is invalid, attempt to use the time of the last vehicle
            if (m_useVehicleEndTime && (retval.miscParams.numberOfRecords == 0))
            {
                // With no records there is no last vehicle to supply an end time, so the start
                // time is used instead.
                retval.siteParams.endTime = retval.siteParams.startTime;
            }

            return retval;
        }

        private SiteParams ReadSiteParams()
        {
            SiteParams retval = new SiteParams();

            // The size word is read, but the later site fields are found by absolute offsets, not
            // by that size.
            AdvanceToOffset(131);
            retval.sizeOfBlock = ReadBinaryUshort();
            retval.site = ReadBinaryString(20);
            retval.location = ReadBinaryString(20);
            retval.filename = ReadBinaryString(9);

            // Start time
            AdvanceToOffset(199);

            // The start time is six 16-bit words in day, month, year, hour, minute, second order.
            // An out-of-range value makes the DateTime constructor throw, and that is not caught
            // here.
            int day = ReadBinaryUshort();
            int month = ReadBinaryUshort();
            int year = ReadBinaryUshort();
            int hours = ReadBinaryUshort();
            int minutes = ReadBinaryUshort();
            int seconds = ReadBinaryUshort();
            retval.startTime = new System.DateTime(year, month, day, hours, minutes, seconds);

            //first three bytes are the time offset from UCT in minutes, i.e., 0 means unknown and 300 means local CT
            ushort timeOffset = ReadBinaryUshort();

            // The end time uses the same layout as the start time. Any failure here, such as an
            // impossible month of 13, switches to taking the end time from the last decoded
            // vehicle.
            try
            {
                day = ReadBinaryUshort();
                month = ReadBinaryUshort();
                year = ReadBinaryUshort();
                hours = ReadBinaryUshort();
                minutes = ReadBinaryUshort();
                seconds = ReadBinaryUshort();
                retval.endTime = new System.DateTime(year, month, day, hours, minutes, seconds);
            }
            catch
            {
                // Invalid end time, let DecodeImpl() determine the real end time
                m_useVehicleEndTime = true;
                m_trace.Trace(fTraceLevel.error, string.Format("File {0}: EndDate patched!", m_filename));
            }

            AdvanceToOffset(287);
            // Eight 16-bit sensor configuration codes follow at offset 287, one per slot.
            retval.sensors = new List<eSensorConfiguration>();
            retval.sensors.Add((eSensorConfiguration)ReadBinaryUshort());
            retval.sensors.Add((eSensorConfiguration)ReadBinaryUshort());
            retval.sensors.Add((eSensorConfiguration)ReadBinaryUshort());
            retval.sensors.Add((eSensorConfiguration)ReadBinaryUshort());
            retval.sensors.Add((eSensorConfiguration)ReadBinaryUshort());
            retval.sensors.Add((eSensorConfiguration)ReadBinaryUshort());
            retval.sensors.Add((eSensorConfiguration)ReadBinaryUshort());
            retval.sensors.Add((eSensorConfiguration)ReadBinaryUshort());

            // The software version is a 10-character string at offset 369.
            AdvanceToOffset(369);
            retval.softwareVersionNumber = ReadBinaryString(10);
            // Keeps the text up to the first '.' plus one more character, so '2.45' gives 2.4 and
            // '2.3.1' gives 2.3. With no '.', IndexOf gives -1 and only the first character is
            // kept. Text that does not parse as a number makes double.Parse throw.
            string ver = retval.softwareVersionNumber.Substring(0, retval.softwareVersionNumber.IndexOf('.') + 2);
            m_softwareVersion = double.Parse(ver, System.Globalization.CultureInfo.InvariantCulture);

            return retval;
        }

        private BinningParams ReadBinningParams(ushort offset)
        {
            BinningParams retval = new BinningParams();

            AdvanceToOffset(offset);
            retval.sizeOfBlock = ReadBinaryUshort();

            // The class scheme is the single byte 20 bytes into the binning block.
            AdvanceToOffset((ushort)(offset + 20));
            retval.classSchemeType = (eClassSchemeType)ReadBinaryByte();

            return retval;
        }

        private LoggingParms ReadLoggingParams(ushort offset)
        {
            LoggingParms retval = new LoggingParms();

            AdvanceToOffset(offset);
            retval.sizeOfBlock = ReadBinaryUshort();

            // The record-format mask is read only for version 2.4 and later. For older files
            // vbvFormat is not read here, and type-8 records decode with whatever value the field
            // holds.
            if (m_softwareVersion >= 2.4)
            {
                AdvanceToOffset((ushort)(offset + 63));
                retval.vbvFormat = ReadBinaryUint();
            }

            return retval;
        }

        private MiscParams ReadMiscParams(ushort offset)
        {
            MiscParams retval = new MiscParams();

            AdvanceToOffset(offset);
            retval.sizeOfBlock = ReadBinaryUshort();
            ReadBinaryUshort(); //MiscFlag
            retval.numberOfRecords = ReadBinaryUint();
            ReadBinaryUint(); //NumberofVehicle (leave in here so that pointer is in the correct place for next call)
            // Stored one higher than the file value; DecodeImpl uses it as the first vehicle's
            // number.
            retval.firstVehicleNumber = ReadBinaryUint() + 1;
            retval.firstRecordOffset = ReadBinaryUint();

            // The first record's date is read only when there are records; otherwise
            // dateOfFirstVbvRecord is not assigned here, and m_date takes whatever it holds.
            if (retval.numberOfRecords > 0)
            {
                // Skips 41 bytes to reach the date. The month is stored zero-based, so a file
                // value of 0 becomes January.
                ReadBinary(41);
                int day = ReadBinaryUshort();
                int month = ReadBinaryUshort() + 1;
                int year = ReadBinaryUshort();
                retval.dateOfFirstVbvRecord = new DateTime(year, month, day);
            }

            return retval;
        }

        private SensorParams ReadSensorParams(ushort offset)
        {
            SensorParams retval = new SensorParams();

            // The bus block starts 2 bytes after the sensor block's offset. The bus, weight and
            // loop blocks then chain by their sizes like the header blocks.
            offset += 2;
            retval.busParams = ReadBusParams(offset);

            offset += retval.busParams.sizeOfBlock;
            retval.weightParams = ReadWeightParams(offset);

            offset += retval.weightParams.sizeOfBlock;
            retval.loopParams = ReadLoopParams(offset);

            return retval;
        }

        private BusParams ReadBusParams(ushort offset)
        {
            BusParams retval = new BusParams();

            AdvanceToOffset(offset);
            retval.sizeOfBlock = ReadBinaryUshort();

            return retval;
        }

        private WeightParams ReadWeightParams(ushort offset)
        {
            WeightParams retval = new WeightParams();

            AdvanceToOffset(offset);
            retval.sizeOfBlock = ReadBinaryUshort();

            return retval;
        }

        private LoopParams ReadLoopParams(ushort offset)
        {
            LoopParams retval = new LoopParams();

            AdvanceToOffset(offset);
            retval.sizeOfBlock = ReadBinaryUshort();

            retval.lpSeps = new List<ushort>();
            // 12 loop separation words are followed by 24 loop length words, read back to back.
            for (int i = 0; i < 12; i++)
            {
                retval.lpSeps.Add(ReadBinaryUshort());
            }

            retval.lpLens = new List<ushort>();
            for (int i = 0; i < 24; i++)
            {
                retval.lpLens.Add(ReadBinaryUshort());
            }

            return retval;
        }

        /// <summary>
        /// Reads one record at the current position and returns whether it is a vehicle. The first
        /// byte holds the record type in its low 5 bits and the chassis height code in its top 3,
        /// so 0x64 gives type 4 and code 3. Non-vehicle records still consume their payload, so the
        /// next read starts at the next record.
        /// </summary>
        private bool DecodeRecord(int vehicleNumber, out DravivioVehicleData retval)
        {
            bool decodeOk = true;

            retval = new DravivioVehicleData();

            try
            {
                byte dlr = ReadBinaryByte();
                eRecType type = (eRecType)(dlr & 0x1F);
                int chassisHeightCode = (dlr >> 5) & 0x7;

                switch (type)
                {
                    // Type 1 is rejected; since FormatNotSupported is not the context code, the
                    // catch below rethrows it.
                    case eRecType.type1:
                        throw (new DravivioException(eDravivioException.FormatNotSupported));
                    case eRecType.type2:
                        // Identification string
                        ReadBinaryString(52);
                        decodeOk = false;
                        break;
                    case eRecType.type3:
                        // Posted speed
                        ReadBinaryString(11);
                        decodeOk = false;
                        break;
                    case eRecType.type4:
                        retval = DecodeVehicleType4();
                        retval.chassisHeightCode = chassisHeightCode;
                        break;
                    case eRecType.type5:
                        // Date
                        m_date = DecodeDateRecord();
                        decodeOk = false;
                        break;
                    // Types 6, 7 and 9 take the running vehicle number and the chassis code from
                    // the type byte. Type 4 reads its own number from the record, and type 8 sets
                    // both only when its format mask says so.
                    case eRecType.type6:
                        retval = DecodeVehicleType6();
                        retval.chassisHeightCode = chassisHeightCode;
                        retval.vehicleNumber = vehicleNumber;
                        break;
                    case eRecType.type7:
                        retval = DecodeVehicleType7();
                        retval.chassisHeightCode = chassisHeightCode;
                        retval.vehicleNumber = vehicleNumber;
                        break;
                    case eRecType.type8:
                        retval = DecodeVehicleType8();
                        break;
                    case eRecType.type9:
                        retval = DecodeVehicleType9();
                        retval.chassisHeightCode = chassisHeightCode;
                        retval.vehicleNumber = vehicleNumber;
                        break;
                    // An unknown type reads nothing beyond the type byte and is not stored.
                    default:
                        decodeOk = false;
                        break;
                }
            }
            catch (DravivioException ex)
            {
                // A context error is traced as a vehicle count mismatch and decoding continues.
                // decodeOk keeps its current value, and retval holds whatever was assigned before
                // the error. Any other DravivioException propagates.
                if (ex.code == eDravivioException.context)
                {
                    m_trace.Trace(fTraceLevel.error, string.Format("File {0}: Number of vehicles mismatch", m_filename));
                }
                else
                {
                    throw;
                }
            }

            // Every record, vehicle or not, is given sub-site 1.
            retval.subSite = 1;

            // If the end time is broken, attempt to use the time of the last vehicle
            if (m_useVehicleEndTime && decodeOk)
            {
                // This runs for every vehicle record, so the time of the last vehicle becomes the
                // end time.
                m_endTime = retval.time;
            }

            return decodeOk;
        }

        /// <summary>
        /// The date record layout differs from the header: a 16-bit year, then one byte each for
        /// month and day, with the month taken as is.
        /// </summary>
        private DateTime DecodeDateRecord()
        {
            ushort year = ReadBinaryUshort();
            int month = ReadBinaryByte();
            int day = ReadBinaryByte();
            return new System.DateTime(year, month, day);
        }

        /// <summary>
        /// Decodes a type-4 vehicle, which carries its own gap, headway and vehicle number, and a
        /// time offset from m_date.
        /// </summary>
        private DravivioVehicleData DecodeVehicleType4()
        {
            DravivioVehicleData retval = new DravivioVehicleData();
            List<double?> weights = new List<double?>();                 // In kg
            List<double?> separations = new List<double?>();             // In m

            //GAP1
            ushort gap1 = ReadBinaryUshort();
            // The low 4 bits are the axle count and the upper 12 the gap in tenths, so 0x0153
            // gives 3 axles and a gap of 2.1.
            int nAxles = gap1 & 0x000F;
            retval.gap = ((gap1 & 0xFFF0) >> 4) / 10.0;            // In s (* 10)

            //RC_VehID
            retval.vehicleNumber = ReadBinaryUshort() + 1;

            //HWY_Lane
            ushort hwyLane = ReadBinaryUshort();
            // Uses the same split as GAP1: the lane in the low nibble, and the headway in tenths
            // in the upper 12 bits.
            retval.lane = hwyLane & 0x000F;
            retval.headway = ((hwyLane & 0xFFF0) >> 4) / 10.0;  // In s (* 10)

            //SPEED, CLASS, VGW, DIR_OverHangs
            ushort lowTime = ReadBinaryUshort();
            retval.speed = ReadBinaryByte();

            retval.grossWeight = ReadBinaryUshort() * m_weightFactor;
            ushort data = ReadBinaryUshort();

            retval.classScheme = m_classScheme;
            // Bits 0-4 are the class, bits 5-14 the overhang in hundredths and bit 15 the
            // direction flag. A word of 0x8000 plus 120 shifted up 5 plus 9 gives class 9,
            // overhang 1.20 and direction true.
            retval.vehicleClass = data & 0x001F;
            retval.overhang = ((data & 0x7FE0) >> 5) / 100.0;
            retval.direction = Convert.ToBoolean(data >> 15);

            // TIME_WB2
            ushort timeWb2 = ReadBinaryUshort();

            // The time is a 20-bit count of 100 ms ticks, with the low nibble of TIME_WB2 as the
            // top 4 bits above the 16-bit low word. A nibble of 1 with a low word of 0 gives 65536
            // ticks, i.e. 6553.6 s after m_date.
            int t = ((timeWb2 & 0x000F) << 16) | lowTime;
            m_arrivalTime[retval.lane] = m_date.AddMilliseconds(t * 100.0); // Time in file has 100 ms resolution
            retval.time = m_arrivalTime[retval.lane];

            // The remaining 12 bits of TIME_WB2 are the wheelbase in hundredths.
            double wheelbase = timeWb2 >> 4;

            // With two or more axles the field is the wheelbase, and the length is wheelbase plus
            // overhang when an overhang is present. A single-axle vehicle stores the field as its
            // length.
            if (nAxles > 1)
            {
                retval.wheelbase = wheelbase / 100.0;          // In m (/ 100)
                if (retval.overhang != null && (double)retval.overhang > 0.0)
                {
                    retval.length = retval.wheelbase + retval.overhang;
                }
            }
            else
            {
                retval.length = (float)(wheelbase / 100.0);
            }

            // Occupancy time
            if (retval.length != null)
            {
                if (retval.speed != null && (double)retval.speed > 0.0)
                {
                    retval.occupancyTime = GetOccupancy(retval.lane, (double)retval.speed, (double)retval.length);
                }
            }

            // Each of the nAxles-1 separation bytes is a fraction of the wheelbase in 255ths, and
            // 255 means the full wheelbase. With a wheelbase of 5.10, a byte of 128 gives 2.56.
            for (int i = 0; i < (nAxles - 1); i++)
            {
                byte axleSep = ReadBinaryByte();
                if (axleSep == 255)
                {
                    separations.Add(retval.wheelbase);
                }
                else
                {
                    separations.Add(axleSep * (retval.wheelbase / 255.0));                     // In meters
                }
            }

            // Per-axle weight bytes are read only when the gross weight is positive. Each byte is
            // a share of the gross in 255ths, so with a gross of 9071.85 a byte of 51 gives about
            // 1814.37.
            if (retval.grossWeight != null && (double)retval.grossWeight > 0.0)
            {
                for (int i = 0; i < nAxles; i++)
                {
                    weights.Add(ReadBinaryByte() * ((double)retval.grossWeight / 255.0));
                }
            }

            retval.axleData = AxleData(weights, separations);
            return retval;
        }

        /// <summary>
        /// Decodes a type-6 vehicle; unlike type 4 it carries no gap or headway, so those are
        /// derived afterwards from the previous vehicle in the same lane.
        /// </summary>
        private DravivioVehicleData DecodeVehicleType6()
        {
            DravivioVehicleData retval = new DravivioVehicleData();
            List<double?> weights = new List<double?>();            // In kg
            List<double?> separations = new List<double?>();        // In m

            //SPC_OcUp_Lane
            byte b = ReadBinaryByte();
            // The low nibble is the axle count and the high nibble the lane.
            int nAxles = b & 0x0F;
            retval.lane = (b >> 4) & 0x0F;

            //TIME_WB2
            ushort lowTime = ReadBinaryUshort();

            retval.speed = ReadBinaryByte();
            retval.grossWeight = ReadBinaryUshort() * m_weightFactor;
            ushort data = ReadBinaryUshort();

            retval.classScheme = m_classScheme;
            retval.vehicleClass = data & 0x001F;
            retval.overhang = ((data & 0x7FE0) >> 5) / 100.0;
            retval.direction = Convert.ToBoolean(data >> 15);

            //OCP_TIME
            ushort timeWb2 = ReadBinaryUshort();

            // Uses the same 20-bit time in 100 ms ticks as type 4.
            int t = ((timeWb2 & 0x000F) << 16) | lowTime;
            m_arrivalTime[retval.lane] = m_date.AddMilliseconds(t * 100.0); // Time in file has 100 ms resolution
            retval.time = m_arrivalTime[retval.lane];

            // The bits above the time nibble are the wheelbase in hundredths.
            double wheelbase = (timeWb2 >> 4) & 0x1FFF;

            if (nAxles > 1)
            {
                retval.wheelbase = wheelbase / 100.0;          // In m  (/ 100)
                if (retval.overhang != null && (double)retval.overhang > 0.0)
                {
                    retval.length = retval.wheelbase + retval.overhang;
                }
            }
            else
            {
                retval.length = wheelbase / 100.0;
            }

            // Occupancy time
            if (retval.length != null)
            {
                // Speed is always set from a byte above, so the cast holds; GetOccupancy itself
                // returns null for a speed of 0.
                retval.occupancyTime = GetOccupancy(retval.lane, (double)retval.speed, (double)retval.length);
            }

            for (int i = 0; i < (nAxles - 1); i++)
            {
                byte axleSep = ReadBinaryByte();
                if (axleSep == 255)
                {
                    separations.Add(retval.wheelbase);
                }
                else
                {
                    separations.Add(axleSep * (retval.wheelbase / 255.0));                     // In meters
                }
            }

            if (retval.grossWeight != null && (double)retval.grossWeight > 0.0)
            {
                for (int i = 0; i < nAxles; i++)
                {
                    weights.Add(ReadBinaryByte() * ((double)retval.grossWeight / 255.0));
                }
            }

            retval.axleData = AxleData(weights, separations);

            // Calculate gap and headway based on previous vehicle in same lane
            DravivioVehicleData? previous = GetPreviousVehicleInLane(retval.lane);
            if (previous != null)
            {
                // Headway is the time in seconds since that vehicle's arrival.
                retval.headway = (retval.time - ((DravivioVehicleData)previous).time).TotalMilliseconds / 1000.0; // Seconds

                if (((DravivioVehicleData)previous).speed != null && (double)((DravivioVehicleData)previous).speed > 0.0)
                {
                    double? gapLengthPart = (36 * ((DravivioVehicleData)previous).length);                             // feet
                    double? gapTimePart = (10 * ((DravivioVehicleData)previous).speed);                     // ft/s

                    // The gap subtracts 36*length/(10*speed) of the previous vehicle: a length of
                    // 5 and a speed of 90 give 0.2, so a headway of 2.0 leaves a gap of 1.8. A
                    // previous vehicle without a length leaves the gap null.
                    double? gapTime = gapLengthPart / gapTimePart;                                     // seconds
                    retval.gap = retval.headway - gapTime;                                             // seconds
                }
            }

            return retval;
        }

        /// <summary>
        /// Decodes a type-7 vehicle, whose time is the previous arrival in the lane plus this
        /// record's headway.
        /// </summary>
        private DravivioVehicleData DecodeVehicleType7()
        {
            DravivioVehicleData retval = new DravivioVehicleData();
            List<double?> weights = new List<double?>();          // In kg
            List<double?> separations = new List<double?>();      // In m

            //DATA1
            byte b = ReadBinaryByte();
            int nAxles = b & 0x0F;
            retval.lane = (b >> 4) & 0x0F;

            retval.speed = ReadBinaryByte();
            retval.grossWeight = ReadBinaryUshort() * m_weightFactor;
            ushort classHwyLaneCount = ReadBinaryUshort();

            retval.classScheme = m_classScheme;
            retval.vehicleClass = classHwyLaneCount & 0x001F;
            retval.overhang = ((classHwyLaneCount & 0x7FE0) >> 5) / 100.0;   // In m * 100
            retval.direction = Convert.ToBoolean(classHwyLaneCount >> 15);

            byte headwayLow = ReadBinaryByte();
            byte headway = ReadBinaryByte();
            byte wb = ReadBinaryByte();

            // Headway is 12 bits in tenths: the low byte plus the low nibble of the next byte, so
            // 0x2C and 0x01 give 300 / 10 = 30.0 s.
            retval.headway = (headwayLow | ((headway & 0x0F) << 8)) / 10.0;  // In units of 0.1 seconds
            // Chains from this lane's m_arrivalTime entry, so the result depends on the earlier
            // record in that lane; with none it counts from DateTime.MinValue.
            m_arrivalTime[retval.lane] = m_arrivalTime[retval.lane].AddMilliseconds((double)retval.headway * 1000);
            retval.time = m_arrivalTime[retval.lane];

            // The wheelbase is 12 bits: the wb byte shifted up 4, with the high nibble of the
            // headway byte as its low bits. A wb of 0x20 with nibble 3 gives 515, i.e. 5.15 after
            // scaling.
            double wheelbase = (wb << 4) | ((headway >> 4) & 0x0F);

            if (nAxles > 1)
            {
                retval.wheelbase = (wheelbase / 100.0);     // In m  (/ 100)
                if (retval.overhang != null && (double)retval.overhang > 0.0)
                {
                    retval.length = retval.wheelbase + retval.overhang;
                }
            }
            else
            {
                retval.length = (wheelbase / 100.0);
            }

            // Occupancy time
            if (retval.length != null)
            {
                if (retval.speed != null && (double)retval.speed > 0.0)
                {
                    retval.occupancyTime = GetOccupancy(retval.lane, (double)retval.speed, (double)retval.length);
                }
            }

            for (int i = 0; i < (nAxles - 1); i++)
            {
                byte axleSep = ReadBinaryByte();
                if (axleSep == 255)
                {
                    separations.Add(retval.wheelbase);
                }
                else
                {
                    separations.Add(axleSep * (retval.wheelbase / 255.0));                 // In meters
                }
            }

            if (retval.grossWeight != null && (double)retval.grossWeight > 0.0)
            {
                for (int i = 0; i < nAxles; i++)
                {
                    weights.Add(ReadBinaryByte() * ((double)retval.grossWeight / 255.0));
                }
            }

            retval.axleData = AxleData(weights, separations);

            // Calculate gap and headway based on previous vehicle in same lane
            DravivioVehicleData? previous = GetPreviousVehicleInLane(retval.lane);
            // Unlike types 6 and 9, the headway here comes from the record, so only the gap is
            // derived from the previous vehicle.
            if (previous != null)
            {
                if (((DravivioVehicleData)previous).speed != null && (double)((DravivioVehicleData)previous).speed > 0.0)
                {
                    double? gapLengthPart = (36 * ((DravivioVehicleData)previous).length);         // feet
                    double? gapTimePart = (10 * ((DravivioVehicleData)previous).speed);             // ft/s

                    double? gapTime = gapLengthPart / gapTimePart;                             // seconds
                    retval.gap = retval.headway - gapTime;
                }
            }

            return retval;
        }

        /// <summary>
        /// Decodes a type-8 vehicle, whose fields are each optional. A bit in the header's
        /// vbvFormat mask says whether a field is present, and present fields follow in the fixed
        /// order below. The same mask applies to every type-8 record in the file.
        /// </summary>
        private DravivioVehicleData DecodeVehicleType8()
        {
            DravivioVehicleData retval = new DravivioVehicleData();
            List<double?> weights = new List<double?>();         // In kg
            List<double?> separations = new List<double?>();     // In m

            uint format = ((VbvHeader)m_header).loggingParams.vbvFormat;

            // Recover vehicle number
            if ((format & 0x00000001) == 0x00000001)
            {
                retval.vehicleNumber = ReadBinaryUshort() + 1;
            }

            // Arrival time
            double arrivalTime = 0;
            if ((format & 0x00000002) == 0x00000002)
            {
                byte[] arrivalTimeBytes = ReadBinary(3);
                // A 24-bit little-endian count of tenths of a second; bytes 0x10, 0x27, 0x00 give
                // 10000 / 10 = 1000.0 s after m_date.
                arrivalTime = (arrivalTimeBytes[0] | (arrivalTimeBytes[1] << 8) | (arrivalTimeBytes[2] << 16)) / 10.0;
            }

            // Recover lane
            if ((format & 0x00000004) == 0x00000004)
            {
                retval.lane = ReadBinaryByte();
            }

            // Recover direction
            if ((format & 0x00000008) == 0x00000008)
            {
                retval.direction = Convert.ToBoolean(ReadBinaryByte());
            }

            // Recover headway
            if ((format & 0x00000010) == 0x00000010)
            {
                retval.headway = ReadBinaryUshort() / 10.0;
            }

            // Recover gap
            if ((format & 0x00000020) == 0x00000020)
            {
                retval.gap = ReadBinaryUshort() / 10.0;
            }

            // Recover speed or speed error
            if ((format & 0x00000040) == 0x00000040)
            {
                retval.speed = ReadBinaryByte();
            }

            // Recover length
            if ((format & 0x00000080) == 0x00000080)
            {
                retval.length = ReadBinaryUshort() / 100.0;
            }

            // Recover nAxles
            int nAxles = 0;
            // The axle count is present when requested directly or when per-axle separations
            // (0x2000) or weights (0x4000) follow, since those loops need it.
            if (((format & 0x00000100) == 0x00000100) || ((format & 0x00002000) == 0x00002000) || ((format & 0x00004000) == 0x00004000))
            {
                nAxles = ReadBinaryByte();
            }

            // Recover class
            if ((format & 0x00000200) == 0x00000200)
            {
                retval.classScheme = m_classScheme;
                retval.vehicleClass = ReadBinaryByte();
            }

            // Recover chassis height code
            if ((format & 0x00000400) == 0x00000400)
            {
                retval.chassisHeightCode = ReadBinaryByte();
            }

            // Recover wheelbase
            if (((format & 0x00000800) == 0x00000800) || ((format & 0x00002000) == 0x00002000))
            {
                retval.wheelbase = ReadBinaryUshort() / 100.0;          // In m (/ 100)
            }

            // Recover weight or weight error
            if (((format & 0x00001000) == 0x00001000) || ((format & 0x00004000) == 0x00004000))
            {
                retval.grossWeight = ReadBinaryUshort() * m_weightFactor;
            }

            // Recover separations
            if ((format & 0x00002000) == 0x00002000)
            {
                // Here there are nAxles separation bytes, not nAxles-1, and 255 has no special
                // meaning.
                for (int i = 0; i < nAxles; i++)
                {
                    double axleSep = ReadBinaryByte();
                    separations.Add(axleSep * (retval.wheelbase / 255.0));                     // In meters
                }
            }

            // Recover weights
            if ((format & 0x00004000) == 0x00004000)
            {
                for (int i = 0; i < nAxles; i++)
                {
                    double weight = ReadBinaryByte();
                    weights.Add(weight * ((double)retval.grossWeight / 255.0));                // In kg
                }
            }

            // 0xC4 is the lane (0x04), speed (0x40) and length (0x80) bits together; occupancy is
            // computed only when all three were read.
            if ((format & 0x000000C4) == 0x000000C4)
            {                                                                                    // Speed and length exist
                retval.occupancyTime = GetOccupancy(retval.lane, (double)retval.speed, (double)retval.length);
            }

            // Redefine relative time of arrival to absolute time
            if ((format & 0x00000002) == 0x00000002)
            {
                m_arrivalTime[retval.lane] = m_date.AddMilliseconds(arrivalTime * 1000);
                retval.time = m_arrivalTime[retval.lane];
            }
            else if (retval.headway != null)
            {
                m_arrivalTime[retval.lane] = m_arrivalTime[retval.lane].AddMilliseconds((double)retval.headway * 1000);
                retval.time = m_arrivalTime[retval.lane];
            }

            retval.axleData = AxleData(weights, separations);
            return retval;
        }

        /// <summary>
        /// Decodes a type-9 vehicle: a time in hundredths of a second, a speed in tenths, and
        /// packed wheelbase, overhang and class words.
        /// </summary>
        private DravivioVehicleData DecodeVehicleType9()
        {
            DravivioVehicleData retval = new DravivioVehicleData();
            List<double?> weights = new List<double?>();      // In kg
            List<double?> separations = new List<double?>();  // In m

            //TIME_L
            byte highTime = ReadBinaryByte();
            ushort lowTime = ReadBinaryUshort();
            // A 24-bit time built from the high byte and the low word, in hundredths: a high byte
            // of 1 with a low word of 0 gives 655.36 s after m_date.
            double t = (highTime << 16 | lowTime) / 100.0;        // In seconds

            ushort lengthHwyLane = ReadBinaryUshort();
            // The low 12 bits are the speed in tenths and the top 4 the lane, so 0x2384 gives
            // speed 90.0 in lane 2.
            retval.speed = (lengthHwyLane & 0x0FFF) / 10.0;
            retval.lane = (lengthHwyLane >> 12) & 0x0F;

            m_arrivalTime[retval.lane] = m_date.AddMilliseconds(t * 1000.0);
            retval.time = m_arrivalTime[retval.lane];

            ushort nAxlesWb = ReadBinaryUshort();
            // The low 12 bits are the wheelbase in hundredths and the top 4 the axle count. The
            // wheelbase is already scaled here, so the branches below use it directly.
            double wheelbase = (nAxlesWb & 0x0FFF) / 100.0;
            ushort nAxlesOverhang = ReadBinaryUshort();

            retval.classScheme = m_classScheme;
            // The overhang is in the low 10 bits, the class in bits 10-14 and the direction in bit
            // 15.
            retval.vehicleClass = (nAxlesOverhang >> 10) & 0x01F;
            retval.overhang = ((nAxlesOverhang & 0x03FF) / 100.0);
            retval.direction = Convert.ToBoolean((nAxlesOverhang >> 15) & 0x0001);

            retval.grossWeight = ReadBinaryUshort() * m_weightFactor;
            int nAxles = (nAxlesWb >> 12) & 0x0F;

            if (nAxles > 1)
            {
                retval.wheelbase = wheelbase;
                if (retval.overhang != null && (double)retval.overhang > 0.0)
                {
                    retval.length = retval.wheelbase + retval.overhang;
                }
            }
            else
            {
                retval.length = wheelbase;
            }

            // Occupancy usec
            if (retval.length != null)
            {
                if (retval.speed != null && (double)retval.speed > 0.0)
                {
                    retval.occupancyTime = GetOccupancy(retval.lane, (double)retval.speed, (double)retval.length);
                }
            }

            for (int i = 0; i < (nAxles - 1); i++)
            {
                byte axleSep = ReadBinaryByte();
                if (axleSep == 0xFF)          // Wheelbase not available
                {
                    separations.Add(retval.wheelbase);
                }
                else
                {
                    separations.Add(axleSep * (retval.wheelbase / 255.0));                     // In meters
                }
            }

            if (retval.grossWeight != null && (double)retval.grossWeight > 0.0)
            {
                for (int i = 0; i < nAxles; i++)
                {
                    weights.Add(ReadBinaryByte() * ((double)retval.grossWeight / 255.0));
                }
            }

            retval.axleData = AxleData(weights, separations);

            // Calculate gap and headway based on previous vehicle in same lane
            DravivioVehicleData? previous = GetPreviousVehicleInLane(retval.lane);
            if (previous != null)
            {
                retval.headway = (retval.time - ((DravivioVehicleData)previous).time).TotalMilliseconds / 1000.0; // Seconds

                if (((DravivioVehicleData)previous).speed != null && (double)((DravivioVehicleData)previous).speed > 0.0)
                {
                    double? gapLengthPart = (36 * ((DravivioVehicleData)previous).length);                             // feet
                    double? gapTimePart = (10 * ((DravivioVehicleData)previous).speed);                     // ft/s

                    double? gapTime = gapLengthPart / gapTimePart;                                     // seconds
                    retval.gap = retval.headway - gapTime;                                             // seconds
                }
            }

            return retval;
        }

        /// <summary>
        /// Scans stored records from newest to oldest and returns the first one in the lane, or
        /// null. Entries that fail the cast are skipped by the empty catch.
        /// </summary>
        private DravivioVehicleData? GetPreviousVehicleInLane(int lane)
        {
            DravivioVehicleData? retval = null;

            for (int i = m_records.Count - 1; i >= 0; i--)
            {
                try
                {
                    DravivioVehicleData record = (DravivioVehicleData)m_records[i];
                    if (record.lane == lane)
                    {
                        retval = record;
                        break;
                    }
                }
                catch { }
            }

            return retval;
        }

        /// <summary>
        /// Pairs weights and separations by index into axle entries. When there is one separation
        /// fewer than weights, a null goes first so the lists line up: 3 weights and 2 separations
        /// give 3 axles, the first with no separation. Otherwise the longer list sets the count and
        /// missing values are null. For example, a zero gross weight yields entries holding only
        /// separations.
        /// </summary>
        private List<DravivioAxleData> AxleData(List<double?> weights, List<double?> separations)
        {
            List<DravivioAxleData> retval = new List<DravivioAxleData>();

            // First separation isn't included in data, add it to makethe lists the same length
            if (separations.Count == weights.Count - 1)
            {
                separations.Insert(0, null);
            }

            // Not sure how separations and weights can differ!
            for (int i = 0; i < weights.Count || i < separations.Count; i++)
            {
                double? weight = null;
                double? separation = null;
                if (i < weights.Count) weight = weights[i];
                if (i < separations.Count) separation = separations[i];

                retval.Add(new DravivioAxleData()
                {
                    separation = separation,
                    weight = weight,
                });
            }

            return retval;
        }

        /// <summary>
        /// Calculate the occupancy for a give length, and speed
        /// </summary>
        /// <param name="lane"></param>
        /// <param name="speed">Speed in mph</param>
        /// <param name="length">Vehicle length in meters</param>
        /// <returns></returns>
        private int? GetOccupancy(int lane, double speed, double length)
        {
            int? retval = null;

            // A zero or negative speed returns null rather than dividing by zero.
            if (speed > 0.0)
            {
                // Scales the speed by 5/18, then divides length*1000 by it: a speed of 90 gives
                // 25, so a length of 5.0 gives 5000 / 25 = 200. The int cast truncates any
                // fraction toward zero.
                double speedMps = speed * 5 / 18.0;      // Convert to meters per second
                retval = (int)((length * 1000.0) / (speedMps));
            }

            return retval;
        }

    }
}
