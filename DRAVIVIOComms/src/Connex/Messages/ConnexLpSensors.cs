/*
 * Converts a list of eConnexSensorConfiguration values to and from MessageData under
 * ConnexMiCodes.iSensors. Each enum value travels as a ushort list element.
 */
using DRAVIVIO.Interfaces.Device;
using DRAVIVIO.Interfaces.Device.Connex;
using System.Collections.Generic;
using DRAVIVIO.Framework.Messaging;

namespace DRAVIVIO.Comms.Connex.Messages
{
    public class ConnexLpSensors : ConnexBase
    {
        public ConnexLpSensors() : base(ConnexMiCodes.iSensors, "lpsensors", "show")
        {
        }

        public override MessageData EncodeData(object data)
        {
            return EncodeData((List<eConnexSensorConfiguration>)data);
        }

        /// <summary>
        /// Casts each enum to ushort in list order, so members with underlying values 1 and 2 go
        /// out as the ushort list [1, 2].
        /// </summary>
        public MessageData EncodeData(List<eConnexSensorConfiguration> sensorValues)
        {
            List<ushort> dataList = new List<ushort>();
            foreach (eConnexSensorConfiguration cmd in sensorValues)
                dataList.Add((ushort)cmd);

            return EncodeDataList(dataList);
        }

        public List<eConnexSensorConfiguration> DecodeData(MessageData data)
        {
            // Casts each ushort back to the enum. C# does not check the number against the defined
            // members, so an unknown value is kept as a plain number.
            List<ushort> dataList = DecodeDataList<ushort>(data);
            List<eConnexSensorConfiguration> enumList = new List<eConnexSensorConfiguration>();
            foreach (ushort value in dataList)
                enumList.Add((eConnexSensorConfiguration)value);

            return enumList;
        }
    }
}
