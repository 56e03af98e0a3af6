/*
 * Wraps one byte threshold in a message. Encoding goes through the unboxing overload into
 * EncodeDataValue, and decoding returns DecodeDataObject<byte> of the reply.
 */
using DRAVIVIO.Interfaces;
using DRAVIVIO.Interfaces.Device;
using DRAVIVIO.Interfaces.Device.Marksman;
using DRAVIVIO.Interfaces.Device.Connex;
using DRAVIVIO.Framework.Messaging;

namespace DRAVIVIO.Comms.Connex.Messages
{
    /// <summary>
    /// Message 797. The object overload needs a boxed byte; any other boxed type throws
    /// InvalidCastException.
    /// </summary>
    public class ConnexLpSpikeThres : ConnexBase
    {
        /// <summary>
        /// The code, the name "lpspikethres" and "show" are the only per-message setup. The rest is
        /// the shared helpers called below.
        /// </summary>
        public ConnexLpSpikeThres() : base(MiCodes.iLpSpikeThres, "lpspikethres", "show")
        {
        }

        public override MessageData EncodeData(object data)
        {
            return EncodeData((byte)data);
        }

        public MessageData EncodeData(byte spikeThreshold)
        {
            return EncodeDataValue(spikeThreshold);
        }

        public byte DecodeData(MessageData data)
        {
            return DecodeDataObject<byte>(data);
        }
    }
}
