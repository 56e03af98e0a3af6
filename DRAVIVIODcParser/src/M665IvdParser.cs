/*
 * Decodes M665 per-vehicle data from the base class's binary buffer. DecodeImpl first insists that
 * the data starts with a 'U' self-describing header. DecodeHeader then fills m_alg3, the start
 * time, an end time based on the reporting interval, and the record count. DecodeRecords reads
 * that many records in the layout picked by statisticsSelection. The Read* helpers apply the
 * resolution flags in m_alg3 and turn time offsets into absolute times from m_startTime. For raw
 * export, RawPlusHeader patches a 'U' header or prepends one built from m_deviceCfg, so both forms
 * carry the same field layout.
 */
namespace DRAVIVIO.Dc.Parser
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using Comms.Marksman.Messages;
    using Interfaces;
    using Interfaces.Dc;
    using Interfaces.Dc.Internal;
    using Interfaces.Device;
    using Interfaces.Device.Marksman;



    public class M665IvdParser : DataParserBase
    {
        /// <summary>
        /// Settings decoded from the 'U' header; the record decoders take statistics selection,
        /// resolutions and class scheme from here, so DecodeHeader must fill it before any record
        /// is read.
        /// </summary>
        private M665Alg3Params m_alg3;
        /// <summary>
        /// Records still to read. DecodeHeader sets it from a single byte (0 to 255) and
        /// DecodeRecords counts it down to zero.
        /// </summary>
        private int m_numrecs;
        /// <summary>
        /// Read only by RawPlusHeader; when it is null, raw export gets no configuration-derived
        /// header or lane count.
        /// </summary>
        private IDeviceConfiguration m_deviceCfg;

        // tracks latest vehicle record for partial gets
        private DateTime m_lastVehicle;

        /// <summary>
        /// Raw binary goes through RawPlusHeader; the CSV and monitor XML bytes come from the
        /// base-class members monitorCsv and monitorXml.
        /// </summary>
        protected override byte[] ConvertToImpl(int fileFormatId)
        {
            byte[] bytes = null;
            switch (fileFormatId)
            {
                case fDravivioFileFormat.dravivioRawBinary:
                    bytes = RawPlusHeader();
                    break;
                case fDravivioFileFormat.dravivioCSV_MonitorIvdHeader_Version1:
                    bytes = monitorCsv;
                    break;
                case FILE_FORMAT_MONITOR_XML:
                    bytes = Encoding.UTF8.GetBytes(monitorXml);
                    break;
                default:
                    throw new DravivioException(eDravivioException.FormatNotSupported);
            }
            return bytes;
        }


        /// <summary>
        /// Order matters. LoadDeviceConfigItems peeks at the first byte before anything is
        /// consumed. DecodeHeader must run before DecodeRecords, because the records depend on
        /// m_alg3, m_startTime and m_numrecs.
        /// </summary>
        protected override void DecodeImpl(DeviceMsg msg)
        {
            try
            {
                LoadDeviceConfigItems();
                m_trace.Trace(fTraceLevel.data, "Configuration items ok");
                m_header = DecodeHeader();
                m_trace.Trace(fTraceLevel.data, "Header decoded ok");
                m_records = DecodeRecords();
                m_trace.Trace(fTraceLevel.data, "Body decoded ok");

                // update endtime if needed
                if (m_lastVehicle > m_endTime)
                    m_endTime = m_lastVehicle;
            }


            // catch all exceptions so we can wrap everything as a parser exception



            catch (Exception e)
            {
                // The original exception is only traced here; callers only ever receive
                // decodeFail.
                m_trace.Trace(fTraceLevel.error, e.ToString());
                // DravivioExceptions raised inside the try are wrapped too, so a missing 'U'
                // header (eNoConfigurationSet) reaches callers as decodeFail.
                throw new DravivioException(eDravivioException.decodeFail);
            }
        }

        /// <summary>
        /// Only the eDeviceIvdMonitor data type is handled by this parser.
        /// </summary>
        protected override bool isDataTypeSupported()
        {
            bool retVal = false;
            if (m_dataType == (int)eDataType.eDeviceIvdMonitor)
                retVal = true;

            return retVal;

        }

        /// <summary>
        /// When the raw data starts with 'U', the marker byte becomes 0x01 and offset 14 gets the
        /// configured lane total. Without a configuration, only a warning is traced. Otherwise,
        /// with a configuration, a header is built in the same layout and inserted in front. With
        /// neither, the data is returned unchanged. Empty raw data makes retval[0] throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        private byte[] RawPlusHeader()
        {
            byte lane = 0;
            List<byte> retval = new List<byte>();
            retval.AddRange(RawData());
            // Offset 14 is the first filler byte in the layout DecodeHeader reads: 'U',
            // statistics, resolution flags, interval, offset, slack flags, three slack bytes,
            // scheme, three length bins, lane-generation byte. The built header also writes the
            // lane total at offset 14.
            if (retval[0] == 'U')
            {
                retval[0] = 0x01;
                if (m_deviceCfg != null)
                {
                    foreach (M665SiteParam site in (m_deviceCfg as IM665Configuration).deviceData.siteParams)
                    {
                        // lane is a byte, so in the default unchecked context totals above 255
                        // wrap; for example, sites with 200 and 100 lanes give 44.
                        lane += site.numberOfLanes;
                    }
                    retval[14] = lane;  //change "number of lanes" 
                }
                else
                {
                    m_trace.Trace(fTraceLevel.warning, "No configuration so data not C2 compatible");
                }
            }
            else
            {
                if (m_deviceCfg != null)
                {
                    // Clearing the write buffer first makes GetBinary return only this header and
                    // nothing left over from an earlier build.
                    ResetWriteBuffer();

                    //set up all the fields
                    AddByte(0x01);
                    AddByte((byte)(m_deviceCfg as IM665Configuration).deviceData.alg3Params.statisticsSelection);
                    // Resolution flags pack into bits 0 to 3 (time, speed, length, gap/headway),
                    // mirroring the masks in DecodeHeader. If time and length convert to 1 and the
                    // rest to 0, the byte is 0x05.
                    byte tmp = 0x00;
                    tmp = System.Convert.ToByte((m_deviceCfg as IM665Configuration).deviceData.alg3Params.timeResolution);
                    tmp = (byte)(tmp | (Convert.ToByte((m_deviceCfg as IM665Configuration).deviceData.alg3Params.speedResolution) << 1));
                    tmp = (byte)(tmp | (Convert.ToByte((m_deviceCfg as IM665Configuration).deviceData.alg3Params.lengthResolution) << 2));
                    tmp = (byte)(tmp | (Convert.ToByte((m_deviceCfg as IM665Configuration).deviceData.alg3Params.gapHeadwayResolution) << 3));
                    AddByte(tmp);
                    AddByte(System.Convert.ToByte((m_deviceCfg as IM665Configuration).deviceData.alg3Params.reportingInterval));
                    AddByte(System.Convert.ToByte((m_deviceCfg as IM665Configuration).deviceData.alg3Params.reportingOffset));
                    // Bit 0 is omitZeroData and bit 1 is useSlackPeriod, matching the 0x01 and
                    // 0x02 masks used when decoding.
                    tmp = 0x00;
                    tmp = (byte)(Convert.ToByte((m_deviceCfg as IM665Configuration).deviceData.alg3Params.omitZeroData));
                    tmp = (byte)(tmp | (Convert.ToByte((m_deviceCfg as IM665Configuration).deviceData.alg3Params.useSlackPeriod) << 1));
                    AddByte(tmp);
                    AddByte((byte)(m_deviceCfg as IM665Configuration).deviceData.alg3Params.slackPeriod.startHour);
                    AddByte((byte)(m_deviceCfg as IM665Configuration).deviceData.alg3Params.slackPeriod.endHour);
                    AddByte(System.Convert.ToByte((m_deviceCfg as IM665Configuration).deviceData.alg3Params.slackPeriod.interval));
                    // Codes 1 to 8 are the same table DecodeHeader uses. Any other scheme, SchemeM
                    // included, writes 0, which DecodeHeader reads back as SchemeM.
                    switch ((m_deviceCfg as IM665Configuration).deviceData.alg3Params.classScheme)
                    {
                        case eClassSchemeType.A11:
                            AddByte(0x01);
                            break;
                        case eClassSchemeType.A17:
                            AddByte(0x02);
                            break;
                        case eClassSchemeType.FHWA:
                            AddByte(0x03);
                            break;
                        case eClassSchemeType.UKLite:
                            AddByte(0x04);
                            break;
                        case eClassSchemeType.ASFA:
                            AddByte(0x05);
                            break;
                        case eClassSchemeType.FHWASimple:
                            AddByte(0x06);
                            break;
                        case eClassSchemeType.BillerSimple:
                            AddByte(0x07);
                            break;
                        case eClassSchemeType.fhwa13:
                            AddByte(0x08);
                            break;

                        default:
                            AddByte(0x00);
                            break;
                    }
                    // lengthBins needs at least three entries. Convert.ToByte throws
                    // OverflowException for any bin above 255.
                    AddByte(System.Convert.ToByte((m_deviceCfg as IM665Configuration).deviceData.alg3Params.lengthBins[0]));
                    AddByte(System.Convert.ToByte((m_deviceCfg as IM665Configuration).deviceData.alg3Params.lengthBins[1]));
                    AddByte(System.Convert.ToByte((m_deviceCfg as IM665Configuration).deviceData.alg3Params.lengthBins[2]));
                    tmp = 0x00;
                    // Lane generation goes in the low bits and the reverse-direction setting is
                    // shifted to bit 4. DecodeHeader reads back only bit 0 and bits 4 to 5.
                    tmp = (byte)((m_deviceCfg as IM665Configuration).deviceData.alg3Params.laneGeneration);
                    tmp = (byte)(tmp | (Convert.ToByte((m_deviceCfg as IM665Configuration).deviceData.alg3Params.reverseDirectionVehicles) << 4));
                    AddByte(tmp);
                    foreach (M665SiteParam site in (m_deviceCfg as IM665Configuration).deviceData.siteParams)
                    {
                        lane += site.numberOfLanes;
                    }
                    AddByte(lane);
                    //fill in the 0's
                    byte[] zeroes = new byte[3];
                    // After the three zero bytes come the comms Id as a ushort and the location,
                    // with a length argument of 30. If those take 2 and 30 bytes, the header
                    // totals 50 bytes, the same count DecodeHeader consumes (14 field bytes plus
                    // 36 filler).
                    AddBytes(zeroes);
                    //add device id and location from configuration
                    AddUshort((m_deviceCfg as IM665Configuration).commsParams.Id, true);
                    AddString((m_deviceCfg as IM665Configuration).commsParams.Location, 30);
                    //copy to our raw buffer retval
                    retval.InsertRange(0, GetBinary());
                }
            }
            return retval.ToArray();
        }

        /// <summary>
        /// The 'U' block is optional here; without it, m_alg3 keeps whatever it already held.
        /// DecodeImpl never reaches that case, because LoadDeviceConfigItems rejects data without
        /// 'U'. The date, time and record count that follow are read either way.
        /// </summary>
        private DravivioVehicleHeader DecodeHeader()
        {
            DravivioVehicleHeader header = new DravivioVehicleHeader();
            // self-describing data
            if (PeekByte() == 'U')
            {
                m_trace.Trace(fTraceLevel.logic, "IVD has header");
                // Consumes the 'U' marker already checked by PeekByte.
                ReadBinaryByte();
                m_alg3.statisticsSelection = (e665Statistics)ReadBinaryByte();
                byte tmpbyte = ReadBinaryByte();
                m_alg3.timeResolution = (eResolutionType)((tmpbyte & 0x01));
                m_alg3.speedResolution = (eResolutionType)((tmpbyte & 0x02) >> 1);
                m_alg3.lengthResolution = (eResolutionType)((tmpbyte & 0x04) >> 2);
                m_alg3.gapHeadwayResolution = (eResolutionType)((tmpbyte & 0x08) >> 3);
                m_alg3.reportingInterval = ReadBinaryByte();
                m_alg3.reportingOffset = ReadBinaryByte();
                tmpbyte = ReadBinaryByte();
                m_alg3.omitZeroData = System.Convert.ToBoolean(tmpbyte & 0x01);
                m_alg3.useSlackPeriod = System.Convert.ToBoolean((tmpbyte & 0x02) >> 1);
                m_alg3.slackPeriod.startHour = ReadBinaryByte();
                m_alg3.slackPeriod.endHour = ReadBinaryByte();
                m_alg3.slackPeriod.interval = ReadBinaryByte();
                // Scheme codes 0 to 8 map to schemes; any other code leaves classScheme as it was.
                switch (ReadBinaryByte())
                {
                    case 0:
                        m_alg3.classScheme = eClassSchemeType.SchemeM;
                        break;
                    case 1:
                        m_alg3.classScheme = eClassSchemeType.A11;
                        break;
                    case 2:
                        m_alg3.classScheme = eClassSchemeType.A17;
                        break;
                    case 3:
                        m_alg3.classScheme = eClassSchemeType.FHWA;
                        break;
                    case 4:
                        m_alg3.classScheme = eClassSchemeType.UKLite;
                        break;
                    case 5:
                        m_alg3.classScheme = eClassSchemeType.ASFA;
                        break;
                    case 6:
                        m_alg3.classScheme = eClassSchemeType.FHWASimple;
                        break;
                    case 7:
                        m_alg3.classScheme = eClassSchemeType.BillerSimple;
                        break;
                    case 8:
                        m_alg3.classScheme = eClassSchemeType.fhwa13;
                        break;
                }
                // A fresh list holds the three length-bin bytes in order.
                m_alg3.lengthBins = new List<ushort>();
                m_alg3.lengthBins.Add(ReadBinaryByte());
                m_alg3.lengthBins.Add(ReadBinaryByte());
                m_alg3.lengthBins.Add(ReadBinaryByte());
                tmpbyte = ReadBinaryByte();
                m_alg3.laneGeneration = (byte)(tmpbyte & 0x01);
                // Bits 4 to 5 hold the reverse-direction setting; bits 1 to 3 and 6 to 7 are
                // ignored.
                m_alg3.reverseDirectionVehicles = (e665ReverseDirectionVehicles)((tmpbyte & 0x30) >> 4);
                ReadBinary(36); //filler
            }
            // now get the date
            int day = ReadBinaryByte();
            int month = ReadBinaryByte();
            int year = 2000 + ReadBinaryByte(); // should be adequate until 2100 at least
            // and the time
            int hours = ReadBinaryByte();
            int minutes = ReadBinaryByte();
            // Seconds are always zero. An impossible day or month, such as day 0, makes the
            // DateTime constructor throw, and DecodeImpl turns that into decodeFail.
            m_startTime = new DateTime(year, month, day, hours, minutes, 0);
            // The reporting interval is in minutes here; for example, a start of 10:00 with
            // interval 15 gives an end of 10:15.
            m_endTime = m_startTime.AddMinutes(m_alg3.reportingInterval);
            // and the number of records to extract
            m_numrecs = ReadBinaryByte();
            header.alg3 = m_alg3;
            return header;
        }


        /// <summary>
        /// Each pass decodes one record in the layout chosen by statisticsSelection. If the
        /// selection matches none of the four cases, no bytes are read and the same initial vehicle
        /// object is added once per count.
        /// </summary>
        private List<object> DecodeRecords()
        {
            List<object> records = new List<object>();
            DravivioVehicleData vehicle = NewVehicleData();

             m_lastVehicle = m_endTime; // should the body have nothing but set the end time as the data end time!!!

            while (m_numrecs > 0)
            {
                switch (m_alg3.statisticsSelection)
                {
                    case e665Statistics.TLDSC:
                        vehicle = DecodeTLDSC();
                        break;
                    case e665Statistics.TLDSL:
                        vehicle = DecodeTLDSL();
                        break;
                    case e665Statistics.TLDSLCC:
                        vehicle = DecodeTLDSLCC();
                        break;
                    case e665Statistics.TLDSLGCC:
                        vehicle = DecodeTLDSLGCC();
                        break;
                }
                records.Add(vehicle);
                m_numrecs--;
                // This keeps the time of the last record read, not the latest one. DecodeImpl then
                // moves m_endTime out to it if it is later. For example, a 10:00 start, a
                // 15-minute interval and a final offset of 1000 s at 1 s resolution give an end of
                // 10:16:40.
                m_lastVehicle = vehicle.time;
            }
            return records;
        }

        /// <summary>
        /// The two-byte offset counts from m_startTime, in whole seconds at normal resolution and
        /// tenths otherwise. An offset of 125 gives 125 s or 12.5 s; the largest offset, 65535,
        /// reaches about 18.2 hours or 6553.5 s.
        /// </summary>
        private DateTime ReadTime()
        {
            DateTime mytime = new DateTime();
            ushort offset = ReadBinaryUshort(true);
            if (m_alg3.timeResolution == eResolutionType.normal)
            {
                //1 second resolution
                mytime = m_startTime.AddSeconds(offset);
            }
            else
            {
                // 0.1 second resolution
                mytime = m_startTime.AddMilliseconds(offset * 100);
            }
            return mytime;
        }

        /// <summary>
        /// Normal reads one byte of whole kph (0 to 255); otherwise a ushort of tenths is read, so
        /// 653 becomes 65.3.
        /// </summary>
        private double ReadSpeed()
        {
            double speed = 0;
            // The resolution enum is shared; normal here stands for the coarse 1 kph setting.
            if (m_alg3.speedResolution == eResolutionType.normal)
            {
                //1kph resolution
                speed = ReadBinaryByte();
            }
            else
            {
                //0.1 kph resolution
                speed = ReadBinaryUshort(true) / 10.0;
            }
            return speed;
        }

        /// <summary>
        /// Normal reads one byte in tenths, so 47 gives 4.7; otherwise a ushort in hundredths is
        /// read, so 1234 gives 12.34.
        /// </summary>
        private double ReadLength()
        {
            double length = 0;
            if (m_alg3.lengthResolution == eResolutionType.normal)
            {
                //10cm resolution
                length = ReadBinaryByte() / 10.0;
            }
            else
            {
                //1cm resolution
                length = ReadBinaryUshort(true) / 100.0;
            }
            return length;
        }

        /// <summary>
        /// Class and Chassis split one byte: the low nibble is the class and the high nibble the
        /// chassis height code. For example, 0x3A gives class 10 and chassis 3.
        /// </summary>
        private int Class(byte data)
        {
            return (data & 0x0F);
        }

        private int Chassis(byte data)
        {
            // The code is in the high nibble.
            return ((data & 0xF0) >> 4);
        }

        /// <summary>
        /// The lane byte packs lane in bits 0 to 3, sub-site in bits 4 to 6 and direction in bit 7.
        /// For example, 0xA3 gives lane 3, site 2 and direction true.
        /// </summary>
        private int Lane(byte data)
        {
            return (data & 0x0F);
        }

        private int Site(byte data)
        {
            return ((data & 0x70) >> 4);
        }

        private bool Direction(byte data)
        {
            return Convert.ToBoolean(data & 0x80);
        }

        /// <summary>
        /// Only the TLDSLGCC layout reads this. Normal is one byte of whole units; otherwise a
        /// ushort of tenths is read, so 25 gives 2.5.
        /// </summary>
        private double ReadGapOrHeadway()
        {
            double headway = 0;
            if (m_alg3.gapHeadwayResolution == eResolutionType.normal)
            {
                headway = ReadBinaryByte();
            }
            else
            {
                headway = ReadBinaryUshort(true) / 10.0;
            }
            return headway;
        }

        /// <summary>
        /// Layout: time offset, lane byte, speed, class byte. Only the low nibble of the class byte
        /// is used, so no chassis code is set.
        /// </summary>
        private DravivioVehicleData DecodeTLDSC()
        {
            byte tmpbyte;
            DravivioVehicleData vehicle = NewVehicleData();
            vehicle.time = ReadTime();
            tmpbyte = ReadBinaryByte();
            vehicle.lane = Lane(tmpbyte);
            vehicle.subSite = Site(tmpbyte);
            vehicle.direction = Direction(tmpbyte);
            vehicle.speed = ReadSpeed();
            tmpbyte = ReadBinaryByte();
            vehicle.vehicleClass = Class(tmpbyte);
            vehicle.classScheme = m_alg3.classScheme;
            return vehicle;
        }

        /// <summary>
        /// Layout: time offset, lane byte, speed, length. There is no class byte, so class and
        /// scheme keep whatever NewVehicleData gave them.
        /// </summary>
        private DravivioVehicleData DecodeTLDSL()
        {
            byte tmpbyte;
            DravivioVehicleData vehicle = NewVehicleData();
            vehicle.time = ReadTime();
            tmpbyte = ReadBinaryByte();
            vehicle.lane = Lane(tmpbyte);
            vehicle.subSite = Site(tmpbyte);
            vehicle.direction = Direction(tmpbyte);
            vehicle.speed = ReadSpeed();
            vehicle.length = ReadLength();
            return vehicle;
        }

        /// <summary>
        /// Like TLDSL with a trailing class byte that also supplies the chassis height code.
        /// </summary>
        private DravivioVehicleData DecodeTLDSLCC()
        {
            byte tmpbyte;
            DravivioVehicleData vehicle = NewVehicleData();
            vehicle.time = ReadTime();
            tmpbyte = ReadBinaryByte();
            vehicle.lane = Lane(tmpbyte);
            vehicle.subSite = Site(tmpbyte);
            vehicle.direction = Direction(tmpbyte);
            vehicle.speed = ReadSpeed();
            vehicle.length = ReadLength();
            tmpbyte = ReadBinaryByte();
            vehicle.vehicleClass = Class(tmpbyte);
            vehicle.classScheme = m_alg3.classScheme;
            vehicle.chassisHeightCode = Chassis(tmpbyte);
            return vehicle;
        }

        /// <summary>
        /// The widest layout: the gap or headway value sits between length and the class byte.
        /// </summary>
        private DravivioVehicleData DecodeTLDSLGCC()
        {
            byte tmpbyte;
            DravivioVehicleData vehicle = NewVehicleData();
            vehicle.time = ReadTime();
            tmpbyte = ReadBinaryByte();
            vehicle.lane = Lane(tmpbyte);
            vehicle.subSite = Site(tmpbyte);
            vehicle.direction = Direction(tmpbyte);
            vehicle.speed = ReadSpeed();
            vehicle.length = ReadLength();
            vehicle.gap = ReadGapOrHeadway();
            tmpbyte = ReadBinaryByte();
            vehicle.vehicleClass = Class(tmpbyte);
            vehicle.classScheme = m_alg3.classScheme;
            vehicle.chassisHeightCode = Chassis(tmpbyte);
            return vehicle;
        }


        /// <summary>
        /// Only peeks at the first byte without consuming it. It throws unless the data starts with
        /// 'U', and with 'U' it just traces a warning and loads nothing.
        /// </summary>
        private void LoadDeviceConfigItems()
        {
            if (PeekByteAtOffset(0) != 'U')
            {
                throw new DravivioException(eDravivioException.eNoConfigurationSet);  // cant decode without the U header when there is no config
            }
            else
            {
                m_trace.Trace(fTraceLevel.warning, "Device configuration XML not available");
            }
        }
    }
}
