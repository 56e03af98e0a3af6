/*
 * Exposes an M110 device's settings read-only, each one as a string. This includes values that
 * look numeric, such as appushPort1, so callers that need a number must parse the string
 * themselves. ToXml renders the set as an XmlDocument.
 */
using System.Xml;

namespace DRAVIVIO.Interfaces.Device.Marksman
{
    // Implemented by DRAVIVIO SiteConfig M110 to configure the M110 device.
    // Each property is mappable to the M110 report file

    public interface IM110Configuration
    {
        string vpnmode { get; }

        string isppass { get; }

        string appollTcpReportInt { get; }

        string master170Logging { get; }

        string appollTcpBpf { get; }

        string appushServer1 { get; }

        string appushPort1 { get; }

        string enable170 { get; }

        string appushIndivspeed { get; }

        string ntpserver { get; }

        string ipaddr { get; }

        string mconfig { get; }

        string appushSpeedavg { get; }

        string ipmode { get; }

        string appushAckTimeout2 { get; }

        string appushBpf { get; }

        string appushTimeOpt { get; }

        string appushMaxSpace { get; }

        string appushAutoAllocate { get; }

        string appushReportInt { get; }

        string tz { get; }

        string appushUnits { get; }

        string serial1 { get; }

        string gprsisp { get; }

        string ispapn { get; }

        string ispuser { get; }

        string license { get; }
        
        /// <summary>
        /// No setters are declared, so through this interface a consumer can read and export these
        /// values but cannot change them.
        /// </summary>
        XmlDocument ToXml();
    } 
}
