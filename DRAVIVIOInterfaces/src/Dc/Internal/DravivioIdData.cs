using System;
using DRAVIVIO.Interfaces.Device.Marksman;


namespace DRAVIVIO.Interfaces.Dc.Internal
{
    /// <summary>
    /// Dravivio ID Data Class
    /// </summary>
    [Serializable]
    public struct DravivioIdData
    {
        /// <summary>
        /// Each ident record is nullable and stays null when that model's record was not received.
        /// Both null means no ident was decoded.
        /// </summary>
        public DateTime time;                    // Device time at time of message received
        public M680IdData? M680Id;        // M680 Ident record
        public M665IdData? M665Id;        // M665 Ident record   

    }
}
