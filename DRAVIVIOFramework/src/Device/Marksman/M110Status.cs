/*
 * Parses the M110's plain status text line by line into five named values and three section lists,
 * and renders them again as XML. Lines before any heading are read as "name: value" pairs. Once an
 * [application], [network] or [radio] heading appears, every later non-blank line goes into that
 * heading's list until another heading switches lists, so a name/value line after a heading is
 * stored as a list entry, not as a value. ToXml writes the values and then one line element per
 * list entry.
 */
using System.Collections.Generic;
using System.Xml;

using DRAVIVIO.Interfaces.Device.Marksman;

namespace DRAVIVIO.Device.Marksman
{
    /// <summary>
    /// Status of an M110 read from its status text: lines "name: value" for version, date, serial
    /// number, MAC address and internet access, and the lines under the [application], [network]
    /// and [radio] headings for the three lists, kept in the order received.
    /// </summary>
    public class M110Status : IM110Status
    {
        public M110Status(string status)
        {
            // Null until the first heading; from then on it is the list that receives lines.
            List<string> list = null;

            foreach (string rawLine in status.Split('\n'))
            {
                // Splitting on '\n' leaves any '\r' at the line end, and Trim removes it, so CRLF
                // text parses the same way.
                string line = rawLine.Trim();
                if (line == string.Empty)
                    continue;

                // Headings match case-insensitively, and continue keeps the heading line itself
                // out of every list.
                switch (line.ToLower())
                {
                    case "[application]":
                        list = applicationStatus;
                        continue;
                    case "[network]":
                        list = networkStatus;
                        continue;
                    case "[radio]":
                        list = radioStatus;
                        continue;
                }

                if (list != null)
                {
                    list.Add(line);
                    continue;
                }

                // The name ends at the first ':', so a value may hold more (a time, a MAC address).
                int i = line.IndexOf(':');
                // A line without a colon is skipped, as are names not listed below; a repeated
                // name keeps its last value. "Version: 1.2:3" gives the name "version" and the
                // value "1.2:3".
                if (i < 0)
                    continue;
                string value = line.Substring(i + 1).Trim();
                switch (line.Substring(0, i).Trim().ToLower())
                {
                    case "version":
                        version = value;
                        break;
                    case "date":
                        date = value;
                        break;
                    case "serial number":
                        serialNumber = value;
                        break;
                    case "mac address":
                        macAddress = value;
                        break;
                    case "internet access":
                        internetAccess = value;
                        break;
                }
            }
        }

        public string version { get; private set; }

        public string date { get; private set; }

        public string serialNumber { get; private set; }

        public string macAddress { get; private set; }

        public string internetAccess { get; private set; }

        public List<string> applicationStatus { get; } = new List<string>();

        public List<string> networkStatus { get; } = new List<string>();

        public List<string> radioStatus { get; } = new List<string>();

        public XmlDocument ToXml()
        {
            // Values never seen in the text are still null when written here.
            XmlStringWriter xw = new XmlStringWriter();
            xw.WriteStartElement("M110Status");
            xw.WriteElementString("version", version);
            xw.WriteElementString("date", date);
            xw.WriteElementString("serialNumber", serialNumber);
            xw.WriteElementString("macAddress", macAddress);
            xw.WriteElementString("internetAccess", internetAccess);
            WriteLines(xw, "applicationStatus", applicationStatus);
            WriteLines(xw, "networkStatus", networkStatus);
            WriteLines(xw, "radioStatus", radioStatus);
            xw.WriteEndElement();

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xw.xml);
            return doc;
        }

        /// <summary>
        /// An empty list still produces an empty element, with no line children.
        /// </summary>
        private void WriteLines(XmlStringWriter xw, string name, List<string> lines)
        {
            xw.WriteStartElement(name);
            foreach (string line in lines)
                xw.WriteElementString("line", line);
            xw.WriteEndElement();
        }
    }
}
