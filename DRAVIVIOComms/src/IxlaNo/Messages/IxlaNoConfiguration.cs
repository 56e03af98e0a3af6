using DRAVIVIO.Interfaces.Device;
using DRAVIVIO.Interfaces.Device.IxlaNo;
using System;
using System.Collections.Generic;

namespace DRAVIVIO.Comms.IxlaNo.Messages
{
    /// <summary>
    /// Configuration response (MI code 6). The payload is little-endian: UInt16 6; a byte lane
    /// count, then per lane a UInt32 store code (eStoreCode bits); a byte class count, then per
    /// class a UInt16 axle count and a 16-byte NUL-padded ASCII class name. A site's .inf file is
    /// this payload without the leading UInt16.
    /// </summary>
    public class IxlaNoConfiguration : BinaryParserBase
    {
        private IxlanoConfigData m_configuration;

        public IxlaNoConfiguration() { }

        public IxlanoConfigData Configuration
        {
            get { return m_configuration; }
        }

        public IxlanoConfigData DecodeData( MessageData data )
        {
            if( data.MiCode != IxlanoMiCodes.iConfigurationResponse )
            {
                throw new Exception( "Wrong MI Code received!" );
            }

            LoadBinary( data.data );
            ReadBinaryUshort( false );

            IxlanoConfigData config = new IxlanoConfigData();
            config.StoreCodes = new List<eStoreCode>();
            config.ClassAxles = new List<UInt16>();
            config.ClassNames = new List<string>();

            byte lanes = ReadBinaryByte();
            for( int i = 0; i < lanes; ++i )
            {
                config.StoreCodes.Add( (eStoreCode)ReadBinaryUint( false ) );
            }

            byte classes = ReadBinaryByte();
            for( int i = 0; i < classes; ++i )
            {
                config.ClassAxles.Add( ReadBinaryUshort( false ) );
                config.ClassNames.Add( ReadBinaryString( 16 ) );
            }

            m_configuration = config;
            return m_configuration;
        }
    }
}
