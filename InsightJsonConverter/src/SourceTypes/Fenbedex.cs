using System.ComponentModel;
using CsvHelper;
using CsvHelper.Configuration;
using CsvHelper.Configuration.Attributes;
using InsightJsonConverter.DataTypes;
using InsightJsonConverter.Helpers;

namespace InsightJsonConverter.SourceTypes
{
    /// <summary>
    /// Reads radar CSV exports of either supported header layout and splits the vehicles into
    /// outputs of at most 40000 records.
    /// </summary>
    class Fenbedex
    {
        /// <summary>
        /// Error list
        /// </summary>
        private List<string> m_error;

        /// <summary>
        /// File path to file
        /// </summary>
        private string file;

        /// <summary>
        /// The total number of entries in the file - only 40k allowed until a redirt to a new file
        /// </summary>
        private uint num_of_entries;

        /// <summary>
        /// Completed entries for progress bar
        /// </summary>
        private uint completed_entries;

        /// <summary>
        /// Count keeps tracks of restricted entries in the file used from database upload - 40k at a time max
        /// </summary>
        private int total_vehicles;

        /// <summary>
        /// This is a list of a list to be able to break up the file if over 40k entries into new file outputs
        /// </summary>
        private List<List<data_item>> data_entries;

        /// <summary>
        /// This list holds the list of each record to append to the data_entries variable when at 40k
        /// </summary>
        private List<data_item> data_list;

        /// <summary>
        /// Background worker used for progress bar
        /// </summary>
        private BackgroundWorker worker;

        /// <summary>
        /// Dictionary of bytes arrays for ready for csv writer
        /// </summary>
        private Dictionary<string, byte[]> m_processedFiles = new();

        public Fenbedex(BackgroundWorker bgworker)
        {
            worker = bgworker;
        }

        /// <summary>
        /// Processes given .text/csv data file into the correct json format
        /// </summary>
        /// <param name="filepath">The .txt/csv file to be given processed</param>
        /// <returns></returns>
        public List<string> Convert(string filepath, string externalId, string speedUnit)
        {
            file = filepath;
            // Resets state on each call, while m_processedFiles keeps output from earlier calls.
            Init();
            openFile(file, speedUnit);

            if (!data_entries.Any())
            {
                m_error.Add("No vehicle records returned for file");
                return m_error;
            }

            string csvFile = Path.GetFileNameWithoutExtension(filepath);

            int i = 1;
            foreach (var entry in data_entries)
            {
                var insightJsonBuilder = new InsightJsonBuilder();
                // Each batch is written under its own numbered name, e.g. "site_1", "site_2".
                insightJsonBuilder.Build(ref m_processedFiles, externalId, entry, $"{csvFile}_{i}", "vbv");
                i++;
            }

            return m_error;
        }

        /// <summary>
        /// Dictionary containing the name of the file has key, and data bytes of the file data as the value
        /// Data converted into csv ready for SFTP
        /// </summary>
        public Dictionary<string, byte[]> ProcessedFiles
        {
            get { return m_processedFiles; }
        }

        /// <summary>
        /// Used only to initalise classes and atrributes
        /// </summary>
        private void Init()
        {
            m_error = new List<string>();
            num_of_entries = 0;
            completed_entries = 0;
            total_vehicles = 0;
            data_entries = new List<List<data_item>>();
            data_list = new List<data_item>();
        }

        /// <summary>
        /// Maps Armadillo CSV to an entry
        /// </summary>
        /// <param name="src">Armadillo CSV class</param>
        /// <returns>An entry into csv</returns>
        private FenbedexCSV Map(FenbedexArmadilloCSV src)
        {
            // The list position becomes the numeric class, so "Unknown" maps to 0 and "Large" to
            // 3; reordering changes the output classes.
            List<string> classes = ["Unknown", "Small", "Medium", "Large"];
            string[] directions = ["Incoming", "Outgoing"];

            // An unknown value throws, and openFile reports the failure and drops the whole file.
            if (!classes.Contains(src.Class))
            { throw new ArgumentException("Invalid class: " + src.Class); }

            if (!directions.Contains(src.Direction))
            { throw new ArgumentException("Invalid direction: " + src.Direction); }

            return new FenbedexCSV
            {
                Start = src.Start,
                Speed = (int)Math.Round(src.Speed),
                Class = classes.IndexOf(src.Class).ToString(),
                Direction = (src.Direction == "Incoming" ? 1 : 2),
                Length = null,
                Lane = null,
                Gap = null,
                UID = null
            };
        }

