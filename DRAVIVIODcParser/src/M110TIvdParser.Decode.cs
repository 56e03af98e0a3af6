using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json.Linq;
using DRAVIVIO.Interfaces.Dc;
using DRAVIVIO.Interfaces.Dc.Internal;
using DRAVIVIO.Interfaces.Device.Marksman;


namespace DRAVIVIO.Dc.Parser
{
    /// <summary>
    /// Decoding half of the parser. After Decrypt the data is JSON: an object whose "vehicles"
    /// array holds one object per vehicle with the M110 IVD fields number, time, lane, speed,
    /// length and gap, e.g. {"vehicles":[{"number":1,"time":"2026-12-14T05:30:00","lane":1,
    /// "speed":52.5,"length":4.2,"gap":-1}]}. A value of -1 means no reading.
    /// </summary>
    public partial class M110TIvdParser
    {
        protected override void DecodeImpl(DeviceMsg msg)
        {
            JObject json = JObject.Parse(Encoding.UTF8.GetString(Decrypt(this.RawData())));

            m_records = new List<object>();
            foreach (JToken item in json["vehicles"])
            {
                DravivioVehicleData dravivioVehicle = NewVehicleData();

                dravivioVehicle.vehicleNumber = (int)item["number"];
                dravivioVehicle.time = (DateTime)item["time"];
                dravivioVehicle.lane = (int)item["lane"];
                dravivioVehicle.speed = Reading(item["speed"]);
                dravivioVehicle.length = Reading(item["length"]);
                dravivioVehicle.gap = Reading(item["gap"]);
                dravivioVehicle.classScheme = eClassSchemeType.FHWA;
                // The class is derived from the length in metres, as for the M110 IVD line.
                dravivioVehicle.vehicleClass = NtisClass(dravivioVehicle.length);

                // The data runs from the first vehicle's time to the last one's.
                if (m_records.Count == 0)
                    m_startTime = dravivioVehicle.time;
                m_endTime = dravivioVehicle.time;
                m_records.Add(dravivioVehicle);
            }
        }

        private double? Reading(JToken value)
        {
            // A device value of -1 means no reading, so it becomes null.
            double? d = (double?)value;
            if (d == -1)
                d = null;
            return d;
        }
    }
}
