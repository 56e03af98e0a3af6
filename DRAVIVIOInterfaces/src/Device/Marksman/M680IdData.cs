namespace DRAVIVIO.Interfaces.Device.Marksman
{
    [System.Serializable]
    public struct M680IdData
    {
        public ushort machineType;  // MACHINE_TYPE_TO_ID in MarksmanUtils.cs will conver to string For SOFDATA

        public int serialNumber;  // Not on any M680 Machines

        /// <summary>
        /// softwareNumber is in the form AA.BB.
        /// </summary>
        public ushort softwareNumber;  // In Form AA.BB

        public string location;

        public SoftwareVersionData bootApplicationVersion;

        public SoftwareVersionData mainApplicationVersion;

        public eCapabilitiesFlag capabilities;

        public ModeData mode;

        /// <summary>
        /// Vibrascope Have seven(or eight in V8 mode) possible cards - 6 OS cards, timezone and server.
        /// </summary>
        public System.Collections.Generic.List<CardInfoData> cardInfo;

        public int deviceAddress; // Not Implemented ON ANY M680-790

        public ushort manufacturerCode; // Not Implemented ON ANY M680-790  - Original GDMOCD orginisation ID

        public string geodeticAddress; // Not Implemented ON ANY M680-790  - originally GDMO Object Identifier

        public ushort deviceType;	// Not Implemented ON ANY M680-790 - Original GDMO type ENUM

        /// <summary>
        /// Number of lanes the unit handles.
        /// </summary>
        public byte lanes;
    }
}
