/*
 * Holds a modem's mode and type, timing and resend settings, dial-out settings, two start and end
 * hour windows, IP endpoints, and its login, init, setup, dial and power-save strings, all as
 * plain public fields.
 */
using System;
using System.Net;

namespace DRAVIVIO.Interfaces.Device.Marksman
{
    public struct ModemData
    {       
        public eModemMode mode;
        public eModemType type;
        public byte powerSaving;
        public byte userDtr;
        public byte extendedInfo;
        /// <summary>
        /// This baudRate is a uint, whereas M665CommunicationsExtData stores its baudRate as an
        /// int.
        /// </summary>
        public uint baudRate;
        public byte messageTimeOut;
        public byte resends;
        public byte interCharTimeOut;     // Used to be called hangUpDelay
        public bool dialOutEnabled;
        public ushort dialOutInterval;
        public DateTime dialTime;
        public byte win1StartHour;
        public byte win1EndHour;
        public byte win2StartHour;
        public byte win2EndHour;

        // IP address data
        public ushort sourcePort;
        /// <summary>
        /// The three IPAddress fields are references. A default ModemData holds null in each of
        /// them until they are assigned, and copying the struct makes both copies share the same
        /// IPAddress objects.
        /// </summary>
        public IPAddress sourceIpAddress;
        public IPAddress instationIpAddress;
        public IPAddress timeServerIpAddress;
        public ushort instationPort;
        public ushort timePort;
        public ushort remoteEngineersTerminalPort;

        public string userName;

        public string Password;

        public string initString;

        public string setupString;

        public string dialString;
        public string powerSaveString;
    }
}
