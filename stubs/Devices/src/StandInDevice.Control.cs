// Stand-in for the hardware: not part of the product. The MS1's (and a TTS1's) TCP control line (port 8030) and its
// scheduler line (port 8041) as part 015's TCPSocketProtocolAction speaks them: the device sends a
// GUID line first, reads the client's answer, then answers one line per command until ".".
// It listens only on the control address given to it (an address of this machine).
namespace Teltetia.DeviceStandIn
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading;
    using System.Xml;
    using System.Xml.Linq;
    using Teltetia.Core.Xml;
    using Teltetia.Devices;
    using Teltetia.Framework.Xml;
    using Teltetia.Network.Protocols;
    using Teltetia.Network.Config;
    using Teltetia.Network.Time;

    public partial class StandInDevice
    {
        private TcpListener _controlListener;
        private TcpListener _schedulerListener;
        private TimeSpan _worldTimeOffset = TimeSpan.Zero;

        private byte[] _subnetMask = { 255, 255, 255, 0 };
        private byte[] _gateway = new byte[4];
        private byte[] _dns1 = new byte[4];
        private byte[] _dns2 = new byte[4];

        /// <summary>A TTS1's installed voices, each as 015's TTSVoiceVersionInfo writes it ("language#voice$version^").</summary>
        public readonly List<string> Voices = new List<string>();

        /// <summary>The MS1's control address; its TCP lines listen there.</summary>
        public IPAddress ControlIPAddress { get; set; }

        /// <summary>The time of the world as the device keeps it: its clock plus what it was last set to.</summary>
        public DateTime WorldTime { get { return DateTime.Now + _worldTimeOffset; } }

        internal void StartControlLines()
        {
            if ((Id.DeviceType != DeviceType.MS1 && Id.DeviceType != DeviceType.TTS1) || ControlIPAddress == null)
                return;

            _controlListener = Listen(MS1ServersSocketProtocol.ConfigurationServerPort, HandleControlCommand);
            if (Id.DeviceType == DeviceType.MS1)
                _schedulerListener = Listen(MS1ServersSocketProtocol.SchedulerPort, HandleSchedulerCommand);
        }

        internal void StopControlLines()
        {
            if (_controlListener != null) _controlListener.Stop();
            if (_schedulerListener != null) _schedulerListener.Stop();
        }

        private TcpListener Listen(int port, Func<string, string> handler)
        {
            var listener = new TcpListener(ControlIPAddress, port);
            listener.Start();
            var thread = new Thread(() =>
            {
                while (true)
                {
                    TcpClient client;
                    try
                    {
                        client = listener.AcceptTcpClient();
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    ThreadPool.QueueUserWorkItem(o => Serve(client, handler));
                }
            }) { IsBackground = true, Name = Id + " port " + port };
            thread.Start();
            return listener;
        }

        private void Serve(TcpClient client, Func<string, string> handler)
        {
            try
            {
                using (client)
                using (NetworkStream stream = client.GetStream())
                using (var reader = new StreamReader(stream, Encoding.ASCII))
                using (var writer = new StreamWriter(stream, Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" })
                {
                    // The nonce line: the client answers it with one line, which the stand-in takes as given.
                    writer.WriteLine(Guid.NewGuid().ToString());
                    reader.ReadLine();
                    string line = reader.ReadLine();

                    while (line != null && line != ".")
                    {
                        string answer;
                        lock (_lock)
                        {
                            answer = handler(line.Trim('\0', ' '));
                        }
                        writer.WriteLine(answer);
                        line = reader.ReadLine();
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private static string Hex(uint value) { return value.ToString("X8"); }

        private static string Hex(DateTime time)
        {
            return time <= KermitTime.TheEpoch ? Hex(0) : Hex(KermitTime.ConvertToTimeTFromDateTime(time));
        }

        /// <summary>The file in force (in the current folders) whose version a control line query asks for; else the schedule.</summary>
        private static string VersionedFile(string query)
        {
            switch (query)
            {
                case "QE": return Paths.RemoteCurrentVTPFolder + "/" + Paths.RemoteVTAPUsersFileName;
                case "QT": return Paths.RemoteCurrentTTSFolder + "/" + Paths.RemoteTTSSequenceFileName;
                case "QN": return Paths.RemoteCurrentNurseCallFolder + "/" + Paths.RemoteNurseCallFileListName;
                case "QV": return Paths.RemoteCurrentVoIPFolder + "/" + Paths.RemoteVoIPConfigFileName;
                case "QM": return Paths.RemoteCurrentEmailNotificationFolder + "/" + Paths.RemoteEmailNotificationConfigFileName;
                case "QLP": return Paths.RemoteCurrentLiveInterworldPagingFolder + "/" + Paths.RemoteInterworldLivePagingConfigFileName;
                case "QVTP": return Paths.RemoteCurrentVTPFolder + "/" + Paths.RemoteVTPAudioFileListFileName;
                case "QP": return Paths.RemoteCurrentVTPFolder + "/" + Paths.RemoteRS232ConfigFileName;
                case "QI": return Paths.RemoteCurrentIWCompressionFolder + "/" + Paths.RemoteIWCompressionConfigFileName;
                default: return Paths.RemoteCurrentScheduleFolder + "/" + Paths.RemoteScheduleFileName;
            }
        }

        /// <summary>
        /// "date id creation compilation release build" of the file in force, from the version fields the
        /// program wrote into it (blank while it holds none, or a file without them); a schedule adds after the compilation time
        /// whether it is enabled and since when (since the schedule itself).
        /// </summary>
        private string FileVersion(string path, bool schedule)
        {
            byte[] file = Files == null ? null : Files.Read(path);
            // The version fields stand together: beside the first DateOfGeneration in the file.
            XElement root = file == null ? null : XDocument.Load(new MemoryStream(file)).Descendants("DateOfGeneration").Select(e => e.Parent).FirstOrDefault();
            Func<string, string> field = name => root == null ? "0" : root.Element(name).Value;
            Func<string, string> time = name => root == null ? Hex(0) : Hex(XmlConvert.ToDateTime(field(name), XmlDateTimeSerializationMode.RoundtripKind));
            Func<string, bool> flag = name => root != null && bool.Parse(field(name));
            return time("DateOfGeneration") + " " + Hex(uint.Parse(field("SourceMachine"))) + " " + time("ProjectCreationTime") + " " + time("ProjectCompilationTime")
                + (schedule ? (flag("SchedulerEnabled") ? " E " : " D ") + time("DateOfGeneration") : "")
                + " " + (flag("WasCreatedInAReleaseVersion") ? "Y" : "N") + " " + Hex(uint.Parse(field("GUIVersionNumber")));
        }

        private string HandleControlCommand(string command)
        {
            string[] tokens = command.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (tokens.Length == 0)
                return "BAD";

            switch (tokens[0].ToUpperInvariant())
            {
                case "QD":
                    return ((byte)Id.DeviceType).ToString("X2") + " " + Id.DeviceId.ToString("X2");
                case "QF":
                    return Firmware;
                case "QR":
                    return "false";
                case "QC":
                    // world, config id, creation and compilation time, valid flag, release flag, build.
                    var id = _configId ?? new Teltetia.Network.Config.ConfigId();
                    return World.ToString("X2") + " " + Hex(id.SourceMachineId) + " " + Hex(id.ProjectCreationTime) + " " + Hex(id.ProjectCompilationTime)
                        + " " + (_rootBlock != null || _ftpConfigBlocks.Count > 0 ? "V" : "I")
                        + " " + (id.WasCreatedWithAReleaseVersion ? "Y" : "N") + " " + Hex(id.GUIBuildNumber);
                case "QS":
                    // world, config id, creation and compilation time, time sync master flag, world time (decimal time_t), release flag, build.
                    var version = _configId ?? new Teltetia.Network.Config.ConfigId();
                    return World.ToString("X2") + " " + Hex(version.SourceMachineId) + " " + Hex(version.ProjectCreationTime) + " " + Hex(version.ProjectCompilationTime)
                        + " " + (_host.TimeSyncMaster == this ? "Y" : "N") + " " + KermitTime.ConvertToTimeTFromDateTime(WorldTime)
                        + " " + (version.WasCreatedWithAReleaseVersion ? "Y" : "N") + " " + Hex(version.GUIBuildNumber);
                case "QE":
                case "QT":
                case "QN":
                case "QM":
                case "QLP":
                case "QVTP":
                case "QP":
                case "QI":
                    return FileVersion(VersionedFile(tokens[0].ToUpperInvariant()), false);
                case "QV":
                    // A TTS1 lists its voices, then OK ("None OK" when it has none); an MS1 answers its VoIP configuration's version.
                    if (Id.DeviceType != DeviceType.TTS1)
                        return FileVersion(VersionedFile("QV"), false);
                    return (Voices.Count == 0 ? "None " : string.Concat(Voices)) + "OK";
                case "RV":
                    // "RV language#voice$version^": a TTS1 removes that voice (015 sends it upper-cased).
                    string voice = command.Substring(2).Trim();
                    if (Id.DeviceType != DeviceType.TTS1)
                        return "BAD";
                    if (Voices.RemoveAll(v => string.Equals(v, voice, StringComparison.OrdinalIgnoreCase)) == 0)
                        return "FAILED";
                    WriteLog("Voice removed: " + voice);
                    return "OK";
                case "T":
                    // "T <time_t> <milliseconds>" (decimal): the world time is set and echoed back.
                    if (tokens.Length != 3)
                        return "BAD";
                    uint timeT;
                    int milliseconds;
                    if (!uint.TryParse(tokens[1], out timeT) || !int.TryParse(tokens[2], out milliseconds))
                        return "BAD";
                    _worldTimeOffset = KermitTime.ConvertToDateTimeFromTimeT(timeT).AddMilliseconds(milliseconds) - DateTime.Now;
                    WriteLog("World time set to " + WorldTime.ToString("yyyy-MM-dd HH:mm:ss"));
                    return tokens[1] + " " + tokens[2];
                case "E":
                    // Reset and initialise: the device forgets its configuration and its log.
                    ForgetConfiguration();
                    WriteLog("Reset and initialised");
                    return "OK";
                case "IR":
                    return new IPAddress(_subnetMask) + " " + new IPAddress(_gateway) + " " + new IPAddress(_dns1) + " " + new IPAddress(_dns2);
                case "IS":
                    // "IS address/prefix gateway dns1 dns2"
                    if (tokens.Length != 5 || tokens[1].IndexOf('/') < 0)
                        return "BAD";
                    string[] cidr = tokens[1].Split('/');
                    IPAddress address;
                    int prefix;
                    if (!IPAddress.TryParse(cidr[0], out address) || !int.TryParse(cidr[1], out prefix))
                        return "BAD";
                    ControlIPAddress = address;
                    _subnetMask = BitConverter.GetBytes(IPAddress.HostToNetworkOrder(prefix == 0 ? 0 : -1 << (32 - prefix)));
                    _gateway = IPAddress.Parse(tokens[2]).GetAddressBytes();
                    _dns1 = IPAddress.Parse(tokens[3]).GetAddressBytes();
                    _dns2 = IPAddress.Parse(tokens[4]).GetAddressBytes();
                    WriteLog("IP settings changed to " + tokens[1]);
                    return "OK";
                case "P":
                    return CheckSystemPassword(tokens);
                case "UVP":
                    WriteVoIPLog();
                    PutSentFilesInForce();
                    return "OK";
                case "UC":
                    // A TTS1: the files the program has put in its download folder are now in force.
                    byte[] sequences = Files == null ? null : Files.Read(TTS1Config.RemoteDownloadConfigFolder + "/" + TTS1Config.RemoteRequestServiceConfigFileName);
                    bool sent = sequences != null && Files.Read(TTS1Config.RemoteDownloadConfigFolder + "/" + TTS1Config.RemoteNurseCallServiceConfigFileName) != null;
                    // Its configuration version is the one of the TTS sequence list it was sent.
                    if (sent)
                        _configId = GenericXmlStreamer.RunDeSerialization<TTSSequenceListXMLProxy>(sequences).ConfigId;
                    WriteLog(sent ? "Updated: UC" : "Configuration update requested but no configuration was sent");
                    return sent ? "OK" : "FAILED";
                case "UCB":
                    return TakeFtpConfiguration(tokens.Length > 1 ? tokens[1] : string.Empty) ? "OK" : "FAILED";
                case "UAF":
                case "UTTS":
                case "UNC":
                case "UEN":
                case "UEU":
                case "USP":
                case "UDS":
                case "UIWC":
                case "ULP":
                case "UNVD":
                    // The file the program has just put on the file server is now in force.
                    PutSentFilesInForce();
                    WriteLog("Updated: " + tokens[0]);
                    return "OK";
                default:
                    return "BAD";
            }
        }

        private string HandleSchedulerCommand(string command)
        {
            // "U": the schedule sent to the file server is now in force.
            if (command.ToUpperInvariant() == "U")
            {
                PutSentFilesInForce();
                return "OK";
            }
            // "E" / "D": the scheduler is switched on or off, which the schedule in force keeps (none held: FAILED).
            if (command.ToUpperInvariant() == "E" || command.ToUpperInvariant() == "D")
                return SetSchedulerEnabled(command.ToUpperInvariant() == "E") ? "OK" : "FAILED";
            if (command.ToUpperInvariant() != "Q")
                return "BAD";
            // date, config id, creation, compilation, enabled flag, date enabled changed, release flag, build.
            return FileVersion(VersionedFile("Q"), true);
        }

        private bool SetSchedulerEnabled(bool enabled)
        {
            byte[] file = Files == null ? null : Files.Read(VersionedFile("Q"));
            XElement flag = file == null ? null : XDocument.Load(new MemoryStream(file)).Descendants("SchedulerEnabled").FirstOrDefault();
            if (flag == null)
                return false;
            flag.Value = XmlConvert.ToString(enabled);
            var changed = new MemoryStream();
            flag.Document.Save(changed);
            Files.Write(VersionedFile("Q"), changed.ToArray());
            WriteLog("Scheduler " + (enabled ? "enabled" : "disabled"));
            return true;
        }

        private void ForgetConfiguration()
        {
            _blocks.Clear();
            _requested.Clear();
            _rootBlock = null;
            _configId = null;
            _ftpConfigBlocks.Clear();
            _log.Clear();
            if (Files != null)
                Files.Clear();
        }
    }
}
