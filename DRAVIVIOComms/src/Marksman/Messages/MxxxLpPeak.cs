/*
 * Packs one loopPeak byte into an iLpPeak message and reads it back out. Every message built here
 * uses sequence number 0, and decoding throws when the MI code is not iLpPeak.
 */
using DRAVIVIO.Interfaces.Device;
using DRAVIVIO.Interfaces.Device.Marksman;
using System;


using System.ComponentModel.Design;


namespace DRAVIVIO.Comms.Marksman.Messages
{
    public class MxxxLpPeak : BinaryParserBase
    {

        public MxxxLpPeak()
        {
        }

        public MessageData EncodeData()
        {
            return new MessageData() { MiCode = MiCodes.iLpPeak, sequenceNum = 0 };
        }

        public MessageData EncodeData(byte loopPeak )
        {
            ResetWriteBuffer();
            AddByte( loopPeak ) ;

            return new MessageData() { MiCode = MiCodes.iLpPeak, sequenceNum = 0, data = GetBinary() };
        }

        public byte DecodeData(MessageData data)
        {
            if (data.MiCode != MiCodes.iLpPeak)
            {
                throw new System.Exception("Wrong MI Code received!");
            }
            
            LoadBinary(data.data);
            // Only the first payload byte is read and returned.
            return ReadBinaryByte();
        }
    }
}
