using System;

namespace DRAVIVIO.Interfaces.Dc.Internal
{ 
    /// <summary>
    /// Values are codes read from the device, so they are not contiguous and must match the device
    /// exactly.
    /// </summary>
    public enum eAlertType
    {
        hiocc = 0x81,
        speed = 0x83,
        flow = 0x84,
        switchInput = 0xF0,
    }
    
    /// <summary>
    /// Records a change of alert state on one lane. state is the new value, so consumers see
    /// transitions rather than a continuous level.
    /// </summary>
    public struct DravivioAlertData
    {
        public DateTime time;      // Device time at time of message received
        public int lane;          // Lane that alert state has changed on
        public eAlertType type;             // Type of alert
        public int? transaction;    // Unique transaction alert is associated to (for hi occupancy/high and low speed states)
        public int state;        // New state of the alert
    }
}
