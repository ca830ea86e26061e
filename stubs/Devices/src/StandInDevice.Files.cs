// Stand-in for the hardware: not part of the product. The MS1's files: its configuration arrives as a
// tar of blocks in the download folder and, on "UCB", becomes its current configuration (with the other
// files sent there), which the program reads back block by block and which the MS1 hands on to the
// other devices. A device's log records what was done to it; each entry goes to the logging group,
// and the MS1 keeps what it hears there as its system log (in the PC log file format of 015). A TTS1
// given an address keeps its own log on its file server.
namespace Teltetia.DeviceStandIn
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;
    using ICSharpCode.SharpZipLib.Tar;
    using Teltetia.Devices;
    using Teltetia.Network.Config;
    using Teltetia.Network.Logging;
    using Teltetia.Network.Protocols;
    using Teltetia.Network.Protocols.LoggingProtocol;

    public partial class StandInDevice
    {
        private readonly Dictionary<string, ConfigBlockBase> _ftpConfigBlocks = new Dictionary<string, ConfigBlockBase>();
        private readonly List<LogLine> _log = new List<LogLine>();

        /// <summary>The file server of an MS1 or TTS1 with an address (null for other devices).</summary>
        public FtpStandIn Files { get; private set; }

        private static IMS1ConfigurationSetttings Paths { get { return MS1ConfigurationSettings.CurrentSettings; } }

        internal void StartFileServer(int port)
        {
            if ((Id.DeviceType != DeviceType.MS1 && Id.DeviceType != DeviceType.TTS1) || ControlIPAddress == null)
                return;
            // The MS1's file server has the download and current folders its configuration settings name.
            Files = new FtpStandIn(ControlIPAddress, port, Id.DeviceType != DeviceType.MS1 ? new string[0]
                : typeof(IMS1ConfigurationSetttings).GetProperties().Where(p => (p.Name.StartsWith("RemoteDownload") || p.Name.StartsWith("RemoteCurrent")) && p.Name.EndsWith("Folder"))
                    .Select(p => (string)p.GetValue(Paths, null)));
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

            var roots = new List<ConfigBlockRoot>();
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
                        if (root != null)
                            roots.Add(root);
                        if (root != null && root.Device.DeviceTypeId == Id)
                        {
                            _rootBlock = root;
                            _configId = root.ConfigIdStructure.ConfigId;
                        }
                    }
                }
            }

            PutSentFilesInForce();
            WriteLog("Configuration updated: " + _ftpConfigBlocks.Count + " blocks held");
            HandOnConfiguration(roots);
            // The time sync master tells the world its time with the new configuration version.
            if (_host.TimeSyncMaster == this)
                SendWorldTime();
            return true;
        }

        /// <summary>
        /// The files sent to the download folder (audio files, schedule, VoIP, ...) are in force: each
        /// moves to its place in the current folder, where the program reads it back. The configuration
        /// tar stays, for "UCB" unpacks it.
        /// </summary>
        private void PutSentFilesInForce()
        {
            string download = Paths.RemoteDownloadConfigBlocksFolder.Substring(0, Paths.RemoteDownloadConfigBlocksFolder.LastIndexOf('/'));
            string current = Paths.RemoteCurrentConfigBlocksFolder.Substring(0, Paths.RemoteCurrentConfigBlocksFolder.LastIndexOf('/'));
            Files.Move(download, current, Paths.RemoteDownloadConfigBlocksFolder);
        }

        /// <summary>
        /// Sends each other device of its world the root block the configuration holds for it; the
        /// device then asks the MS1 for the blocks the root lists.
        /// </summary>
        private void HandOnConfiguration(List<ConfigBlockRoot> roots)
        {
            foreach (ConfigBlockRoot root in roots)
            {
                foreach (StandInDevice device in _host.Devices.Where(d => d != this && d.World == World && d.Id == root.Device.DeviceTypeId))
                {
                    WriteLog("Configuration handed on to " + device.Id);
                    SendBlock(root, device.Id, device.MACAddress);
                }
            }
        }

        /// <summary>A device's log begins with its start.</summary>
        internal void LogStart()
        {
            lock (_lock)
                WriteLog("Started, firmware " + Firmware);
        }

        /// <summary>The log server MS1 keeps each new log entry it hears in its system log.</summary>
        internal void OnNewLogEntry(NewLogEntryPacket packet)
        {
            lock (_lock)
            {
                if (Files == null || Id.DeviceType != DeviceType.MS1)
                    return;
                LogFileEntry entry = packet.ToLogFileEntry();
                AppendLine(Paths.RemoteLogFolder + "/" + Paths.RemoteLogFileName, PCLogFile.GeneratePCLogEntry(entry.TimeOfEntry, entry.Device, entry.SequenceNumber, entry.Category, entry.Severity, entry.Message));
            }
        }

        /// <summary>The VoIP configuration sent to the download folder is in force: the VoIP log says what it holds.</summary>
        private void WriteVoIPLog()
        {
            IList<string> files = Files.List(Paths.RemoteDownloadVoIPFolder);
            string message = "VoIP configuration in force: " + files.Count + " files, " + files.Sum(f => Files.Read(f).Length) + " bytes";
            AppendLine(Paths.RemoteVoIPLogFolder + "/" + Paths.RemoteVoIPLogFileName, PCLogFile.GeneratePCLogEntry(WorldTime, Id, (uint)_log.Count + 1, LogEventCategory.Config, LogEventSeverity.Normal, message));
            WriteLog(message);
        }

        private void AppendLine(string path, string line)
        {
            byte[] old = Files.Read(path) ?? new byte[0];
            Files.Write(path, old.Concat(Encoding.ASCII.GetBytes(line + "\n")).ToArray());
        }

        /// <summary>
        /// Appends a line to the device's log and sends it to the logging group as a new entry.
        /// </summary>
        private void WriteLog(string message)
        {
            var line = new LogLine { Time = WorldTime, Sequence = (uint)_log.Count + 1, Message = message };
            _log.Add(line);
            Send(new NewLogEntryPacket(Id, line.Time, 0, line.Sequence, LogEventSeverity.Normal, 0, message), KermitMACAddress.LoggingAndAlarmsMulticastMACAddress);
            if (Files != null && Id.DeviceType == DeviceType.TTS1)
                AppendLine(TTS1Config.RemoteLogFolder + "/" + TTS1Config.RemoteLogFileName, PCLogFile.GeneratePCLogEntry(line.Time, Id, line.Sequence, 0, LogEventSeverity.Normal, message));
        }

        private class LogLine
        {
            public DateTime Time;
            public uint Sequence;
            public string Message;
        }
    }
}
