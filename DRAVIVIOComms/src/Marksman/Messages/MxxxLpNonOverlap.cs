/*
 * Converts loop non-overlap settings to and from iLpNonOverlap messages. EncodeData(data) writes a
 * six-byte payload into the inherited write buffer. DecodeData checks the MI code, then reads the
 * fields back one by one in the same order.
 */
using DRAVIVIO.Interfaces.Device;
using System;
using DRAVIVIO.Interfaces.Device.Marksman;

using System.ComponentModel.Design;


namespace DRAVIVIO.Comms.Marksman.Messages
{
    public class MxxxLpNonOverlap : BinaryParserBase
    {

        public MxxxLpNonOverlap()
        {
        }

        public MessageData EncodeData()
        {
            // No payload is attached, only the MI code.
            return new MessageData() { MiCode = MiCodes.iLpNonOverlap, sequenceNum = 0 };
        }

        public MessageData EncodeData(LoopNonOverlappedData data )
        {
            ResetWriteBuffer();
            // Convert.ToByte turns true into 1 and false into 0.
            AddByte( System.Convert.ToByte( data.onOff )) ;
            // This pad byte keeps the layout as flag, pad, chassisValue, time, and DecodeData
            // skips it.
            AddByte( 0x00 ) ;
            AddUshort( data.chassisValue ) ;
            AddUshort( data.time ) ;

            return new MessageData() { MiCode = MiCodes.iLpNonOverlap, sequenceNum = 0, data = GetBinary() };
        }

        public LoopNonOverlappedData DecodeData(MessageData data)
        {
            if (data.MiCode != MiCodes.iLpNonOverlap)
            {
                throw new System.Exception("Wrong MI Code received!");
            }
            
            LoadBinary(data.data);
            LoopNonOverlappedData structData = new LoopNonOverlappedData();
            // Any nonzero flag byte decodes as true.
            structData.onOff = System.Convert.ToBoolean( ReadBinaryByte() ) ;
            ReadBinaryByte() ;
            structData.chassisValue = ReadBinaryUshort(false) ;
            structData.time = ReadBinaryUshort(false) ;
            
            return structData;
        }
    }
}
