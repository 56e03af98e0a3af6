/*
 * Converts four IVD settings between typed values and MessageData payloads, with one
 * BinaryParserBase subclass per MI code. Three of the classes follow the same pattern. A
 * parameterless EncodeData yields a message that has only the MI code and sequence number 0. A
 * typed EncodeData clears the write buffer, appends fields in a fixed order and attaches the
 * bytes. DecodeData throws on any other MiCode, then loads the payload and reads the fields back
 * in the encoder's order, so the encode and decode sides must change together. The record
 * definition class only decodes.
 */
using DRAVIVIO.Comms;
using DRAVIVIO.Interfaces.Device;
using DRAVIVIO.Interfaces.Device.Marksman;
using DRAVIVIO.Interfaces.Device.Wideye;
using System;
using System.Collections.Generic;

namespace DRAVIVIO.Comms.Marksman.Messages
{
    /// <summary>
    /// Carries a ushort interval followed by a start hour byte and an end hour byte.
    /// </summary>
    public class MxxxIvdSlackPeriod : BinaryParserBase
    {
        public MxxxIvdSlackPeriod() { }

        /// <summary>
        /// Leaves data unset, so the message holds only the MI code and sequence number 0; the same
        /// holds for the parameterless EncodeData of the other classes here.
        /// </summary>
        public MessageData EncodeData()
        {
            MessageData md = new MessageData();

            md.MiCode = MiCodes.iIvdSlackPeriod;
            md.sequenceNum = 0;

            return md;
        }

        public MessageData EncodeData( SlackPeriodData data )
        {
            // Clearing first keeps bytes from an earlier encode on this instance out of the new
            // payload.
            ResetWriteBuffer();

            AddUshort( data.interval );
            AddByte( data.startHour );
            AddByte( data.endHour );

            MessageData md = new MessageData();

            md.MiCode = MiCodes.iIvdSlackPeriod;
            md.sequenceNum = 0;
            md.data = GetBinary();

            return md;
        }

        public SlackPeriodData DecodeData( MessageData data )
        {
            // The check runs before LoadBinary, so a message with a mismatched code never replaces
            // the loaded buffer.
            if( data.MiCode != MiCodes.iIvdSlackPeriod )
            {
                throw new Exception( "Wrong MI Code received!" );
            }

            LoadBinary( data.data );

            SlackPeriodData settings = new SlackPeriodData();

            // Reads use the same order and widths EncodeData wrote: interval, then start hour,
            // then end hour.
            settings.interval = ReadBinaryUshort( false );
            settings.startHour = ReadBinaryByte();
            settings.endHour = ReadBinaryByte();

            return settings;
        }
    }

    // 0x454 IVD Vehicle Filter
    public class MxxxIvdVehicleFilter : BinaryParserBase
    {
        public MxxxIvdVehicleFilter() { }

        public MessageData EncodeData()
        {
            MessageData md = new MessageData();

            md.MiCode = MiCodes.iIvdVehicleFilter;
            md.sequenceNum = 0;

            return md;
        }

        public MessageData EncodeData( VehicleFilterData filterData )
        {
            ResetWriteBuffer();

            // Both enums are narrowed to one byte each, and the decoder casts the bytes back
            // without checking that they name defined members.
            AddByte( (byte)filterData.filterType );
            AddByte( (byte)filterData.comparator );
            AddUshort( filterData.value );

            MessageData md = new MessageData();

            md.MiCode = MiCodes.iIvdVehicleFilter;
            md.sequenceNum = 0;
            md.data = GetBinary();

            return md;
        }

        public VehicleFilterData DecodeData( MessageData data )
        {
            if( data.MiCode != MiCodes.iIvdVehicleFilter )
            {
                throw new Exception( "Wrong MI Code received!" );
            }

            LoadBinary( data.data );

            // Object initializer assignments run top to bottom, so the reads consume filter type,
            // comparator and value in wire order; reordering these lines would put bytes into the
            // wrong fields.
            VehicleFilterData settings = new VehicleFilterData()
            {
                filterType = (eFilterType)ReadBinaryByte(),
                comparator = (eComparison)ReadBinaryByte(),
                value = ReadBinaryUshort( false )
            };

            return settings;
        }
    }

    // 0x452 - Vehicle Record Format
    public class MxxxIvdVehicleRecordFormat : BinaryParserBase
    {
        public MxxxIvdVehicleRecordFormat() { }

        public MessageData EncodeData()
        {
            MessageData md = new MessageData();

            md.MiCode = MiCodes.iIvdVehicleRecordFormat;
            md.sequenceNum = 0;

            return md;
        }

        public MessageData EncodeData( eIvdRecordFormat data )
        {
            ResetWriteBuffer();

            // The whole payload is this single enum byte.
            AddByte( (byte)data );

            MessageData md = new MessageData();

            md.MiCode = MiCodes.iIvdVehicleRecordFormat;
            md.sequenceNum = 0;
            md.data = GetBinary();

            return md;
        }

        public eIvdRecordFormat DecodeData( MessageData data )
        {
            if( data.MiCode != MiCodes.iIvdVehicleRecordFormat )
            {
                throw new Exception( "Wrong MI Code received!" );
            }

            LoadBinary( data.data );

            return (eIvdRecordFormat)ReadBinaryByte();
        }
    }

    // 0x455 - IVD Record Definition
    public class MxxxIvdRecordDefinition : BinaryParserBase
    {
        public MxxxIvdRecordDefinition() { }

        /// <summary>
        /// Each field of the IVD record takes 3 bytes: item code, size code, unit code.
        /// </summary>
        public List<IvdRecordDefinitionData> DecodeData( MessageData data )
        {
            if( data.MiCode != MiCodes.iIvdRecordDefinition )
            {
                throw new Exception( "Wrong MI Code received!" );
            }

            LoadBinary( data.data );

            List<IvdRecordDefinitionData> definition = new List<IvdRecordDefinitionData>();
            // The item count is the payload length divided by three with the remainder dropped: a
            // 10-byte payload gives 3 items and leaves its last byte unread, and an empty payload
            // gives an empty list.
            for( int i = 0; i < data.data.Length / 3; ++i )
            {
                IvdRecordDefinitionData item = new IvdRecordDefinitionData();
                item.itemCode = (eItemCode)ReadBinaryByte();
                item.sizeCode = (eSizeCode)ReadBinaryByte();
                // The unit code stays a raw byte; unlike the other two codes, it is not cast to an
                // enum.
                item.unitCode = ReadBinaryByte();
                definition.Add( item );
            }

            return definition;
        }
    }
}
