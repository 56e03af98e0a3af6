/*
 * Reads a text DMP survey of per-channel vehicle volumes and turns it into DataFile objects, one
 * per batch of up to chunk_size intervals. Convert checks the file and reads the site, start time,
 * interval and channel count from the third line. It then walks the data lines and gives each
 * group of channel values the next timestamp from GetNextInterval. The collected timestamps are
 * split into batches, and each batch is wrapped by CreateDataFile and handed, with a numbered
 * name, to InsightJsonBinBuilder.
 */
using System.ComponentModel;
using System.Globalization;
using InsightJsonConverter.Helpers;

namespace InsightJsonConverter.SourceTypes
{
    internal class CADmp
    {
        //Error list
        private List<string> m_error;

        private BackgroundWorker m_worker;
        /// <summary>
        /// Most timestamps put in one DataFile; a survey with 25000 intervals gives three batches,
        /// named -0, -1 and -2.
        /// </summary>
        int chunk_size = 10000;

        /// <summary>
        /// Being private, this leaves the worker-taking constructor as the only one callable from
        /// outside, so m_worker is set before Convert reports progress.
        /// </summary>
        private CADmp()
        {
        }
        public CADmp(BackgroundWorker bgworker)
        {
            m_worker = bgworker;
        }

        /// <summary>
        /// Converts given DMP file into csv ready to be SFTP'd to Insight
        /// </summary>
        /// <param name="filepath">The file path to the .dmp</param>
        /// <param name="sitePrefix">Site prefix user wants to use</param>
        /// <returns>The bool value indicates the success of the operation.</returns>
        public List<string> Convert(string filepath, string sitePrefix)
        {
            // Progress line counter; it starts at 4 because three header lines come before the
            // first data line.
            int i = 4;
            m_error = new List<string>();

            if (!File.Exists(filepath))
            {
                m_error.Add("File does not exist");
                return m_error;
            }

            // Reads the whole file once only to count its lines for the progress percentage.
            var totalLines = File.ReadLines(filepath).Count();

            if (totalLines < 4)
            {
                m_error.Add("File too short");
                return m_error;
            }

            StreamReader reader;
            try
            {
                reader = new StreamReader(filepath);
            }
            catch (Exception ex)
            {
                m_error.Add(ex.Message);
                return m_error;
            }
            // Closes the file on every return below.
            using StreamReader fileReader = reader;
            var firstline = reader.ReadLine();
            var secondline = reader.ReadLine();
            var line = reader.ReadLine();
            // A valid header has a first line starting with '.', a second with '{' and a third
            // with '^', and the third holds the survey description parsed below.
            if (!firstline.StartsWith('.') || !secondline.StartsWith('{') || !line.StartsWith('^'))
            {
                m_error.Add("Not a valid DMP file");
                return m_error;
            }

            // A '!' at the start of the fourth line marks a DMP that does not hold volume counts.
            if (reader.Peek() == '!')
            {
                m_error.Add("Not a volumetric DMP file");
                return m_error;
            }

            // With '^' removed, the fixed columns are 0-7 site number, 9-21 start time as HHmmss
            // ddMMyy, 23-26 interval in minutes and 28-29 channel count; if these columns are
            // missing or malformed, ParseExact or Parse throws.
            string plainHeader = line.Replace("^", "");
            //Convert the date and time of survey to match required format
            DateTime timeOfFirstVector = DateTime.ParseExact(plainHeader.Substring(9, 13), "HHmmss ddMMyy", CultureInfo.InvariantCulture);
            int channels = int.Parse(plainHeader.Substring(28, 2));

            int interval = int.Parse(plainHeader.Substring(23, 4));

            // Parse data values
            var currentTimestamp = timeOfFirstVector;
            var dataValues = new Dictionary<string, DataValue>();

            // Reading stops at end of file, at an empty line or at a '~' line, and line keeps that
            // last value for the survey end chosen below.
            while (!reader.EndOfStream)
            {
                line = reader.ReadLine() ?? "";
                if (line == String.Empty)
                {
                    break;
                }
                if (line.StartsWith('~'))
                {
                    // End of vector
                    break;
                }

                // Values are taken in groups of channels: with 2 channels, a start of 10:00 and a
                // 15-minute interval, '5 7 3 4' gives 10:00 -> {1:5, 2:7} and 10:15 -> {1:3, 2:4}.
                var values = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).ToList();

                // Build initial data value object
                int index = 0;
                while (index < values.Count)
                {
                    var channelData = new Dictionary<string, ChannelData>();
                    // Each value is a channel/volume pair
                    for (int channel = 1; channel <= channels; channel++)
                    {
                        channelData[channel.ToString()] = new ChannelData { Vol = int.Parse(values[index++]) };
                    }

                    // For each timestamp to channel data add an entry
                    dataValues[currentTimestamp.ToString("yyyy-MM-ddTHH:mm:ss")] = new DataValue { Channels = channelData };
                    currentTimestamp = GetNextInterval(currentTimestamp, interval);
                }
                var perc = Math.Round(((decimal)i++ / totalLines) * 100);
                m_worker.ReportProgress((int)perc, filepath);
            }
            m_worker.ReportProgress(100, filepath);

