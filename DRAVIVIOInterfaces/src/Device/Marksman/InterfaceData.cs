using System.Runtime.Serialization;

namespace DRAVIVIO.Interfaces.Device.Marksman
{
    [DataContract]
    [System.Serializable]
    public struct InterfaceData
    {
        [DataMember]
        public eUser user;
        [DataMember]
        public eLogOnMode logOnMode;
        /// <summary>
        /// Only a positive integer is valid here; any non-numeric characters are dropped before the
        /// value is sent to the M110, so "12a4" would be sent as 124.
        /// </summary>
        [DataMember]
        public string password;  // Used if logOnMode is set to eLogOnMode.ePassword  Only numerical (integers > 0) are valid passwords. If string is populated, only numberical data will be flashed to M110
        // password is denoted in addition to the PasswordData struct to match Marksman syntax.
    }
}
