/*
 * Moves a 16-bit timeInMilliSeconds value in and out of iLpPositive messages. It writes the value
 * with AddUshort and reads it with ReadBinaryUshort after the MI code check.
 */
using DRAVIVIO.Interfaces.Device;
using DRAVIVIO.Interfaces.Device.Marksman;
using System;


using System.ComponentModel.Design;


namespace DRAVIVIO.Comms.Marksman.Messages
{
    public class MxxxLpPositive : BinaryParserBase
    {

        public MxxxLpPositive()
        {
        }

        public MessageData EncodeData()
        {
            // The message carries only the MI code, with no data.
            return new MessageData() { MiCode = MiCodes.iLpPositive, sequenceNum = 0 };
        }

        public MessageData EncodeData(UInt16 timeInMilliSeconds )
        {
            ResetWriteBuffer();
            // The whole payload is this single 16-bit value.
            AddUshort( timeInMilliSeconds ) ;

            return new MessageData() { MiCode = MiCodes.iLpPositive, sequenceNum = 0, data = GetBinary() };
        }

        public UInt16 DecodeData(MessageData data)
        {
            if (data.MiCode != MiCodes.iLpPositive)
            {
                throw new System.Exception("Wrong MI Code received!");
            }
            
            LoadBinary(data.data);
            return ReadBinaryUshort(false) ;
        }
    }
}
