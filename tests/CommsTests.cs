/*
 * Checks device message classes against fixed payloads. Marksman messages round-trip binary
 * values, Connex messages build text commands and read JSON replies, and IxlaNo decodes a binary
 * configuration. Connex messages that need several exchanges keep state in the instance, so those
 * tests call EncodeData and DecodeData in the order a get or set runs. They read IsGetComplete,
 * IsSetComplete, IsGetting and IsSetting between calls. Assert.Equal compares lists and arrays
 * element by element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DRAVIVIO.Comms.Connex.Messages;
using DRAVIVIO.Comms.IxlaNo.Messages;
using DRAVIVIO.Comms.Marksman.Messages;
using DRAVIVIO.Interfaces.Device;
using DRAVIVIO.Interfaces.Device.IxlaNo;
using DRAVIVIO.Interfaces.Device.Marksman;
using DRAVIVIO.Interfaces.Device.Wideye;
using Newtonsoft.Json.Linq;
using Xunit;

namespace DRAVIVIO.Tests
{
    // Jobs L1, L2, L3 and L11's known-type registration: the 001 messages on the 006 base classes.
    public class CommsTests
    {
        /// <summary>
        /// Wraps a JSON reply as a Connex decoder receives it: the text as UTF-8 bytes under the
        /// reply's MiCode, such as 770 for lpthres.
        /// </summary>
        private static MessageData Reply(ushort code, string json)
        {
            return new MessageData { MiCode = code, data = Encoding.UTF8.GetBytes(json) };
        }

        /// <summary>
        /// Reverses that, reading an encoded request back as the command string it carries.
        /// </summary>
        private static string Text(MessageData md)
        {
            return Encoding.UTF8.GetString(md.data);
        }

        [Fact]
        public void MarksmanWriteRequestsDecodeBack()
        {
            var battery = new MxxxLowBatteryReportingLevel();
            // EncodeData with no value is the read request, expected to carry MiCode 0x57 and
            // nothing else; encoding 118 and decoding the result must give 118 back.
            Assert.Equal(new MessageData { MiCode = 0x57 }, battery.EncodeData());
            Assert.Equal(118, battery.DecodeData(battery.EncodeData(118)));

            var refs = new MxxxLpRef();
            var values = new List<uint> { 1, 0x01020304 };
            MessageData md = refs.EncodeData(values);
            // Worked bytes: the count 2 as a little-endian UInt16 (2, 0), then each value as a
            // little-endian UInt32, 1 as 1, 0, 0, 0 and 0x01020304 as 4, 3, 2, 1, ten bytes in
            // all.
            Assert.Equal(new byte[] { 2, 0, 1, 0, 0, 0, 4, 3, 2, 1 }, md.data);
            Assert.Equal(values, refs.DecodeData(md));

            var location = new MxxxLocation();
            md = location.EncodeData("Site A");
            // The six-character name is expected to fill a fixed 20-byte field and to decode back
            // without its padding.
            Assert.Equal(20, md.data.Length);
            Assert.Equal("Site A", location.DecodeData(md));
        }

        [Fact]
        public void MarksmanReplyErrorsAreRefused()
        {
            var drift = new MxxxLpDrift();
            // Assert.Throws matches the exact type, so the 0x318 reply must fail with a plain
            // Exception and not a subclass, while a one-byte payload under 0x319 must end in
            // DravivioException with code endOfStream.
            Assert.Throws<Exception>(() => drift.DecodeData(new MessageData { MiCode = 0x318, data = new byte[] { 1, 0 } }));
            var e = Assert.Throws<DravivioException>(() => drift.DecodeData(new MessageData { MiCode = 0x319, data = new byte[] { 1 } }));
            Assert.Equal(eDravivioException.endOfStream, e.code);
        }

        [Fact]
        public void ConnexRequestsAndReplies()
        {
            var thres = new ConnexLpThres();
            Assert.Equal("show lpthres", Text(thres.EncodeData()));
            // The cast to object binds the call by that static type, as a caller holding the value
            // untyped would.
            Assert.Equal("lpthres 10,20", Text(thres.EncodeData((object)new List<byte> { 10, 20 })));
            Assert.Equal(770, thres.EncodeData().MiCode);
            Assert.Equal(new List<byte> { 10, 20 }, thres.DecodeData(Reply(770, "{\"lpthres\":[10,20]}")));

            var scan = new ConnexLpScan();
            // The byte cast selects the overload taking a byte; the reply under 778 is expected to
            // give the count 7.
            Assert.Equal("lpscan 5", Text(scan.EncodeData((byte)5)));
            Assert.Equal(7, scan.DecodeData(Reply(778, "{\"lpscan\":7}")));
        }

        [Fact]
        public void ConnexNonOverlapFilledFromTwoReplies()
        {
            var lp = new ConnexLpNonOverlap();
            JToken settings = null;
            Assert.Equal("show lpnonoverlap_on", Text(lp.EncodeData()));
            // settings starts null and goes by ref, so the decoder can create it on the first
            // reply and add to it on the second. The first reply carries on and time, the message
            // then asks for chassis, and IsGetComplete stays false until both replies are in.
            lp.DecodeData(Reply(780, "{\"lpnonoverlap_on\":1,\"lpnonoverlap_time\":300}"), ref settings);
            Assert.False(lp.IsGetComplete);
            Assert.Equal("show lpnonoverlap_chassis", Text(lp.EncodeData()));
            LoopNonOverlappedData data = lp.DecodeData(Reply(780, "{\"lpnonoverlap_chassis\":40}"), ref settings);
            Assert.True(lp.IsGetComplete);
            Assert.True(data.onOff);
            Assert.Equal(300, data.time);
            Assert.Equal(40, data.chassisValue);
            Assert.Equal(40, (int)settings["lpnonoverlap_chassis"]);

            Assert.False(lp.IsSetComplete);
            // The set is expected as three commands, one per field in the order on, time, chassis,
            // with onOff true sent as 1; IsSetComplete turns true only once they are built.
            List<MessageData> set = lp.EncodeData(data);
            Assert.True(lp.IsSetComplete);
            Assert.Equal(new[] { "lpnonoverlap_on 1", "lpnonoverlap_time 300", "lpnonoverlap_chassis 40" }, set.Select(Text));
        }

        [Fact]
        public void ConnexStraddleTellsGettingFromSetting()
        {
            // Two instances, because the flags follow the first call: EncodeData with no value
            // marks getting, while encoding LoopStraddleData marks setting and completes the set
            // at once.
            var get = new ConnexLpStraddle();
            get.EncodeData();
            Assert.True(get.IsGetting);
            Assert.False(get.IsSetting);

            var set = new ConnexLpStraddle();
            set.EncodeData(new LoopStraddleData());
            Assert.True(set.IsSetting);
            Assert.True(set.IsSetComplete);
            Assert.False(set.IsGetting);
        }

        [Fact]
        public void ConnexModuleMap()
        {
            var module = new ConnexModule();
            Assert.Equal("module", Text(module.EncodeData()));
            // Each module flag is keyed by its JSON property name, with 1 read as true and 0 as
            // false.
            Dictionary<string, bool> map = module.DecodeData(Reply(1298, "{\"module\":{\"gps\":1,\"modem\":0}}"));
            Assert.True(map["gps"]);
            Assert.False(map["modem"]);
        }

        [Fact]
        public void IxlaNoConfigurationDecodes()
        {
            // Same layout as Inf in ConverterTests after a leading UInt16 (6, 0): lane count 2,
            // one little-endian UInt32 store word per lane, class count 1, then per class a UInt16
            // axle count (2) and a 16-byte name, here "Car" and 13 zeros.
            var payload = new List<byte> { 6, 0, 2, 0x28, 0, 0, 0, 0x08, 0x80, 0, 0, 1, 2, 0 };
            payload.AddRange(Encoding.ASCII.GetBytes("Car").Concat(new byte[13]));
            var config = new IxlaNoConfiguration();
            config.DecodeData(new MessageData { MiCode = 6, data = payload.ToArray() });
            IxlanoConfigData data = config.Configuration;
            Assert.Equal(new[] { eStoreCode.speed | eStoreCode.length, eStoreCode.length | eStoreCode.high_resolution }, data.StoreCodes);
            Assert.Equal(new ushort[] { 2 }, data.ClassAxles);
            Assert.Equal(new[] { "Car" }, data.ClassNames);

            // The same bytes under MiCode 7 are expected to be refused with a plain Exception, so
            // the MiCode alone decides.
            Assert.Throws<Exception>(() => config.DecodeData(new MessageData { MiCode = 7, data = payload.ToArray() }));
        }

        [Fact]
        public void KnownTypesHoldTheMarksmanReplies()
        {
            _ = typeof(MxxxLengthBins); // loads 001, whose replies RegisterKnownTypes looks for
            IEnumerable<Type> types = DeviceEventData.RegisterKnownTypes();
            Assert.Contains(typeof(eIvdRecordFormat), types);
            Assert.Contains(typeof(List<IvdRecordDefinitionData>), types);
            // After registration, code 0x211 with a List<ushort> payload is expected to pass
            // TypeCheck.
            Assert.True(new DeviceEventData(0, 0x211, new List<ushort> { 10 }).TypeCheck());
        }
    }
}
