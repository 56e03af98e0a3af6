/*
 * Holds a start and an end DateTime plus a stream number; IvdReportData carries the same int
 * stream field.
 */
using System;
using System.Runtime.Serialization;

namespace DRAVIVIO.Interfaces.Device.Marksman
{
    [DataContract]
    [System.Serializable]
    public struct IvdRequestData
    {
        [DataMember]
        public DateTime start;
        [DataMember]
        public DateTime end;
        [DataMember]
        public int stream;
    }
}
