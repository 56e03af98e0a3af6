namespace DRAVIVIO.Interfaces
{
    //
    // Interface for all communication device controllers and listeners
    //
    public interface ICommsConnector
    {
        void Listen();
        void Connect();
        void Disconnect();

        /// <summary>
        /// Takes a byte count and a timeout, while ReceiveAll has neither.
        /// </summary>
        byte[] Receive(int numBytes, int timeout);
        byte[] ReceiveAll();

        int Send(byte[] data);

        /// <summary>
        /// Subscribers get connection and data events through the shared delegate.
        /// </summary>
        event DravivioEventDelegate ConnectorEvent;
    }
}
