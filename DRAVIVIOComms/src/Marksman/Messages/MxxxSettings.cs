/*
 * Converts loop settings between typed values and MessageData payloads, with one BinaryParserBase
 * subclass per MI code. Every class has the same three methods. A parameterless EncodeData
 * produces just the MI code and sequence number 0. A typed EncodeData resets the write buffer,
 * appends the value and attaches the bytes. DecodeData throws on a different MiCode, loads the
 * payload and reads the same layout back. Payloads are one scalar (byte, ushort, enum byte or
 * bool), a pair of bytes, or a per-loop list prefixed by a count byte, and each layout is defined
 * only by its paired encode and decode code, so both sides must change together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DRAVIVIO.Interfaces.Device;
using DRAVIVIO.Comms;
using DRAVIVIO.Interfaces.Device.Marksman;

namespace DRAVIVIO.Comms.Marksman.Messages
{
    /// <summary>
    /// Holds one signed adjustment per loop, sent as a count byte followed by one byte per loop.
    /// </summary>
    public class MxxxLpAdj : BinaryParserBase
    {
        public MxxxLpAdj() { }

        /// <summary>
        /// Leaves data unset, so the message carries only the MI code and sequence number 0; the
        /// same holds for every parameterless EncodeData in this file.
        /// </summary>
        public MessageData EncodeData()
        {
            MessageData md = new MessageData();

            md.MiCode = MiCodes.iLpAdj;
            md.sequenceNum = 0;

            return md;
        }

        public MessageData EncodeData( List<SByte> loopValues )
        {
            ResetWriteBuffer();

            // The count is cast to byte, so 256 values write a count of 0 while all 256 value
            // bytes still follow.
            AddByte( (byte)loopValues.Count );

            foreach( SByte loop in loopValues )
            {
                // Each signed value goes out as its two's-complement byte, so -3 is sent as 0xFD,
                // and 0xFD turns back into -3 through the SByte cast in DecodeData.
                AddByte( (byte)loop );
            }

            MessageData md = new MessageData();

            md.MiCode = MiCodes.iLpAdj;
            md.sequenceNum = 0;
            md.data = GetBinary();

            return md;
        }

        public List<SByte> DecodeData( MessageData data )
        {
            if( data.MiCode != MiCodes.iLpAdj )
            {
                throw new Exception( "Wrong MI Code received!" );
            }

            LoadBinary( data.data );

            // The count byte, not the payload length, decides how many values are read, and a
            // count of 0 returns an empty list.
            int loopCount = ReadBinaryByte();

            List<SByte> loopValues = new List<SByte>();

            for( int i = 0; i < loopCount; ++i )
            {
                loopValues.Add( (SByte)ReadBinaryByte() );
            }

            return loopValues;
        }
    }

    /// <summary>
    /// Uses the same count-prefixed layout as MxxxLpAdj but with unsigned bytes, so values pass
    /// through without reinterpretation: [10, 20] encodes as 02 0A 14.
    /// </summary>
    public class MxxxLpBicThres : BinaryParserBase
    {
        public MxxxLpBicThres() { }

        public MessageData EncodeData()
        {
            MessageData md = new MessageData();

            md.MiCode = MiCodes.iLpBicThres;
            md.sequenceNum = 0;

            return md;
        }

        public MessageData EncodeData( List<byte> loopValues )
        {
            ResetWriteBuffer();

            AddByte( (byte)loopValues.Count );

            foreach( byte loop in loopValues )
            {
                AddByte( loop );
            }

            MessageData md = new MessageData();

            md.MiCode = MiCodes.iLpBicThres;
            md.sequenceNum = 0;
            md.data = GetBinary();

            return md;
        }

        public List<byte> DecodeData( MessageData data )
        {
            if( data.MiCode != MiCodes.iLpBicThres )
            {
                throw new Exception( "Wrong MI Code received!" );
            }

            LoadBinary( data.data );

            int loopCount = ReadBinaryByte();

            List<byte> loopValues = new List<byte>();

            for( int i = 0; i < loopCount; ++i )
            {
                loopValues.Add( ReadBinaryByte() );
            }

            return loopValues;
        }
    }

    // 0x305 Loop Calculation
    public class MxxxLpCalc : BinaryParserBase
    {
        public MxxxLpCalc() { }

        public MessageData EncodeData()
        {
            MessageData md = new MessageData();

            md.MiCode = MiCodes.iLpCalc;
            md.sequenceNum = 0;

            return md;
        }

        /// <summary>
        /// The enum is narrowed to one byte, so an underlying value above 255 would lose its high
        /// bits.
        /// </summary>
        public MessageData EncodeData( eLoopCalculation calculation )
        {
            ResetWriteBuffer();

            AddByte( (byte)calculation );

            MessageData md = new MessageData();

            md.MiCode = MiCodes.iLpCalc;
            md.sequenceNum = 0;
            md.data = GetBinary();

            return md;
        }

        public eLoopCalculation DecodeData( MessageData data )
        {
            if( data.MiCode != MiCodes.iLpCalc )
            {
                throw new Exception( "Wrong MI Code received!" );
            }

            LoadBinary( data.data );

            // Any byte is cast back without checking that it names a defined eLoopCalculation
            // member, so an unknown value reaches the caller as an undefined enum value.
            return (eLoopCalculation)ReadBinaryByte();
        }
    }

    // 0x333 Loop Card Mode
    public class MxxxLpCardMode : BinaryParserBase
    {
        public MxxxLpCardMode() { }

        public MessageData EncodeData()
        {
            MessageData md = new MessageData();

            md.MiCode = MiCodes.iLpCardMode;
            md.sequenceNum = 0;

            return md;
        }

        public MessageData EncodeData( eMlldCardMode cardMode )
        {
            ResetWriteBuffer();

            AddByte( (byte)cardMode );

            MessageData md = new MessageData();

            md.MiCode = MiCodes.iLpCardMode;
            md.sequenceNum = 0;
            md.data = GetBinary();

            return md;
        }

        /// <summary>
        /// Decodes like MxxxLpCalc: one enum byte, cast back with no range check.
        /// </summary>
        public eMlldCardMode DecodeData( MessageData data )
        {
            if( data.MiCode != MiCodes.iLpCardMode )
            {
                throw new Exception( "Wrong MI Code received!" );
            }

            LoadBinary( data.data );

            return (eMlldCardMode)ReadBinaryByte();
        }
    }

    /// <summary>
    /// A per-loop byte list in the count-prefixed layout shared with MxxxLpBicThres and MxxxLpDiv.
    /// </summary>
    public class MxxxLpCycles : BinaryParserBase
    {
        public MxxxLpCycles() { }

        public MessageData EncodeData()
        {
            MessageData md = new MessageData();

            md.MiCode = MiCodes.iLpCycles;
            md.sequenceNum = 0;

            return md;
        }

        public MessageData EncodeData( List<byte> loopValues )
        {
            ResetWriteBuffer();

            AddByte( (byte)loopValues.Count );

            foreach( byte loop in loopValues )
            {
                AddByte( loop );
            }

            MessageData md = new MessageData();

            md.MiCode = MiCodes.iLpCycles;
            md.sequenceNum = 0;
            md.data = GetBinary();

            return md;
        }

        public List<byte> DecodeData( MessageData data )
        {
            if( data.MiCode != MiCodes.iLpCycles )
            {
                throw new Exception( "Wrong MI Code received!" );
            }

            LoadBinary( data.data );

            // The number of bytes read after the header is exactly the count byte's value.
            int loopCount = ReadBinaryByte();

            List<byte> loopValues = new List<byte>();

            for( int i = 0; i < loopCount; ++i )
            {
                loopValues.Add( ReadBinaryByte() );
            }

            return loopValues;
        }
    }

    // 0x316 Loop Dip Percentage
    public class MxxxLpDip : BinaryParserBase
    {
        public MxxxLpDip() { }

        public MessageData EncodeData()
        {
            MessageData md = new MessageData();

            md.MiCode = MiCodes.iLpDip;
            md.sequenceNum = 0;

            return md;
        }

        /// <summary>
        /// The payload is a single byte, with no range check on either side; whatever byte the
        /// caller passes is sent.
        /// </summary>
        public MessageData EncodeData( byte loopDip )
        {
            ResetWriteBuffer();

            AddByte( loopDip );

            MessageData md = new MessageData();

            md.MiCode = MiCodes.iLpDip;
            md.sequenceNum = 0;
            md.data = GetBinary();

            return md;
        }

        public byte DecodeData( MessageData data )
        {
            if( data.MiCode != MiCodes.iLpDip )
            {
                throw new Exception( "Wrong MI Code received!" );
            }

            LoadBinary( data.data );

            return ReadBinaryByte();
        }
    }

    /// <summary>
    /// A per-loop byte list with the count byte first; an empty list encodes to the single byte 00.
    /// </summary>
    public class MxxxLpDiv : BinaryParserBase
    {
        public MxxxLpDiv() { }

        public MessageData EncodeData()
        {
            MessageData md = new MessageData();

            md.MiCode = MiCodes.iLpDiv;
            md.sequenceNum = 0;

            return md;
        }

        public MessageData EncodeData( List<byte> loopValues )
        {
            ResetWriteBuffer();

            AddByte( (byte)loopValues.Count );

            foreach( byte loop in loopValues )
            {
                AddByte( loop );
            }

            MessageData md = new MessageData();

            md.MiCode = MiCodes.iLpDiv;
            md.sequenceNum = 0;
            md.data = GetBinary();

            return md;
        }

        public List<byte> DecodeData( MessageData data )
        {
            if( data.MiCode != MiCodes.iLpDiv )
            {
                throw new Exception( "Wrong MI Code received!" );
            }

            LoadBinary( data.data );

            int loopCount = ReadBinaryByte();

            List<byte> loopValues = new List<byte>();

            for( int i = 0; i < loopCount; ++i )
            {
                loopValues.Add( ReadBinaryByte() );
            }

            return loopValues;
        }
    }

    public class MxxxLpDrift : BinaryParserBase
    {
        public MxxxLpDrift() { }

        public MessageData EncodeData()
        {
            MessageData md = new MessageData();

            md.MiCode = MiCodes.iLpDrift;
            md.sequenceNum = 0;

            return md;
        }

        /// <summary>
        /// The drift setting is a two-byte ushort payload with no header.
        /// </summary>
        public MessageData EncodeData( ushort lpDrift )
        {
            ResetWriteBuffer();

            AddUshort( lpDrift );

            MessageData md = new MessageData();

            md.MiCode = MiCodes.iLpDrift;
            md.sequenceNum = 0;
            md.data = GetBinary();

            return md;
        }

        public ushort DecodeData( MessageData data )
        {
            if( data.MiCode != MiCodes.iLpDrift )
            {
                throw new Exception( "Wrong MI Code received!" );
            }

            LoadBinary( data.data );

            return ReadBinaryUshort( false );
        }
    }

    public class MxxxLpEovAdjust : BinaryParserBase
    {
        public MxxxLpEovAdjust() { }

        public MessageData EncodeData()
        {
            MessageData md = new MessageData();

            md.MiCode = MiCodes.iLpEovAdjust;
            md.sequenceNum = 0;

            return md;
        }

        public MessageData EncodeData( bool enable )
        {
            ResetWriteBuffer();

            // Convert.ToByte maps true to 1 and false to 0.
            AddByte( Convert.ToByte( enable ) );

            MessageData md = new MessageData();

            md.MiCode = MiCodes.iLpEovAdjust;
            md.sequenceNum = 0;
            md.data = GetBinary();

            return md;
        }

        public bool DecodeData( MessageData data )
        {
            if( data.MiCode != MiCodes.iLpEovAdjust )
            {
                throw new Exception( "Wrong MI Code received!" );
            }

            LoadBinary( data.data );

            // Convert.ToBoolean treats any nonzero byte as true, so 1 and 0xFF both decode to true
            // and only 0 gives false.
            return Convert.ToBoolean( ReadBinaryByte() );
        }
    }

    // 0x308 Loop Fault Recovery Mode
    public class MxxxLpFaultMode : BinaryParserBase
    {
        public MxxxLpFaultMode() { }

        public MessageData EncodeData()
        {
            MessageData md = new MessageData();

            md.MiCode = MiCodes.iLpFaultMode;
            md.sequenceNum = 0;

            return md;
        }

        /// <summary>
        /// The mode travels as one byte and, like the other enum settings here, is cast back on
        /// decode without validation.
        /// </summary>
        public MessageData EncodeData( eLoopFaultMode mode )
        {
            ResetWriteBuffer();

            AddByte( (byte)mode );

            MessageData md = new MessageData();

            md.MiCode = MiCodes.iLpFaultMode;
            md.sequenceNum = 0;
            md.data = GetBinary();

            return md;
        }

        public eLoopFaultMode DecodeData( MessageData data )
        {
            if( data.MiCode != MiCodes.iLpFaultMode )
            {
                throw new Exception( "Wrong MI Code received!" );
            }

            LoadBinary( data.data );

            return (eLoopFaultMode)ReadBinaryByte();
        }
    }

    // 0x309 Loop Fault Recovery Time
    public class MxxxLpFaultTime : BinaryParserBase
    {
        public MxxxLpFaultTime() { }

        public MessageData EncodeData()
        {
            MessageData md = new MessageData();

            md.MiCode = MiCodes.iLpFaultTime;
            md.sequenceNum = 0;

            return md;
        }

        /// <summary>
        /// The recovery time is a ushort and is the payload's only content.
        /// </summary>
        public MessageData EncodeData( ushort loopFaultTime )
        {
            ResetWriteBuffer();

            AddUshort( loopFaultTime );

            MessageData md = new MessageData();

            md.MiCode = MiCodes.iLpFaultTime;
            md.sequenceNum = 0;
            md.data = GetBinary();

            return md;
        }

        public ushort DecodeData( MessageData data )
        {
            if( data.MiCode != MiCodes.iLpFaultTime )
            {
                throw new Exception( "Wrong MI Code received!" );
            }

            LoadBinary( data.data );

            return ReadBinaryUshort( false );
        }
    }

    public class MxxxLpFreq : BinaryParserBase
    {
        public MxxxLpFreq() { }

        public MessageData EncodeData()
        {
            MessageData md = new MessageData();

            md.MiCode = MiCodes.iLpFreq;
            md.sequenceNum = 0;

            return md;
        }

        public MessageData EncodeData( LoopFrequencyData data )
        {
            ResetWriteBuffer();

            // engine1 is written first and read first; changing the order on only one side would
            // swap the two values.
            AddByte( data.engine1 );
            AddByte( data.engine2 );

            MessageData md = new MessageData();

            md.MiCode = MiCodes.iLpFreq;
            md.sequenceNum = 0;
            md.data = GetBinary();

            return md;
        }

        public LoopFrequencyData DecodeData( MessageData data )
        {
            if( data.MiCode != MiCodes.iLpFreq )
            {
                throw new Exception( "Wrong MI Code received!" );
            }

            LoadBinary( data.data );

            // Initializer assignments run in textual order, which keeps engine1 reading the first
            // byte.
            return  new LoopFrequencyData()
            {
                engine1 = ReadBinaryByte(),
                engine2 = ReadBinaryByte()
            };
        }
    }

    public class MxxxLpFreqRange : BinaryParserBase
    {
        public MxxxLpFreqRange() { }

        public MessageData EncodeData()
        {
            MessageData md = new MessageData();

            md.MiCode = MiCodes.iLpFreqRange;
            md.sequenceNum = 0;

            return md;
        }

        public MessageData EncodeData( ushort frequencyRange )
        {
            ResetWriteBuffer();

            // Passes false explicitly, the same flag the decoder gives ReadBinaryUshort.
            AddUshort( frequencyRange, false );

            MessageData md = new MessageData();

            md.MiCode = MiCodes.iLpFreqRange;
            md.sequenceNum = 0;
            md.data = GetBinary();

            return md;
        }

        public ushort DecodeData( MessageData data )
        {
            if( data.MiCode != MiCodes.iLpFreqRange )
            {
                throw new Exception( "Wrong MI Code received!" );
            }

            LoadBinary( data.data );

            return ReadBinaryUshort( false );
        }
    }

    public class MxxxLpHold : BinaryParserBase
    {
        public MxxxLpHold() { }

        public MessageData EncodeData()
        {
            MessageData md = new MessageData();

            md.MiCode = MiCodes.iLpHold;
            md.sequenceNum = 0;

            return md;
        }

        public MessageData EncodeData( ushort loophold )
        {
            ResetWriteBuffer();

            // The hold setting is a two-byte ushort payload, read back with the same call as the
            // other ushort settings.
            AddUshort( loophold );

            MessageData md = new MessageData();

            md.MiCode = MiCodes.iLpHold;
            md.sequenceNum = 0;
            md.data = GetBinary();

            return md;
        }

        public ushort DecodeData( MessageData data )
        {
            if( data.MiCode != MiCodes.iLpHold )
            {
                throw new Exception( "Wrong MI Code received!" );
            }

            LoadBinary( data.data );

            return ReadBinaryUshort( false );
        }
    }

    public class MxxxLpLens : BinaryParserBase
    {
        public MxxxLpLens() { }

        public MessageData EncodeData()
        {
            MessageData md = new MessageData();

            md.MiCode = MiCodes.iLpLens;
            md.sequenceNum = 0;

            return md;
        }

        public MessageData EncodeData( List<ushort> loopLengths )
        {
            ResetWriteBuffer();

            // Uses the same header as the length-bin message (a count byte, then a zero byte, then
            // one ushort per loop), so [120, 150] gives 02 00 followed by two ushorts, six bytes
            // in all.
            AddByte( (byte)loopLengths.Count );

            AddByte( 0 );
            foreach( ushort length in loopLengths )
            {
                AddUshort( length );
            }

            MessageData md = new MessageData();

            md.MiCode = MiCodes.iLpLens;
            md.sequenceNum = 0;
            md.data = GetBinary();

            return md;
        }

        public List<ushort> DecodeData( MessageData data )
        {
            if( data.MiCode != MiCodes.iLpLens )
            {
                throw new Exception( "Wrong MI Code received!" );
            }

            LoadBinary( data.data );

            byte numLoops = ReadBinaryByte();
            // The second header byte is read only to move past it, and its value is dropped.
            Byte serviceBit = ReadBinaryByte();

            List<ushort> loopLengths = new List<ushort>();

            // Reads as many ushorts as the count byte names, whatever the payload's actual length.
            for( int i = 0; i < numLoops; ++i )
            {
                loopLengths.Add( ReadBinaryUshort( false ) );
            }

            return loopLengths;
        }
    }

    public class MxxxLpMaxFreq : BinaryParserBase
    {
        public MxxxLpMaxFreq() { }

        public MessageData EncodeData()
        {
            MessageData md = new MessageData();

            md.MiCode = MiCodes.iLpMaxFreq;
            md.sequenceNum = 0;

            return md;
        }

        public MessageData EncodeData( ushort maxFrequency )
        {
            ResetWriteBuffer();

            // Written with the explicit false flag, like MxxxLpFreqRange and MxxxLpMinFreq, giving
            // a two-byte payload.
            AddUshort( maxFrequency, false );

            MessageData md = new MessageData();

            md.MiCode = MiCodes.iLpMaxFreq;
            md.sequenceNum = 0;
            md.data = GetBinary();

            return md;
        }

        public ushort DecodeData( MessageData data )
        {
            if( data.MiCode != MiCodes.iLpMaxFreq )
            {
                throw new Exception( "Wrong MI Code received!" );
            }

            LoadBinary( data.data );

            return ReadBinaryUshort( false );
        }
    }

    // 0x32f Loop Minimum Frequency
    public class MxxxLpMinFreq : BinaryParserBase
    {
        public MxxxLpMinFreq() { }

        public MessageData EncodeData()
        {
            MessageData md = new MessageData();

            md.MiCode = MiCodes.iLpMinFreq;
            md.sequenceNum = 0;

            return md;
        }

        public MessageData EncodeData( ushort minFrequency )
        {
            ResetWriteBuffer();

            // The minimum frequency uses the same two-byte layout and flag as the maximum.
            AddUshort( minFrequency, false );

            MessageData md = new MessageData();

            md.MiCode = MiCodes.iLpMinFreq;
            md.sequenceNum = 0;
            md.data = GetBinary();

            return md;
        }

        public ushort DecodeData( MessageData data )
        {
            if( data.MiCode != MiCodes.iLpMinFreq )
            {
                throw new Exception( "Wrong MI Code received!" );
            }

            LoadBinary( data.data );

            return ReadBinaryUshort( false );
        }
    }

    public class MxxxLpMode : BinaryParserBase
    {
        public MxxxLpMode() { }

        public MessageData EncodeData()
        {
            MessageData md = new MessageData();

            md.MiCode = MiCodes.iLpMode;
            md.sequenceNum = 0;

            return md;
        }

        /// <summary>
        /// The loop mode is narrowed to one byte, the payload's only content.
        /// </summary>
        public MessageData EncodeData( eLoopMode loopMode )
        {
            ResetWriteBuffer();

            AddByte( (byte)loopMode );

            MessageData md = new MessageData();

            md.MiCode = MiCodes.iLpMode;
            md.sequenceNum = 0;
            md.data = GetBinary();

            return md;
        }

        public eLoopMode DecodeData( MessageData data )
        {
            if( data.MiCode != MiCodes.iLpMode )
            {
                throw new Exception( "Wrong MI Code received!" );
            }

            LoadBinary( data.data );

            // The byte is cast back to eLoopMode without checking that it names a defined member.
            return (eLoopMode)ReadBinaryByte();
        }
    }
}
