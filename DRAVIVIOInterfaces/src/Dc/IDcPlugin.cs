/*
 * Plugin contract: it reports its parameter group and supported data and device type ids, starts
 * through Run with untyped data, and raises appEvent.
 */
using System;
using System.Collections.Generic;

namespace DRAVIVIO.Interfaces.Dc
{
    public interface IDcPlugin
    {
        String description { get; }
        ePlugInParameterGroup parameterGroup { get; }
        List<Int32> dataTypesSupported { get; }
        List<Int32> deviceTypesSupported { get; }

        void Run(Object startData);
        event DravivioEventDelegate appEvent;
    }
}
