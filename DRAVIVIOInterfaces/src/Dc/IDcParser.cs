/*
 * Parser contract: Initialise takes the DeviceMsg that the properties then describe. ConvertTo
 * returns the data as bytes for a given file format id.
 */
using System;
using System.Collections.Generic;

namespace DRAVIVIO.Interfaces.Dc
{
    public interface IDcParser
    {
        void Initialise(DeviceMsg msg);
        string fileName { get; }
        long fileSize { get; }
        object header { get; }
        List<object> records { get; }
        DateTime startTime { get; }
        DateTime endTime { get; }
        byte[] rawData { get; }

        Int32 dataType { get; }
        Int32 deviceId { get; }
        String userDefinedId { get; }

        Byte[] ConvertTo(Int32 fileformatId);
    }
}
