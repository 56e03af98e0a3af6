/*
 * Handles a loop non-overlap setting that is carried as three separate messages: an on/off flag, a
 * time and a chassis value. ConnexLpNonOverlap coordinates three internal ConnexBase subclasses,
 * one per part. The parts share MiCodes.iLpNonOverlap and differ only by their name string. A read
 * goes one part at a time: EncodeData() yields the parameterless message of the first part not yet
 * decoded, and each reply passed to DecodeData fills one field of a shared LoopNonOverlappedData
 * and sets that part's flag. A write encodes all three parts in one call. IsCompleteReset clears
 * the flags between operations.
 */
using System;
using System.Collections.Generic;
using DRAVIVIO.Interfaces.Device;
using DRAVIVIO.Interfaces.Device.Marksman;
using DRAVIVIO.Interfaces.Device.Connex;
using DRAVIVIO.Framework.Messaging;

namespace DRAVIVIO.Comms.Connex.Messages
{
    public class ConnexLpNonOverlap
    {
        /// <summary>
        /// The got flags record which parts DecodeData has filled. The set flags only record that
        /// EncodeData(data) built the write messages, not that any reply confirmed them.
        /// </summary>
        private bool m_isGetting;
        private bool m_gotOn;
        private bool m_gotTime;
        private bool m_gotChassis;
        private bool m_isSetting;
        private bool m_setOn;
        private bool m_setTime;
        private bool m_setChassis;

        private ConnexLpNonOverlapOn m_connexLpNonOverlapOn;
        private ConnexLpNonOverlapTime m_connexLpNonOverlapTime;
        private ConnexLpNonOverlapChassis m_connexLpNonOverlapChassis;

        /// <summary>
        /// Collects decoded parts across calls. It is created once and never replaced, so
        /// IsCompleteReset leaves earlier values in it.
        /// </summary>
        private LoopNonOverlappedData m_loopNonOverlappedData;
        private Object m_tmpDataObj;

        public ConnexLpNonOverlap()
        {
            IsCompleteReset();

            m_connexLpNonOverlapOn = new ConnexLpNonOverlapOn();
            m_connexLpNonOverlapTime = new ConnexLpNonOverlapTime();
            m_connexLpNonOverlapChassis = new ConnexLpNonOverlapChassis();

            m_loopNonOverlappedData = new LoopNonOverlappedData();
        }
        public Object data
        {
            get { return m_tmpDataObj; }
            set { m_tmpDataObj = value; }
        }

        /// <summary>
        /// Picks the first missing part in the order On, Time, Chassis. For example, after a reply
        /// has set m_gotOn, the next call returns the Time message. Once On and Time are in, the
        /// Chassis message is returned on every call.
        /// </summary>
        public MessageData EncodeData()
        {
            m_isGetting = true;
            if (!m_gotOn)
                return m_connexLpNonOverlapOn.EncodeData();

            if (!m_gotTime)
                return m_connexLpNonOverlapTime.EncodeData();

            return m_connexLpNonOverlapChassis.EncodeData();
        }

        /// <summary>
        /// Raises all set flags at once and returns the three messages in the order On, Time,
        /// Chassis, for the caller to send.
        /// </summary>
        public List<MessageData> EncodeData(LoopNonOverlappedData data)
        {
            m_isSetting = m_setOn = m_setTime = m_setChassis = true;
            return new List<MessageData>()
            {
                m_connexLpNonOverlapOn.EncodeData(data),
                m_connexLpNonOverlapTime.EncodeData(data),
                m_connexLpNonOverlapChassis.EncodeData(data)
            };
        }

