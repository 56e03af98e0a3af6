using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using DRAVIVIO.Dc.Constants.Database;
using DRAVIVIO.Dc.Parser;
using DRAVIVIO.Interfaces.Dc;
using DRAVIVIO.Interfaces.Dc.Internal;
using DRAVIVIO.Interfaces.Device.IxlaNo;
using DRAVIVIO.Interfaces.Device.Marksman;
using Newtonsoft.Json.Linq;
using Xunit;

namespace DRAVIVIO.Tests
{
    // Jobs L4, L5, L6 (less the IVD with its configuration XML), L8 and L9: the 003 parsers through
    // IDcParser, on data built from each parser's own layout; then the mended slips.
    public class ParserTests
    {
        private static IDcParser Parse(IDcParser parser, int dataTypeId, object data, object dataConfig = null)
        {
            parser.Initialise(new DeviceMsg { dataTypeId = dataTypeId, userDefinedId = "S1", data = data, dataConfig = dataConfig });
            return parser;
        }

        private static string Text(IDcParser parser, int fileFormatId)
        {
            return Encoding.UTF8.GetString(parser.ConvertTo(fileFormatId));
        }

        private static void Put(byte[] data, int offset, int value)
        {
            BitConverter.GetBytes((ushort)value).CopyTo(data, offset);
        }

        // An M660 VBV file: markers at 0 and 128; the site block at 131 (start 1 May 2024 08:00,
        // end 09:00, software 2.3); binning at 381 (class scheme at +20), logging at 411, misc at
        // 421 (record count, records at 600, first record date), bus, weight and loop blocks.
        private static byte[] M660Vbv(int records, params byte[] recordBytes)
        {
            byte[] f = new byte[600];
            f[0] = 0x47;
            f[128] = 0x56;
            Put(f, 131, 250);
            int[] times = { 1, 5, 2024, 8, 0, 0, 0, 1, 5, 2024, 9, 0, 0 };
            for (int i = 0; i < times.Length; i++)
                Put(f, 199 + 2 * i, times[i]);
            Encoding.ASCII.GetBytes("2.3").CopyTo(f, 369);
            Put(f, 381, 30);
            f[401] = (byte)eClassSchemeType.fhwa13;
            Put(f, 411, 10);
            Put(f, 421, 70);
            Put(f, 425, records);
            Put(f, 437, 600);
            Put(f, 482, 1);
            Put(f, 484, 4);
            Put(f, 486, 2024);
            Put(f, 493, 2);
            Put(f, 495, 2);
            Put(f, 497, 74);
            return f.Concat(recordBytes).ToArray();
        }

        // An M665 IVD block: the 'U' header (statistics, coarse resolutions, 15 minute interval,
        // scheme code 3), 1 May 2024 08:00, the record count, then the records.
        private static byte[] M665Ivd(e665Statistics statistics, int records, params byte[] recordBytes)
        {
            byte[] header = new byte[50];
            header[0] = (byte)'U';
            header[1] = (byte)statistics;
            header[3] = 15;
            header[9] = 3;
            return header.Concat(new byte[] { 1, 5, 24, 8, 0, (byte)records }).Concat(recordBytes).ToArray();
        }

