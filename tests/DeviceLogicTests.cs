/*
 * Drives the Marksman device parsers end to end. Each test builds raw device bytes or text, passes
 * them through Initialise and then ConvertTo on an IDcParser, and compares the XML, CSV or binary
 * result with the exact expected output. Shared helpers build the M680 record definition, its
 * packed vehicle records and B-IVD blocks. Another helper pulls vehicle elements out of monitor
 * XML so whole documents need not be compared. A parser keeps what Initialise gave it, so later
 * ConvertTo calls on the same instance reuse it, and endTime is read once conversion has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using DRAVIVIO.Dc.Constants.Database;
using DRAVIVIO.Dc.Parser;
using DRAVIVIO.Device.Marksman;
using DRAVIVIO.Interfaces.Dc;
using DRAVIVIO.Interfaces.Device.Marksman;
using Xunit;

namespace DRAVIVIO.Tests
{
    // Jobs L6 (M680 IVD with its configuration XML, B-IVD) and L7 (M110 data), through IDcParser.
    public class DeviceLogicTests
    {
        /// <summary>
        /// Initialise must come before ConvertTo. userDefinedId is always S1, and config stays null
        /// unless a test supplies configuration XML, which reaches the parser as dataConfig.
        /// </summary>
        private static byte[] Convert(IDcParser parser, int dataTypeId, byte[] data, int fileFormatId, XmlDocument config = null)
        {
            parser.Initialise(new DeviceMsg { dataTypeId = dataTypeId, userDefinedId = "S1", data = data, dataConfig = config });
            return parser.ConvertTo(fileFormatId);
        }

        // The vehicle elements of a monitor XML document.
        private static string[] Vehicles(byte[] monitorXml)
        {
            // Decodes the bytes as UTF-8 and returns each vehicle element's OuterXml in document
            // order, at any depth, so tests compare vehicles without the surrounding monitor
            // document.
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(Encoding.UTF8.GetString(monitorXml));
            return doc.GetElementsByTagName("vehicle").Cast<XmlNode>().Select(n => n.OuterXml).ToArray();
        }

        private static IvdRecordDefinitionData Item(eItemCode item, eSizeCode size)
        {
            return new IvdRecordDefinitionData { itemCode = item, sizeCode = size };
        }

        // Two vehicles of a record definition: 16-bit delta time in tenths of a second, 4-bit lane,
        // 4-bit class, 8-bit speed in km/h, 8-bit length in tenths of a metre.
        private static readonly List<IvdRecordDefinitionData> s_definition = new List<IvdRecordDefinitionData>
        {
            Item(eItemCode.deltaTime, eSizeCode.sixteenBits), Item(eItemCode.lane, eSizeCode.fourBits),
            Item(eItemCode.vehicleClass, eSizeCode.fourBits), Item(eItemCode.speed, eSizeCode.eightBits),
            Item(eItemCode.length, eSizeCode.eightBits)
        };
        /// <summary>
        /// Two records in the layout above, with the 16-bit value little-endian. 125,0 is 125
        /// tenths, so 12.5 s after the block start; 0x52 packs lane 2 and class 5; then come speed
        /// 72 and length 50 tenths, which is 5 m. The second record starts with delta 0x58,2, which
        /// is 600 tenths or 60 s.
        /// </summary>
        private static readonly byte[] s_records = { 125, 0, 0x52, 72, 50, 0x58, 2, 0x31, 90, 120 };

        /// <summary>
        /// The first record from s_records on a block starting at 05:30:00: 12.5 s gives
        /// 05:30:12.500, and 50 tenths gives length 5.
        /// </summary>
        private const string sVehicle1 = "<vehicle version=\"1.3\"><time>2026-12-14T05:30:12.500Z</time><lane>2</lane><subSite>1</subSite>"
            + "<speed>72</speed><length>5</length><class scheme=\"eur6\">5</class><occupancyTime>250</occupancyTime></vehicle>";

        [Fact]
        public void M110ConfigurationAndIvdLine()
        {
            // Comment lines and lines without '=' are dropped and surrounding quotes are stripped.
            // A space in a key is encoded as _x0020_, and & and < in values are escaped, as the
            // expected XML shows.
            byte[] cfg = Convert(new M110ConfigParser(), DataType.iM110Config,
                Encoding.UTF8.GetBytes("# comment\nipaddr=\"10.0.0.1\"\ntz=UTC\nnovalue\nsite name=A & B <North>\n"), FileFormat.iXml);
            Assert.Equal("<M110Configuration><ipaddr>10.0.0.1</ipaddr><tz>UTC</tz><site_x0020_name>A &amp; B &lt;North&gt;</site_x0020_name></M110Configuration>",
                Encoding.UTF8.GetString(cfg));

            // One comma-separated vehicle line becomes a single vehicle element, and the expected
            // output has no gap element.
            string[] vehicles = Vehicles(Convert(new M110IvdParser(), DataType.iM110Ivd,
                Encoding.UTF8.GetBytes("17,2026-12-14 05:30:00,A1-23,52.5,6.6,-1"), FileFormat.iDRAVIVIOMonitor));
            Assert.Equal("<vehicle version=\"1.3\"><time>2026-12-14T05:30:00.000Z</time><lane>3</lane><speed>52.5</speed>"
                + "<length>6.6</length><class scheme=\"FHWA\">2</class></vehicle>", Assert.Single(vehicles));
        }

        [Fact]
        public void M110StatusTextGivesItsValuesAndLists()
        {
            // Key-colon lines become camel-cased elements such as serialNumber. Lines after a
            // [section] header become line elements inside an element named after the section plus
            // Status.
            string text = "version: 2.1\r\ndate: 2026-12-14 05:30:00\r\nserial number: 110042\r\nMAC address: 00:1a:2b:3c:4d:5e\r\n"
                + "internet access: yes\r\n[application]\r\nlogging: on\r\n[network]\r\nip 10.0.0.1\r\nlink up\r\n[radio]\r\nrssi -70\r\n";
            byte[] xml = Convert(new M110StatusParser(), DataType.iM110Status, Encoding.UTF8.GetBytes(text), FileFormat.iXml);

            Assert.Equal("<M110Status><version>2.1</version><date>2026-12-14 05:30:00</date><serialNumber>110042</serialNumber>"
                + "<macAddress>00:1a:2b:3c:4d:5e</macAddress><internetAccess>yes</internetAccess>"
                + "<applicationStatus><line>logging: on</line></applicationStatus>"
                + "<networkStatus><line>ip 10.0.0.1</line><line>link up</line></networkStatus>"
                + "<radioStatus><line>rssi -70</line></radioStatus></M110Status>", Encoding.UTF8.GetString(xml));
        }

        [Fact]
        public void M110TIvdPlainAndShiftedGiveTheSameVehicles()
        {
            byte[] json = Encoding.UTF8.GetBytes("{\"vehicles\":[{\"number\":1,\"time\":\"2026-12-14T05:30:00\",\"lane\":1,\"speed\":50,\"length\":4.2,\"gap\":2.5},"
                + "{\"number\":2,\"time\":\"2026-12-14T05:31:00\",\"lane\":2,\"speed\":-1,\"length\":12,\"gap\":-1}]}");
            // Adds 12 to every byte. The parser must recognise this shifted form and give exactly
            // the same vehicles as the plain JSON.
            byte[] shifted = json.Select(b => (byte)(b + 12)).ToArray();

            IDcParser parser = new M110TIvdParser();
            string[] plain = Vehicles(Convert(parser, DataType.iM110TIvd, json, FileFormat.iDRAVIVIOMonitor));
            // endTime is the latest vehicle time, 05:31, not the end of a reporting interval.
            Assert.Equal(new DateTime(2026, 12, 14, 5, 31, 0), parser.endTime);
            // The second vehicle's speed -1 and gap -1 produce no speed or gap elements.
            Assert.Equal(new[]
            {
                "<vehicle version=\"1.3\"><time>2026-12-14T05:30:00.000Z</time><lane>1</lane><speed>50</speed><length>4.2</length>"
                    + "<gap>2.5</gap><class scheme=\"FHWA\">1</class></vehicle>",
                "<vehicle version=\"1.3\"><time>2026-12-14T05:31:00.000Z</time><lane>2</lane><length>12</length>"
                    + "<class scheme=\"FHWA\">4</class></vehicle>"
            }, plain);
            // A fresh parser is used, so no state left from the plain run can make the shifted
            // result match.
            Assert.Equal(plain, Vehicles(Convert(new M110TIvdParser(), DataType.iM110TIvd, shifted, FileFormat.iDRAVIVIOMonitor)));
        }

        [Fact]
        public void M680IvdWithItsConfigurationGivesMonitorXmlAndM665()
        {
            // The configuration starts from a bare root element. The test then sets the record
            // definition, the eur6 scheme, a 900 s interval, the site name and two lanes of two
            // loops on carriageway 1, and cfg.ToXml() hands them to the parser.
            DeviceConfiguration cfg = new DeviceConfiguration(new XmlDocument { InnerXml = "<DeviceConfiguration/>" });
            cfg.ivdRecordDefinition = s_definition;
            cfg.classScheme = eClassSchemeType.eur6;
            cfg.ivdReportingInterval = 900;
            cfg.location = "Site 42";
            cfg.sensors = new List<eSensorConfiguration> { eSensorConfiguration.twoLoops, eSensorConfiguration.twoLoops };
            cfg.carriageway = new List<byte> { 1, 1 };
            // Block header: year 0xEA,0x07 read little-endian is 2026, then month 12, day 14,
            // 05:30:00 and a zero byte, then the records. The record layout itself comes from the
            // configuration.
            byte[] data = new byte[] { 0xEA, 0x07, 12, 14, 5, 30, 0, 0 }.Concat(s_records).ToArray();

            IDcParser parser = new M680IvdParser();
            string[] vehicles = Vehicles(Convert(parser, DeviceMsg.MsgType.IVD1c, data, FileFormat.iDRAVIVIOMonitor, cfg.ToXml()));
            Assert.Equal(2, vehicles.Length);
            Assert.Equal(sVehicle1, vehicles[0]);
            // A start of 05:30 plus the 900 s reporting interval gives 05:45.
            Assert.Equal(new DateTime(2026, 12, 14, 5, 45, 0), parser.endTime);

            // A second format from the same parser, with no new Initialise.
            byte[] m665 = parser.ConvertTo(FileFormat.iM665Type0);
            // Header: type 0, 15 minutes, eur6 scheme code 3, 2 records, site id 42, the site name.
            Assert.Equal(new byte[] { 1, 0x80, 0, 15, 0, 0, 0, 0, 0, 3, 0, 0, 0, 0, 0, 0, 0, 2, 0, 42 }, m665.Take(20));
            Assert.Equal("Site 42", Encoding.ASCII.GetString(m665, 20, 7));
            // Date, time and count, then per vehicle: second, lane, speed, length, gap, class.
            Assert.Equal(new byte[] { 14, 12, 26, 5, 30, 2, 0, 12, 0x12, 72, 50, 0, 5, 0, 60, 0x11, 90, 120, 0, 3 }, m665.Skip(50));
        }

        // A B-IVD block: 14 Dec 2026 05:30, eur6, 900 s interval, site "Site 42", the record
        // definition, then the records.
        private static byte[] BIvd(List<IvdRecordDefinitionData> fields, byte[] records)
        {
            byte[] site = Encoding.ASCII.GetBytes("Site 42");
            byte[] definition = fields.SelectMany(d => new[] { (byte)d.itemCode, (byte)d.sizeCode, d.unitCode }).ToArray();
            // Header bytes: year 2026 little-endian, month, day, hour, minute and a zero byte.
            // Then come the class scheme byte, the interval 0x84,0x03 (0x0384 = 900), the site
            // name length and the definition length in bytes. The site name, three bytes per field
            // (item, size, unit) and the records follow.
            return new byte[] { 0xEA, 0x07, 12, 14, 5, 30, 0, (byte)eClassSchemeType.eur6, 0x84, 0x03, (byte)site.Length, (byte)definition.Length }
                .Concat(site).Concat(definition).Concat(records).ToArray();
        }

        [Fact]
        public void M680BIvdReadsItsOwnHeader()
        {
            // The B-IVD's delta time is 32 bits wide.
            List<IvdRecordDefinitionData> fields = new List<IvdRecordDefinitionData>(s_definition);
            // Only delta time widens to 32 bits, so each record gains two zero bytes after 125,0
            // and after 0x58,2. The other fields read as before, and the first vehicle still
            // matches sVehicle1.
            fields[0] = Item(eItemCode.deltaTime, eSizeCode.thirtytwoBits);
            byte[] data = BIvd(fields, new byte[] { 125, 0, 0, 0, 0x52, 72, 50, 0x58, 2, 0, 0, 0x31, 90, 120 });

            IDcParser parser = new M680BIvdParser();
            string[] vehicles = Vehicles(Convert(parser, DataType.iM680BIvd, data, FileFormat.iDRAVIVIOMonitor));
            Assert.Equal(2, vehicles.Length);
            Assert.Equal(sVehicle1, vehicles[0]);
            // Here the 900 s interval comes from the block header, not from a configuration.
            Assert.Equal(new DateTime(2026, 12, 14, 5, 45, 0), parser.endTime);
            // Given without configuration XML, so no sensors: sensor configuration 0.
            Assert.Equal(0, parser.ConvertTo(FileFormat.iM665Type0)[14]);
        }

        [Fact]
        public void CsvFieldsStandUnderTheirHeadersInAnyCulture()
        {
            // Two axle weights and one separation, no gross weight and no wheelbase.
            List<IvdRecordDefinitionData> fields = new List<IvdRecordDefinitionData>
            {
                Item(eItemCode.deltaTime, eSizeCode.thirtytwoBits), Item(eItemCode.lane, eSizeCode.fourBits),
                Item(eItemCode.vehicleClass, eSizeCode.fourBits), Item(eItemCode.axles, eSizeCode.eightBits),
                Item(eItemCode.axleWeight, eSizeCode.eightBits), Item(eItemCode.axleSeperation, eSizeCode.eightBits)
            };
            System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
            // German culture writes decimals with a comma. The CSV must still use '.' (45.36), so
            // the ',' separator stays unambiguous.
            System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                // Records: delta 12.5 s, lane 2 class 5, 2 axles, axle weights 100 and 150,
                // separation 30. The weights come out as 45.36 and 68.04, each scaled by about
                // 0.4536, while the separation stays 30. Columns for fields the definition lacks
                // stay empty, apart from Direction.
                byte[] csv = Convert(new M680BIvdParser(), DataType.iM680BIvd, BIvd(fields, new byte[] { 125, 0, 0, 0, 0x52, 2, 100, 150, 30 }), FileFormat.iCsv);
                Assert.Equal("Date,Time,Lane,Speed,Length,Headway,Gap,Direction,Class,Chassis Height Code,Occupancy,Wheelbase,"
                    + "Axle 1 Weight,Axle 2 Weight,Axle Separation 1-2,\r\n20261214,053012.500,2,,,,,0,5,,,,45.36,68.04,30\r\n", Encoding.UTF8.GetString(csv));
            }
            finally
            {
                // Restored in finally so that a failed assertion does not leave de-DE in force for
                // later tests on this thread.
                System.Globalization.CultureInfo.CurrentCulture = culture;
            }
        }
    }
}
