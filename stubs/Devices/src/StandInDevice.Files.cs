// Stand-in for the hardware: not part of the product. The MS1's files: its configuration arrives as a
// tar of blocks in the download folder and, on "UCB", becomes its current configuration, which the
// program reads back block by block. Its log records what was done to it.
namespace Teltetia.DeviceStandIn
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;
    using ICSharpCode.SharpZipLib.Tar;
    using Teltetia.Network.Config;

    public partial class StandInDevice
    {
        private readonly Dictionary<string, ConfigBlockBase> _ftpConfigBlocks = new Dictionary<string, ConfigBlockBase>();
        private readonly List<LogLine> _log = new List<LogLine>();

        /// <summary>The MS1's file server (null for other devices).</summary>
        public FtpStandIn Files { get; private set; }

        private static IMS1ConfigurationSetttings Paths { get { return MS1ConfigurationSettings.CurrentSettings; } }

        internal void StartFileServer(int port)
        {
            if (Id.DeviceType != Teltetia.Devices.DeviceType.MS1 || ControlIPAddress == null)
                return;
            Files = new FtpStandIn(ControlIPAddress, port);
            Files.Start();
        }

        internal void StopFileServer()
        {
            if (Files != null)
                Files.Stop();
        }

        /// <summary>
        /// Unpacks the configuration tar found in the folder named by "UCB" into the current
        /// configuration folder, next to the blocks already there.
        /// </summary>
        private bool TakeFtpConfiguration(string folder)
        {
            if (Files == null)
                return false;

            string downloadFolder = folder.Length > 0 && folder.StartsWith("/") ? folder : Paths.RemoteDownloadConfigBlocksFolder;
            byte[] tar = Files.Read(downloadFolder + "/" + Paths.RemoteConfigurationBlockTarFile);
            if (tar == null)
            {
                WriteLog("Configuration update requested but no configuration was sent");
                return false;
            }

            using (var input = new TarInputStream(new MemoryStream(tar)))
            {
                TarEntry entry;
                while ((entry = input.GetNextEntry()) != null)
                {
                    var content = new MemoryStream();
                    input.CopyEntryContents(content);
                    byte[] bytes = content.ToArray();
                    string name = Path.GetFileName(entry.Name);
                    Files.Write(Paths.RemoteCurrentConfigBlocksFolder + "/" + name, bytes);

                    if (name != Paths.RemoteConfigVersionInfoFileName)
                    {
                        ConfigBlockBase block = ConfigBlockFactory.GenerateConfigBlock(bytes, 0);
                        _ftpConfigBlocks[Key(block.GUID)] = block;
                        var root = block as ConfigBlockRoot;
                        if (root != null && root.Device.DeviceTypeId == Id)
                            _rootBlock = root;
                    }
                }
            }

            WriteLog("Configuration updated: " + _ftpConfigBlocks.Count + " blocks held");
            return true;
        }

        /// <summary>
        /// Appends a line to the device's log; the MS1 keeps it as its system log file.
        /// </summary>
        private void WriteLog(string message)
        {
            var line = new LogLine { Time = WorldTime, Sequence = (uint)_log.Count + 1, Message = message };
            _log.Add(line);
            if (Files != null)
            {
                string text = string.Join("\n", _log.Select(l => l.Time.ToString("yyyy-MM-dd HH:mm:ss") + " " + Id + " " + l.Message)) + "\n";
                Files.Write(Paths.RemoteLogFolder + "/" + Paths.RemoteLogFileName, Encoding.ASCII.GetBytes(text));
            }
        }

        private class LogLine
        {
            public DateTime Time;
            public uint Sequence;
            public string Message;
        }
    }
}
