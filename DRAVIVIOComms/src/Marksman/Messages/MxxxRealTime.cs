/*
 * Encodes and decodes several real-time messages using two framings. The location and low-battery
 * classes put the MI code in MessageData.MiCode and only field bytes in the payload. The loop
 * presence and loop edge report classes write the MI code as the payload's first ushort and leave
 * MiCode unassigned. Their decoders take a raw byte array and compare that leading ushort before
 * reading the rest.
 */
using System;
using System.Collections.Generic;
using DRAVIVIO.Interfaces.Device;
using DRAVIVIO.Interfaces.Device.Marksman;
using DRAVIVIO.Comms;

namespace DRAVIVIO.Comms.Marksman.Messages
{
    public class MxxxLocation : BinaryParserBase
    {
        public MxxxLocation() { }

        public MessageData EncodeData()
        {
            MessageData md = new MessageData();

            md.MiCode = MiCodes.iLocation;
            md.sequenceNum = 0;

            return md;
        }

        public MessageData EncodeData( string newValue )
        {
            ResetWriteBuffer();

            AddString( newValue, 19 );
            AddByte( 0 ); // null terminator

            MessageData md = new MessageData();

            md.MiCode = MiCodes.iLocation;
            md.sequenceNum = 0;
            md.data = GetBinary();

            return md;
        }

        public string DecodeData( MessageData data )
        {
            if( data.MiCode != MiCodes.iLocation )
            {
                throw new Exception( "Wrong MI Code received!" );
            }

            LoadBinary( data.data );

            // The length passed is the whole payload size, so the trailing zero byte from
            // EncodeData lies inside the range handed to ReadBinaryString.
            return ReadBinaryString( (uint)data.data.Length );
        }
    }

    public class MxxxLoopPresenceRequest : BinaryParserBase
    {
        public MxxxLoopPresenceRequest()
        {
        }

        public MessageData EncodeData()
        {
            MessageData md;
            md = new MessageData();

            ResetWriteBuffer();

            // The MI code is written into the payload itself and md.MiCode is never assigned, so a
            // receiver has to take the code from the first two bytes.
            AddUshort( MiCodes.iLoopPresenceRequest );

            md.sequenceNum = 0;
            md.data = GetBinary();

            return md;
        }
    }

    public class MxxxLoopPresenceReply : BinaryParserBase
    {
        public MxxxLoopPresenceReply()
        { }

        /// <summary>
        /// Takes the raw payload rather than a MessageData because the code to verify sits in its
        /// first ushort.
        /// </summary>
        public List<Boolean> DecodeData( byte[] data )
        {
            LoadBinary( data );

            if( ReadBinaryUshort( false ) != MiCodes.iLoopPresenceReply )
            {
                throw new Exception( "Wrong MI Code received!" );
            }

            List<bool> retdata = new List<bool>();
            // The 32-bit bitmap follows the MI code; bit n gives the entry at index n of the
            // returned list.
            UInt32 loopBitmapLight = ReadBinaryUint( false );

            uint loopMask = 1;
            // Runs 32 times (i from 1 to 32) with the mask doubling each pass, so the result
            // always has 32 entries, least significant bit first: a bitmap of 5 yields true,
            // false, true, then 29 false.
            for( int i = 1; i < 33; i++ )
            {
                // Comparing against the mask instead of zero gives the same answer, because the
                // mask has exactly one bit set.
                if( ( loopMask & loopBitmapLight ) == loopMask )
                {
                    retdata.Add( true );
                }
                else
                {
                    retdata.Add( false );
                }
                loopMask *= 2;
            }

            return retdata;
        }
    }

    public class MxxxLowBatteryReportingLevel : BinaryParserBase
    {
        public MxxxLowBatteryReportingLevel()
        {
        }

        public MessageData EncodeData()
        {
            MessageData md;
            md = new MessageData();

            md.MiCode = MiCodes.iLowBatteryReportingLevel;
            md.sequenceNum = 0;

            return md;
        }

        public MessageData EncodeData( byte voltage )
        {
            ResetWriteBuffer();

            // The payload is the single voltage byte, which DecodeData returns unchanged.
            AddByte( voltage );

            MessageData md;
            md = new MessageData();

            md.MiCode = MiCodes.iLowBatteryReportingLevel;
            md.sequenceNum = 0;
            md.data = GetBinary();

            return md;
        }

        public byte DecodeData( MessageData data )
        {
            if( data.MiCode != MiCodes.iLowBatteryReportingLevel )
            {
                throw new Exception( "Wrong MI Code received!" );
            }

            LoadBinary( data.data );

            byte voltage = ReadBinaryByte();

            return voltage;
        }
    }

    public class MxxxLoopEdgeReportInterval : BinaryParserBase
    {
        public MxxxLoopEdgeReportInterval()
        {
        }

        public MessageData EncodeData()
        {
            MessageData md = new MessageData();
            ResetWriteBuffer();
            // As with loop presence, the MI code is the payload's first ushort, so this form sends
            // only those two bytes.
            AddUshort( MiCodes.iLoopEdgeReportInterval );

            md.sequenceNum = 0;
            md.data = GetBinary();

            return md;
        }

        public MessageData EncodeData( byte seconds )
        {
            MessageData md;

            ResetWriteBuffer();
            AddUshort( MiCodes.iLoopEdgeReportInterval );

            // The seconds byte follows the code, which makes a three-byte payload.
            AddByte( seconds );

            md = new MessageData();
            md.sequenceNum = 0;
            md.data = GetBinary();

            return md;
        }

        public byte DecodeData( byte[] data )
        {
            LoadBinary( data );

            // The leading ushort must match before the byte after it is returned as the interval
            // in seconds.
            if( ReadBinaryUshort( false ) != MiCodes.iLoopEdgeReportInterval )
            {
                throw new Exception( "Wrong MI Code received!" );
            }

            return ReadBinaryByte();
        }
    }
}