        [Fact]
        public void M660DataConverts()
        {
            // Type 9: chassis code 2; 08:30:00 in hundredths; lane 1 at 90.0 km/h; 2 axles with a
            // 3.00 m wheelbase; class 5 with a 1.00 m overhang; no gross weight; one separation
            // (255: the whole wheelbase).
            byte[] vbv = M660Vbv(1, 0x49, 0x2E, 0x20, 0xB1, 0x84, 0x13, 0x2C, 0x21, 0x64, 0x14, 0, 0, 255);
            IDcParser parser = Parse(new M660VbvParser(), DataType.iM660Vbv, vbv);
            Assert.Equal(new DateTime(2024, 5, 1, 8, 0, 0), parser.startTime);
            Assert.Equal(new DateTime(2024, 5, 1, 9, 0, 0), parser.endTime);
            Assert.Contains("\r\n20240501,083000.000,1,90,4,,,0,5,2,160,3,,3\r\n", Text(parser, FileFormat.iCsv));
            string xml = Text(parser, FileFormat.iDRAVIVIOMonitor);
            Assert.Contains("<time>2024-05-01T08:30:00.000Z</time><lane>1</lane><subSite>1</subSite><speed>90</speed><length>4</length>", xml);
            Assert.Contains("<class scheme=\"fhwa13\">5</class><chassisHeightCode>2</chassisHeightCode><wheelbase>3</wheelbase>", xml);

            byte[] bin = new byte[230];
            bin[0] = (byte)'G';
            bin[128] = (byte)'m';
            int[] times = { 1, 5, 2024, 8, 0, 0, 0, 2, 5, 2024, 9, 30, 15 };
            for (int i = 0; i < times.Length; i++)
                Put(bin, 199 + 2 * i, times[i]);
            parser = Parse(new M660BinParser(), DataType.iM660Bin, bin);
            Assert.Equal(new DateTime(2024, 5, 1, 8, 0, 0), parser.startTime);
            Assert.Equal(new DateTime(2024, 5, 2, 9, 30, 15), parser.endTime);
            Assert.Equal(bin, parser.ConvertTo(FileFormat.iRaw));

            parser = Parse(new M660StatusParser(), DataType.iM660Status, new M660StatusData { serialNumber = 4321 });
            Assert.Contains("<serialNumber>4321</serialNumber>", Text(parser, FileFormat.iXml));
        }

        [Fact]
        public void M665DataConverts()
        {
            IDcParser parser = Parse(new M665IdParser(), DataType.iM665Id, new M665IdData { id = 7, location = "North" });
            Assert.Contains("<location>North</location>", Text(parser, FileFormat.iXml));

            var status = new M665StatusData { mainsFailed = true, loopStatus = new List<bool> { true, false } };
            parser = Parse(new M665StatusParser(), DataType.iM665Status, status);
            Assert.Contains("<mains>true</mains><battery>false</battery><charger>false</charger><loop>1,0</loop>", Text(parser, FileFormat.iDRAVIVIOMonitor));

            // TLDSL records: seconds from the start (big-endian), lane byte (lane, sub-site,
            // direction), speed, length in tenths of a metre.
            byte[] ivd = M665Ivd(e665Statistics.TLDSL, 2, 0, 65, 0x12, 80, 45, 0, 120, 0x81, 100, 120);
            parser = Parse(new M665IvdParser(), DataType.iM665Ivd, ivd);
            Assert.Equal(new DateTime(2024, 5, 1, 8, 15, 0), parser.endTime);
            string csv = Text(parser, FileFormat.iCsv);
            Assert.StartsWith("Date,Time,Lane,Speed,Length,Headway,Gap,Direction,Class,", csv);
            Assert.EndsWith("\r\n20240501,080105.000,2,80,4.5,,,0,,,,\r\n20240501,080200.000,1,100,12,,,1,,,,\r\n", csv);

            // Tenths of a second over an hourly interval: 33000 is 55 minutes, not a time before the start.
            ivd = M665Ivd(e665Statistics.TLDSL, 1, 0x80, 0xE8, 0x01, 80, 45);
            ivd[2] = 1;
            ivd[3] = 60;
            Assert.Equal(new DateTime(2024, 5, 1, 8, 55, 0), ((DravivioVehicleData)Parse(new M665IvdParser(), DataType.iM665Ivd, ivd).records.Single()).time);
        }

        [Fact]
        public void M680AlertIdAndStatusConvert()
        {
            byte[] alert = { 0xE8, 0x07, 5, 1, 8, 30, 15, 0x81, 3, 9, 1 };
            IDcParser parser = Parse(new M680AlertParser(), DataType.iM680Alert, alert);
            Assert.Contains("<alert version=\"1.0\"><time>2024-05-01T08:30:15.000Z</time><lane>3</lane><type>hiocc</type><state>1</state></alert>",
                Text(parser, FileFormat.iDRAVIVIOMonitor));

            parser = Parse(new M680IdParser(), DataType.iM680Id, new M680IdData { location = "East", lanes = 4 });
            Assert.Contains("<location>East</location>", Text(parser, FileFormat.iXml));

            var status = new M680StatusData { powerMains = true, powerCharger = true, loopStatus = new List<bool> { true, true, false } };
            parser = Parse(new M680StatusParser(), DataType.iM680Status, status);
            string xml = Text(parser, FileFormat.iDRAVIVIOMonitor);
            Assert.Contains("<outstation>S1</outstation>", xml);
            Assert.Contains("<connection>true</connection><mains>true</mains><battery>false</battery><charger>true</charger><loop>1,1,0</loop>", xml);
        }