            // Splits the intervals into dictionaries of at most chunk_size entries.
            var dictionaryBatches = DictionaryExtensions.Chunk(dataValues, chunk_size);

            int c = 0;
            var siteNo = sitePrefix + plainHeader.Substring(0, 8);
            foreach (var chunk in dictionaryBatches)
            {
                // Every batch gets the start and end times of the whole survey, not of its own
                // intervals.
                var dataFile = CreateDataFile(
                    siteNo, timeOfFirstVector,
                    // Without an end-of-vector line the survey ends with the last interval read.
                    line.StartsWith('~') ? DateTime.ParseExact(line.Substring(1, 13), "HHmmss ddMMyy", CultureInfo.InvariantCulture) : currentTimestamp,
                    new List<DataCombine> { new DataCombine { DataType = 1, DataTypeName = "Volume", Matrix = false } },
                    channels, interval, chunk);

                var fileName = Path.GetFileNameWithoutExtension(filepath);

                // The builder gets the batch, a name ending in the batch index and the prefixed
                // site number; the instance is not kept.
                new InsightJsonBinBuilder(dataFile, fileName + $"-{c++}", siteNo);
            }

            return m_error;
        }

        /// <summary>
        /// Fills the fixed fields of a volume-only, non-VBV file; trimming drops spaces around the
        /// prefix and the header's site column.
        /// </summary>
        private DataFile CreateDataFile(string siteNumber, DateTime startSurvey, DateTime endSurvey, List<DataCombine> dataCombines, int noOfChannels, int interval, Dictionary<string, DataValue> dataValues)
        {
            return new DataFile
            {
                Type = "DataFile",
                VBV = false,
                FileVersion = "1.0",
                SiteNumber = siteNumber.Trim(),
                ExportedAt = null,
                StartSurvey = startSurvey.ToString("yyyy-MM-ddTHH:mm:ss"),
                EndSurvey = endSurvey.ToString("yyyy-MM-ddTHH:mm:ss"),
                BinInfo = new BinInfo
                {
                    BinSpec = new BinSpec
                    {
                        DataCombines = dataCombines,
                        NoOfChannels = noOfChannels,
                        Interval = interval
                    },
                    BinData = new BinData
                    {
                        DataValues = dataValues
                    }
                }
            };
        }

        /// <summary>
        /// Snaps to the next interval boundary within the hour, e.g. 10:07 with a 15-minute
        /// interval gives 10:15 and 10:50 gives 11:00; a longer interval counts on from the hour,
        /// e.g. 08:30 with 120 minutes gives 10:00.
        /// </summary>
        private DateTime GetNextInterval(DateTime dateTime, int interval)
        {
            // Integer division finds the current slot, and seconds are dropped, so 10:07:30 with a
            // 15-minute interval gives 10:15:00.
            var nextMinute = ((dateTime.Minute / interval) + 1) * interval;
            if (nextMinute == 60)
            {
                return new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, 0, 0).AddHours(1);
            }
            return new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, 0, 0).AddMinutes(nextMinute);
        }

    }
}