        /// <summary>
        /// Processes .txt data file into amls ready to be saved
        /// </summary>
        /// <param name="filepath">The filepath of .txt/.csv</param>
        private void openFile(string filepath, string speedUnit)
        {
            var csvConfig = new CsvConfiguration(System.Globalization.CultureInfo.InvariantCulture)
            {
                PrepareHeaderForMatch = args => args.Header?.Trim(),
                MissingFieldFound = null
            };

            string[] armadilloCsvHeader = ["Date&Time", "Speed", "Class", "Direction"];
            string[] probiumCsvHeader = ["Timestamp", "Speed (km/h)", "Length (M)", "Lane", "Direction"];

            using StreamReader streamReader = new StreamReader(filepath);
            using CsvReader csvReader = new CsvReader(streamReader, csvConfig, false);

            List<FenbedexCSV> hCsv = [];

            // Skips preamble rows, trying each as a header until one holds a known first column
            // name.
            while (csvReader.Read())
            {
                csvReader.ReadHeader();

                if (csvReader.HeaderRecord.Contains(armadilloCsvHeader[0]) || csvReader.HeaderRecord.Contains(probiumCsvHeader[0])) { break; }
            }

            // Empty header cells, such as a trailing comma, are dropped so the exact match below
            // still succeeds.
            var header = csvReader.HeaderRecord
                .Where(h => !string.IsNullOrWhiteSpace(h))
                .Select(h => h.Trim())
                .ToArray();

            // CSV file type check
            try
            {
                if (header.SequenceEqual(armadilloCsvHeader))
                {
                    hCsv.AddRange(csvReader.GetRecords<FenbedexArmadilloCSV>().Select(Map).ToList());
                }
                else if (header.SequenceEqual(probiumCsvHeader))
                {
                    hCsv.AddRange(csvReader.GetRecords<FenbedexCSV>().ToList());
                    // This layout is always in km/h, so the caller's unit is overridden.
                    speedUnit = "KPH";
                }
                else
                {
                    m_error.Add($"File header does not match expected format.");
                    return;
                }
            }
            catch (Exception ex)
            {
                m_error.Add($"Failed to map one or more records: {ex.Message}");
                return;
            }

            num_of_entries = (uint)hCsv.Count;

            foreach (FenbedexCSV entry in hCsv)
            {
                data_item d;
                d = new data_item();

                d.vehicle_id = entry.UID;
                d.timestamp = entry.Start.ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fff'Z'");
                d.lane = entry.Lane;
                d.direction = entry.Direction;
                d.vehicle_class = int.TryParse(entry.Class, out int num) ? num : null;

                // needed for anaylsis reports to be accurate
                if (speedUnit == "MPH")
                {
                    // Example: 50 mph gives 80.467, rounded to 80.
                    d.speed = Math.Round(entry.Speed * 1.60934);
                }
                else
                {
                    d.speed = entry.Speed;
                }

                d.length = entry.Length;
                d.gap = null;
                d.headway = null;

                data_list.Add(d);

                completed_entries++;
                total_vehicles++;

                // if the file contains more than 40k vehicles, create a new file for every 40k (should be done on the FTP side as well)
                if (total_vehicles >= 40000 || completed_entries == num_of_entries)
                {
                    data_entries.Add(data_list); //this creates a nested list of 'data_items'
                    data_list = []; //resets the list for a new file in case there is more than 40k entries
                    total_vehicles = 0; //resets the counter for the next 40k vehicles
                }

                // update to background worker
                var perc = Math.Round(((decimal)completed_entries / num_of_entries) * 100);
                worker.ReportProgress((int)perc, file);
            }
        }

        public class FenbedexCSV
        {
            [Name("Timestamp")]
            [Format("dd/MM/yyyy HH:mm:ss")]
            public DateTime Start { get; set; }

            /// <summary>
            /// Integer speed, so a decimal value in this column fails to parse.
            /// </summary>
            [Name("Speed (km/h)")]
            public int Speed { get; set; }

            [Name("Length (M)")]
            public double? Length { get; set; }

            /// <summary>
            /// Columns with no Name attribute match headers by property name; Class, Gap and UID
            /// have no matching column in the accepted layout, and MissingFieldFound is null, so
            /// they are left as their defaults.
            /// </summary>
            public int? Lane { get; set; }
            public int Direction { get; set; }
            public string Class { get; set; }
            public int? Gap { get; set; }
            public int? UID { get; set; }
        }

        public class FenbedexArmadilloCSV
        {
            [Name("Date&Time")]
            [Format("dd/MM/yyyy HH:mm:ss")]
            public DateTime Start { get; set; }
            public double Speed { get; set; }
            public string Class { get; set; }
            public string Direction { get; set; }
        }
    }
}
