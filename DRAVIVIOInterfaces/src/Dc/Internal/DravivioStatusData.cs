using System;
using DRAVIVIO.Interfaces.Device.Marksman;

namespace DRAVIVIO.Interfaces.Dc.Internal
{
    /// <summary>
    /// Dravivio Status Data Class
    /// </summary>
    [Serializable]
    public struct DravivioStatusData
    {
        /// <summary>
        /// connection can be false with every record null, which reports only the link state. Only
        /// the records for the model that replied are expected to be set.
        /// </summary>
        public DateTime time;                    // Device time at time of message received
        public bool connection;                         // Indicates if a connection has been established
        public M665StatusData? M665Status; // M665 Status Record
        public M680StatusData? M680Status; // M680 Status Record
        public M660StatusData? M660Status; // M660 Status Recordv

    }
}
