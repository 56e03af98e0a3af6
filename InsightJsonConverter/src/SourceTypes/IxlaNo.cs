/*
 * Converts vehicle data into Insight JSON in two ways and collects the results in
 * m_processedFiles. The CSV path parses rows into data_item records, groups them into batches of
 * up to 40000 while reporting progress, and passes each batch to InsightJsonBuilder. The site-data
 * path prefixes each raw file with a marshalled header and hands it to the IxlaNoVbvParser library
 * for conversion. Init resets the per-call state at the start of each path, but m_processedFiles
 * is not reset, so its entries accumulate across calls. Each path returns its list of error
 * messages; an empty list means no problems were recorded.
 */
using CsvHelper;
using CsvHelper.Configuration.Attributes;
using InsightJsonConverter.DataTypes;
using InsightJsonConverter.Helpers;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;

namespace InsightJsonConverter.SourceTypes
{
    class IxlaNo
    {
        List<string> m_error;
        UInt32 num_of_entries;
        UInt32 completed_entries;
        int total_vehicles;
        /// <summary>
        /// Finished batches of at most 40000 records; data_list is the batch still being filled.
        /// </summary>
        List<List<data_item>> data_entries;
        List<data_item> data_list;
        BackgroundWorker worker;
        /// <summary>
        /// Keyed by relative output file name, and filled by reference through the builder and
        /// GenerateFile.
        /// </summary>
        private Dictionary<string, byte[]> m_processedFiles = new();

        /// <summary>
        /// The worker needs WorkerReportsProgress enabled, otherwise ReportProgress in openFile
        /// throws InvalidOperationException.
        /// </summary>
        public IxlaNo(BackgroundWorker bgworker)
        {
            worker = bgworker;
        }

        public List<string> Convert(string filepath, string externalId)
        {
            return ImpCsvConvert(filepath, new MemoryStream(File.ReadAllBytes(filepath)), externalId);
        }

        public List<string> Convert(IxlanoSiteData siteData)
        {
            return ImpDataConvert(siteData);
        }

        public Dictionary<string, byte[]> ProcessedFiles { get { return m_processedFiles; } }

        private List<string> ImpCsvConvert(string filepath, MemoryStream filestream, string externalId)
        {
            Init();

            openFile(filepath, filestream);

            // When header errors stop openFile early, data_entries stays empty, so this message is
            // added after those header errors.
            if (!data_entries.Any())
            {
                m_error.Add("File contains no vehicle records");
                return m_error;
            }

            string fileName = Path.GetFileNameWithoutExtension(filepath);
            // Unix seconds give each run its own folder name, so repeated conversions of one file
            // do not collide.
            string reference = DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString();
            Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "InsightJson",$"{externalId}\\{fileName}_{reference}"));

