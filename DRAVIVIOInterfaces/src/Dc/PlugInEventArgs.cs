/*
 * Event arguments carrying a PlugInReturn status in a public field.
 */
using System;

namespace DRAVIVIO.Interfaces.Dc
{
    public class PlugInEventArgs : EventArgs
    {
        public PlugInReturn status;
    }
}
