/*
 * Builds small in-memory models and checks how they behave. It covers a universe holding one world
 * with zones, a page code and devices, and lookups by id and by device type. It also covers copies
 * of VoIP codec settings and comparing a schedule with a serialized one. The rest check emergency
 * support per device family, the order kept by the sorted lists and the audio channel comparer,
 * the default TTS voices, and VI8 bundle numbers. Each test builds its own objects, so no test
 * depends on another or on shared state.
 */
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Framework.Xml;
using Xunit;

namespace Teltetia.Core.Tests
{
    public class CoreModelTests
    {
        [Fact]
        public void SmallUniverseIsBuiltAndSearched()
        {
            var universe = new Universe();
            var world = new World { Name = "Site", Id = 1 };
            universe.Worlds.Add(world);

            // The hall gets id 7 and is added before the lobby with id 2, so the order check below
            // can tell insertion order from sorted order.
            var hall = new Zone { Name = "Hall", Id = 7, World = world };
            var lobby = new Zone { Name = "Lobby", Id = 2, World = world };
            world.Zones.Add(hall);
            world.Zones.Add(lobby);

            var allCall = new PageCode { Name = "All call", PageNo = 100, World = world };
            allCall.Zones.AddRange(world.Zones);
            world.PageCodes.Add(allCall);

            var ms1 = new MS1 { Id = 1, World = world };
            world.MS1s.Add(ms1);
            var amp = new VA2060 { Id = 3, World = world };
            amp.OutputChannels.Add(new DeviceAudioOutputChannel { ChannelNumber = 1, Zone = hall, HardwareDevice = amp });
            world.VA2060s.Add(amp);

            Assert.Same(world, universe.GetWorldById(1));
            // World.Zones reads back ordered by Id, 2 before 7, not in the order the zones were
            // added.
            Assert.Equal(new[] { lobby, hall }, world.Zones.ToList());
            Assert.Same(hall, world.FindZoneById(7));
            // ToString pads the id to three digits before the name, so id 7 gives "007 - Hall".
            Assert.Equal("007 - Hall", hall.ToString());
            Assert.True(world.FindPageCodeByPageNo(100).Zones.WorldEquals(world));
            Assert.Same(amp, world.FindHardwareDeviceFromDeviceTypeId(new DeviceTypeId(DeviceType.VA2060, 3)));
            Assert.Same(ms1, world.FindHardwareDeviceFromDeviceTypeId(DeviceType.MS1, 1));
            // Id 1 belongs to the MS1, so asking for a VA2060 with id 1 finds nothing: the type
            // and the id must both match.
            Assert.Null(world.FindHardwareDeviceFromDeviceTypeId(DeviceType.VA2060, 1));
            // The MS1 is expected in the device list of both zones although it has no channel in
            // either. The amplifier appears only for the hall, the zone its output channel points
            // to.
            Assert.Equal(new List<DeviceTypeId> { ms1.GetDeviceTypeId(), amp.GetDeviceTypeId() }, world.FindAllDevicesInZone(hall));
            Assert.Equal(new List<DeviceTypeId> { ms1.GetDeviceTypeId() }, world.FindAllDevicesInZone(lobby));
        }

        [Fact]
        public void ClonedVoIPConfigKeepsItsOwnCodecs()
        {
            var config = new VoIPConfig();
            // Each codec is written as name|enabled, with entries separated by commas.
            config.AllowedCodecsFromString("A-LAW|True,G.722|False");
            // The clone is taken before the list is reloaded, and the assert below shows that the
            // reload does not reach the clone's codecs.
            var compiled = (VoIPConfig)config.Clone();

            // The MS1 dialog saves its codec list this way; the compiled clone keeps what it had.
            config.AllowedCodecsFromString("G.722|True");
            Assert.Equal("A-LAW|True,G.722|False", compiled.AllowedCodecsToString());

            // An empty list is written as an empty string and reads back empty.
            config.AllowedCodecs.Clear();
            config.AllowedCodecsFromString(config.AllowedCodecsToString());
            Assert.Empty(config.AllowedCodecs);
        }

        [Fact]
        public void RecordedAnnouncementSignageIsWrittenToTheScheduleAndAnEditToItIsSeen()
        {
            var world = new World { Id = 1 };
            var announcement = new RecordedAnnouncementEvent { World = world, SignageEnabled = true, SignageText = "Doors close at six" };
            world.ScheduleEvents.Add(announcement);

            // The schedule as it is compiled for an MS1 and read back.
            var compiled = new ScheduleXMLProxy { ScheduleEvents = new List<ScheduleEventXmlProxy> { new RecordedAnnouncementEventXmlProxy1Point6(announcement) } };
            // Serializing to bytes and reading them back yields the proxy as it survives the XML
            // round trip, which is what the compare then checks against.
            ScheduleXMLProxy sent = GenericXmlStreamer.RunDeSerialization<ScheduleXMLProxy>(GenericXmlStreamer.RunSerializationToBytes(compiled));
            Assert.True(world.DoesScheduleMatchXmlProxy(sent));

            // A signage-only edit counts as a schedule change, so the schedule is sent again.
            announcement.SignageText = "Doors close at seven";
            Assert.False(world.DoesScheduleMatchXmlProxy(sent));
            // The text is restored first, so the next false result comes from SignageEnabled
            // alone.
            announcement.SignageText = "Doors close at six";
            announcement.SignageEnabled = false;
            Assert.False(world.DoesScheduleMatchXmlProxy(sent));
        }