        [Fact]
        public void ConfigurationPassesThroughAndWrappedStatusUnwraps()
        {
            string cfg = "<M680Configuration><site>A1</site></M680Configuration>";
            IDcParser parser = Parse(new MConfigParser(), DataType.iM680Config, cfg);
            Assert.Equal(cfg, Text(parser, FileFormat.iXml));

            var inner = new DeviceMsg { dataTypeId = DataType.iM665Status, data = new M665StatusData { batteryLow = true, loopStatus = new List<bool> { false } } };
            parser = Parse(new DcInternalParser(), DataType.iDravivioDcInternal, inner);
            Assert.Equal(DataType.iM665Status, parser.dataType);
            string xml = Text(parser, FileFormat.iDRAVIVIOMonitor);
            Assert.Contains("<outstation>S1</outstation>", xml);
            Assert.Contains("<battery>true</battery><charger>false</charger><loop>0</loop>", xml);
        }

        // Also catches mended slips: the time was built hour:second:minute, the gap (5000 cm at
        // 50 km/h) came out as 2777.78 instead of 3.6 s, and 16-bit axle spacings read one too few.
        [Fact]
        public void IxlaNoVbvGivesInsightJson()
        {
            var ms = new MemoryStream();
            var w = new BinaryWriter(ms);
            w.Write(0u);
            w.Write(1234u);
            w.Write(500u);
            w.Write((ushort)0);
            w.Write((ushort)13);
            w.Write(new byte[] { 1, 5, 24, 8, 0, 0, 1, 5, 24, 9, 0, 0 });
            // Class 1, lane 0 (shown as 1), 7 s, 42 min, speed 50, length 40 x 10, gap 100 x 50
            w.Write(new byte[] { 1, 0, 7, 42, 50, 40, 100 });
            // Class 1 in lane 1 (shown as 2), 8 s, 42 min, one 16-bit axle spacing of 300
            w.Write(new byte[] { 1, 1, 8, 42, 0x2C, 0x01 });
            var config = new IxlanoConfigData
            {
                StoreCodes = new List<eStoreCode> { eStoreCode.speed | eStoreCode.length | eStoreCode.gap_length, eStoreCode.space | eStoreCode.axle_space_resolution },
                ClassAxles = new List<ushort> { 0, 2 },
                ClassNames = new List<string> { "", "Car" }
            };
            IDcParser parser = Parse(new IxlaNoVbvParser(), DataType.iIxlaNoVbv, ms.ToArray(), config);
            Assert.Equal(2, parser.records.Count);
            Assert.Equal(2, ((DravivioVehicleData)parser.records[0]).axles);
            Assert.Equal(300, ((DravivioVehicleData)parser.records[1]).wheelbase);

            string text = Text(parser, FileFormat.iDRAVIVIOInsightJson);
            Assert.Contains("\"timestamp\":\"2024-05-01T08:42:07.000Z\"", text);
            JObject json = JObject.Parse(text);
            Assert.Equal("1234", (string)json["external_id"]);
            Assert.Equal(new[] { 500, 501 }, json["vehicles"].Select(v => (int)v["vehicleId"]));
            JToken vehicle = json["vehicles"].First();
            Assert.Equal(1, (int)vehicle["class"]);
            Assert.Equal(1, (int)vehicle["lane"]);
            Assert.Equal(50.0, (double)vehicle["speed"]);
            Assert.Equal(400.0, (double)vehicle["length"]);
            Assert.Equal(3.6, (double)vehicle["gap"]);
        }

