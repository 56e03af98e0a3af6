/*
 * Holds the parameter blocks of a vbv header as plain data structs with no behaviour. VbvHeader
 * nests one site, binning, logging, misc and sensor block, and SensorParams in turn nests the bus,
 * weight and loop blocks. Each of these leaf blocks carries a sizeOfBlock field beside its values.
 */
using System;
using System.Collections.Generic;
using DRAVIVIO.Interfaces.Device.Marksman;
using Newtonsoft.Json;

namespace DRAVIVIO.Dc.Parser
{
    public struct SiteParams
    {
        public ushort sizeOfBlock;
        public DateTime startTime;
        public DateTime endTime;
        public List<eSensorConfiguration> sensors;
        public string softwareVersionNumber;
        public string site;
        public string location;
        public string filename;
    }

    public struct BinningParams
    {
        public ushort sizeOfBlock;
        public eClassSchemeType classSchemeType;
    }

    public struct LoggingParms
    {
        public ushort sizeOfBlock;
        public uint vbvFormat;
    }

    public struct MiscParams
    {
        public ushort sizeOfBlock;
        public uint numberOfRecords;
        public uint firstVehicleNumber;
        public uint firstRecordOffset;
        public DateTime dateOfFirstVbvRecord;
    }

    public struct BusParams
    {
        public ushort sizeOfBlock;
    }

    public struct WeightParams
    {
        public ushort sizeOfBlock;
    }
    
    public struct LoopParams
    {
        public ushort sizeOfBlock;
        public List<ushort> lpSeps;
        public List<ushort> lpLens;
    }

    public struct SensorParams
    {
        public BusParams busParams;
        public WeightParams weightParams;
        public LoopParams loopParams;
    }

    /// <summary>
    /// Copying a VbvHeader copies every nested struct, but the List fields in SiteParams and
    /// LoopParams still refer to the same list objects.
    /// </summary>
    public struct VbvHeader
    {
        public SiteParams siteParams;
        public BinningParams binningParams;
        public LoggingParms loggingParams;
        public MiscParams miscParams;
        public SensorParams sensorParams;
    }

    internal struct HexLaneData
    {
        public string hexId;
        public string lane;
        public string sequence;
    }

}
