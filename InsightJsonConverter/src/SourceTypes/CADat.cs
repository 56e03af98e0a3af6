using System.Text;
using System.ComponentModel;
using InsightJsonConverter.Helpers;
using InsightJsonConverter.DataTypes;

namespace InsightJsonConverter.SourceTypes
{
    /// <summary>
    /// Parses one C&amp;A binary record stream per ParseData call and accumulates every vehicle
    /// into data_entries, so one instance can gather records from several files before a single
    /// Build call.
    /// </summary>
    internal class CADat
    {
        /// <summary>
        /// Error list
        /// </summary>
        private List<string> m_error;

        /// <summary>
        /// Non-null terminated string (should be C&A\0)
        /// </summary>
        private string identifier;

        /// <summary>
        /// This number should be as previously described, but this assumption cannot be absolutely guaranteed.
        /// </summary>
        private string file;

        /// <summary>
        /// The file_identifier has been chosen to indicate the type of information held within the file.
        /// </summary>
        private eFileIdentifier file_identifier;

        /// <summary>
        /// The file_version allows differing versions of a file to be identified, eg, a file with 32-bit INTEL binary strings would have a different file version to a file using 8-bit data strings.
        /// </summary>
        private int file_version;

        /// <summary>
        /// This data item provides the offset within the file preceding the file head. This is to allow additional file heading
        /// </summary>
        private int header_offset;

        /// <summary>
        /// The item file offset identifies the range in bytes to the beginning of the data information in the file, allowing file header information
        /// </summary>
        private int data_offset;

        /// <summary>
        /// Device serial number read from the file header
        /// </summary>
        private int serial_number;

        /// <summary>
        /// This item indicates the number of VPG vectors in the file.
        /// </summary>
        private uint num_of_entries;

        /// <summary>
        /// Completed entries for progress bar
        /// </summary>
        private uint completed_entries;

        /// <summary>
        /// This item indicates the number of header specifiers that follow, it has a maximum value of 48.
        /// </summary>
        private int data_specifiers_count;

        /// <summary>
        /// Specifiers list
        /// </summary>
        private List<byte> data_specifiers;

        /// <summary>
        /// List of data items processed
        /// </summary>
        private List<data_item> data_entries;

        /// <summary>
        /// Background worker used for progress bar
        /// </summary>
        private BackgroundWorker worker;

        /// <summary>
        /// Dictionary of bytes arrays for ready for csv writer
        /// </summary>
        private Dictionary<string, byte[]> m_processedFiles;

        /// <summary>
        /// Json serializer and format helper
        /// </summary>
        private InsightJsonBuilder m_builder;

        /// <summary>
        /// Tracks whether the converter is processing a single file or multiple files
        /// </summary>
        private bool m_singleFile;

        /// <summary>
        /// Packet count read from an RTV preamble; reset to zero for each file opened and not read
        /// anywhere else in this class.
        /// </summary>
        private uint m_blocks;

        public CADat(BackgroundWorker bgworker)
        {
            worker = bgworker;
            // Only construction initialises the fields, so m_processedFiles keeps growing across
            // repeated Convert calls on the same instance.
            Init();
        }

        /// <summary>
        /// Processes given .vbv or .rtv data file into the correct json format
        /// </summary>
        /// <param name="filepath">The .dat file to be given processed</param>
        /// <returns></returns>
        public List<string> Convert(string filepath)
        {
            // The path is kept so error and progress messages can name the file being parsed.
            file = filepath;
            // A new error list for each file; records left by a call that threw are dropped, and
            // per-record progress is on again after a site conversion.
            m_error = new List<string>();
            data_entries.Clear();
            m_singleFile = true;
            openFile(file);

            // This also catches a file whose header failed validation, because ParseData returns
            // before adding any record.
            if (!data_entries.Any())
            {
                m_error.Add("File contains no vehicle records");
                return m_error;
            }

            // The serial number comes from the last header parsed; data_entries is cleared
            // afterwards so a later call does not emit these records again.
            m_builder.Build(ref m_processedFiles, serial_number.ToString(), data_entries, Path.GetFileNameWithoutExtension(file), "vbv");
            data_entries.Clear();
            return m_error;

        }

