/*
 * Turns a list of vehicle records into Insight JSON byte blobs in memory. ChunkBy cuts the list
 * into pieces of at most 10000. Build wraps each piece in an insight_json header, serializes it
 * and renames the class key. GenerateFile stores the UTF-8 bytes in the caller's dictionary under
 * a name that is not already in use.
 */
using InsightJsonConverter.DataTypes;
using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace InsightJsonConverter.Helpers
{
    internal static class ListExtensions
    {
        public static IEnumerable<List<T>> ChunkBy<T>(this List<T> source, int chunkSize)
        {
            if (chunkSize <= 0)
                throw new ArgumentException("Chunk size must be greater than 0.", nameof(chunkSize));

            for (int i = 0; i < source.Count; i += chunkSize)
            {
                // GetRange copies each slice into a new list; for example, 25000 items give ranges
                // (0,10000), (10000,10000) and (20000,5000), and the loop never yields an empty
                // list.
                yield return source.GetRange(i, Math.Min(chunkSize, source.Count - i));
            }
        }
    }

    internal class InsightJsonBuilder
    {
        int chunk_size = 10000;
        /// <summary>
        /// Shared across the loop in Build, so it is recreated for every chunk before being filled.
        /// </summary>
        insight_json json_data;
        public void Build(ref Dictionary<string, byte[]> fileStreams, string external_id, List<data_item> data_entries, string filename, string type = "vbv")
        {
            // Each chunk becomes one JSON file and gets its own message_time.
            foreach(var data_chunk in data_entries.ChunkBy(chunk_size))
            {
                json_data = new();
                setBase(external_id);

                if (type == "vbv")
                {
                    json_data.vehicles = data_chunk;
                }
                else
                {
                    throw new Exception("Unknown insight json type");
                }

                // The first 19 characters of the first record's timestamp, yyyy-MM-ddTHH:mm:ss,
                // become yyyy-MM-dd_HHmmss. Colons are removed, and existing underscores are
                // stripped before T becomes the new underscore, so timestamps shorter than 19
                // characters throw.
                string entry_filename = filename + '_' + data_chunk.First().timestamp.Substring(0, 19).Replace(":", "").Replace("_", "").Replace("T", "_");

                // The replacement works on the whole serialized text, so every occurrence of
                // vehicle_class is renamed, not only the key.
                string jsonString = JsonConvert.SerializeObject(json_data).Replace("vehicle_class", "class");

                GenerateFile(jsonString, entry_filename, string.Empty, ref fileStreams);
            }
        }

        void setBase(string external_id)
        {
            json_data.insight = "1.0.0";
            json_data.external_id = external_id;

            DateTime fileDateUtc = DateTime.UtcNow;

            // Quoted literals keep the separators fixed whatever the current culture, giving UTC
            // time to the millisecond.
            json_data.message_time = fileDateUtc.ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fff'Z'");
        }

        private string GenerateFile(string data, string filename, string subfolder, ref Dictionary<string, byte[]> fileStreams)
        {
            int number = 1;

            string baseFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "InsightJson", subfolder);
            string fileFormat = filename + ".json";

            // Taken names get numbered suffixes: name.json, then name_1.json, name_2.json and so
            // on.
            while (fileStreams.ContainsKey(fileFormat))
            {
                fileFormat = $"{filename}_{number++}.json";
            }

            fileStreams.Add(fileFormat, Encoding.UTF8.GetBytes(data));
            return baseFolder;
        }
    }
}
