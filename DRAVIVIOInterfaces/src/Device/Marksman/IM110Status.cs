/*
 * Exposes an M110 device's reported status read-only: identity and version strings, three string
 * lists for application, network and radio status, and ToXml to render them as XML.
 */
using System.Collections.Generic;
using System.Xml;

namespace DRAVIVIO.Interfaces.Device.Marksman
{
    public interface IM110Status
    {
        string version { get; }

        string date { get; }

        string serialNumber { get; }

        string macAddress { get; }

        string internetAccess { get; }

        List<string> applicationStatus { get; }

        List<string> networkStatus { get; }

        List<string> radioStatus { get; }

        XmlDocument ToXml();
    } 
}
