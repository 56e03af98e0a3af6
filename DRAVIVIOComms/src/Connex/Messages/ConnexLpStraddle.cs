/*
 * Handles a loop straddle setting that is kept as four messages: on/off, time, length and maximum
 * chassis percentage. ConnexLpStraddle drives four internal ConnexBase subclasses that share
 * MiCodes.iLpStraddle and are told apart by name. A read alternates calls: EncodeData() returns
 * the message of the next missing part, and DecodeData hands each reply to the parts still
 * missing. Each part fills its field of one shared LoopStraddleData and sets its got flag. A write
 * builds all four messages in one call, and IsCompleteReset clears every flag between operations.
 */
using System;
using System.Collections.Generic;
using DRAVIVIO.Interfaces.Device;
using DRAVIVIO.Interfaces.Device.Marksman;
using DRAVIVIO.Interfaces.Device.Connex;
using DRAVIVIO.Framework.Messaging;

namespace DRAVIVIO.Comms.Connex.Messages
{
    public class ConnexLpStraddle
    {
        /// <summary>
        /// m_isGetting and m_isSetting mark which operation was started. The got flags track parts
        /// decoded, and the set flags track parts encoded for writing.
        /// </summary>
        private bool m_isGetting;
        private bool m_gotOn;
        private bool m_gotTime;
        private bool m_gotlength;
        private bool m_gotChassis;
        private bool m_isSetting;
        private bool m_setOn;
        private bool m_setTime;
        private bool m_setlength;
        private bool m_setChassis;

        private ConnexLpStraddleOn m_connexLpStraddleOn;
        private ConnexLpStraddleTime m_connexLpStraddleTime;
        private ConnexLpStraddleLength m_connexLpStraddleLength;
        private ConnexLpStraddleChassis m_connexLpStraddleChassis;

        /// <summary>
        /// Shared target for all four part decoders. It is kept across IsCompleteReset, so a new
        /// read overwrites its fields part by part instead of starting from defaults.
        /// </summary>
        private LoopStraddleData m_loopStraddleData;
        private Object m_tmpDataObj;

        public ConnexLpStraddle()
        {
            IsCompleteReset();

            m_connexLpStraddleOn = new ConnexLpStraddleOn();
            m_connexLpStraddleTime = new ConnexLpStraddleTime();
            m_connexLpStraddleLength = new ConnexLpStraddleLength();
            m_connexLpStraddleChassis = new ConnexLpStraddleChassis();
            m_loopStraddleData = new LoopStraddleData();
        }
        public Object data
        {
            get { return m_tmpDataObj; }
            set { m_tmpDataObj = value; }
        }

        /// <summary>
        /// Picks the first missing part in the order On, Time, Length, Chassis. For example, with
        /// On and Time decoded, the next call returns the Length message. After Length arrives the
        /// Chassis message is returned, and it keeps being returned once all four are in.
        /// </summary>
        public MessageData EncodeData()
        {
            m_isGetting = true;
            if (!m_gotOn)
                return m_connexLpStraddleOn.EncodeData();

            if (!m_gotTime)
                return m_connexLpStraddleTime.EncodeData();

            if (!m_gotlength)
                return m_connexLpStraddleLength.EncodeData();

            return m_connexLpStraddleChassis.EncodeData();

        }

        /// <summary>
        /// Builds all four write messages from one data object, in the same order as reads.
        /// </summary>
        public List<MessageData> EncodeData(LoopStraddleData data)
        {
            // Raises every set flag, length included, as soon as the messages are built, not after
            // any reply.
            m_isSetting = m_setOn = m_setTime = m_setlength = m_setChassis = true;
            return new List<MessageData>()
            {
                m_connexLpStraddleOn.EncodeData(data),
                m_connexLpStraddleTime.EncodeData(data),
                m_connexLpStraddleLength.EncodeData(data),
                m_connexLpStraddleChassis.EncodeData(data)
            };
        }

        /// <summary>
        /// Each part still missing is tried against the same message. A part whose Exists check
        /// fails returns false and is retried on later messages, while a decoded part is not
        /// offered messages again until IsCompleteReset. The shared object is returned even when
        /// only some fields are filled.
        /// </summary>
        public LoopStraddleData DecodeData(MessageData data, ref Newtonsoft.Json.Linq.JToken settings)
        {
            if (!m_gotOn)
                m_gotOn = m_connexLpStraddleOn.DecodeData(ref m_loopStraddleData, ref settings, data);

            if (!m_gotTime)
                m_gotTime = m_connexLpStraddleTime.DecodeData(ref m_loopStraddleData, ref settings, data);

            if (!m_gotlength)
                m_gotlength = m_connexLpStraddleLength.DecodeData(ref m_loopStraddleData, ref settings, data);

            if (!m_gotChassis)
                m_gotChassis = m_connexLpStraddleChassis.DecodeData(ref m_loopStraddleData, ref settings, data);

            return m_loopStraddleData;
        }

