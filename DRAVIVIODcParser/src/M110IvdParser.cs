/*
 * Turns one comma-separated text message from an M110 into a single vehicle record with lane,
 * speed, length, gap and a class derived from the length. The record can be returned as the loaded
 * bytes or as the monitor XML built by the base class.
 */
using System;
using System.Text;
using DRAVIVIO.Interfaces;
using DRAVIVIO.Dc.Constants;
using DRAVIVIO.Interfaces.Dc;
using DRAVIVIO.Interfaces.Dc.Internal;
using DRAVIVIO.Interfaces.Device.Marksman;


namespace DRAVIVIO.Dc.Parser
{
    /// <summary>
    /// Parses M110 speed and length data into vehicle records.
    /// </summary>
    public class M110IvdParser : DataParserBase
    {
        private const string sClass = "M110IvdParser"; // For easier debug
        private const double dMetresPerFoot = 0.3048;

        protected override byte[] ConvertToImpl(int fileFormatId)
        {
            byte[] data = null;
            // Dr3 and MonitorXml both yield the same monitor XML bytes; Binary returns the loaded
            // bytes unchanged.
            switch (fileFormatId)
            {
                case (int)eFormatIds.Binary:
                    data = base.RawData();
                    break;
                case (int)eFormatIds.Dr3:
                case (int)eFormatIds.MonitorXml:
                    data = Encoding.UTF8.GetBytes(base.monitorXml);
                    break;
                default:
                    throw new DravivioException(eDravivioException.FormatNotSupported);
            }
            return data;
        }

        protected override void DecodeImpl(DeviceMsg msg)
        {

            string sAscii = Encoding.UTF8.GetString(this.RawData());


            DravivioVehicleData dravivioVehicle = NewVehicleData();

            // Fields are read by position: 0 vehicle number, 1 time, 2 lane field, 3 speed, 4
            // length, 5 gap; fewer than six fields throws IndexOutOfRangeException, and a
            // non-integer first field makes int.Parse throw.
            string[] items = sAscii.Split(',');

            dravivioVehicle.vehicleNumber = int.Parse(items[0]);
            m_startTime = Functions.Cast<DateTime>(items[1]);
            // A message holds one vehicle, so start and end time are the same.
            m_endTime = m_startTime;
            dravivioVehicle.time = m_startTime;
            dravivioVehicle.lane = Functions.Cast<int>(CrackHexLaneData(items[2]).lane);
            dravivioVehicle.speed = DblCast(items[3]);
            dravivioVehicle.length = DblCast(items[4]);
            dravivioVehicle.gap = DblCast(items[5]);
            dravivioVehicle.classScheme = eClassSchemeType.FHWA;
            // Class depends only on length through NtisClass; a missing length gives class 0.
            dravivioVehicle.vehicleClass = NtisClass(dravivioVehicle.length);

            m_records = new System.Collections.Generic.List<object>();
            m_records.Add(dravivioVehicle);

            // Copies the ids from msg again; Initialise already stored the same values.
            m_deviceId = msg.deviceId;
            m_userDefinedId = msg.userDefinedId;
            m_dataType = msg.dataTypeId;

        }


        protected override bool isDataTypeSupported()
        {
            bool b = false;
            switch (m_dataType)
            {
                case (int)DataTypeIds.M110IvdData:
                    b = true;
                    break;
            }
            return b;
        }

        private HexLaneData CrackHexLaneData(string data)
        {
            HexLaneData laneData = new HexLaneData();
            try
            {
                // Splits on '-', then the first character after it is the sequence and the rest
                // the lane, e.g. "A1-23" gives hexId "A1", sequence "2", lane "3"; with no '-' or
                // nothing after it the later parts stay unset because the exception is swallowed.
                string[] parts = data.Split('-');
                laneData.hexId = parts[0];
                laneData.sequence = parts[1].Substring(0, 1);
                laneData.lane = parts[1].Substring(1);
            }
            catch { }

            return laneData;

        }

        private double? DblCast(string data)
        {
            double? d = null;

            d = Functions.DbCast<double>(data);
            if (d != null)
            {
                // A value of -1 marks a missing reading and becomes null, which the XML writer
                // then omits.
                if (d == -1)
                    d = null;
            }
            return d;
        }

        private int NtisClass(double? length)
        {

            if (length == null)
                return 0;

            // Each band includes its upper bound, e.g. 5.2 gives 1, 6.0 gives 2, 11.6 gives 3 and
            // 12.0 gives 4.
            if (length <= NTIS_Class[0])
                return 1;
            if (length > NTIS_Class[0] && length <= NTIS_Class[1])
                return 2;
            if (length > NTIS_Class[1] && length <= NTIS_Class[2])
                return 3;

            return 4;
        }

        // Taken from I3 Importer
        private double[] NTIS_Class = { 5.2, 6.6, 11.6 };
    }
}
