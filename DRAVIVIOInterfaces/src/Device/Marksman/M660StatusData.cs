using System;

namespace DRAVIVIO.Interfaces.Device.Marksman
{
    [Serializable]
    public struct M660StatusData
    {
        public ushort machineType;  // MACHINE_TYPE_TO_ID in MarksmanUtils.cs will conver to string For SOFDATA

        public int serialNumber;  // Not on any M660 Machines

        public SoftwareVersionData mainApplicationVersion;

        /// <summary>
        /// batteryVoltage is in tenths of a volt, so 126 is 12.6 V.
        /// </summary>
        public byte batteryVoltage; // in tenths of a volt

        public eLogModeFlags mode;

        public System.Collections.Generic.List<CardInfoData> cardInfo;

        public eSensorTypeFlag sensorTypeFitted;

        /// <summary>
        /// Each status list holds one flag per channel for that sensor type.
        /// </summary>
        public System.Collections.Generic.List<bool> loopStatus;

        public System.Collections.Generic.List<bool>  wimStatus;

        public System.Collections.Generic.List<bool> piezoStatus;

        public System.Collections.Generic.List<bool> tubeStatus;
    }
}
