/*
 * Decodes binary per-vehicle records using a record definition read from configuration, and
 * re-encodes the decoded vehicles as M665 binary files. DecodeRecords calls DecodeVehicle until
 * the read position reaches the end of the raw data. For each definition entry, DecodeVehicle
 * reads a bit field with DecodeValue and routes it through SetValue, which applies the
 * unit-scaling helpers; it then builds the axle list and the occupancy time. The protected
 * configuration fields and the start time must be set before decoding. M665 reads those fields and
 * m_records back, using the same unit codes to choose each field's width.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using DRAVIVIO.Interfaces.Dc.Internal;
using DRAVIVIO.Interfaces.Dc;
using DRAVIVIO.Interfaces.Device.Marksman;

namespace DRAVIVIO.Dc.Parser
{
  public abstract class M680IvdBase : DataParserBase
  {
    #region Class Constants
    /// <summary>
    /// Each value packs an M665 record type in its top four bits and a RecParam mask in its low
    /// bits; 0x01FB gives type 0 with every field except headway.
    /// </summary>
    protected class RecType
    {
      public const ushort type0 = 0x01FB; /* Class Scheme 7  */
      public const ushort type1 = 0x11F3; /* Class Scheme 26 */
      public const ushort type2 = 0x20F7; /* Class Scheme 15 */
      public const ushort type3 = 0x31F0; /* Class Scheme 13 */
      public const ushort type4 = 0x40B4; /* Class Scheme 21 */
      public const ushort type5 = 0x51E2; /* Class Scheme 20 */
      public const ushort type6 = 0x60A6; /* Class Scheme 19 */
    }

    /// <summary>
    /// Bit flags tested against the low bits of a RecType value in M665 to decide which fields each
    /// vehicle record carries.
    /// </summary>
    private class RecParam
    {
      public const ushort chassis = 0x0001;
      public const ushort vehicleClass = 0x0002;
      public const ushort headway = 0x0004;
      public const ushort gap = 0x0008;
      public const ushort length = 0x0010;
      public const ushort speed = 0x0020;
      public const ushort direction = 0x0040;
      public const ushort location = 0x0080;
      public const ushort time = 0x0100;
    }

    /// <summary>
    /// Written as the M665 header resolution byte; a set flag makes M665 write that field as a
    /// two-byte scaled value instead of one byte.
    /// </summary>
    [Flags]
    private enum eHighResolution
    {
      time = 0x0001,
      speed = 0x0002,
      length = 0x0004,
      gapHeadway = 0x0008
    }

    #endregion

    #region Class Attributes

    /// <summary>
    /// Ordered item definitions for one vehicle record; this order is the order of the bit fields
    /// in the raw data.
    /// </summary>
    protected List<IvdRecordDefinitionData> m_recordDefinition;
    protected eClassSchemeType m_classScheme;
    protected ushort m_reportingInterval;
    protected string m_site;
    protected List<byte> m_carriageway;
    protected List<eSensorConfiguration> m_sensors;

    private const string sClass = "M680IvdBase";
    /// <summary>
    /// Maps a size code to a field width in bits, so size code 10 is 12 bits, and size code 0 is
    /// zero bits, which DecodeVehicle skips.
    /// </summary>
    private int[] m_bits = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 10, 12, 16, 24, 32, 48, 64 };

    // Used to store sensorType and unit code for use in decoding
    private int m_unitCode;
    /// <summary>
    /// Set for each definition entry in DecodeVehicle and read by DecodeValue and the conversion
    /// helpers, so those helpers only scale correctly for the entry currently being decoded.
    /// </summary>
    private int m_sizeCode;

    #endregion
    #region Protected Methods

    /// <summary>
    /// The loop ends only because each DecodeVehicle call advances currentPosition; every decoded
    /// vehicle is tagged with sub-site 1.
    /// </summary>
    protected List<object> DecodeRecords()
    {
      List<object> vehicles = new List<object>();
      DravivioVehicleData v = new DravivioVehicleData();

      while (currentPosition < RawData().Length)
      {
        v = DecodeVehicle();
        v.subSite = 1;
        vehicles.Add(v);
      }
      return vehicles;
    }

    /// <summary>Designed for use with unknown or custom formated IVD types, uses the information in the .m680
    /// configuration file to decode an IVD</summary>
    /// <returns>IVD data</returns>
    private DravivioVehicleData DecodeVehicle()
    {
      DravivioVehicleData v = NewVehicleData();
      List<double?> weights = new List<double?>();
      List<double?> separations = new List<double?>();
      // partBits and partValue carry unread bits between DecodeValue calls within this vehicle;
      // because they start at zero here, leftover bits after the last item are dropped and the
      // next vehicle starts on a byte boundary.
      int partBits = 0;
      int partValue = 0;
      int wheelCount = 1;

      for (int i = 0; i < m_recordDefinition.Count; i++)
      {
        m_unitCode = m_recordDefinition[i].unitCode;
        m_sizeCode = (int)m_recordDefinition[i].sizeCode;

        // Separations repeat once per gap between axles and weights once per axle, so a 3-axle
        // vehicle reads 2 separations and 3 weights; the axles item must come earlier in the
        // definition, since a null v.axles makes .Value throw InvalidOperationException.
        switch (m_recordDefinition[i].itemCode)
        {
          case eItemCode.axleSeperation:
            {
              wheelCount = v.axles.Value - 1;
              break;
            }
          case eItemCode.axleWeight:
            {
              wheelCount = v.axles.Value;
              break;
            }
          default:
            {
              wheelCount = 1;
              break;
            }
        }

        for (int wheelIndex = 0; wheelIndex < wheelCount; wheelIndex++)
        {
          // A zero size code means zero bits, so the entry exists in the definition but nothing is
          // read for it.
          if (m_sizeCode != 0)
          {
            int value = DecodeValue(ref partBits, ref partValue);           
            // i is passed by reference because SetValue advances it for an allPurpose item, which
            // makes this loop skip the following definition entry without reading its bits.
            v = SetValue(value, ref v, ref i, ref weights, ref separations);
          }
        }
      }
      v.classScheme = m_classScheme;
      v.axleData = AxleData(weights, separations);
      v.occupancyTime = Occupancy(v.lane, v.speed, v.length);

      return v;
    }
    /// <summary>
    /// Designed for interpertting a Marksman item code, the file is converted to a binary array then
    /// decodeValue converts that bit by bit building the integer value as it goes.
    /// </summary>
    /// <param name="partBits"></param>
    /// <param name="partValue"></param>
    /// <returns>returns the parsed value as an interger without Marksman scaling</returns>
    private int DecodeValue(ref int partBits, ref int partValue)
    {
      // Reads bits least significant first, at most 8 per pass, loading a new byte above the bits
      // already held when too few remain. For a 12-bit field read from empty state, bytes A and B
      // give b[0] = A and b[1] = B & 0x0F; B's top four bits stay in partValue with partBits 4 for
      // the next item.
      int totalBits = m_bits[m_sizeCode];
      byte[] b = new byte[8];
      int i = 0;

      for (int bits = totalBits; bits != 0; bits = totalBits)
      {
        if (bits > 8)
        {
          bits = 8;
        }
        if (partBits < bits)
        {
          partValue |= ReadBinaryByte() << partBits;
          partBits += 8;
        }
        b[i++] = (byte)(partValue & (1 << bits) - 1);
        partValue >>= bits;
        partBits -= bits;
        totalBits -= bits;
      }
      // Reassembles the chunks little-endian from the first four bytes of b and masks the result
      // to the field width.
      return (int)(((b[0] + (b[1] << 8)) + (b[2] << 16) + (b[3] << 24)) & (1L << m_bits[m_sizeCode]) - 1);
    }
    /// <summary>
    /// SetValue places recently read value from the IVD into its corresponding field in the Vehicle.
    /// </summary>
    /// <param name="value"></param>
    /// <param name="vehicle"></param>
    /// <param name="descriptionIndex"></param>
    /// <param name="axleWeights"></param>
    /// <param name="axleSeps"></param>
    /// <returns>Returns the Vehicle with the new value included</returns>
    private DravivioVehicleData SetValue(int value, ref DravivioVehicleData vehicle, ref int descriptionIndex, ref List<double?> axleWeights, ref List<double?> axleSeps)
    {
      // Assign value to the vehicle object
      switch (m_recordDefinition[descriptionIndex].itemCode)
      {
        case eItemCode.allPurpose:
          {
            descriptionIndex++;
            break;
          }
        case eItemCode.axles:
          {
            vehicle.axles = value;
            break;
          }
        case eItemCode.axleSeperation:
          {
            axleSeps.Add(value);
            break;
          }
        case eItemCode.axleWeight:
          {
            // Scaled by the pound-to-kilogram factor, as is grossWeight.
            axleWeights.Add(value * 0.45359237);
            break;
          }
        case eItemCode.chassisHeight:
          {
            vehicle.chassisHeightCode = value;
            break;
          }
        case eItemCode.vehicleClass:
          {
            vehicle.vehicleClass = value;
            break;
          }
        case eItemCode.deltaTime:
          {
            vehicle.deltaTime = DeltaTime(value);
            // The vehicle time is the report start time plus the signed millisecond delta from
            // DeltaTime.
            vehicle.time = m_startTime.AddMilliseconds((double)vehicle.deltaTime);
            break;
          }
        case eItemCode.direction:
          {
            // Any nonzero value sets direction to true.
            vehicle.direction = Convert.ToBoolean(value);
            break;
          }
        case eItemCode.gap:
          {
            vehicle.gap = GapOrHeadwayOrSpeed(value);
            break;
          }
        case eItemCode.grossWeight:
          {
            vehicle.grossWeight = value * 0.45359237;
            break;
          }
        case eItemCode.headway:
          {
            vehicle.headway = GapOrHeadwayOrSpeed(value);
            break;
          }
        case eItemCode.lane:
          {
            vehicle.lane = value;
            break;
          }
        case eItemCode.length:
          {
            vehicle.length = Length(value);
            break;
          }
        case eItemCode.overhang:
          {
            vehicle.overhang = value;
            break;
          }
        case eItemCode.resultCode:
          {
            vehicle.resultCode = value;
            break;
          }
        case eItemCode.speed:
          {
            vehicle.speed = GapOrHeadwayOrSpeed(value);
            break;
          }
        case eItemCode.vehicleNumber:
          {
            vehicle.vehicleNumber = (ushort)value;
            break;
          }
        case eItemCode.wheelbase:
          {
            vehicle.wheelbase = value;
            break;
          }
      }
      return vehicle;
    }
    /// <summary>
    /// Combines the weight and separation lists to the axle data that's needed for the Vehicle record
    /// </summary>
    /// <param name="weights"></param>
    /// <param name="separations"></param>
    /// <returns></returns>
    private List<DravivioAxleData> AxleData(List<double?> weights, List<double?> separations)
    {
      List<DravivioAxleData> axleData = new List<DravivioAxleData>();
      var iCount = 0;
      /* Only R3.1 and after has separation, to fix array out of bounds when reading old firmware record */
      if (separations.Count == weights.Count - 1)
      {
        separations.Insert(0, null);  /* Insert a null axle separation if size is off by 1  */
      }

      // After the optional null insert, both lists are walked to the longer length, and the
      // shorter side is padded with null; 3 weights and 2 separations give axles (w1, null), (w2,
      // s1), (w3, s2).
      for (iCount = 0; (iCount < weights.Count) || (iCount < separations.Count); ++iCount)
      {
        double? weight = null;
        double? separation = null;
        if (iCount < weights.Count)
        {
          weight = weights[iCount];
        }
        if (iCount < separations.Count)
        {
          separation = separations[iCount];
        }

        axleData.Add(new DravivioAxleData { weight = weight, separation = separation });
      }

      return axleData;
    }
    /// <summary>
    /// Calculates the occupancy time from the vehicle velocity and length
    /// </summary>
    /// <param name="lane"></param>
    /// <param name="speed"></param>
    /// <param name="length"></param>
    /// <returns>returns the occupancy time in milliseconds</returns>
    private int? Occupancy(int lane, double? speed, double? length)
    {
      int? ot = null;
      if ((speed != null) && (length != null))
      {
        // Zero or negative speed returns null. Speed is treated as km/h and converted to m/s by
        // 5/18, so 36 gives 10 m/s and a length of 5 takes 0.5 s, which is scaled by
        // MILLISECONDS_PER_SECOND and truncated to int.
        if ((double)speed > 0)
        {
          double metersPerSecond = (double)speed * 5.0 / 18.0;
          ot = (int)((double)length * MILLISECONDS_PER_SECOND / metersPerSecond);
        }
      }
      return ot;
    }
    #region Value Conversions

    private long DeltaTime(int value)
    {
      long deltaTime;

      // Treats the field as two's complement: when the top bit of the field width is set,
      // subtracting 2^width makes the value negative, so an 8-bit 0xFF becomes -1.
      if ((value >> (m_bits[m_sizeCode] - 1)) == 1)
      {
        deltaTime = Convert.ToInt64(value - Math.Pow(2, (double)m_bits[m_sizeCode]));
      }
      else
      {
        deltaTime = value;
      }
      // The unit code chooses the scale factor, and GetM665Resolution reads the same unit code to
      // choose the time resolution that M665 writes back.
      if (m_unitCode == (int)eTimeUnits.tenthsOfMilliseconds)
      {
        deltaTime *= (MILLISECONDS_PER_SECOND / 100);
      }
      else
      {
        deltaTime *= (MILLISECONDS_PER_SECOND / 10);
      }
      return deltaTime;
    }

    private double GapOrHeadwayOrSpeed(int value)
    {
      double scaledValue;

      // The centimeterPerSecond unit code marks tenths, so 123 becomes 12.3; other codes keep the
      // raw value. M665 multiplies by 10 again when the matching high-resolution flag is set.
      if (m_unitCode == (int)eCentimeterSecondUnits.centimeterPerSecond)
      {
        scaledValue = value / 10.0;
      }
      else
      {
        scaledValue = value;
      }

      return scaledValue;
    }

    private double Length(int value)
    {
      double length;

      // With the same unit code, the value is in hundredths, so 457 becomes 4.57; otherwise it is
      // in tenths, giving 45.7. M665 reverses this by multiplying by 100 or 10.
      if (m_unitCode == (int)eCentimeterSecondUnits.centimeterPerSecond)
      {
        length = value / 100.0;
      }
      else
      {
        length = value / 10.0;
      }

      return length;
    }

    #endregion
    #region M665

    private byte GetM665ClassScheme()
    {
      byte m665ClassScheme = 0;

      // Only the listed schemes have an M665 code; any other scheme throws InvalidConversion while
      // the header is being built, so M665 returns nothing.
      switch (m_classScheme)
      {
        case eClassSchemeType.lpsig9:   //class scheme 0x15   return 0x01;
          {
            m665ClassScheme = 0x01;
            break;
          }
        case eClassSchemeType.eur6:     //class scheme 0x07   return 0x03;
          {
            m665ClassScheme = 0x03;
            break;
          }
        case eClassSchemeType.wmjdt6:   //class scheme 0x0F   return 0x04;
          {
            m665ClassScheme = 0x04;
            break;
          }
        case eClassSchemeType.nidoe5:   //class scheme 0x13   return 0x05;
          {
            m665ClassScheme = 0x05;
            break;
          }
        case eClassSchemeType.dk7:      //class scheme 0x14   return 0x06;
          {
            m665ClassScheme = 0x06;
            break;
          }
        case eClassSchemeType.uncs5:    //class scheme 0x0D   return 0x07;
          {
            m665ClassScheme = 0x07;
            break;
          }
        case eClassSchemeType.swiss10:  //class scheme 0x1A   return 0x08;
          {
            m665ClassScheme = 0x08;
            break;
          }
        case eClassSchemeType.none:    //class scheme None return 0x00;
          {
            m665ClassScheme = 0x00;
            break;
          }
        default:
          {
            Exception e = new Exception(String.Format("Class Scheme {0} not valid for M665 convertion", m_classScheme.ToString()));
            throw new DravivioException(eDravivioException.InvalidConversion, e);
          }
      }

      return m665ClassScheme;
    }

    private eHighResolution GetM665Resolution()
    {
      eHighResolution highRes = 0;

      // Flags are ORed across all entries, so one high-resolution gap or headway entry switches
      // both of those fields to two-byte output.
      foreach (IvdRecordDefinitionData rd in m_recordDefinition)
      {
        switch (rd.itemCode)
        {
          case eItemCode.deltaTime:
            if (rd.unitCode == (int)eTimeUnits.tenthsOfMilliseconds)
            {
              highRes |= eHighResolution.time;
            }
            break;
          case eItemCode.gap:
          case eItemCode.headway:
            if (rd.unitCode == (int)eCentimeterSecondUnits.centimeterPerSecond)
            {
              highRes |= eHighResolution.gapHeadway;
            }
            break;
          case eItemCode.length:
            if (rd.unitCode == (int)eCentimeterSecondUnits.centimeterPerSecond)
            {
              highRes |= eHighResolution.length;
            }
            break;
          case eItemCode.speed:
            if (rd.unitCode == (int)eCentimeterSecondUnits.centimeterPerSecond)
            {
              highRes |= eHighResolution.speed;
            }
            break;
        }
      }
      return highRes;
    }

    protected byte[] M665(ushort m665Type)
    {
      //Initialize Variables
      eHighResolution highRes = GetM665Resolution();

      ResetWriteBuffer();
      //Header Section
      AddByte(1);
      // The top nibble of m665Type is the record type, written with bit 0x80 set; type1 (0x11F3)
      // gives 0x81.
      AddByte(Convert.ToByte(((m665Type & 0xF000) >> 12) | 0x80));
      AddByte(Convert.ToByte(highRes));
      // The reporting interval is in seconds and is written as whole minutes, so 900 becomes 15.
      AddByte(Convert.ToByte(m_reportingInterval / 60));
      AddByte(0);  //Norm Standard Deviation
      AddByte(0);  //Standard Deviation Threshold
      AddByte(0);  //Reserved
      AddByte(0);  //Min Averaging Period
      AddByte(0);  //Reserved
      AddByte(GetM665ClassScheme());
      AddBytes(new byte[3] { 0, 0, 0 }); //Reserved
      AddByte(0); //Filter Field
      // Counts the TripleCombo and QuadCombo entries; a null sensor list gives 0.
      byte config = m_sensors == null ? (byte)0 : Convert.ToByte(m_sensors.FindAll(x => x.Equals(eSensorConfiguration.TripleCombo)).Count +
                                    m_sensors.FindAll(x => x.Equals(eSensorConfiguration.QuadCombo)).Count);  //Sensor Configuration
      AddBytes(new byte[2] { config, 0 });
      AddUshort(Convert.ToUInt16(m_records.Count), true);  //Record Count

      // The site id is the digits in the site text, or the device id when there are none;
      // Convert.ToUInt16 throws OverflowException for numbers above 65535.
      string sTemp = Regex.Replace(m_site.Trim(), @"[\D]", "");
      if (sTemp.Length == 0)
      {
        sTemp = m_deviceId.ToString();
      }
      AddUshort(Convert.ToUInt16(sTemp), true); //Site Id
      AddString(m_site, 30); //Site
      // The header time stops at the minute; per-record times add the start second and
      // millisecond, so they count from that minute.
      AddByte(Convert.ToByte(m_startTime.Day)); //Day
      AddByte(Convert.ToByte(m_startTime.Month)); //Month
      // Two-digit year; a start year outside 2000–2255 makes Convert.ToByte throw.
      AddByte(Convert.ToByte(m_startTime.Year - 2000)); //Year
      AddByte(Convert.ToByte(m_startTime.Hour)); //Hour
      AddByte(Convert.ToByte(m_startTime.Minute)); //Minute
      // A single byte holds at most 255, so larger counts write 0 here; the full count is already
      // in the ushort above.
      if (m_records.Count < 0x100)
      {
        AddByte(Convert.ToByte(m_records.Count));
      }
      else
      {
        AddByte(0);
      }

      //Vehicle Records
      byte tempByte;
      foreach (DravivioVehicleData v in m_records)
      {
        long? tempTime;

        if (Convert.ToBoolean(m665Type & RecParam.time))
        {
          if (Convert.ToBoolean(highRes & eHighResolution.time))
          {
            // High resolution writes tenths of a second, and low resolution whole seconds, since
            // the header minute: a delta of 1500 ms with the start at second 30 gives 315 or 31.
            tempTime = (v.deltaTime + (m_startTime.Second * 1000) + m_startTime.Millisecond) / 100;
            AddUshort((ushort)tempTime, true);
          }
          else
          {
            tempTime = (v.deltaTime + (m_startTime.Second * 1000) + m_startTime.Millisecond) / 1000;
            AddUshort((ushort)tempTime, true);
          }
        }
        // The low nibble holds the lane, bit 0x10 is always set, and bit 0x80 marks a flipped
        // profile.
        tempByte = Convert.ToByte(v.lane & 0x0F);
        tempByte = Convert.ToByte(tempByte | 0x10);// No Doorway

        // The profile is flipped for a three-beam lane whose carriageway value is above 1, or
        // whenever direction is true; the range checks keep the lane inside both configuration
        // lists.
        if (m_sensors != null && 
            m_carriageway != null && 
            ((v.lane >= 0 && v.lane < m_sensors.Count && v.lane < m_carriageway.Count &&
              m_sensors[v.lane] == eSensorConfiguration.ThreeBeam && m_carriageway[v.lane] > 1) || 
            v.direction == true))
        {
          tempByte = Convert.ToByte(tempByte | 0x80); // Flipped Profile
        }

        // The location and direction bits choose which parts of the byte are written; with neither
        // bit set, no lane byte is written.
        if (Convert.ToBoolean(m665Type & RecParam.location) && Convert.ToBoolean(m665Type & RecParam.direction))
        {
          AddByte(tempByte);
        }
        else if (Convert.ToBoolean(m665Type & RecParam.location))
        {
          AddByte(Convert.ToByte(tempByte & 0x7F));
        }
        else if (Convert.ToBoolean(m665Type & RecParam.direction))
        {
          AddByte(Convert.ToByte(tempByte & 0x80));
        }

        if (Convert.ToBoolean(m665Type & RecParam.speed))
        {
          // High resolution writes a ushort at ten times the decoded value, undoing the division
          // by 10 in GapOrHeadwayOrSpeed; otherwise the value goes out as one byte.
          if (Convert.ToBoolean(highRes & eHighResolution.speed))
          {
            AddUshort(Convert.ToUInt16(v.speed * 10), true);
          }
          else
          {
            AddByte(Convert.ToByte(v.speed));
          }
        }

        if (Convert.ToBoolean(m665Type & RecParam.length))
        {
          // Written in hundredths as a ushort or in tenths as one byte, so 4.57 becomes 457 or 46.
          if (Convert.ToBoolean(highRes & eHighResolution.length))
          {
            AddUshort(Convert.ToUInt16(v.length * 100), true);
          }
          else
          {
            AddByte(Convert.ToByte(v.length * 10));
          }
        }
        if (Convert.ToBoolean(m665Type & RecParam.gap))
        {
          if (Convert.ToBoolean(highRes & eHighResolution.gapHeadway))
          {
            AddUshort(Convert.ToUInt16(v.gap * 10), true);
          }
          else
          {
            AddByte(Convert.ToByte(v.gap));
          }
        }
        if (Convert.ToBoolean(m665Type & RecParam.headway))
        {
          if (Convert.ToBoolean(highRes & eHighResolution.gapHeadway))
          {
            AddUshort(Convert.ToUInt16(v.headway * 10), true);
          }
          else
          {
            AddByte(Convert.ToByte(v.headway));
          }
        }

        // Chassis height goes in the high nibble and class in the low nibble; the class and
        // chassis bits of m665Type choose which nibbles are written, and no byte is written when
        // neither is set.
        tempByte = Convert.ToByte(v.chassisHeightCode << 4);
        tempByte = Convert.ToByte(v.vehicleClass + (tempByte & 0xF0));
        if (Convert.ToBoolean(m665Type & RecParam.vehicleClass) && Convert.ToBoolean(m665Type & RecParam.chassis))
        {
          AddByte(tempByte);
        }
        else if (Convert.ToBoolean(m665Type & RecParam.vehicleClass))
        {
          AddByte(Convert.ToByte(tempByte & 0xF));
        }
        else if (Convert.ToBoolean(m665Type & RecParam.chassis))
        {
          AddByte(Convert.ToByte(tempByte & 0xF0));
        }
      }
      return GetBinary();
    }

    #endregion
    #endregion
  }
}