        /// <summary>
        /// Offers the same message to each part whose flag is still clear. A part returns false
        /// when Exists rejects the message, so its flag stays clear and it is tried again with the
        /// next message. The shared object is returned even when incomplete, so callers check
        /// IsGetComplete.
        /// </summary>
        public LoopNonOverlappedData DecodeData(MessageData data, ref Newtonsoft.Json.Linq.JToken settings)
        {
            if (!m_gotOn)
                m_gotOn = m_connexLpNonOverlapOn.DecodeData(ref m_loopNonOverlappedData, ref settings, data);

            if (!m_gotTime)
                m_gotTime = m_connexLpNonOverlapTime.DecodeData(ref m_loopNonOverlappedData, ref settings, data);

            if (!m_gotChassis)
                m_gotChassis = m_connexLpNonOverlapChassis.DecodeData(ref m_loopNonOverlappedData, ref settings, data);

            return m_loopNonOverlappedData;
        }

        /// <summary>
        /// Clears all eight flags, IsGetting and Issetting included, so the next EncodeData()
        /// starts again from the On part.
        /// </summary>
        public void IsCompleteReset()
        {
            m_isSetting = m_setChassis = m_setOn = m_setTime = m_isGetting =
                m_gotChassis = m_gotOn = m_gotTime = false;
        }

        public bool IsGetComplete
        {
            get { return m_gotOn && m_gotTime && m_gotChassis; }
        }

        public bool IsGetting
        {
            get { return m_isGetting; }
        }

        public bool IsSetComplete
        {
            get { return m_setOn && m_setTime && m_setChassis; }
        }

        public bool Issetting
        {
            get { return m_isSetting; }
        }
    }

    internal class ConnexLpNonOverlapChassis : ConnexBase
    {
        public ConnexLpNonOverlapChassis() : base(MiCodes.iLpNonOverlap, "lpnonoverlap_chassis", "show")
        {
        }

        public override MessageData EncodeData(object data)
        {
            return EncodeData((LoopNonOverlappedData)data);
        }

        public MessageData EncodeData(LoopNonOverlappedData data)
        {
            return EncodeDataValue(data.chassisValue);
        }

        /// <summary>
        /// Only after Exists accepts the message does it update the settings token and store the
        /// value as ushort. Returning true tells the coordinator that this part is done.
        /// </summary>
        public bool DecodeData(ref LoopNonOverlappedData loopNonOverlappedData,
                                ref Newtonsoft.Json.Linq.JToken settings, MessageData data)
        {
            if (!Exists(data))
                return false;

            Update(ref settings, data);
            loopNonOverlappedData.chassisValue = DecodeDataObject<ushort>(data);

            return true;
        }
    }

    internal class ConnexLpNonOverlapOn : ConnexBase
    {
        public ConnexLpNonOverlapOn() : base(MiCodes.iLpNonOverlap, "lpnonoverlap_on", "show")
        {
        }

        public override MessageData EncodeData(object data)
        {
            return EncodeData((LoopNonOverlappedData)data);
        }

        public MessageData EncodeData(LoopNonOverlappedData data)
        {
            return EncodeDataBool(data.onOff);
        }

        public bool DecodeData(ref LoopNonOverlappedData loopNonOverlappedData, 
                                ref Newtonsoft.Json.Linq.JToken settings, MessageData data)
        {
            if (!Exists(data))
                return false;

            Update(ref settings, data);
            loopNonOverlappedData.onOff = DecodeDataObject<bool>(data);

            return true;
        }
    }

    internal class ConnexLpNonOverlapTime : ConnexBase
    {
        public ConnexLpNonOverlapTime()
            : base(MiCodes.iLpNonOverlap, "lpnonoverlap_time", "show")
        {
        }

        public override MessageData EncodeData(object data)
        {
            return EncodeData((LoopNonOverlappedData)data);
        }

        public MessageData EncodeData(LoopNonOverlappedData data)
        {
            return EncodeDataValue(data.time);
        }

        public bool DecodeData(ref LoopNonOverlappedData loopNonOverlappedData,
                                ref Newtonsoft.Json.Linq.JToken settings, MessageData data)
        {
            if (!Exists(data))
                return false;

            Update(ref settings, data);
            loopNonOverlappedData.time = DecodeDataObject<ushort>(data);

            return true;
        }
    }
}