            int i = 1;
            foreach (List<data_item> list in data_entries) { 
                InsightJsonBuilder jsonBuilder = new InsightJsonBuilder();
                // The builder splits each 40000-record batch again into 10000-record files, so
                // each key looks like fileName_reference\fileName_i_yyyy-MM-dd_HHmmss.json.
                jsonBuilder.Build(ref m_processedFiles, externalId, list, $"{fileName}_{reference}\\{fileName}_{i}");

                i++;
            }
            return m_error;
        }

        private List<string> ImpDataConvert(IxlanoSiteData siteData)
        {
            Init(); 

            string externalId = string.Empty;

            // File names must start with yyyyMMdd, a start HHmmss and an end HHmmss, 20 characters
            // in all. A malformed name throws, the error is recorded for that file, and the loop
            // moves on to the next file.
            foreach ((string fileName, byte[] fileData) in siteData.fileData)
            {
                try
                {
                    DateTime fileDateUtc = DateTime.ParseExact(fileName.Substring(0, 8), "yyyyMMdd", null);

                    DRAVIVIO.Dc.Parser.IxlaNoVbvParser.VehicleHeader vbv_header = new();
                    vbv_header.GUID = 0;
                    vbv_header.EquipmentNumber = UInt32.Parse(siteData.siteId);
                    vbv_header.SerialNumber = 0;
                    vbv_header.Temp = 0;
                    vbv_header.VehicleBytes = (UInt16)fileData.Length;

                    // Each time of day is added to the file's date, then packed into six bytes by
                    // ConvertDateTime.
                    vbv_header.StartTime = ConvertDateTime(fileDateUtc.Date + DateTime.ParseExact(fileName.Substring(8, 6), "HHmmss", null).TimeOfDay);
                    vbv_header.EndTime = ConvertDateTime(fileDateUtc.Date + DateTime.ParseExact(fileName.Substring(14, 6), "HHmmss", null).TimeOfDay);

                    List<byte> bytesList = fileData.ToList();
                    // The marshalled header goes in front of the payload, so the parser reads the
                    // header first.
                    bytesList.InsertRange(0, StructToByteArray(vbv_header).ToList());

                    DRAVIVIO.Comms.IxlaNo.Messages.IxlaNoConfiguration decodedConfig = new DRAVIVIO.Comms.IxlaNo.Messages.IxlaNoConfiguration();
                    // siteData.config already carries the MiCode bytes in front, which its setter
                    // prepends.
                    decodedConfig.DecodeData(new DRAVIVIO.Interfaces.Device.MessageData() { MiCode = DRAVIVIO.Interfaces.Device.IxlaNo.IxlanoMiCodes.iConfigurationResponse, data = siteData.config});

                    // The data type, MiCode and file format ids are passed through unchanged to
                    // the parser library.
                    DRAVIVIO.Interfaces.Dc.DeviceMsg msg = new() { 
                        deviceId = 0, 
                        dataTypeId = DRAVIVIO.Dc.Constants.Database.DataType.iIxlaNoVbv, 
                        dataConfig = decodedConfig.Configuration, 
                        data = bytesList.ToArray() 
                    };

                    DRAVIVIO.Interfaces.Dc.IDcParser parser = new DRAVIVIO.Dc.Parser.IxlaNoVbvParser();
                    parser.Initialise(msg);

                    // The parser output is stored under the file name plus .json, with numbered
                    // suffixes for repeated names.
                    GenerateFile(parser.ConvertTo(DRAVIVIO.Dc.Constants.Database.FileFormat.iDRAVIVIOInsightJson), fileName, "", ref m_processedFiles);
                }
                catch (Exception ex)
                {
                    m_error.Add("Error processing file " + fileName + ": " + ex.Message);
                }
            }
            return m_error;
        }

        /// <summary>
        /// Resets every field except worker and m_processedFiles.
        /// </summary>
        void Init()
        {
            m_error = new List<string>();
            num_of_entries = 0;
            completed_entries = 0;
            total_vehicles = 0;
            data_entries = new();
            data_list = new();
        }

        void openFile(string filepath, MemoryStream filestream)
        {
            // HeaderValidated does nothing, so header checks never throw. MissingFieldFound
            // records the name of the missing header in m_error instead of throwing, and the
            // caller checks that list after all rows are read.
            CsvHelper.Configuration.CsvConfiguration config = new CsvHelper.Configuration.CsvConfiguration(CultureInfo.InvariantCulture)
            {
                HeaderValidated = args => { },
                MissingFieldFound = context =>
                {
                    if (context.HeaderNames != null)
                    {
                        if (context.Index >= 0 && context.Index < context.HeaderNames.Length)
                        {
                            string missingHeader = context.HeaderNames[context.Index];
                            m_error.Add($"Missing required header: {missingHeader}");
                        }
                    }
                },
                TrimOptions = CsvHelper.Configuration.TrimOptions.Trim
            };

            using (StreamReader reader = new(filestream))
            using (CsvReader csv = new(reader, config, false))
            {
                // ToList reads every row before the error check below, so one missing column
                // yields one message per affected row.
                var records = csv.GetRecords<IxlaNoCSV>().ToList();

                if (m_error.Count > 0)
                {
                    return;
                }

                num_of_entries = (UInt32)records.Count;

                foreach (IxlaNoCSV entry in records)
                {
                    data_item item = new();
                    item.vehicle_id = entry.Serial_Number == null ? 0 : entry.Serial_Number;

                    // The last colon becomes a decimal point: "12:34:56:789" becomes
                    // "12:34:56.789"; a string with no colon makes LastIndexOf return -1 and
                    // Substring throw.
                    entry.Time_String = entry.Time_String.Substring(0, entry.Time_String.LastIndexOf(':')) + "." + entry.Time_String.Substring(entry.Time_String.LastIndexOf(':') + 1, entry.Time_String.Length - (entry.Time_String.LastIndexOf(':') + 1));

                    // FFFFFFF accepts up to seven fraction digits, and the day comes first; a
                    // FormatException here is not caught and leaves Convert.
                    DateTime timestamp = DateTime.ParseExact(entry.Date + ' ' + entry.Time_String, "dd/MM/yyyy HH:mm:ss.FFFFFFF", CultureInfo.InvariantCulture);
                    // The parsed value is formatted to milliseconds with a literal Z; no time zone
                    // conversion is made.
                    item.timestamp = timestamp.ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'");
                    item.lane = entry.Lane_Number == null ? 0 : entry.Lane_Number;
                    item.direction = entry.Direction_Number == null ? 0 : entry.Direction_Number.Value;
                    item.vehicle_class = entry.Class_Index == null ? 0 : entry.Class_Index;
                    // Speed 0 becomes null, while a missing speed stays null because null == 0 is
                    // false.
                    item.speed = entry.Speed_KPH == 0 ? null : entry.Speed_KPH; 
                    item.length = entry.Length_cm == null ? 0 : entry.Length_cm;
                    // A missing distance gives 0, and distance 10000 or speed 0 gives null.
                    // Otherwise, for example, distance 2000 at speed 72 gives 2000 / 2000.0016 ≈
                    // 0.99998, which is rounded below to 1.0; a missing speed makes the product,
                    // and so the gap, null.
                    item.gap = entry.Gap_Distance == null ? 0 : (entry.Gap_Distance  == 10000 || entry.Speed_KPH == 0) ? null : entry.Gap_Distance / (entry.Speed_KPH * 27.7778);
                    // Milliseconds become seconds: 1534 gives 1.534, rounded below to 1.53.
                    item.headway = entry.Headway_Time == null ? 0 : entry.Headway_Time / 1000.0;
 
                    if (item.gap != null)
                    {
                        item.gap = Math.Round(item.gap.Value, 2);
                    }

                    if (item.headway != null)
                    {
                        item.headway = Math.Round(item.headway.Value, 2);
                    }

                    data_list.Add(item);
                    completed_entries++;

                    total_vehicles++;

                    // A batch closes at 40000 records or at the last record, so 90000 rows give
                    // batches of 40000, 40000 and 10000.
                    if (total_vehicles >= 40000 || completed_entries == num_of_entries)
                    {
                        data_entries.Add(data_list);
                        data_list = new();
                        total_vehicles = 0;
                    }

                    // The percentage is rounded to a whole number: after 1 of 3 rows it reports
                    // 33.
                    decimal percent = Math.Round((decimal)completed_entries / num_of_entries * 100);
                    worker.ReportProgress((int)percent, filepath);
                }
            }
        }

        /// <summary>
        /// CsvHelper matches each property to the CSV header given in its Name attribute.
        /// </summary>
        public class IxlaNoCSV
        {
            [Name("Serial_Number")]
            public required int? Serial_Number { get; set; }
            [Name("Date")]
            public required string Date { get; set; }
            [Name("Time_String")]
            public required string Time_String { get; set; }
            [Name("Lane_Number")]
            public required int? Lane_Number { get; set; }
            [Name("Direction_Number")]
            public required int? Direction_Number { get; set; }
            [Name("Class_Index")]
            public required int? Class_Index { get; set; }
            [Name("Speed_KPH")]
            public required int? Speed_KPH { get; set; }
            [Name("Length_cm")]
            public required int? Length_cm { get; set; }
            [Name("Gap_Distance")]
            public required int? Gap_Distance { get; set; }
            [Name("Headway_Time")]
            public required int? Headway_Time { get; set; }
        }

        /// <summary>
        /// Copies the struct's marshalled layout into bytes through unmanaged memory; the finally
        /// block frees that memory even if marshalling throws.
        /// </summary>
        private static byte[] StructToByteArray<T>(T obj) where T : struct
        {
            int size = Marshal.SizeOf(obj);
            byte[] byteArray = new byte[size];
            IntPtr ptr = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.StructureToPtr(obj, ptr, true);
                Marshal.Copy(ptr, byteArray, 0, size);
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }

            Console.WriteLine($"Header length {byteArray.Length}");

            return byteArray;
        }

        /// <summary>
        /// Packs day, month, year minus 2000, hour, minute and second into six bytes; each value is
        /// cast to byte unchecked, so years outside 2000–2255 wrap around.
        /// </summary>
        private byte[] ConvertDateTime(DateTime dateTime)
        {
            return new byte[]
                {
                    (byte)(dateTime.Day),
                    (byte)(dateTime.Month),
                    (byte)(dateTime.Year-2000),
                    (byte)dateTime.Hour,
                    (byte)dateTime.Minute,
                    (byte)dateTime.Second
                };
        }

        /// <summary>
        /// Uses the same suffix numbering as the builder, but stores bytes that are already
        /// encoded.
        /// </summary>
        private string GenerateFile(byte[] data, string filename, string subfolder, ref Dictionary<string, byte[]> fileData)
        {
            int number = 1;

            string baseFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "InsightJson", subfolder);
            string fileFormat = filename + ".json";
           
            while (fileData.ContainsKey(fileFormat))
            {
                fileFormat = $"{filename}_{number++}.json";
            }

            fileData.Add(fileFormat, data);
            return baseFolder;
        }
    }

    /// <summary>
    /// Carries one site's identifier, configuration and raw files for the site-data path. As a
    /// struct, copies share the same inner lists once those lists exist.
    /// </summary>
    public struct IxlanoSiteData
    {
        public string siteId;

        List<byte> m_config;
        public byte[]? config {
            // Setting config clears any files already added, then stores the value with the
            // iConfigurationResponse code in front, encoded by BitConverter in machine byte order.
            get { return m_config.ToArray(); } set {
                if (m_fileData != null)
                    m_fileData.Clear();
                m_config = value.ToList();
                m_config.InsertRange(0,BitConverter.GetBytes(DRAVIVIO.Interfaces.Device.IxlaNo.IxlanoMiCodes.iConfigurationResponse));
            } 
        }

        List<(string, byte[])>? m_fileData;
        /// <summary>
        /// Returns an empty list when no files have been added.
        /// </summary>
        public IReadOnlyList<(string, byte[])>? fileData { get { return m_fileData ?? new List<(string, byte[])>(); } }

        /// <summary>
        /// Add data to the file list
        /// </summary>
        /// <param name="newData"></param>
        public void AddFileData(IEnumerable<(string, byte[])> newData)
        {
            if (m_fileData == null)
                m_fileData = new List<(string, byte[])>();

            foreach ((string name, byte[] data) in newData)
            {
                // The first six bytes of each file are dropped, and files of six bytes or fewer
                // become empty.
                byte[] fileData = (data.Length > 6) ? data.Skip(6).ToArray() : Array.Empty<byte>();
                m_fileData.Add((name, fileData));
            }
        }

        /// <summary>
        /// Clear existing file data
        /// </summary>
        public void ClearFileData()
        {
            m_fileData?.Clear();
        }
    }
}
