/*
 * Describes one record item by its unit, size and item codes;
 * IDeviceConfiguration.ivdRecordDefinition holds a list of these.
 */
using System.Runtime.Serialization;

namespace DRAVIVIO.Interfaces.Device.Marksman
{
    [DataContract]
    [System.Serializable]
    public struct IvdRecordDefinitionData
    {
        [DataMember]
        public byte unitCode;
        [DataMember]
        public eSizeCode sizeCode;
        [DataMember]
        public eItemCode itemCode;
    }
}
