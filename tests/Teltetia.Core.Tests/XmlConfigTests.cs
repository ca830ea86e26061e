/*
 * Writes configuration proxies to XML bytes with GenericXmlStreamer and reads them back through
 * the XmlProxy property of the config-file wrappers. It checks that interworld compression
 * settings, RS232 port settings and TTS voice settings survive the round trip. The voice test goes
 * through a file in a fresh temporary folder instead of through bytes.
 */
using System;
using System.IO;
using System.IO.Ports;
using Teltetia.Core;
using Teltetia.Core.Xml;
using Teltetia.Devices;
using Teltetia.Framework.Xml;
using Xunit;

namespace Teltetia.Core.Tests
{
    public class XmlConfigTests
    {
        [Fact]
        public void InterworldCompressionFileIsWrittenAndReadBack()
        {
            var list = new InterworldCompressionXmlProxyList
            {
                new InterworldCompressionXmlProxy(1, "North", LinkQuality.High, LinkQuality.Low, false, true),
                new InterworldCompressionXmlProxy(2, "South", LinkQuality.Medium, LinkQuality.High, true, false),
            };
            var world = new World();
            world.InterworldCompressionConfigFile.XmlBytes = GenericXmlStreamer.RunSerializationToBytes(list);

            // The nested initializer sets XmlBytes on the config file that a new World already
            // owns. Reading XmlProxy from this second World therefore parses only the bytes
            // written above.
            var read = new World { InterworldCompressionConfigFile = { XmlBytes = world.InterworldCompressionConfigFile.XmlBytes } }
                .InterworldCompressionConfigFile.XmlProxy;

            Assert.Equal(2, read.Count);
            Assert.Equal("North", read[0].WorldName);
            // The third constructor argument comes back as DownLinkQuality and the fourth as
            // UplinkQuality.
            Assert.Equal(LinkQuality.High, read[0].DownLinkQuality);
            Assert.Equal(LinkQuality.Low, read[0].UplinkQuality);
            Assert.True(read[0].IsDefaultUpLinkQuality);
            Assert.Equal(2, read[1].WorldId);
            Assert.Equal(LinkQuality.Medium, read[1].DownLinkQuality);
            Assert.Equal(LinkQuality.High, read[1].UplinkQuality);
        }

        [Fact]
        public void RS232FileIsWrittenAndReadBack()
        {
            var settings = new RS232XmlProxy(BaudRate.Baud19200, StopBits.Two, Parity.Even, DataBits.Seven, Handshake.RequestToSend)
            {
                RS232Enabled = true,
                SourceMachine = 42,
            };
            var file = new RS232ConfigFile { XmlBytes = GenericXmlStreamer.RunSerializationToBytes(settings) };

            RS232XmlProxy read = file.XmlProxy;
            // CompareTo returns a bool here, true when the read settings equal the written ones.
            Assert.True(read.CompareTo(settings));
            Assert.True(read.RS232Enabled);
            Assert.Equal(42u, read.SourceMachine);

            // The file names only none, CTSRTS and XOnXOff; the combined handshake is written as none.
            settings.FlowControl = Handshake.RequestToSendXOnXOff;
            file = new RS232ConfigFile { XmlBytes = GenericXmlStreamer.RunSerializationToBytes(settings) };
            Assert.Equal(Handshake.None, file.XmlProxy.FlowControl);
        }

        [Fact]
        public void VoiceFileIsWrittenAndReadBack()
        {
            // A Guid-named folder keeps separate runs from sharing a file.
            string folder = Path.Combine(Path.GetTempPath(), "teltetia-core-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);

            SortedTTSVoiceList voices = new Universe().TTSVoices;
            TTSVoice jill = voices.Find("Jill", "en-US");
            jill.PlaybackSpeed = -3;
            // Only the non-Vivoka voices are written, so the file holds Jill's changed speed but
            // no TTS2 voices.
            TTSVoiceHelper.Serialize(voices.FindAll(v => !v.IsVivokaVoice), Path.Combine(folder, "ttsvoice.xml"));

            SortedTTSVoiceList loaded = new Universe().TTSVoices;
            // A second fresh Universe starts from the defaults, so Jill's speed of -3 after Load
            // can only come from the file.
            loaded.Load(folder);
            Assert.Equal(-3, loaded.Find("Jill", "en-US").PlaybackSpeed);
            // The TTS2 voices are added even though the file holds none.
            Assert.True(loaded.ContainsVivokaVoices());
            Assert.Equal(voices.Count, loaded.Count);
        }
    }
}