        /// <summary>
        /// Clears all ten flags, so the next read restarts at the On message and both IsGetting and
        /// IsSetting read false.
        /// </summary>
        public void IsCompleteReset()
        {
            m_isSetting = m_setChassis = m_setOn = m_setTime = m_setlength = m_isGetting =
                m_gotChassis = m_gotOn = m_gotTime = m_gotlength = false;
        }

        public bool IsGetComplete
        {
            // True only once all four parts, length included, have been decoded.
            get { return m_gotOn && m_gotTime && m_gotlength && m_gotChassis; }
        }

        public bool IsGetting
        {
            get
            {
                return m_isGetting;
            }
        }

        public bool IsSetComplete
        {
            get { return m_setOn && m_setTime && m_setChassis; }
        }

        public bool IsSetting
        {
            get
            {
                return m_isSetting;
            }
        }
    }

    internal class ConnexLpStraddleChassis : ConnexBase
    {
        public ConnexLpStraddleChassis() : base(MiCodes.iLpStraddle, "lpstraddle_chassis", "show")
        {
        }

        public override MessageData EncodeData(object data)
        {
            return EncodeData((LoopStraddleData)data);
        }

        public MessageData EncodeData(LoopStraddleData data)
        {
            return EncodeDataValue(data.maxChassisPercentage);
        }

        /// <summary>
        /// When Exists rejects the message it returns false without touching settings or data.
        /// Otherwise it updates the settings token first and then stores the value decoded as
        /// ushort.
        /// </summary>
        public bool DecodeData(ref LoopStraddleData loopStraddleData, 
                                ref Newtonsoft.Json.Linq.JToken settings, MessageData data)
        {
            if (!Exists(data))
                return false;

            Update(ref settings, data);
            loopStraddleData.maxChassisPercentage = DecodeDataObject<ushort>(data);

            return true;
        }
    }

    internal class ConnexLpStraddleLength : ConnexBase
    {
        public ConnexLpStraddleLength() : base(MiCodes.iLpStraddle, "lpstraddle_length", "show")
        {
        }

        public override MessageData EncodeData(object data)
        {
            return EncodeData((LoopStraddleData)data);
        }

        public MessageData EncodeData(LoopStraddleData data)
        {
            return EncodeDataValue(data.length);
        }

        public bool DecodeData(ref LoopStraddleData loopStraddleData,
                                ref Newtonsoft.Json.Linq.JToken settings, MessageData data)
        {
            if (!Exists(data))
                return false;

            Update(ref settings, data);
            loopStraddleData.length = DecodeDataObject<ushort>(data);

            return true;
        }
    }

    internal class ConnexLpStraddleOn : ConnexBase
    {
        public ConnexLpStraddleOn() : base(MiCodes.iLpStraddle, "lpstraddle_on", "show")
        {
        }

        public override MessageData EncodeData(object data)
        {
            return EncodeData((LoopStraddleData)data);
        }

        public MessageData EncodeData(LoopStraddleData data)
        {
            // The on/off part is the only one encoded with EncodeDataBool and decoded as bool; the
            // other three are numeric values.
            return EncodeDataBool(data.onOff);
        }

        public bool DecodeData(ref LoopStraddleData loopStraddleData,
                                ref Newtonsoft.Json.Linq.JToken settings, MessageData data)
        {
            if (!Exists(data))
                return false;

            Update(ref settings, data);
            loopStraddleData.onOff = DecodeDataObject<bool>(data);

            return true;
        }
    }

    internal class ConnexLpStraddleTime : ConnexBase
    {
        public ConnexLpStraddleTime()
            : base(MiCodes.iLpStraddle, "lpstraddle_time", "show")
        {
        }

        public override MessageData EncodeData(object data)
        {
            return EncodeData((LoopStraddleData)data);
        }

        public MessageData EncodeData(LoopStraddleData data)
        {
            return EncodeDataValue(data.time);
        }

        public bool DecodeData(ref LoopStraddleData loopStraddleData,
                                ref Newtonsoft.Json.Linq.JToken settings, MessageData data)
        {
            if (!Exists(data))
                return false;

            Update(ref settings, data);
            loopStraddleData.time = DecodeDataObject<ushort>(data);

            return true;
        }
    }
}
