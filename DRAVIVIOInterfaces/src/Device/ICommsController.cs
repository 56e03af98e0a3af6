// <summary>
// Interface for objects acting as a communications controller
// </summary>
using System;
using System.Diagnostics.Contracts;

namespace DRAVIVIO.Interfaces.Device
{
    /// <summary>
    /// An interface to describe objects which carry out communications to a <see cref="IDevice"/> objects.
    /// </summary>
    public interface ICommsController
    {
       /// <summary>
        /// Listen for an incoming IDevice connection or request
        /// </summary>
        void Listen();


       /// <summary>
        /// Request to make an outgoing connection to an IDevice
        /// </summary>
        void Connect();

       /// <summary>
        /// Disconnect the current incoming or outgoing connection
        /// </summary>
        void Disconnect();

       /// <summary>
       /// Send a message
       /// </summary>
       /// <param name="message">The Message to send</param>
       /// <returns>Return the sequence number of the message</returns>
       int Send(MessageData message);

       /// <summary>
       /// Send a message and await a response
       /// </summary>
       /// <param name="message">The message to send</param>
       /// <param name="expectingMi">The MiCode expecting to be received to consider the communications sucessful</param>
       /// <param name="timeout">The communications timeout period in milliseconds</param>
       /// <returns>the sequence number of the resulting message or 0 if none is expected or timed out</returns>
       int Send(MessageData message, int expectingMi, int timeout);

       /// <summary>
       /// Send a message and await a response
       /// </summary>
       /// <param name="message">The message to send</param>
       /// <param name="expectingMi">The MiCode expecting to be received to consider the communications sucessful</param>
       /// <param name="timeout">The communications timeout period in milliseconds</param>
       /// <param name="retryCount">The retry count to carry out if a timeout occurs</param>
       /// <returns>The sequence number of the resulting message or 0 if none is expected or failed during the retry count</returns>
       int Send(MessageData message, int expectingMi, int timeout, int retryCount);

        /// <summary>
        /// ICommsController event delegate for such events as connection events
        /// </summary>
       event DravivioEventDelegate ControllerEvent;
    }

    /// <summary>
    /// Types of event raised by communications controllers
    /// </summary>
    public enum eCommsEventType
    {
        /// <summary>
        /// Event kinds raised through ControllerEvent. Handlers should tell connected apart from
        /// fullyConnected, and a failed request (retriesExceeded) apart from a failed link
        /// (connectionFailed). Members have no explicit values, so append new kinds at the end to
        /// keep existing numbers.
        /// </summary>
        messageData,
        retriesExceeded,
        connected,
        fullyConnected,
        connectionFailed,
        interfaceLocked,
        disconnected,
        settingState
    }

    /// <summary>
    /// An interface to describe objects that can send CommsTraceEvent
    /// </summary>
    public interface ICommsTracing
    {
        /// <summary>
        /// Tracing uses the same delegate type as controller events, so one handler signature
        /// serves both.
        /// </summary>
        event DravivioEventDelegate TracingEvent;
    }

    /// <summary>
    /// Ordered from least to most severe, so a filter can compare levels numerically: a threshold
    /// of warn passes warn, error and fatal. none is 0 and is the default.
    /// </summary>
    public enum eTraceDataLevel
    {
        none,
        debug,
        info,
        warn,
        error,
        fatal
    }

    /// <summary>
    /// Numbers follow declaration order, so add new connection types at the end wherever these are
    /// stored as integers.
    /// </summary>
    public enum eConnectionType
    {
        serial,     //!< A connection to an ICommsController using a serial port
        ip,         //!< A connection to an ICommsController using an IP address
        grNet,      //!< A connection to an ICommsController using an ethernet and HDLC framing
        modem,      //!< A connection to an ICommsController using a LAN connected modem
        /// <summary>
        /// The two M211 variants differ only in escape marker length, one byte against two.
        /// </summary>
        m211V1,     //!< A connection to an ICommsController using a M211 I/O device and an HDLC 1byte looped Escape Marker is 0x1B
        m211V2,      //!< A connection to an ICommsController using a M211 I/O device  and an HDLC 2byte looped Escape Marker is 0x1B 0x53
        serialIp,   //!< A direct serial to IP connection (typically uses GR framer, but may be used to tunnel signals over IP to another serial based device)
        insight,   //!< A Connex Insight connection using MQTTv5 to AWS IoT Central and HTTP on AWS IoT Core
    }
}
