/*
 * Event handler signature taking a sender and plain EventArgs, used by ICommsConnector.
 */
using System;

namespace DRAVIVIO.Interfaces
{
    public delegate void DravivioEventDelegate(object sender, EventArgs evtArgs);
}