        [Fact]
        public void EmergencySupportFollowsTheDeviceFamily()
        {
            // VO4e supports emergency where VO4 does not. For DS4, support is switched by
            // IsEmergencyPagingStation rather than fixed by type.
            Assert.True(new VA2060().SupportsEmergency());
            Assert.False(new VO4().SupportsEmergency());
            Assert.True(new VO4e().SupportsEmergency());
            Assert.False(new VI6().SupportsEmergency());
            Assert.False(new LSI().SupportsEmergency());

            var station = new DS4();
            Assert.False(station.SupportsEmergency());
            station.IsEmergencyPagingStation = true;
            Assert.True(station.SupportsEmergency());
        }

        [Fact]
        public void SortedListsKeepTheirOrder()
        {
            var zones = new SortedZoneList();
            var a = new Zone { Id = 5 };
            var b = new Zone { Id = 1 };
            var c = new Zone { Id = 3 };
            // Ids added as 5, 1, 3 read back as 1, 3, 5.
            zones.AddRange(new[] { a, b, c });
            Assert.Equal(new[] { b, c, a }, zones.ToList());

            // A changed key takes effect on Sort.
            b.Id = 9;
            zones.Sort();
            // With b now at 9, the order becomes 3, 5, 9.
            Assert.Equal(new[] { c, a, b }, zones.ToList());

            // A bulk load appends, and sorts once at the end.
            var d = new Zone { Id = 4 };
            zones.BeginUpdate();
            zones.Add(d);
            // Between BeginUpdate and EndUpdate an added item stays at the end, at index 3, even
            // though its id of 4 belongs before 5.
            Assert.Same(d, zones[3]);
            zones.EndUpdate(true);
            // EndUpdate(true) sorts once, giving 3, 4, 5, 9.
            Assert.Equal(new[] { c, d, a, b }, zones.ToList());

            // Items with equal keys stay in the order they were added.
            var files = new SortedPageCodeAudioFileList();
            var first = new PageCodeAudioFile { Order = 2, Name = "first" };
            var second = new PageCodeAudioFile { Order = 2, Name = "second" };
            var chime = new PageCodeAudioFile { Order = 1, Name = "chime" };
            files.Add(first);
            files.Add(second);
            files.Add(chime);
            // The chime with Order 1 moves ahead of both Order 2 files, which keep first before
            // second.
            Assert.Equal(new[] { chime, first, second }, files.ToList());
        }

        [Fact]
        public void BackgroundChannelsSortByBundleBeforeBundleChannel()
        {
            var music = new CobraNetBackgroundInput { Bundle = 1 };
            var speech = new CobraNetBackgroundInput { Bundle = 2 };
            var speechFirst = new CobraNetAudioInputBundleChannel { CobraNetBackgroundInput = speech, BundleChannel = 1 };
            var musicSecond = new CobraNetAudioInputBundleChannel { CobraNetBackgroundInput = music, BundleChannel = 2 };
            var musicFirst = new CobraNetAudioInputBundleChannel { CobraNetBackgroundInput = music, BundleChannel = 1 };
            var channels = new List<IAudioInputChannel> { speechFirst, musicSecond, musicFirst };

            // The comparer orders by the background input's Bundle first and by BundleChannel
            // second. Music on bundle 1, channels 1 and 2, therefore precedes speech on bundle 2,
            // even though speech was listed first.
            channels.Sort(new IAudioInputChannelComparer());
            Assert.Equal(new IAudioInputChannel[] { musicFirst, musicSecond, speechFirst }, channels);
        }

        [Fact]
        public void DefaultVoicesLoadAndSortByGroup()
        {
            // The voices come from a freshly constructed Universe, with nothing loaded from disk
            // in this test.
            SortedTTSVoiceList voices = new Universe().TTSVoices;

            Assert.NotNull(voices.Find("Jill", "en-US"));
            Assert.True(voices.GetDefaultVivokaVoice().IsVivokaVoice);
            Assert.False(voices.GetDefaultVoice().IsVivokaVoice);

            // OrderByTTS2 changes which voice GetDefaultVoice returns: with it off the default is
            // a non-Vivoka voice, and with it on it is a Vivoka one.
            voices.OrderByTTS2 = true;
            Assert.True(voices.GetDefaultVoice().IsVivokaVoice);
        }

        [Fact]
        public void VI8BundleNumbersMapBackToTheirIndex()
        {
            var vi8 = new VI8 { Id = 4 };
            // The transmitter for bundle index 2 of this VI8 computes a bundle number, which the
            // static lookup turns back into index 2.
            var transmitter = new TransmitterForVI8CobraNetInput(2, vi8);

            byte index;
            Assert.True(VI8.GetCobraNetBundleIndexFromBundleNumber(vi8, transmitter.Bundle, out index));
            Assert.Equal(2, index);
            // The same bundle number does not map back for a VI8 with another Id, so the number
            // depends on the VI8's Id.
            Assert.False(VI8.GetCobraNetBundleIndexFromBundleNumber(new VI8 { Id = 5 }, transmitter.Bundle, out index));
        }
    }
}
