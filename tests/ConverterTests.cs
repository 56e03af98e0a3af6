/*
 * Converts each source type end to end and checks what lands on disk. Inputs are written under a
 * fresh temporary folder and converted with a BackgroundWorker. The results are saved through
 * Utils.Save or by the converter itself, then read back as JSON or as zip entries. Convert returns
 * error strings, so an empty result means success. The tests change process-wide environment
 * variables, which is why they run in their own collection and restore the variables when done.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using InsightJsonConverter;
using InsightJsonConverter.SourceTypes;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace DRAVIVIO.Tests
{
    /// <summary>
    /// DisableParallelization keeps xUnit from running this collection beside other test classes,
    /// which would otherwise see HOME and the XDG variables change under them.
    /// </summary>
    [CollectionDefinition("HOME", DisableParallelization = true)]
    public class HomeCollection { }

    // Jobs P1-P5: the converter's five source types, called as MainWindow.worker_DoWork calls
    // them. HOME points at a temporary folder holding Documents/, where .NET finds the user's
    // Documents folder on Linux (XDG_DOCUMENTS_DIR and XDG_CONFIG_HOME are cleared so no
    // user-dirs.dirs redirects it).
    [Collection("HOME")]
    public class ConverterTests : IDisposable
    {
        /// <summary>
        /// One folder name per instance; xUnit builds a new instance for every test, so each test
        /// gets its own HOME and Documents.
        /// </summary>
        readonly string m_home = Path.Combine(Path.GetTempPath(), "dravivio-" + Guid.NewGuid().ToString("N"));
        readonly Dictionary<string, string> m_saved = new();
        /// <summary>
        /// WorkerReportsProgress is on because BackgroundWorker.ReportProgress throws
        /// InvalidOperationException when it is off. The worker is only handed to the converters
        /// and never run.
        /// </summary>
        readonly BackgroundWorker m_worker = new BackgroundWorker { WorkerReportsProgress = true };

        public ConverterTests()
        {
            Directory.CreateDirectory(Path.Combine(m_home, "Documents"));
            foreach (var name in new[] { "HOME", "XDG_DOCUMENTS_DIR", "XDG_CONFIG_HOME" })
            {
                // The old value, null when unset, is saved first so Dispose can put it back;
                // setting a variable to null deletes it.
                m_saved[name] = Environment.GetEnvironmentVariable(name);
                Environment.SetEnvironmentVariable(name, name == "HOME" ? m_home : null);
            }
        }

        public void Dispose()
        {
            foreach (var saved in m_saved)
                Environment.SetEnvironmentVariable(saved.Key, saved.Value);
            // The variables are restored before the folder goes, and the recursive delete takes
            // every output with it.
            Directory.Delete(m_home, true);
        }

        /// <summary>
        /// For example, Docs("InsightJson", "4711") gives m_home/Documents/InsightJson/4711.
        /// </summary>
        string Docs(params string[] parts) => Path.Combine(new[] { m_home, "Documents" }.Concat(parts).ToArray());

        string Input(string name, byte[] data)
        {
            // Inputs sit under m_home but outside Documents, so they never mix with outputs; a
            // name may hold folders, which are created first.
            string path = Path.Combine(m_home, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, data);
            return path;
        }

        string Input(string name, string text) => Input(name, Encoding.UTF8.GetBytes(text));

        // Timestamps stay the text the converter wrote.
        static JObject Json(string text) => JsonConvert.DeserializeObject<JObject>(text, new JsonSerializerSettings { DateParseHandling = DateParseHandling.None });

        static JObject Json(byte[] data) => Json(Encoding.UTF8.GetString(data));

        /// <summary>
        /// A missing "vehicles" key gives null here, so the failure shows later at Count or Select.
        /// </summary>
        static JArray Vehicles(byte[] json) => (JArray)Json(json)["vehicles"];

        static JArray Vehicles(string path) => Vehicles(File.ReadAllBytes(path));

        static Dictionary<string, byte[]> Unzip(string path)
        {
            using var zip = ZipFile.OpenRead(path);
            // Entries are keyed by Name, the file name without folders, and ToDictionary throws on
            // a duplicate, so two entries sharing a name would fail the test.
            return zip.Entries.ToDictionary(e => e.Name, e =>
            {
                using var ms = new MemoryStream();
                // Each entry's bytes are copied out and its stream closed before the next entry,
                // and the archive is disposed when the method returns.
                using (var s = e.Open()) s.CopyTo(ms);
                return ms.ToArray();
            });
        }

        #region CA binary files

        /// <summary>
        /// One C&A block as CADat reads it: a 76-byte header, the specific header (entries and
        /// specifiers class, 16-bit speed, 16-bit length, gap 0.01 s, headway 0.01 s + lane byte)
        /// and each record behind a time marker.
        /// </summary>
        static byte[] CaBlock(ushort fileId, int serial, params (DateTime time, byte cls, ushort speed10, ushort length, ushort gap100, ushort headway100, byte lane)[] records)
        {
            byte[] specifiers = { 11, 2, 22, 32, 42 };
            var ms = new MemoryStream();
            var w = new BinaryWriter(ms);
            // Header offsets: signature at 0, fileId at 4 (which P1_CaDatHeaderFaultsAreReported
            // patches), header offset 76 at 8, data offset at 18, serial at 44, and the specific
            // header from 76.
            w.Write(Encoding.ASCII.GetBytes("C&A\0"));
            w.Write(fileId);
            w.Write((ushort)1);
            w.Write((ushort)76);                 // header offset
            w.Write(new byte[8]);
            // 76, plus the nine fixed bytes of the specific header (a UInt16, two bytes, the
            // UInt32 count and the specifier count), plus five specifiers, gives 90, where the
            // first record starts.
            w.Write((ushort)(76 + 9 + specifiers.Length)); // data offset
            w.Write(new byte[24]);
            w.Write(serial);
            w.Write(new byte[28]);
            w.Write((ushort)0);
            w.Write((byte)0);
            w.Write((byte)0);
            // The count comes from the tuple list, so a block always claims exactly the records
            // that follow.
            w.Write((uint)records.Length);
            w.Write((byte)specifiers.Length);
            w.Write(specifiers);
            foreach (var r in records)
            {
                // Each record takes 22 bytes: marker, year, month, day, hour, minute, four zero
                // bytes, then class, speed in tenths, length, gap and headway in hundredths, and
                // the lane byte. TwoRecordDat is therefore 90 + 44 = 134 bytes.
                w.Write((ushort)0xFFFF);
                w.Write((ushort)r.time.Year);
                w.Write((byte)r.time.Month);
                w.Write((byte)r.time.Day);
                w.Write((byte)r.time.Hour);
                w.Write((byte)r.time.Minute);
                w.Write(0u);
                w.Write(r.cls);
                w.Write(r.speed10);
                w.Write(r.length);
                w.Write(r.gap100);
                w.Write(r.headway100);
                w.Write(r.lane);
            }
            return ms.ToArray();
        }

        static readonly DateTime T0 = new DateTime(2024, 3, 1, 8, 30, 0);

        /// <summary>
        /// The two records: class 2 at speed 90.0 with lane byte 0x00, and class 5 at speed 65.5
        /// one minute later with lane byte 0x81.
        /// </summary>
        static byte[] TwoRecordDat(int serial) => CaBlock(2, serial,
            (T0, 2, 900, 450, 150, 250, 0x00),
            (T0.AddMinutes(1), 5, 655, 1200, 300, 3333, 0x81));

        [Fact]
        public void P1_CaDatGivesInsightJsonUnderItsSerial()
        {
            // 4711 is the serial, so the output is expected under InsightJson/4711 with
            // external_id "4711".
            string dat = Input("site.dat", TwoRecordDat(4711));

            var converter = new CADat(m_worker);
            // The read handle stays open during Convert, so Convert has to open the file shared
            // with readers.
            using (File.OpenRead(dat))   // another program reads it too
                Assert.Empty(converter.Convert(dat));
            // With one processed file, Utils.Save is expected to write the JSON straight into the
            // serial's folder; P1_RtvBlocksAndDatTogetherGoIntoOneZip expects several files to go
            // into one zip instead.
            Utils.Save("InsightJson", converter.SerialNumber.ToString(), converter.ProcessedFiles);

            // The name joins the input's base name with the first vehicle's time, 08:30:02.
            var json = Json(File.ReadAllBytes(Docs("InsightJson", "4711", "site_2024-03-01_083002.json")));
            Assert.Equal("4711", (string)json["external_id"]);
            var v = (JArray)json["vehicles"];
            Assert.Equal(2, v.Count);
            // Per the asserts, the time is the record's minute plus headway in hundredths: 08:30
            // plus 250 gives 08:30:02.500, and 08:31 plus 3333 gives 08:31:33.330.
            Assert.Equal("2024-03-01T08:30:02.500Z", (string)v[0]["timestamp"]);
            // Lane byte 0x00 is expected as lane 1, direction 1, and 0x81 as lane 2, direction 2.
            Assert.Equal(1, (int)v[0]["lane"]);
            Assert.Equal(1, (int)v[0]["direction"]);
            Assert.Equal(90.0, (double)v[0]["speed"]);
            Assert.Equal(2, (int)v[0]["class"]);
            Assert.Equal(450.0, (double)v[0]["length"]);
            Assert.Equal(1.5, (double)v[0]["gap"]);
            // Worked: length 450 taken as 4.5 m, 90 km/h is 25 m/s, 4.5 / 25 = 0.18 s, plus the
            // 1.5 s gap gives 1.68.
            Assert.Equal(1.68, (double)v[0]["headway"]);     // gap + length / speed
            Assert.Equal("2024-03-01T08:31:33.330Z", (string)v[1]["timestamp"]);
            Assert.Equal(2, (int)v[1]["lane"]);
            Assert.Equal(2, (int)v[1]["direction"]);
            Assert.Equal(65.5, (double)v[1]["speed"]);

            // Speed 0: no headway.
            var stopped = new CADat(m_worker);
            // length / speed has no value at speed 0, so the field is expected as JSON null rather
            // than 0 or infinity.
            Assert.Empty(stopped.Convert(Input("stop.dat", CaBlock(2, 4711, (T0, 2, 0, 450, 150, 250, 0x00)))));
            Assert.Equal(JTokenType.Null, Vehicles(stopped.ProcessedFiles.Values.Single())[0]["headway"].Type);
        }

        [Fact]
        public void P1_RtvBlocksAndDatTogetherGoIntoOneZip()
        {
            var rtv = new MemoryStream();
            // The .rtv wrapper as built here: 12 zero bytes, a UInt32 packet count of 2, then two
            // C&A blocks back to back with one record each.
            rtv.Write(new byte[12]);
            rtv.Write(BitConverter.GetBytes(2u));   // total packets
            rtv.Write(CaBlock(3, 4711, (T0, 1, 500, 400, 100, 100, 0x00)));
            rtv.Write(CaBlock(3, 4711, (T0.AddHours(1), 1, 600, 400, 100, 200, 0x01)));
            string[] files = { Input("live.rtv", rtv.ToArray()), Input("hist.dat", TwoRecordDat(4711)) };

            var converter = new CADat(m_worker);
            // One converter takes both files and gathers their outputs in ProcessedFiles, while
            // ToDictionary keeps each file's errors apart.
            var errors = files.ToDictionary(f => f, f => converter.Convert(f));
            Utils.Save("InsightJson", converter.SerialNumber.ToString(), converter.ProcessedFiles);

            Assert.All(errors.Values, Assert.Empty);
            var zip = Unzip(Docs("InsightJson", "4711", "4711.zip"));
            Assert.Equal(2, zip.Count);
            var live = Vehicles(zip["live_2024-03-01_083001.json"]);
            // Headway 100 at 08:30 and 200 at 09:30 give 08:30:01 and 09:30:02; lane bytes 0x00
            // and 0x01 give lanes 1 and 2.
            Assert.Equal(new[] { "2024-03-01T08:30:01.000Z", "2024-03-01T09:30:02.000Z" }, live.Select(v => (string)v["timestamp"]));
            Assert.Equal(new[] { 1, 2 }, live.Select(v => (int)v["lane"]));
            Assert.Equal(2, Vehicles(zip["hist_2024-03-01_083002.json"]).Count);
        }

        [Fact]
        public void P1_CaDatHeaderFaultsAreReported()
        {
            var converter = new CADat(m_worker);
            // Serial 0 is expected to give both errors, in this order, and to keep no records.
            Assert.Equal(new[] { "Unknown device serial number", "File contains no vehicle records" },
                converter.Convert(Input("a.dat", TwoRecordDat(0))));

            var statistical = TwoRecordDat(1);
            // Byte 4 is the low byte of fileId, so this turns 2 into 4, an id the converter is
            // expected to refuse. A zero-filled buffer lacks the "C&A" signature.
            statistical[4] = 4;
            Assert.Contains("Unsupported file identifer given", new CADat(m_worker).Convert(Input("b.dat", statistical)));
            Assert.Contains("Invalid file given", new CADat(m_worker).Convert(Input("c.dat", new byte[100])));

            // An earlier file's errors and a cut file's records do not go with the next file.
            Assert.Throws<EndOfStreamException>(() => converter.Convert(Input("cut.dat", TwoRecordDat(4711)[..^5])));
            Assert.Empty(converter.Convert(Input("next.dat", TwoRecordDat(4711))));
            Assert.Equal(2, Vehicles(converter.ProcessedFiles.Values.Single()).Count);
        }

        #endregion

        #region Fenbedex

        [Fact]
        public void P2_ArmadilloAndProbiumCsvGiveInsightJsonUnderExternalId()
        {
            // The export puts a title line before its column header and ends each row with a
            // comma.
            string armadillo = Input("arm.csv",
                "Radar export\n" +
                "Date&Time,Speed,Class,Direction,\n" +
                "01/03/2024 08:00:00,50,Small,Incoming,\n" +
                "01/03/2024 08:00:05,31.2,Large,Outgoing,\n");
            string probium = Input("prob.csv",
                "Timestamp,Speed (km/h),Length (M),Lane,Direction\n" +
                "01/03/2024 09:00:00,72,4.5,1,2\n");

            var converter = new Fenbedex(m_worker);
            // "MPH" gives the unit of the Armadillo speeds; both files share external id EXT9, so
            // Save is expected to zip them together.
            Assert.Empty(converter.Convert(armadillo, "EXT9", "MPH"));
            Assert.Empty(converter.Convert(probium, "EXT9", "MPH"));
            Utils.Save("InsightJson", "EXT9", converter.ProcessedFiles);

            var zip = Unzip(Docs("InsightJson", "EXT9", "EXT9.zip"));
            var arm = Vehicles(zip["arm_1_2024-03-01_080000.json"]);
            // 50 mph is 80.47 km/h and 31.2 mph is 50.21, so the asserts expect whole values, 80
            // and 50.
            Assert.Equal(new[] { 80.0, 50.0 }, arm.Select(v => (double)v["speed"]));   // mph -> km/h
            // Class words Small and Large are expected as 1 and 3, and Incoming and Outgoing as
            // directions 1 and 2.
            Assert.Equal(new[] { 1, 3 }, arm.Select(v => (int)v["class"]));
            Assert.Equal(new[] { 1, 2 }, arm.Select(v => (int)v["direction"]));
            var prob = Vehicles(zip["prob_1_2024-03-01_090000.json"]).Single();
            Assert.Equal(72.0, (double)prob["speed"]);                                  // always km/h
            Assert.Equal(4.5, (double)prob["length"]);
            Assert.Equal(1, (int)prob["lane"]);
            Assert.Equal(2, (int)prob["direction"]);
        }

        [Fact]
        public void P2_UnknownHeaderOrValueIsReported()
        {
            var converter = new Fenbedex(m_worker);
            // A header matching no known layout gives two errors, and an unknown class word fails
            // the mapping and names the word. Neither file leaves anything in ProcessedFiles.
            Assert.Equal(new[] { "File header does not match expected format.", "No vehicle records returned for file" },
                converter.Convert(Input("x.csv", "When,Speed\n01/03/2024 08:00:00,50\n"), "EXT9", "KPH"));
            Assert.Contains("Failed to map one or more records: Invalid class: Huge",
                converter.Convert(Input("y.csv", "Date&Time,Speed,Class,Direction\n01/03/2024 08:00:00,50,Huge,Incoming\n"), "EXT9", "KPH"));
            Assert.Empty(converter.ProcessedFiles);
        }

        #endregion

        #region CA DMP

        /// <summary>
        /// As the asserts read it: site 12345678, prefixed with the country argument to give
        /// UK12345678, start 08:30:00 on 010324 as ddmmyy, a 0015-minute interval and 02 channels.
        /// </summary>
        const string DmpHead = ".DMP\n{survey\n^12345678 083000 010324 0015 02\n";

        [Fact]
        public void P3_VolumetricDmpGivesIntervalVolumesPerChannel()
        {
            // Values fill the channels in turn across lines: 08:30 gets 5 and 7, 08:45 gets 3 and
            // 4, and 09:00 gets 1 and 0. The ~ line sets the end at 09:00.
            string dmp = Input("count.dmp", DmpHead + "5 7 3 4\n1 0\n~090000 010324\n");

            // CADmp writes its own output, InsightJsonBin/<site>/<name>-0.json, with no Utils.Save
            // call.
            Assert.Empty(new CADmp(m_worker).Convert(dmp, "UK"));

            var json = Json(File.ReadAllBytes(Docs("InsightJsonBin", "UK12345678", "count-0.json")));
            Assert.Equal("UK12345678", (string)json["SiteNumber"]);
            Assert.Equal("2024-03-01T08:30:00", (string)json["StartSurvey"]);
            Assert.Equal("2024-03-01T09:00:00", (string)json["EndSurvey"]);
            Assert.Equal(2, (int)json["BinInfo"]["BinSpec"]["NoOfChannels"]);
            Assert.Equal(15, (int)json["BinInfo"]["BinSpec"]["Interval"]);
            var values = (JObject)json["BinInfo"]["BinData"]["DataValues"];
            // DataValues is keyed by interval start, in order.
            Assert.Equal(new[] { "2024-03-01T08:30:00", "2024-03-01T08:45:00", "2024-03-01T09:00:00" }, values.Properties().Select(p => p.Name));
            Assert.Equal(7, (int)values["2024-03-01T08:30:00"]["Channels"]["2"]["Vol"]);
            Assert.Equal(3, (int)values["2024-03-01T08:45:00"]["Channels"]["1"]["Vol"]);
            Assert.Equal(0, (int)values["2024-03-01T09:00:00"]["Channels"]["2"]["Vol"]);

            // Two-hourly intervals; no end-of-vector line: the survey ends with the last interval.
            Assert.Empty(new CADmp(m_worker).Convert(Input("slow.dmp", DmpHead.Replace("0015", "0120") + "5 7 3 4\n~120000 010324\n"), "UK"));
            values = (JObject)Json(File.ReadAllBytes(Docs("InsightJsonBin", "UK12345678", "slow-0.json")))["BinInfo"]["BinData"]["DataValues"];
            Assert.Equal(new[] { "2024-03-01T08:30:00", "2024-03-01T10:00:00" }, values.Properties().Select(p => p.Name));
            // open.dmp ends in a blank line with no ~ line, and cut.dmp stops after one interval's
            // values; both are expected to convert without errors.
            Assert.Empty(new CADmp(m_worker).Convert(Input("open.dmp", DmpHead + "5 7 3 4\n\n"), "UK"));
            Assert.Empty(new CADmp(m_worker).Convert(Input("cut.dmp", DmpHead + "5 7\n"), "UK"));
            // Worked: open.dmp's last interval starts at 08:45, and 15 minutes later gives the
            // expected EndSurvey of 09:00.
            Assert.Equal("2024-03-01T09:00:00", (string)Json(File.ReadAllBytes(Docs("InsightJsonBin", "UK12345678", "open-0.json")))["EndSurvey"]);
        }

        [Fact]
        public void P3_OtherDmpFilesAreReported()
        {
            var converter = new CADmp(m_worker);
            // A body line starting with "!" is expected to mark the file as not volumetric.
            string counts = Input("c.dmp", DmpHead + "!12 3\n~090000 010324\n");
            Assert.Equal(new[] { "Not a volumetric DMP file" }, converter.Convert(counts, "UK"));
            // Opening with FileShare.None asks that no other handle be on the file, which checks
            // that the refused Convert let go of it.
            File.Open(counts, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();   // closed again
            Assert.Equal(new[] { "Not a valid DMP file" }, converter.Convert(Input("d.dmp", "DMP\n{\n^\n1\n"), "UK"));
            // A file holding only the header has no values to read.
            Assert.Equal(new[] { "File too short" }, converter.Convert(Input("e.dmp", DmpHead), "UK"));
            // No failing file creates the output folder.
            Assert.False(Directory.Exists(Docs("InsightJsonBin")));
        }

        #endregion

        #region Q-Free CSV

        /// <summary>
        /// The Q-Free reader is expected to find columns by these names, so a dropped column is
        /// reported under its name.
        /// </summary>
        const string QFreeHeader = "Serial_Number,Date,Time_String,Lane_Number,Direction_Number,Class_Index,Speed_KPH,Length_cm,Gap_Distance,Headway_Time\n";

        [Fact]
        public void P4_QFreeCsvGivesInsightJsonUnderExternalId()
        {
            // Time_String has milliseconds after a third colon, so 15:250 gives 15.250 s. Row 2
            // has speed 0, and row 3 has empty length and headway and a gap of 10000.
            string csv = Input("qfree.dat", QFreeHeader +
                "11,01/03/2024,08:30:15:250,1,2,3,50,450,5000,1500\n" +
                "12,01/03/2024,08:30:16:0,2,1,1,0,380,4000,2000\n" +
                "13,01/03/2024,08:30:17:5,1,1,2,60,,10000,\n");

            var converter = new IxlaNo(m_worker);
            Assert.Empty(converter.Convert(csv, "QF1"));
            Utils.Save("InsightJson", "QF1", converter.ProcessedFiles);

            var v = Vehicles(Directory.GetFiles(Docs("InsightJson", "QF1"), "*.json", SearchOption.AllDirectories).Single());
            Assert.Equal(3, v.Count);
            Assert.Equal("2024-03-01T08:30:15.250Z", (string)v[0]["timestamp"]);
            // Serial_Number is expected as vehicle_id.
            Assert.Equal(11, (int)v[0]["vehicle_id"]);
            Assert.Equal(2, (int)v[0]["direction"]);
            Assert.Equal(3, (int)v[0]["class"]);
            Assert.Equal(50.0, (double)v[0]["speed"]);
            // Worked: 5000 cm is 50 m, 50 km/h is 13.89 m/s, and 50 / 13.89 gives 3.6 s.
            Assert.Equal(3.6, (double)v[0]["gap"]);           // 5000 cm at 50 km/h
            Assert.Equal(1.5, (double)v[0]["headway"]);        // ms -> s
            Assert.Equal(JTokenType.Null, v[1]["speed"].Type); // speed 0: not measured
            Assert.Equal(JTokenType.Null, v[1]["gap"].Type);
            Assert.Equal(0.0, (double)v[2]["length"]);         // empty cells read as 0
            Assert.Equal(0.0, (double)v[2]["headway"]);
            Assert.Equal(JTokenType.Null, v[2]["gap"].Type);   // 10000: no gap
        }

        [Fact]
        public void P4_MissingColumnIsReportedByName()
        {
            // The column goes from both the header and the row, leaving nine cells for nine names.
            string csv = Input("short.dat", QFreeHeader.Replace(",Speed_KPH", "") +
                "11,01/03/2024,08:30:15:250,1,2,3,450,5000,1500\n");

            var converter = new IxlaNo(m_worker);
            var errors = converter.Convert(csv, "QF1");

            Assert.Contains("Missing required header: Speed_KPH", errors);
            Assert.Contains("File contains no vehicle records", errors);
            Assert.Empty(converter.ProcessedFiles);
        }

        #endregion

        #region Drakewell export

        /// <summary>
        /// A site's .inf: one lane storing speed, length and gap (004's eStoreCode bits), and
        /// three classes of 2 axles, in IxlaNoConfiguration's layout without the leading UInt16.
        /// </summary>
        static byte[] Inf()
        {
            // Layout: lane count 1, one UInt32 store word for that lane, class count 3, then per
            // class a UInt16 axle count and a 16-byte ASCII name padded with zeros.
            var ms = new MemoryStream();
            var w = new BinaryWriter(ms);
            w.Write((byte)1);
            w.Write((uint)(DRAVIVIO.Interfaces.Device.IxlaNo.eStoreCode.speed | DRAVIVIO.Interfaces.Device.IxlaNo.eStoreCode.length | DRAVIVIO.Interfaces.Device.IxlaNo.eStoreCode.gap_length));
            w.Write((byte)3);
            foreach (var name in new[] { "Unknown", "Car", "Van" })
            {
                w.Write((ushort)2);
                var field = new byte[16];
                Encoding.ASCII.GetBytes(name).CopyTo(field, 0);
                w.Write(field);
            }
            return ms.ToArray();
        }

        [Fact]
        public void P5_HitracFilesGoThroughTheSiteConfigurationIntoInsightJson()
        {
            // 6 bytes of file header, then class 2 in lane 1 at ss 15, mm 30, speed 80, length 450, gap byte 20
            byte[] hitrac = { 1, 2, 3, 4, 5, 6, 2, 0x30, 15, 0x40 | 30, 80, 45, 20 };
            // siteId keeps its leading zeros here, yet the output is expected with external_id
            // "123456", while the CA site output keeps "00123456".
            var site = new IxlanoSiteData { siteId = "00123456", config = Inf() };
            // Both files hold the same record and differ only in name, and only bad.hitrac is
            // expected to fail, so the leading digits of the good name are what the converter
            // needs.
            site.AddFileData(new[] { ("20240301080000090000_a.hitrac", hitrac), ("bad.hitrac", hitrac) });

            var converter = new IxlaNo(m_worker);
            // A site with no files converts without errors and leaves ProcessedFiles empty.
            Assert.Empty(converter.Convert(new IxlanoSiteData { siteId = "00123456", config = Inf() }));
            Assert.Empty(converter.ProcessedFiles);
            var errors = converter.Convert(site);
            Utils.Save("InsightJson_Ixlano", site.siteId, converter.ProcessedFiles);

            // The bad file gives exactly one error string, and the good file is still converted.
            Assert.StartsWith("Error processing file bad.hitrac: ", Assert.Single(errors));
            var json = Json(File.ReadAllBytes(Docs("InsightJson_Ixlano", "00123456", "20240301080000090000_a.hitrac.json")));
            Assert.Equal("123456", (string)json["external_id"]);
            var v = Assert.Single((JArray)json["vehicles"]);
            Assert.Equal(2, (int)v["class"]);
            Assert.Equal(1, (int)v["lane"]);
            Assert.Equal(1, (int)v["direction"]);
            Assert.Equal(80.0, (double)v["speed"]);
            Assert.Equal(450.0, (double)v["length"]);
            // Worked: gap byte 20 taken as 1000 cm is 10 m, 80 km/h is 22.22 m/s, and 10 / 22.22
            // gives 0.45 s.
            Assert.Equal(0.45, (double)v["gap"]);              // 1000 cm at 80 km/h
            // Minute 30 and second 15 come from the record; StartsWith leaves the digits after the
            // tenths unchecked.
            Assert.StartsWith("2024-03-01T08:30:15.3", (string)v["timestamp"]);
        }

        [Fact]
        public void P5_CaSiteFilesGoIntoOneCaDataJson()
        {
            // Two files with different serials, 4711 and 4712, under one site.
            var site = new CADat.CASiteData
            {
                siteId = "00123456",
                fileData = new List<(string, byte[])> { ("a.dat", TwoRecordDat(4711)), ("b.dat", TwoRecordDat(4712)) }
            };

            var converter = new CADat(m_worker);
            Assert.Empty(converter.Convert(site));
            Utils.Save("InsightJson_CA", site.siteId, converter.ProcessedFiles);

            // One JSON is expected to hold all four vehicles from both files, named CA_Data plus
            // the first vehicle's time, 08:30:02.
            var json = Json(File.ReadAllBytes(Docs("InsightJson_CA", "00123456", "CA_Data_2024-03-01_083002.json")));
            Assert.Equal("00123456", (string)json["external_id"]);
            Assert.Equal(4, ((JArray)json["vehicles"]).Count);
        }

        #endregion
    }
}
