/*
 * Flag enums for trace level, channel and output, and the tracing contract that takes a level with
 * each message. Levels and channels combine bitwise, e.g. error | warning = 3.
 */
using System;

namespace DRAVIVIO.Interfaces
{
    [Flags]
    public enum fTraceLevel
    {
        none = 0,
        error = 1,
        warning = 2,
        logic = 4,
        data = 8,
        /// <summary>
        /// Int32.MaxValue sets every bit except the sign bit, so all includes every defined level
        /// and any later flag up to bit 30.
        /// </summary>
        all = Int32.MaxValue
    }

    [Flags]
    public enum fTraceChannel
    {
        none = 0,
        comms = 0x1,
        data = 0x2,
        schedule = 0x4,
        services = 0x8,
        userAdmin = 0x10,
        userData = 0x20,
        userSchedule = 0x40,
        userState = 0x80,
        all = Int32.MaxValue
    }

    [Flags]
    public enum fTraceOutput
    {
        /// <summary>
        /// Unlike level and channel, output has no all member, so every output wanted must be
        /// combined explicitly.
        /// </summary>
        none = 0,
        database = 1,
        file = 2,
        console = 4,
        syslog = 8
    }

    public interface ITrace
    {
        void Trace(fTraceLevel level, string message);
        void TraceComms(fTraceLevel level, string className, string methodName, string message);
        void TraceParams(fTraceLevel level, params object[] parameters);
    }
}