        /// <summary>
        /// Processes given .dat site data file into the correct json format
        /// </summary>
        /// <param name="siteData">The structure holding the site id and data from the zip, separated by file.</param>
        /// <returns></returns>
        public List<string> Convert(CASiteData siteData)
        {
            // Turns off per-record progress, because num_of_entries differs per file and the
            // percentage would restart for every file in the zip.
            m_singleFile = false;
            foreach ((var fileName, var data) in siteData.fileData)
            {
                try
                {
                    file = fileName;
                    int recordsBefore = data_entries.Count;
                    // A failing file is recorded and skipped, but records it already added to
                    // data_entries before throwing remain and are still built below.
                    readFileData(fileName, data);

                    // data_entries is shared across files, so this file's records are those it
                    // added.
                    if (data_entries.Count == recordsBefore)
                    {
                        m_error.Add("File contains no vehicle records - " + fileName);
                    }
                }
                catch (Exception ex)
                {
                    m_error.Add("Error processing file " + fileName + ": " + ex.Message);
                }
            }

            // Every file in the site data goes into one build keyed by the site id rather than by
            // any device serial number.
            m_builder.Build(ref m_processedFiles, siteData.siteId, data_entries, "CA_Data", "vbv");
            data_entries.Clear();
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
        /// Serial number to be used to find instrument on WAD
        /// </summary>
        public int SerialNumber
        {
            get { return serial_number; }
        }

        /// <summary>
        /// Used only to initalise classes and atrributes
        /// </summary>
        private void Init()
        {
            m_error = new List<string>();
            identifier = string.Empty;
            file_identifier = 0;
            file_version = 0;
            header_offset = 0;
            data_offset = 0;
            num_of_entries = 0;
            completed_entries = 0;
            data_specifiers_count = 0;
            data_specifiers = new List<byte>();
            data_entries = new List<data_item>();
            m_processedFiles = new Dictionary<string, byte[]>();
            m_builder = new InsightJsonBuilder();
            m_singleFile = true;
        }

        /// <summary>
        /// Processes .vbv data file into amls ready to be saved
        /// </summary>
        /// <param name="filepath">The filepath of .vbv</param>
        private void openFile(string filepath)
        {
            // Reset so a non-RTV file never carries over the packet count of an earlier RTV file.
            m_blocks = 0;

            using FileStream stream = File.OpenRead(filepath);
            using BinaryReader reader = new BinaryReader(stream, Encoding.UTF8, false);

            // An RTV file has its own preamble and then one or more C&A blocks, each with a full
            // header, so each block is cut out and parsed on its own.
            if (Path.GetExtension(filepath).ToLower() == ".rtv")
            {
                ReadRtvHeader(reader);
                var caTags = FindCaTags(reader);
                var rtvData = ChunkRtvFile(reader, caTags);
                foreach (var chunk in rtvData)
                {
                    using MemoryStream memory = new MemoryStream(chunk);
                    using BinaryReader memoryReader = new BinaryReader(memory, Encoding.UTF8, false);
                    // Each chunk starts at a tag, so header_offset and data_offset inside it are
                    // relative to the chunk start, as the parser expects.
                    ParseData(memoryReader);
                }
            }
            else
            {
                ParseData(reader);
            }

        }

        private void readFileData(string file, byte[] data)
        {
            using MemoryStream stream = new MemoryStream(data);
            using BinaryReader reader = new BinaryReader(stream);
            ParseData(reader);
        }

        private List<long> FindCaTags(BinaryReader reader)
        {
            // The same four bytes that validateHeaderData expects as the identifier.
            var tag = new byte[] { 0x43, 0x26, 0x41, 0x00 }; // C&A\0
            var tagLocations = new List<long>();

            // Scans a 4-byte window one byte at a time; a tag that ends exactly on the last byte
            // of the stream is not checked because of the strict "Length - 4" bound.
            while (reader.BaseStream.Position < reader.BaseStream.Length - 4)
            {
                var bytes = reader.ReadBytes(4);
                if (bytes.SequenceEqual(tag))
                {
                    // Stores the start of the tag, so each chunk begins with the identifier.
                    tagLocations.Add(reader.BaseStream.Position - 4);
                }
                // Back up 3 bytes, so we don't miss any tags
                reader.BaseStream.Position -= 3;
            }
            // The reader is left near the end of the stream, so ChunkRtvFile must set Position
            // itself.
            return tagLocations;
        }

        private List<byte[]> ChunkRtvFile(BinaryReader reader, List<long> tagLocations)
        {
            var chunks = new List<byte[]>();

            // Each chunk runs from one tag to the next, or to end of stream for the last, e.g.
            // tags at 16 and 400 in a 900-byte file give chunks of 384 and 500 bytes.
            for (int i = 0; i < tagLocations.Count; i++)
            {
                long end;
                if (i + 1 < tagLocations.Count)
                {
                    end = tagLocations[i + 1];
                }
                else
                {
                    end = reader.BaseStream.Length;
                }
                reader.BaseStream.Position = tagLocations[i];
                // The cast limits a single chunk to int.MaxValue bytes.
                chunks.Add(reader.ReadBytes((int)(end - tagLocations[i])));
            }

            return chunks;
        }

        /// <summary>
        /// Converts the RTV data to CA data
        /// </summary>
        /// <param name="reader">Binary file reader</param>
        /// <returns>Indicate whether a sucessful conversion went through</returns>
        private bool ParseData(BinaryReader reader)
        {
            // Steps must run in this order: readHeader sets header_offset and data_offset, which
            // are used to seek for the later reads.
            readHeader(reader);
            if (validateHeaderData() == false)
                return false;
            readSpecificHeader(reader, header_offset);
            if (validateSpecificHeaderData() == false)
                return false;
            if (readSpecificData(reader, data_offset) == false)
                return false;
            return true;
        }

        private void ReadRtvHeader(BinaryReader reader)
        {
            // Only the packet count is kept; the remaining 14 bytes are consumed just to reach it.
            reader.ReadBytes(2); // CRC16
            reader.ReadByte(); // Seconds
            reader.ReadByte(); // Minutes
            reader.ReadByte(); // Hours
            reader.ReadByte(); // Day
            reader.ReadByte(); // Month
            reader.ReadByte(); // Year
            reader.ReadBytes(2); // BlksOut
            reader.ReadBytes(2); // Header Size
            m_blocks = reader.ReadUInt32(); // Total packets
        }

        /// <summary>
        /// Validates the header of the file as the given types below
        /// </summary>
        /// <returns></returns>
        private bool validateHeaderData()
        {
            // A data offset under 78 would place vehicle data inside the fixed header that
            // readHeader consumes.
            if (identifier != "C&A\0" || data_offset < 78)
            {
                m_error.Add("Invalid file given");
                return false;
            }
            if (file_identifier != eFileIdentifier.HisVbv && file_identifier != eFileIdentifier.RealTimeVbv)
            {
                m_error.Add("Unsupported file identifer given");
                return false;
            }
            if (serial_number == 0)
            {
                m_error.Add("Unknown device serial number");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Validates the specific header of the file as the given types below
        /// </summary>
        /// <returns></returns>
        private bool validateSpecificHeaderData()
        {

            // RTV chunks with no vectors are skipped quietly, while an empty historical VBV file
            // is reported as an error.
            if (num_of_entries < 1)
            {
                // There's no problem if it's an RTV file, they don't have vectors
                if (file_identifier == eFileIdentifier.HisVbv)
                {
                    m_error.Add("No entries exist in the given file");
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads the header of the given .vbv binary file.
        /// Assigns to private memebers accordingly.
        /// </summary>
        /// <param name="reader">Binary file reader</param>
        private void readHeader(BinaryReader reader)
        {
            // ReadChars uses the UTF-8 reader, so a non-ASCII byte could take more than four bytes
            // and shift every later field.
            identifier = new string(reader.ReadChars(4));
            file_identifier = (eFileIdentifier)reader.ReadUInt16();
            file_version = reader.ReadUInt16();
            header_offset = reader.ReadUInt16();
            reader.ReadBytes(2);
            reader.ReadBytes(2);
            reader.ReadBytes(2);
            reader.ReadBytes(2);
            // All header fields are unsigned 16-bit, so offsets range 0 to 65535 from the start of
            // this stream or chunk.
            data_offset = reader.ReadUInt16();
            reader.ReadBytes(2);
            reader.ReadBytes(4);
            reader.ReadBytes(3);
            reader.ReadBytes(1);
            reader.ReadBytes(4);
            reader.ReadBytes(3);
            reader.ReadBytes(1);
            reader.ReadBytes(2);
            reader.ReadBytes(4);
            // Zero is rejected by validateHeaderData as an unknown device.
            serial_number = reader.ReadInt32();
            reader.ReadBytes(1);
            reader.ReadBytes(1);
            reader.ReadBytes(1);
            reader.ReadBytes(1);
            reader.ReadBytes(2);
            reader.ReadBytes(16);
            reader.ReadBytes(2);
            reader.ReadBytes(2);
            reader.ReadBytes(2);
        }

        /// <summary>
        /// Reads the header of the given .vbv binary file offset by given header_offset.
        /// Assigns to private memebers accordingly.
        /// </summary>
        /// <param name="reader">Binary file reader</param>
        private void readSpecificHeader(BinaryReader reader, long offset)
        {
            reader.BaseStream.Position = offset;
            reader.ReadUInt16();
            reader.ReadByte();
            reader.ReadByte();
            num_of_entries = reader.ReadUInt32();
            // A single byte, so at most 255 specifiers can be read here.
            data_specifiers_count = reader.ReadByte();
            data_specifiers.Clear();
            // Specifier order sets the field order of every record, so this list drives the
            // per-record parse.
            data_specifiers.AddRange(reader.ReadBytes(data_specifiers_count));
        }

        /// <summary>
        /// Reads the specific data of the given .vbv binary file offset by given data_offset.
        /// Assigns to private memebers accordingly.
        /// </summary>
        /// <param name="reader">Binary file reader</param>
        private bool readSpecificData(BinaryReader reader, long offset)
        {
            reader.BaseStream.Position = offset;

            // Support for RTV files
            var realDateTime = DateTime.MinValue;

            long i = 0;
            // Progress counts this block's entries against its num_of_entries.
            completed_entries = 0;

            // The reader has no end-of-stream check, so a count larger than the data makes
            // BinaryReader throw EndOfStreamException out of the loop.
            while (i < num_of_entries)
            {
                // A timestamp marker may come before any record and changes the base time for all
                // records after it.
                if (CheckForRecordTimestamp(reader, ref realDateTime) == false)
                {
                    return false;
                }
                data_item entry;
                entry = new data_item();
                double headway = 0.0f;

                // Every specifier must consume exactly its field width; an unknown one stops
                // parsing because the field size of later bytes would be unknown.
                foreach (byte specifier in data_specifiers.ToArray())
                {
                    switch (specifier)
                    {
                        case 90:
                        case 91: //unknown currently
                            break;
                        case 60:
                        case 81:
                            reader.ReadByte(); //lane
                            break;
                        case 11:
                            entry.vehicle_class = getClass(reader);

                            if (entry.vehicle_class > 10)
                            {
                                m_error.Add($"Unknown vehicle class detected: {entry.vehicle_class} [{file}]");
                            }

                            break;
                        case 1:
                        case 2:
                            entry.speed = getSpeed(reader, specifier);
                            break;
                        case 21:
                        case 22:
                            entry.length = getLength(reader, specifier);
                            break;
                        case 31:
                        case 32:
                        case 33:
                            entry.gap = getGap(reader, specifier);
                            break;
                        case 51:
                        case 82: //unknown size (maybe axles)
                            reader.ReadUInt16();
                            break;
                        case 41:
                        case 42:
                        case 43:
                            headway = getHeadway(reader, specifier);
                            byte data = reader.ReadByte();
                            // Low 7 bits give the zero-based lane and the top bit the direction,
                            // e.g. 0x83 gives lane 4, direction 2.
                            entry.lane = (data & 0x7F) + 1;
                            entry.direction = (data >> 7) + 1;
                            break;
                        case 52:
                        case 83:
                            reader.ReadUInt32();
                            break;
                        case 84:
                            reader.ReadBytes(16);
                            break;
                        default:
                            m_error.Add($"Unknown data type provided, please contact Evnero Intelligence and reference: {specifier}");
                            return false;
                    }
                }
                // The headway field offsets this record from the last timestamp marker; with no
                // marker yet the base is DateTime.MinValue.
                var cur = realDateTime.AddMilliseconds(Math.Round(headway * 1000));
                entry.timestamp = cur.ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fff'Z'");
                // The stored headway is recomputed from gap, length and speed, not the raw headway
                // read from the record.
                entry.headway = calculateHeadway(entry.gap, entry.length, entry.speed);
                data_entries.Add(entry);

                if (m_singleFile)
                {
                    completed_entries++;
                    // Example: 250 of 1000 entries reports 25.
                    var perc = Math.Round(((decimal)completed_entries / num_of_entries) * 100);
                    worker.ReportProgress((int)perc, file);
                }
                i++;
            }
            return true;
        }

        /// <summary>
        /// A record starting with 0xFFFF is a 12-byte time marker; anything else is rewound so the
        /// record is read from its first byte.
        /// </summary>
        private bool CheckForRecordTimestamp(BinaryReader reader, ref DateTime dateTime)
        {
            // Peek the first two bytes of the next record
            var isTime = reader.ReadUInt16();

            int year = 0, month = 0, day = 0, hour = 0, minute = 0;
            if (isTime == 0xFFFF)
            {
                year = reader.ReadUInt16();
                month = reader.ReadByte();
                day = reader.ReadByte();
                hour = reader.ReadByte();
                minute = reader.ReadByte();
                reader.ReadUInt32();

                try
                {
                    // Seconds are always zero; an invalid date throws and fails the whole file.
                    dateTime = new DateTime(year, month, day, hour, minute, 0, DateTimeKind.Utc);
                }
                catch
                {
                    m_error.Add("Unable to get time record");
                    return false;
                }
            }
            else
            {
                // Set back the reader 2 bytes ready for the next parse reader
                reader.BaseStream.Position -= 2;
            }

            return true;
        }

        /// <summary>
        /// Reads the vehicle class of the given .vbv binary file and returns it.
        /// </summary>
        /// <param name="reader">Binary file reader</param>
        private int getClass(BinaryReader reader)
        {
            return reader.ReadByte();
        }

        /// <summary>
        /// Reads the headway data of the given .vbv binary file and returns it.
        /// </summary>
        /// <param name="reader">Binary file reader</param>
        /// <param name="specifier">The data type to be read</param>
        private double getHeadway(BinaryReader reader, int specifier)
        {
            double headway = reader.ReadUInt16();
            switch (specifier)
            {
                case 41:
                    headway /= 10; //0.1s resolution
                    break;
                case 42:
                    headway /= 100; //0.01s resolution
                    break;
                case 43:
                    headway /= 1000; //0.001s resolution
                    break;
            }
            // Example: raw 1234 with specifier 42 gives 12.34 seconds.
            return Math.Round(headway, 2);
        }

        /// <summary>
        /// Reads the speed data of the given .vbv binary file and returns it.
        /// </summary>
        /// <param name="reader">Binary file reader</param>
        /// <param name="specifier">The data type to be read</param>
        private double getSpeed(BinaryReader reader, int specifier)
        {
            double speed = 0;
            switch (specifier)
            {
                case 1:
                    speed = reader.ReadByte();
                    break;
                case 2:
                    // Example: raw 655 gives 65.5.
                    speed = reader.ReadUInt16() * 0.1;
                    break;
            }
            return Math.Round(speed, 2);
        }

        /// <summary>
        /// Reads the length of the given .vbv binary file and returns it.
        /// </summary>
        /// <param name="reader">Binary file reader</param>
        /// <param name="specifier">The type of length specifier to be checked</param>
        private double getLength(BinaryReader reader, int specifier)
        {
            double length = 0;
            switch (specifier)
            {
                case 21:
                    // The byte form has a step of 10, e.g. raw 45 gives 450; the 16-bit form is
                    // taken unscaled.
                    length = reader.ReadByte() * 10;
                    break;
                case 22:
                    length = reader.ReadUInt16();
                    break;
            }
            return Math.Round(length, 2);
        }

        /// <summary>
        /// Reads the gap length of the given .vbv binary file and returns it.
        /// </summary>
        /// <param name="reader">Binary file reader</param>
        /// <param name="specifier">The type of length specifier to be checked</param>
        private double getGap(BinaryReader reader, int specifier)
        {
            double gap = reader.ReadUInt16();
            switch (specifier)
            {
                case 31:
                    gap /= 10; //0.1s resolution
                    break;
                case 32:
                    gap /= 100; //0.01s resolution
                    break;
                case 33:
                    gap /= 1000; //0.001s resolution
                    break;
            }
            return Math.Round(gap, 2);
        }

        /// <summary>
        /// Calculates/Determines the headway given a set of parameters.
        /// </summary>
        /// <param name="gap">Given gap</param>
        /// <param name="length">Given length</param>
        /// <param name="speed">Given speed</param>
        /// <returns>Nullable double</returns>
        private double? calculateHeadway(double? gap, double? length, double? speed)
        {
            if (gap == null || length == null || speed == null || speed == 0) return null;
            // Speed times 27.777778 turns km/h into cm/s, so length must be in centimetres, e.g.
            // gap 1.5, length 450, speed 90 gives 1.5 + 450 / 2500 = 1.68.
            return Math.Round((double)(gap + (length / (speed * 27.777778))), 2);
        }

        /// <summary>
        /// Data structure to hold the whole .dat site data file
        /// </summary>
        public struct CASiteData
        {
            /// <summary>
            /// Used as the instrument id for the combined build.
            /// </summary>
            public string siteId;
            /// <summary>
            /// Each tuple holds a file name and that file's full contents.
            /// </summary>
            public List<(string, byte[])> fileData;
        }
    }
}
