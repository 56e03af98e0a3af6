using System.Runtime.Serialization;

namespace DRAVIVIO.Interfaces.Dc
{
    /// <summary>
    /// A message from a device as handed to a parser or handler; dataTypeId is one of the
    /// DataType ids, data is the payload and dataConfig any configuration that goes with it.
    /// </summary>
    [DataContractAttribute]
    public class DeviceMsg
    {
        /// <summary>
        /// Message types, with the DataType ids of the same meaning; DeviceConfigStatus and
        /// OperatingConfig take free values.
        /// </summary>
        public static class MsgType
        {
            public const int DeviceStatus = 6;
            public const int DeviceConfig = 9;
            public const int IVD1c = 20;
            public const int DeviceConfigStatus = 41;
            public const int OperatingConfig = 42;
        }

        [DataMemberAttribute]
        public int deviceId;
        [DataMemberAttribute]
        public int dataTypeId;
        [DataMemberAttribute]
        public string userDefinedId;
        [DataMemberAttribute]
        public string filename;
        [DataMemberAttribute]
        public int handlerId;
        [DataMemberAttribute]
        public object data;
        [DataMemberAttribute]
        public object dataConfig;
    }
}
