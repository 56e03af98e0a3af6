/*
 * Handler prepared through Initialise with a context and DeviceMsg, then executed by Run.
 */
using System;

namespace DRAVIVIO.Interfaces.Dc
{
    public interface IDcHandler
    {
        void Initialise(IDcContext context, DeviceMsg msg);
        Boolean Run();
    }
}
