/*
 * Encodes a list of loop peak thresholds as a count-prefixed byte array in iLpPeakThres messages
 * and decodes it back into a list. The leading count byte tells DecodeData how many threshold
 * bytes to read.
 */
using DRAVIVIO.Interfaces.Device;
using DRAVIVIO.Interfaces.Device.Marksman;
using System;
using System.Collections.Generic;


using System.ComponentModel.Design;


namespace DRAVIVIO.Comms.Marksman.Messages
{
    public class MxxxLpPeakThres : BinaryParserBase
    {

        public MxxxLpPeakThres()
        {
        }

        public MessageData EncodeData()
        {
            return new MessageData() { MiCode = MiCodes.iLpPeakThres, sequenceNum = 0 };
        }

        public MessageData EncodeData(List<byte> thresholds )
        {
            ResetWriteBuffer();
            // The count is a single byte, so a decoded list holds at most 255 items; for example,
            // three thresholds give a four-byte payload.
            AddByte( (byte)thresholds.Count ) ;
            foreach (byte sitem in thresholds) {
                AddByte( sitem ) ;
            }
            
            return new MessageData() { MiCode = MiCodes.iLpPeakThres, sequenceNum = 0, data = GetBinary() };
        }

        public List<byte> DecodeData(MessageData data)
        {
            if (data.MiCode != MiCodes.iLpPeakThres)
            {
                throw new System.Exception("Wrong MI Code received!");
            }
            
            LoadBinary(data.data);
            int vectorCount = ReadBinaryByte() ;
            List<byte> structData = new List<byte>();
            // A zero count yields an empty list.
            for (int i = 0; i < vectorCount; i++) {
                structData.Add(ReadBinaryByte());
            }
            
            return structData;
        }
    }
}
