/*
 * Splits a dictionary into smaller dictionaries of a fixed size, and declares the insight_json
 * envelope that wraps a list of vehicle records. Newtonsoft serializes the envelope with its field
 * names as the JSON keys.
 */
using InsightJsonConverter.DataTypes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace InsightJsonConverter.Helpers
{
    public static class DictionaryExtensions
    {
        /// <summary>
        /// Divide a dictionary into smaller Dictionaries. 
        /// </summary>
        public static IEnumerable<Dictionary<TKey, TValue>> Chunk<TKey, TValue>(
        this Dictionary<TKey, TValue> source, int chunkSize)
        {
            // This check runs as soon as Chunk is called, because Chunk returns a LINQ query
            // rather than using yield; the grouping itself is deferred until the result is
            // enumerated.
            if (chunkSize <= 0)
                throw new ArgumentException("Chunk size must be greater than 0.");

            // First, convert to indexed items
            var indexedItems = source
                .Select((pair, index) => new { Index = index, Pair = pair });

            // Integer division assigns each position to a group; with chunkSize 3 and seven
            // entries, indexes 0–6 map to groups 0,0,0,1,1,1,2, giving sizes 3, 3 and 1.
            return indexedItems.GroupBy(x => x.Index / chunkSize)
                .Select(g => g.ToDictionary(x => x.Pair.Key, x => x.Pair.Value));
        }
    }

    /// <summary>
    /// Insight JSON data structure
    /// </summary>
    internal struct insight_json
    {
        public string insight;
        public string external_id;
        public string message_time;
        public List<data_item> vehicles;
    }
}
