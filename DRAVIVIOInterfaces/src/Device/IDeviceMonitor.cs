namespace DRAVIVIO.Interfaces.Device
{
    /// <summary>
    /// Device monitor interface used for direct/proxied communications between a client (i.e. RouteAdvice) and a device (i.e. DMS404)
    /// </summary>
    public interface IDeviceMonitor
    {
        /// <summary>
        /// To pass commands to the device from the monitor
        /// </summary>
        /// <param name="controlData">Data to used to control the device</param>
        void MonitorControl(object controlData);

        /// <summary>
        /// to pass items to the device from the monitor
        /// </summary>
        /// <param name="filterData">Data used to filter actions coming from the device</param>
        void MonitorFilter(object filterData);

        /// <summary>
        /// Event used to return data to the monitor from the device
        /// </summary>
        event DravivioEventDelegate MonitorEvent;
    }
}
