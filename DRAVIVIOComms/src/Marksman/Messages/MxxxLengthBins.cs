/*
 * Encodes and decodes the length-bin list as a count byte, a second byte written as zero, and then
 * one ushort per bin; an empty list becomes just those two header bytes.
 */
using DRAVIVIO.Comms;
using DRAVIVIO.Interfaces.Device;
using DRAVIVIO.Interfaces.Device.Marksman;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DRAVIVIO.Comms.Marksman.Messages
{
    // 0x211 -  Length Bins
    public class MxxxLengthBins : BinaryParserBase
    {
        public MxxxLengthBins() { }

        public MessageData EncodeData()
        {
            MessageData md = new MessageData();

            md.MiCode = MiCodes.iLengthBins;
            md.sequenceNum = 0;

            return md;
        }

        public MessageData EncodeData( List<ushort> binValues )
        {
            ResetWriteBuffer();

            // The count is cast to byte, so a longer list wraps (300 entries record a count of 44)
            // while every entry is still written.
            AddByte( (byte)binValues.Count );

            AddByte( 0 );
            foreach( ushort length in binValues )
            {
                AddUshort( length );
            }

            MessageData md = new MessageData();

            md.MiCode = MiCodes.iLengthBins;
            md.sequenceNum = 0;
            md.data = GetBinary();

            return md;
        }

        public List<ushort> DecodeData( MessageData data )
        {
            if( data.MiCode != MiCodes.iLengthBins )
            {
                throw new Exception( "Wrong MI Code received!" );
            }

            LoadBinary( data.data );

            byte numBins = ReadBinaryByte();
            // This byte is read only to step past the second header byte; its value is not
            // returned.
            Byte serviceBit = ReadBinaryByte();

            List<ushort> binValues = new List<ushort>();

            // The count byte sets the loop length, not the payload size: a payload starting 02 00
            // followed by two ushorts returns two values.
            for( int i = 0; i < numBins; ++i )
            {
                binValues.Add( ReadBinaryUshort( false ) );
            }

            return binValues;
        }
    }
}
