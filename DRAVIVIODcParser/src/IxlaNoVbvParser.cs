/*
 * Decodes binary vehicle-by-vehicle messages into a list of vehicle records. DecodeImpl checks
 * that the message carries an IxlanoConfigData, keeps it in m_configData and resets m_records.
 * DecodeRecords then marshals the 28-byte header, loads the vehicle bytes into the base reader and
 * walks them record by record. Each record's first byte selects a handler, and ordinary classes go
 * to ParseClasses. Its reads are switched on and off by the lane's store-code flags, so the config
 * must match the device's layout or later records are read out of step. ConvertToImpl returns data
 * only for the monitor format.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using DRAVIVIO.Dc.Constants.Database;
using DRAVIVIO.Interfaces.Device.IxlaNo;

namespace DRAVIVIO.Dc.Parser
{
    public class IxlaNoVbvParser : DataParserBase
    {
        /// <summary>
        /// Sequential layout gives 4+4+4+2+2+6+6 = 28 bytes, matching the 28-byte length check and
        /// Take(28) in DecodeRecords; multi-byte fields are read in the machine's native byte
        /// order.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct VehicleHeader
        {
            public UInt32 GUID;
            public UInt32 EquipmentNumber;
            public UInt32 SerialNumber;
            public UInt16 Temp;
            /// <summary>
            /// Length of the vehicle-record block that follows the header; DecodeRecords loads only
            /// this many bytes and loops until the read position reaches it.
            /// </summary>
            public UInt16 VehicleBytes;

            /// <summary>
            /// Six bytes decoded by GetDateTime; each vehicle's date and hour come from this value.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] StartTime;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] EndTime;
        }

        /// <summary>
        /// Class name reported in every trace event from this parser.
        /// </summary>
        protected string sClass = "IxlaNoVbvParser";
        /// <summary>
        /// Set by DecodeImpl for each message and read throughout ParseClasses for the per-lane
        /// store codes and the class-to-axle table.
        /// </summary>
        protected DRAVIVIO.Interfaces.Device.IxlaNo.IxlanoConfigData m_configData;

        /// <summary>
        /// converting data to given format type is not required so it is not supported.
        /// </summary>
        /// <param name="fileFormatId"></param>
        /// <returns></returns>
        /// <exception cref="DravivioException">thrown if the given format type is not supported / not monitor json</exception>
        protected override byte[] ConvertToImpl(int fileFormatId)
        {
            // Any format other than monitor falls through to the exception below; monitor returns
            // the monitorJson value as it is.
            switch (fileFormatId)
            {
                case (int)eFileFormats.monitor:
                    {
                        return monitorJson;
                    }
            }

            throw new DravivioException(eDravivioException.FormatNotSupported);
        }

        /// <summary>
        /// decodes ixlano vbv msgs that contain vehicle, loop and gps data into records as a list of objects
        /// </summary>
        /// <param name="msg"></param>
        protected override void DecodeImpl(DRAVIVIO.Interfaces.Dc.DeviceMsg msg)
        {
            var methodName = "DecodeImpl";
            // The device type is set before the config check, so it is set even when decoding
            // stops for a missing config.
            m_deviceType = DeviceType.ToString((int)eDeviceType.IxlaNoRITIS);
            // The exact-type comparison rejects a null config and also any subclass of
            // IxlanoConfigData; in both cases no records list is created.
            if (msg.dataConfig == null || msg.dataConfig.GetType() != typeof(DRAVIVIO.Interfaces.Device.IxlaNo.IxlanoConfigData))
            {
                FireTracingEvent(this, (ulong)msg.deviceId, sClass, methodName, "No config given to " + sClass +
                    " message cannot be decoded", DRAVIVIO.Interfaces.Device.eTraceDataLevel.warn);
                return;
            }
            // The config must be stored before DecodeRecords runs, because ParseClasses reads it
            // for every vehicle record.
            m_configData = (DRAVIVIO.Interfaces.Device.IxlaNo.IxlanoConfigData)msg.dataConfig;
            // A fresh list per message, so records from an earlier message are not carried over.
            m_records = new List<object>();
            DecodeRecords((byte[])msg.data, (ulong)msg.deviceId);
        }

        /// <summary>
        /// checks the message datatype is IxlaNo vbv (50)
        /// </summary>
        /// <returns></returns>
        protected override bool isDataTypeSupported()
        {
            return m_dataType == (int)eMsgDataType.ixlano_vbv_t;
        }

        /// <summary>
        /// decodes header with 
        /// guid       - id of protocol and message version currently as 0x51464001
        /// serial num - the largest serial number of vehicle events that is in vehicle message data block)
        /// start time - vehicle message datetime
        /// veh bytes  - number of bytes of vehicle records that follow header
        /// then loops thru each vehicle classification starting position
        /// </summary>
        /// <param name="data"></param>
        /// <param name="deviceId"></param>
        private void DecodeRecords(byte[] data, ulong deviceId)
        {
            var methodName = "DecodeRecords";

            // verify that data isn't too short
            if (data.Length < 28)
            {
                FireTracingEvent(this, deviceId, sClass, methodName, $"Vehicle message byte length of {data.Length} is " +
                    $"less than 28, vehicle headers cannot be decoded in {sClass}", DRAVIVIO.Interfaces.Device.eTraceDataLevel.warn);
                return;
            }

            // ByteArrayToStruct copies exactly 28 bytes here, which the length check above
            // guarantees; EquipmentNumber becomes the user-defined id.
            VehicleHeader hdr = ByteArrayToStruct<VehicleHeader>(data.Take(28).ToArray());
            // Vehicle numbers start at the header's serial number and rise by one per ordinary
            // vehicle record; GPS, AQM and class-127 records take no number.
            var serialNumber = hdr.SerialNumber;
            m_userDefinedId = hdr.EquipmentNumber.ToString();
            // Only the start time is decoded; its date and hour are combined with each record's
            // own minute and second in ParseClasses.
            var startTime = GetDateTime(hdr.StartTime);

            // A header with no vehicle bytes ends decoding with an info trace, leaving m_records
            // empty.
            if (hdr.VehicleBytes == 0)
            {
                FireTracingEvent(this, deviceId, sClass, methodName, $"Vehicle message header has 0 vehicle bytes, " +
                    $"no vehicles to parse in {sClass}", DRAVIVIO.Interfaces.Device.eTraceDataLevel.info);
                return;
            }

            // this section is for parsing vehicle records
            LoadBinary(data.Skip(28).Take(hdr.VehicleBytes).ToArray());

            // Take returns fewer bytes than VehicleBytes when the data is shorter, and none when
            // it ends at the header; the empty case stops here because the do-while reads at least
            // one byte.
            if (RawData().Length == 0)
            {
                FireTracingEvent(this, deviceId, sClass, methodName, $"Vehicle record bytes of 0, no vehicles to parse in {sClass}", DRAVIVIO.Interfaces.Device.eTraceDataLevel.info);
                return;
            }

            // start vehicle record parsing
            do
            {
                // A vehicle object is created for every record, but only the default branch fills
                // and stores it.
                var vehicleRecord = NewVehicleData(); // next vehicle dravivio object

                byte vehClass = ReadBinaryByte();
                // Example: byte 0x85 gives classIndex 5 and axleWeightFlag true; the flag later
                // makes each low-resolution axle-weight byte count 100 instead of 10.
                int classIndex = vehClass & 0x7F; // range 0 - 127. if == 0, it is a no-hit(0xfa or 0x9f) with classification bytes, if == 1 it is loop zero event
                bool axleWeightFlag = Convert.ToBoolean(vehClass & 0x80);
                // The loop runs until currentPosition reaches VehicleBytes, so each branch must
                // consume exactly its record's bytes; classes 121, 124 and 127 are read past by
                // fixed byte counts.
                switch (classIndex)
                {
                    case 121:
                        GpsClass(deviceId);
                        break;
                    case 124:
                        AqmClass(deviceId);
                        break;
                    case 127:
                        FirstRecord(deviceId);
                        break;
                    default:
                        // The post-increment assigns the current serial number, then advances it
                        // for the next vehicle.
                        vehicleRecord.vehicleNumber = (int)serialNumber++;
                        ParseClasses(ref vehicleRecord, classIndex, startTime, axleWeightFlag, deviceId);
                        m_records.Add(vehicleRecord);
                        break;
                }
            } while (currentPosition < hdr.VehicleBytes);
        }

        /// <summary>
        /// Consumes the 30 bytes of a class-121 record without decoding them and traces a warning.
        /// </summary>
        private void GpsClass(ulong deviceId)
        {
            var methodName = "GpsClass";
            ReadBinary(30);
            FireTracingEvent(this, deviceId, sClass, methodName, "Class index 121 not yet implemented", DRAVIVIO.Interfaces.Device.eTraceDataLevel.warn);
        }

        /// <summary>
        /// Consumes the 31 bytes of a class-124 record without decoding them and traces a warning.
        /// </summary>
        private void AqmClass(ulong deviceId)
        {
            var methodName = "AqmClass";
            ReadBinary(31);
            FireTracingEvent(this, deviceId, sClass, methodName, "Class index 124 not yet implemented", DRAVIVIO.Interfaces.Device.eTraceDataLevel.warn);
        }

        /// <summary>
        /// Consumes the 5 bytes of a class-127 record without decoding them and traces a warning.
        /// </summary>
        private void FirstRecord(ulong deviceId)
        {
            var methodName = "FirstRecord";
            ReadBinary(5);
            FireTracingEvent(this, deviceId, sClass, methodName, "Class index 127 not implemented", DRAVIVIO.Interfaces.Device.eTraceDataLevel.warn);
        }

        /// <summary>
        /// Reads the rest of one vehicle record after the class byte and fills vehicle; which
        /// fields exist, and their widths, depend on the lane's StoreCodes flags, so the reads must
        /// stay in this order to keep the stream aligned. On a config error it returns early with
        /// vehicle partly filled, and the caller still adds it.
        /// </summary>
        private void ParseClasses(ref DRAVIVIO.Interfaces.Dc.Internal.DravivioVehicleData vehicle, int classIndex, DateTime startTime, bool axleWeightFlag, ulong deviceId)
        {
            var methodName = "ParseClasses";
            vehicle.vehicleClass = classIndex;
            byte lanenum = ReadBinaryByte();
            // Example: lane byte 0x3A gives lane index 2 (reported as lane 3), the bit-3 flag set
            // and mSec4 = 3.
            int lane = lanenum & 0x07;
            vehicle.lane = lane + 1;

            // StoreCodes is indexed by the zero-based lane, so a config with fewer than lane+1
            // entries cannot describe this record.
            if (m_configData.StoreCodes.Count <= lane)
            {
                FireTracingEvent(this, deviceId, sClass, methodName, $"Invalid config, no store code for lane {vehicle.lane}," +
                    $" message cannot be decoded in {sClass}", DRAVIVIO.Interfaces.Device.eTraceDataLevel.error);
                return;
            }

            bool unknownCFlag = Convert.ToBoolean(lanenum & 0x08);
            int mSec4 = (lanenum & 0xf0) >> 4;

            // The extra byte is present only when both the record's flag and the lane's UNKNOWN_C
            // store code are set.
            if (unknownCFlag && m_configData.StoreCodes[lane].HasFlag(eStoreCode.UNKNOWN_C))
                ReadBinaryByte();

            byte secByte = ReadBinaryByte();
            int sec6 = secByte & 0x3F;
            bool enteringDirectionFast = Convert.ToBoolean(secByte & 0x40);
            bool leavingDirectionFast = Convert.ToBoolean(secByte & 0x80);
            byte minByte = ReadBinaryByte();
            int min6 = minByte & 0x3F;
            bool direction = Convert.ToBoolean(minByte & 0x40);
            vehicle.direction = direction;
            bool endFlag = Convert.ToBoolean(minByte & 0x80);
            // Year, month, day and hour come from the header start time; minute, second and
            // fraction digits come from this record. Example: min6 12, sec6 30, mSec4 5 give
            // hh:12:30.5 in the header's hour.
            vehicle.time = DateTime.Parse($"{startTime.Year}/{startTime.Month}/{startTime.Day} {startTime.Hour}:{min6}:{sec6}.{mSec4}");

            //identify the axle class
            switch (classIndex)
            {
                // Classes 110 to 118 map to fixed counts of 2 to 10 axles; class 120 reads its
                // count from the next byte.
                case 110:
                    vehicle.axles = 2;
                    break;
                case 111:
                    vehicle.axles = 3;
                    break;
                case 112:
                    vehicle.axles = 4;
                    break;
                case 113:
                    vehicle.axles = 5;
                    break;
                case 114:
                    vehicle.axles = 6;
                    break;
                case 115:
                    vehicle.axles = 7;
                    break;
                case 116:
                    vehicle.axles = 8;
                    break;
                case 117:
                    vehicle.axles = 9;
                    break;
                case 118:
                    vehicle.axles = 10;
                    break;
                case 120:
                    vehicle.axles = ReadBinaryByte();
                    break;
                // These classes leave axles unset, so the axle section below is skipped for them;
                // 121 and 124 never arrive here because DecodeRecords routes them to their own
                // handlers.
                case 119:
                case 121:
                case 122:
                case 123:
                case 124:
                case 125:
                case 126:
                    break;
                default:
                    // Other classes look up the axle count in ClassAxles by class index, so the
                    // table needs an entry for every class index in use.
                    if (classIndex >= m_configData.ClassAxles.Count())
                    {
                        FireTracingEvent(this, deviceId, sClass, methodName, $"Invalid config, no axle count for class {classIndex}," +
                            $" message cannot be decoded in {sClass}", DRAVIVIO.Interfaces.Device.eTraceDataLevel.error);
                        return;
                    }
                    vehicle.axles = m_configData.ClassAxles[classIndex];
                    break;
            }

            // Two-byte field read past whenever the lane has UNKNOWN_D, including speed-trap
            // records.
            if (m_configData.StoreCodes[lane].HasFlag(eStoreCode.UNKNOWN_D))
                ReadBinaryUshort(false);

            // Class 125 records carry none of the counter, totals, speed, length or gap fields.
            if (classIndex != 125) // if not a speedtrap record
            {
                if (m_configData.StoreCodes[lane].HasFlag(eStoreCode.UNKNOWN_E))
                    ReadBinaryUshort(false);
                if (m_configData.StoreCodes[lane].HasFlag(eStoreCode.UNKNOWN_F))
                    ReadBinaryByte();

                List<UInt16> totals = new List<UInt16>();
                if (m_configData.StoreCodes[lane].HasFlag(eStoreCode.TOTALS))
                {
                    for (int i = 0; i < 3; i++)
                        totals.Add(ReadBinaryUshort(false));
                }

                double lane_speed = 0;
                // Speed is one byte normally, or a two-byte value in tenths when high_resolution
                // is set; example 653 gives 65.3. A zero speed is stored as null.
                if (m_configData.StoreCodes[lane].HasFlag(eStoreCode.speed) && !m_configData.StoreCodes[lane].HasFlag(eStoreCode.high_resolution))
                {
                    lane_speed = ReadBinaryByte();
                }
                if (m_configData.StoreCodes[lane].HasFlag(eStoreCode.speed) && m_configData.StoreCodes[lane].HasFlag(eStoreCode.high_resolution))
                {
                    lane_speed = ReadBinaryUshort(false) / 10.0;
                }
                vehicle.speed = lane_speed == 0 ? null : lane_speed;

                double length = 0;
                // Length is one byte scaled by 10 (45 gives 450), or the raw two-byte value in
                // high resolution.
                if (m_configData.StoreCodes[lane].HasFlag(eStoreCode.length) && !m_configData.StoreCodes[lane].HasFlag(eStoreCode.high_resolution))
                {
                    length = ReadBinaryByte() * 10;
                }
                if (m_configData.StoreCodes[lane].HasFlag(eStoreCode.length) && m_configData.StoreCodes[lane].HasFlag(eStoreCode.high_resolution))
                {
                    length = ReadBinaryUshort(false);
                }
                vehicle.length = length == 0 ? null : length;


                double gap = 0;
                if (m_configData.StoreCodes[lane].HasFlag(eStoreCode.gap_length))
                {
                    // The gap byte is scaled by 50 and then divided by speed times 27.7778,
                    // rounded to two places; example byte 10 at speed 50 gives 500 / 1388.89 =
                    // 0.36. Without a speed the gap is stored as null.
                    gap = ReadBinaryByte() * 50;
                }
                if (lane_speed != 0 && gap != 0)
                {
                    gap = Math.Round((gap / (lane_speed * 27.7778)), 2);
                }
                vehicle.gap = gap == 0 || lane_speed == 0 ? null : gap;
            }

            // High-resolution lanes carry six more bytes (1+1+2+1+1) that are read past.
            if (m_configData.StoreCodes[lane].HasFlag(eStoreCode.high_resolution))
            {
                ReadBinaryByte();
                ReadBinaryByte();
                ReadBinaryUshort(false);
                ReadBinaryByte();
                ReadBinaryByte();
            }

            // PEAK1 and PEAK2 fields, two and three bytes, are read only for lane index 0.
            if (m_configData.StoreCodes[lane].HasFlag(eStoreCode.PEAK1) && lane == 0)
            {
                ReadBinaryByte();
                ReadBinaryByte();
            }
            if (m_configData.StoreCodes[lane].HasFlag(eStoreCode.PEAK2) && lane == 0)
            {
                ReadBinaryByte();
                ReadBinaryByte();
                ReadBinaryByte();
            }

            // Only records whose axle count is set and above one get axle data; an unset count
            // fails this test.
            if (vehicle.axles > 1)
            {
                vehicle.axleData = new List<DRAVIVIO.Interfaces.Dc.Internal.DravivioAxleData>();
                // Both arrays are sized to the axle count; spacings fill only axles minus one
                // slots, so the last axle's separation stays 0 and becomes null.
                int[] Weights = new int[vehicle.axles.GetValueOrDefault()];
                int[] Spacings = new int[vehicle.axles.GetValueOrDefault()];

                if (m_configData.StoreCodes[lane].HasFlag(eStoreCode.weight))
                {
                    // && binds tighter than ||, so weights are read for any class above 0, and for
                    // class 0 only with SEMI_FLAG.
                    if (classIndex > 0 || m_configData.StoreCodes[lane].HasFlag(eStoreCode.SEMI_FLAG) && classIndex == 0)
                    {
                        for (int i = 0; i < vehicle.axles; i++)
                        {
                            if (m_configData.StoreCodes[lane].HasFlag(eStoreCode.high_resolution))
                            {
                                Weights[i] = ReadBinaryUshort(false);
                            }
                            else
                            {
                                // Example: byte 45 becomes 4500 when the class byte's top bit was
                                // set, otherwise 450.
                                Weights[i] = ReadBinaryByte() * (axleWeightFlag ? 100 : 10);
                            }
                        }
                    }
                }

                if (m_configData.StoreCodes[lane].HasFlag(eStoreCode.space))
                {
                    // As with weights, spacings are read for any class above 0, and for class 0
                    // only with CHS_OR_CH_FLAG.
                    if (classIndex > 0 || m_configData.StoreCodes[lane].HasFlag(eStoreCode.CHS_OR_CH_FLAG) && classIndex == 0)
                    {
                        if (m_configData.StoreCodes[lane].HasFlag(eStoreCode.axle_space_resolution))
                        {
                            for (int i = 0; i < vehicle.axles - 1; i++)
                            {
                                Spacings[i] = ReadBinaryUshort(false);
                                vehicle.wheelbase = vehicle.wheelbase + Spacings[i];
                            }
                        }
                        else
                        {
                            for (int i = 0; i < vehicle.axles - 1; i++)
                            {
                                // Low-resolution spacings are bytes scaled by 5;
                                // axle_space_resolution switches to raw two-byte values.
                                Spacings[i] = ReadBinaryByte() * 5;
                                vehicle.wheelbase = vehicle.wheelbase + Spacings[i];
                            }

                        }
                    }
                }

                for (int i = 0; i < vehicle.axles; i++)
                {
                    var axle = new DRAVIVIO.Interfaces.Dc.Internal.DravivioAxleData()
                    {
                        weight = (Weights[i] == 0 ? null : (double?)Weights[i]),
                        separation = Spacings[i] == 0 ? null : (double?)Spacings[i]
                    };

                    vehicle.axleData.Add(axle);
                }

                // Sum over the nullable values ignores nulls, so zero weights and spacings add
                // nothing; these sums set the final wheelbase and gross weight.
                vehicle.wheelbase = vehicle.axleData.Sum(x => x.separation);
                vehicle.grossWeight = vehicle.axleData.Sum(x => x.weight);


                int multipleRecords = 0;
                if (m_configData.StoreCodes[lane].HasFlag(eStoreCode.NATIONAL_RECORDS))
                {
                    // Example with 8 axles and a count byte of 2: 2*2*6 = 24 bytes are skipped
                    // (axles capped at 6), then 8 bytes, or 16 in high resolution (axles capped at
                    // 10).
                    multipleRecords = ReadBinaryByte();
                    ReadBinary((uint)(2 * multipleRecords * (vehicle.axles > 6 ? 6 : (int)vehicle.axles)));
                    ReadBinary(m_configData.StoreCodes[lane].HasFlag(eStoreCode.high_resolution) ? (uint)(vehicle.axles > 10 ? 10 : (int)vehicle.axles) * 2 : (uint)(vehicle.axles > 10 ? 10 : (int)vehicle.axles));

                    if (m_configData.StoreCodes[lane].HasFlag(eStoreCode.MORE_FLAGS))
                        ReadBinaryUshort(false);

                    if (m_configData.StoreCodes[lane].HasFlag(eStoreCode.UNKNOWN_J))
                    {
                        ReadBinary((uint)(vehicle.axles > 10 ? 10 : (int)vehicle.axles));
                        ReadBinary((uint)(vehicle.axles > 10 ? 10 : (int)vehicle.axles));
                        ReadBinary(8);
                        ReadBinary(8);
                    }
                    if (m_configData.StoreCodes[lane].HasFlag(eStoreCode.PRESUMPTIVE_GVW))
                        ReadBinary(4);

                    if (m_configData.StoreCodes[lane].HasFlag(eStoreCode.PLPR))
                        ReadBinary(2);
                }
            }

            // The config block is present only when bit 0x80 of the two-byte value is set; its
            // length word counts two-byte units, so a length of 3 skips 6 bytes.
            if (m_configData.StoreCodes[lane].HasFlag(eStoreCode.POSSIBLE_DEVICE_ID))
            {
                ReadBinaryByte();
                if (Convert.ToBoolean(ReadBinaryUshort(false) & 0x80))
                {
                    ushort config_data_length = ReadBinaryUshort(false);
                    ReadBinary(config_data_length * (uint)2);
                }
            }
        }

        /// <summary>
        /// converts raw byte array of header bytes in order by value to struct type for easier manipulation
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="bytes"></param>
        /// <returns></returns>
        private T ByteArrayToStruct<T>(byte[] bytes) where T : struct
        {
            var obj = new T();
            // Exactly SizeOf(T) bytes are copied, so the input must be at least that long or
            // Marshal.Copy throws; the unmanaged buffer is freed in finally even when copying or
            // conversion fails.
            int size = Marshal.SizeOf(obj);
            IntPtr ptr = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.Copy(bytes, 0, ptr, size);
                obj = Marshal.PtrToStructure<T>(ptr);
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }
            return obj;
        }

        /// <summary>
        /// using byte array of [day, month, year - 2000, hour, minute, second] in vehicle header to return the datetime
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private DateTime GetDateTime(byte[] data)
        {
            // The DateTime constructor throws for out-of-range bytes, such as a month of 0, and
            // that exception leaves DecodeRecords before any record is parsed.
            return new DateTime(data[2] + 2000, data[1], data[0], data[3], data[4], data[5]);
        }
    }
}
