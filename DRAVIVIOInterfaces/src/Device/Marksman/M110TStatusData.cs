using System;

namespace DRAVIVIO.Interfaces.Device.Marksman
{
    [Serializable]
    public struct M110TStatusData
    {
        // This is sent and recieved using apStatus message & response
        public string identifier;

        public DateTime time;

        public string version;

        public string sensorFault;

        // Diag data only used for engineers.
        public byte[] apDiag;

        public bool timeError;

        public bool reset;

        public bool storageFault;
    }
}
