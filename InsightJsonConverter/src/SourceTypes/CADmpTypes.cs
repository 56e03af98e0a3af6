/*
 * Plain classes that CADmp fills to describe one batch of a volume survey. DataFile holds the site
 * and survey span, and BinInfo pairs the bin layout in BinSpec with the counts in BinData. BinData
 * maps each timestamp to a DataValue, whose channel map holds one ChannelData volume per channel.
 */
using System;
using System.Collections.Generic;

namespace InsightJsonConverter.SourceTypes
{
    #region VBV .bin format
    public class DataFile
    {
        public string Type { get; set; }
        public bool VBV { get; set; }
        public string FileVersion { get; set; }
        public string SiteNumber { get; set; }
        public string ExportedAt { get; set; }
        public string StartSurvey { get; set; }
        public string EndSurvey { get; set; }
        public BinInfo BinInfo { get; set; }
    }

    public class BinInfo
    {
        public BinSpec BinSpec { get; set; }
        public BinData BinData { get; set; }
    }

    public class BinSpec
    {
        public List<DataCombine> DataCombines { get; set; }
        public int NoOfChannels { get; set; }
        public int Interval { get; set; }
    }

    public class DataCombine
    {
        public int DataType { get; set; }
        public string DataTypeName { get; set; }
        public bool Matrix { get; set; }
    }

    public class BinData
    {
        /// <summary>
        /// Keys are interval start times, formatted by CADmp as yyyy-MM-ddTHH:mm:ss.
        /// </summary>
        public Dictionary<string, DataValue> DataValues { get; set; }
    }

    public class DataValue
    {
        /// <summary>
        /// Keys are channel numbers as strings, from "1" to NoOfChannels.
        /// </summary>
        public Dictionary<string, ChannelData> Channels { get; set; }
    }

    public class ChannelData
    {
        public int Vol { get; set; }
    }
    #endregion
}
