using System;
using System.Runtime.InteropServices;
using DRAVIVIO.Interfaces.Device.Connex;

namespace DRAVIVIO.Interfaces.Device
{
    /// <summary>
    /// Defines a messate data objecter for sending and retriving data from a device.
    /// The order of elements in this structure is important to ensure any native calls are made correclty.
    /// </summary>
    public struct MessageData
    {
        /// <summary>
        /// Contains the communications sequence number for this message.
        /// </summary>
        public UInt16 sequenceNum;

        /// <summary>
        /// Contains the communications message interchange code (MI Code) for this message.
        /// See MicProtocol.h for a full list of MiCodes
        /// </summary>
        public UInt16 MiCode;

        /// <summary>
        /// Byte array containing the data for this message.
        /// </summary>
        public byte[] data;

        /// <summary>
        /// Kept after data because this structure's field order matters to native calls. Add new
        /// fields at the end.
        /// </summary>
        public ushort rejectMiCode;
    }

    /// <summary>
    /// Sequential layout matches the Win32 SYSTEMTIME: eight 16-bit fields, 16 bytes, in this exact
    /// order. Reordering the fields breaks interop.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SYSTEMTIME
    {
        public UInt16 Year;
        public UInt16 Month;
        public UInt16 DayOfWeek;
        public UInt16 Day;
        public UInt16 Hour;
        public UInt16 Minute;
        public UInt16 Second;
        public UInt16 Milliseconds;
    }
}