        [Fact]
        public void M660Type9ReadsItsAxleWeights()
        {
            // Gross weight 1000 lb-units with axle shares 102/255 and 153/255, then a second
            // vehicle (lane 2, 50.0 km/h) that is only read right if the weights were.
            byte[] vbv = M660Vbv(2,
                0x09, 0x2E, 0x20, 0xB1, 0x84, 0x13, 0x2C, 0x21, 0x64, 0x14, 0xE8, 0x03, 255, 102, 153,
                0x09, 0x2E, 0x20, 0xB1, 0xF4, 0x21, 0x00, 0x10, 0x00, 0x04, 0, 0);
            List<object> records = Parse(new M660VbvParser(), DataType.iM660Vbv, vbv).records;
            Assert.Equal(2, records.Count);
            var first = (DravivioVehicleData)records[0];
            Assert.Equal(new double?[] { 1000 * 4.5359237 * 102 / 255, 1000 * 4.5359237 * 153 / 255 },
                first.axleData.Select(a => a.weight), new RoundedComparer());
            var second = (DravivioVehicleData)records[1];
            Assert.Equal(2, second.lane);
            Assert.Equal(50.0, second.speed);
        }

        [Fact]
        public void M660OverhangsAreWholeAndAPatchedEndTimeIsTheLastVehicles()
        {
            // Types 4, 6, 7 and 9 in lane 1 at 08:30, each with 2 axles, a 3.00 m wheelbase and a
            // 3.56 m overhang (field bit 8 set), then a date record; the end date is invalid.
            byte[] vbv = M660Vbv(5,
                0x04, 0x02, 0, 0, 0, 0x01, 0, 0x50, 0xAB, 90, 0, 0, 0x85, 0x2C, 0xC4, 0x12, 255,
                0x06, 0x12, 0x50, 0xAB, 90, 0, 0, 0x85, 0x2C, 0xC4, 0x12, 255,
                0x07, 0x12, 90, 0, 0, 0x85, 0x2C, 0x0A, 0xC0, 0x12, 255,
                0x09, 0x2E, 0x20, 0xB1, 0x84, 0x13, 0x2C, 0x21, 0x64, 0x15, 0, 0, 255,
                0x05, 0xE8, 0x07, 5, 1);
            Put(vbv, 215, 13);
            IDcParser parser = Parse(new M660VbvParser(), DataType.iM660Vbv, vbv);
            Assert.Equal(new double?[] { 6.56, 6.56, 6.56, 6.56 }, parser.records.Select(r => ((DravivioVehicleData)r).length), new RoundedComparer());
            Assert.Equal(new DateTime(2024, 5, 1, 8, 30, 0), parser.endTime);
        }

        [Fact]
        public void M665ChassisCodeIsShiftedDown()
        {
            // TLDSLCC: class byte 0x35 is chassis code 3, class 5 (the code M680IvdBase's M665
            // export writes as code << 4).
            byte[] ivd = M665Ivd(e665Statistics.TLDSLCC, 1, 0, 10, 0x01, 60, 50, 0x35);
            var vehicle = (DravivioVehicleData)Parse(new M665IvdParser(), DataType.iM665Ivd, ivd).records.Single();
            Assert.Equal(3, vehicle.chassisHeightCode);
            Assert.Equal(5, vehicle.vehicleClass);
        }

        [Fact]
        public void ParserRefusesAnotherDataType()
        {
            var e = Assert.Throws<DravivioException>(() => Parse(new M665StatusParser(), DataType.iM680Status, new M665StatusData()));
            Assert.Equal(eDravivioException.FormatNotSupported, e.code);

            var inner = new DeviceMsg { dataTypeId = DataType.iM660Status, data = new M660StatusData() };
            e = Assert.Throws<DravivioException>(() => Parse(new DcInternalParser(), DataType.iDravivioDcInternal, inner));
            Assert.Equal(eDravivioException.FormatNotSupported, e.code);
        }

        private class RoundedComparer : IEqualityComparer<double?>
        {
            public bool Equals(double? x, double? y) { return Math.Round(x.Value, 6) == Math.Round(y.Value, 6); }
            public int GetHashCode(double? x) { return 0; }
        }
    }
}
