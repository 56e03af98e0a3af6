using System.Collections.Generic;

namespace DRAVIVIO.Interfaces.Device.Marksman
{
    [System.Serializable]
    public struct M680StatusData
    {
        public bool powerMains;

        public bool powerCharger;

        public bool powerBattery;

        public byte batteryVoltage;

        public bool linkOut;

        public bool linkInLocal;

        public bool linkInRemote;

        public eLogModeFlags mode;

        public eConfigSetupFlag configSetupFlag;

        public eExtendedErrorFlag extendedErrorFlag;

        public byte setError;

		public eSensorTypeFlag sensorTypeFitted;

        // Loop status Per channel - [0] master.....[n] slave
        public List<bool> loopStatus;

        // NIr status Per channel - [0] master.....[n] slave
        public List<bool> wimStatus;

        // Piezo status Per channel - [0] master.....[n] slave
        public List<bool> piezoStatus;

        // Tube status Per channel - [0] master.....[n] slave
        public List<bool> tubeStatus;

        // alg faults
        public eAlgorithmStatusFlags algorithmsStatus;
    }
}
