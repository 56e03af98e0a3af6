/*
 * Wraps a single loopOvers byte in an iLpOvers message and unwraps it again. The EncodeData
 * overload without arguments carries only the MI code, and DecodeData rejects messages with any
 * other code before reading.
 */
using DRAVIVIO.Interfaces.Device;
using DRAVIVIO.Interfaces.Device.Marksman;
using System;


using System.ComponentModel.Design;


namespace DRAVIVIO.Comms.Marksman.Messages
{
    public class MxxxLpOvers : BinaryParserBase
    {

        public MxxxLpOvers()
        {
        }

        public MessageData EncodeData()
        {
            return new MessageData() { MiCode = MiCodes.iLpOvers, sequenceNum = 0 };
        }

        public MessageData EncodeData(byte loopOvers )
        {
            // The buffer is cleared first so the payload holds only this one byte.
            ResetWriteBuffer();
            AddByte( loopOvers ) ;

            return new MessageData() { MiCode = MiCodes.iLpOvers, sequenceNum = 0, data = GetBinary() };
        }

        public byte DecodeData(MessageData data)
        {
            if (data.MiCode != MiCodes.iLpOvers)
            {
                throw new System.Exception("Wrong MI Code received!");
            }
            
            LoadBinary(data.data);
            return ReadBinaryByte();
        }
    }
}
