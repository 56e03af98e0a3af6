/*
 * Carries one loopScanTime byte in iLpScans messages. EncodeData writes it as the only payload
 * byte, and DecodeData checks the MI code, then returns the first payload byte.
 */
using DRAVIVIO.Interfaces.Device;
using DRAVIVIO.Interfaces.Device.Marksman;
using System;


using System.ComponentModel.Design;


namespace DRAVIVIO.Comms.Marksman.Messages
{
    public class MxxxLpScans : BinaryParserBase
    {

        public MxxxLpScans()
        {
        }

        public MessageData EncodeData()
        {
            return new MessageData() { MiCode = MiCodes.iLpScans, sequenceNum = 0 };
        }

        public MessageData EncodeData(byte loopScanTime )
        {
            ResetWriteBuffer();
            AddByte( loopScanTime ) ;

            return new MessageData() { MiCode = MiCodes.iLpScans, sequenceNum = 0, data = GetBinary() };
        }

        public byte DecodeData(MessageData data)
        {
            // A message with any other MI code throws before the payload is loaded.
            if (data.MiCode != MiCodes.iLpScans)
            {
                throw new System.Exception("Wrong MI Code received!");
            }
            
            LoadBinary(data.data);
            return ReadBinaryByte();
        }
    }
}
