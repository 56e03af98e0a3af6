using System.Diagnostics.Contracts;
using System.Collections.Generic;
using System.Linq;

namespace DRAVIVIO.Interfaces.Device
{
    /// <summary>
    /// An interface to describe a device.
    /// Devices  recieve data from a communications controller. 
    /// It will process this data and indicate any data recived.
    /// </summary>
    public interface IDevice
    {
        #region Properties
        /// <summary>
        /// Read-only to callers; it reports what the outstation supports.
        /// </summary>
        eOutstationFunctionality OutstationFunctionality
        {
            get;
        }
        #endregion

        /// <summary>
        /// Initiate any outgoing device connection 
        /// </summary>
        void MakeOutgoingConnection();

        /// <summary>
        /// Setup the device to wait for an incoming connection
        /// Typically listen on the appropriate IP port.
        /// </summary>
        void WaitIncomingConnection();

        /// <summary>
        /// Disconnect communications with an outstation
        /// </summary>
        void Disconnect();

        /// <summary>
        /// Message a Device with a miCode and some appropriate data
        /// </summary>
        /// <param name="messageCode">The Message miCode</param>
        /// <param name="data">Th data to send with the message.</param>
        void Request(int messageCode, object data);

        /// <summary>
        /// Send a request with optional data to a device
        /// </summary>
        /// <param name="deviceRequests">A collection of Device requests, key is the miCode, data is an object</param>
        void Request(Dictionary<int, object> deviceRequests);


        /// <summary>
        /// Device event delegate to raising device events to interested parties.
        /// </summary>
        event DravivioEventDelegate Event; 
        #region Operational Parameters
        /// <summary>
        /// Get and Set the communications timeout property for a IDevice.
        /// </summary>
        int CommsTimeout
        {
            // Read by the device when it times its own requests. Changing it affects later
            // requests only.
            get;
            set;
        }
        /// <summary>
        /// Get and Set the retry communications count for a IDevice.
        /// </summary>
        int CommsRetryCount
        {
            get;
            set;
        }
        /// <summary>
        /// Controls whether the device acknowledges data it did not request.
        /// </summary>
        bool AckUnsolicitedData
        {
            get;
            set;
        }
        #endregion //Functional Properties

        /// <summary>
        /// Catch all method to configure a device using a packed struct/object
        /// </summary>
        /// <param name="data"></param>
        void Configure(object data);
    }

    /// <summary>
    /// Used by the hosting side only. Both members are write-only, so a device must keep its own
    /// copy of these values.
    /// </summary>
    public interface IDeviceInternal
    {
        /// <summary>
        /// Mechanism to pass communications object reference to a IDevice.
        /// </summary>
        ulong ClientRef
        {
            // Identifies the communications object the device belongs to.
            set;
        }
        /// <summary>
        /// To pass reference to comms and connection status.  If this is set to false the device should attempt to call MakeOutgoingConnection
        /// Check its communications parameter (if appropriate) and set this value back to true.
        /// </summary>
        bool Connected
        {
            // Write-only, so the device must track connection state itself after it has been set.
            set;
        }
    }
}
