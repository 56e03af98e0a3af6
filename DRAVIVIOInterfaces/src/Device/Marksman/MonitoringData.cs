using System;
using System.Collections.Generic;

namespace DRAVIVIO.Interfaces.Device.Marksman
{
    public struct MonitoringData
    {
        /// <summary>
        /// Contains information on the interval type, time and data type
        /// </summary>
        public MonitoringDataHeader header;

        /// <summary>
        /// The monitoring data in the specific types it was retrieved as.  These are the internal data types also used by DRAVIVIO
        /// </summary>
        public List<Object> data;
    }
}
