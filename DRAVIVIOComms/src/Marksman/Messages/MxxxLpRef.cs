/*
 * Serialises a list of 32-bit loop reference values for iLpRef messages and parses them back. The
 * payload starts with a count byte and a zero pad byte, followed by each value in list order.
 */
using DRAVIVIO.Interfaces.Device;
using DRAVIVIO.Interfaces.Device.Marksman;
using System;
using System.Collections.Generic;


using System.ComponentModel.Design;


namespace DRAVIVIO.Comms.Marksman.Messages
{
    public class MxxxLpRef : BinaryParserBase
    {

        public MxxxLpRef()
        {
        }

        public MessageData EncodeData()
        {
            return new MessageData() { MiCode = MiCodes.iLpRef, sequenceNum = 0 };
        }

        public MessageData EncodeData(List<uint> loopValues )
        {
            ResetWriteBuffer();
            AddByte( (byte)loopValues.Count ) ;
            // DecodeData skips this pad byte before reading the values; for three values the
            // payload is 2 + 3 × 4 = 14 bytes.
            AddByte( 0x00 ) ;
            foreach (uint sitem in loopValues) {
                AddUint( sitem ) ;
            }
            
            return new MessageData() { MiCode = MiCodes.iLpRef, sequenceNum = 0, data = GetBinary() };
        }

        public List<uint> DecodeData(MessageData data)
        {
            if (data.MiCode != MiCodes.iLpRef)
            {
                throw new System.Exception("Wrong MI Code received!");
            }
            
            LoadBinary(data.data);
            // The one-byte count limits a decoded list to 255 values.
            int vectorCount = ReadBinaryByte() ;
            ReadBinaryByte() ;
            List<uint> structData = new List<uint>();
            for (int i = 0; i < vectorCount; i++) {
                structData.Add(ReadBinaryUint(false));
            }
            
            return structData;
        }
    }
}
