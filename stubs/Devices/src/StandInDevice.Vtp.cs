// Stand-in for the hardware: not part of the product. The MS1's VTP service (TCP port 8020 of its control
// address) as part 015's VTPSession speaks it: a greeting line, then one command a line until ".". A client
// is logged in ("U name", "H hash", "A") only when name and hash match an entry of the VTP user list in force
// in its current VTP folder. A logged-in client's page requests (Z zones, E elements, R N count, R T interval,
// R I infinite, O originator, then X S ... id ... or X P code id) that carry a repeat are kept as active
// repeating announcements, played from their start once each interval until their count; "R L" lists them
// (015's AutoRepeatMessageList XML), "R C id" and "R A" end them. Only "A" and "R L" are answered.
namespace Teltetia.DeviceStandIn
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading;
    using System.Xml.Linq;
    using Teltetia.Core.Xml;
    using Teltetia.Devices;
    using Teltetia.Framework.Xml;

    public partial class StandInDevice
    {
        private const int VtpPort = 8020;

        private readonly List<RepeatingAnnouncement> _announcements = new List<RepeatingAnnouncement>();
        private TcpListener _vtpListener;

        internal void StartVtpService()
        {
            if (Id.DeviceType != DeviceType.MS1 || ControlIPAddress == null)
                return;
            _vtpListener = new TcpListener(ControlIPAddress, VtpPort);
            _vtpListener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient client;
                    try { client = _vtpListener.AcceptTcpClient(); }
                    catch (Exception) { return; }
                    ThreadPool.QueueUserWorkItem(o => ServeVtp(client));
                }
            }) { IsBackground = true, Name = Id + " port " + VtpPort }.Start();
        }

        internal void StopVtpService()
        {
            if (_vtpListener != null) _vtpListener.Stop();
        }

        private void ServeVtp(TcpClient client)
        {
            var session = new VtpClient();
            try
            {
                using (client)
                using (NetworkStream stream = client.GetStream())
                using (var reader = new StreamReader(stream, Encoding.ASCII))
                using (var writer = new StreamWriter(stream, Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" })
                {
                    writer.WriteLine("Connection accepted");
                    string line;
                    while ((line = reader.ReadLine()) != null && (line = line.Trim('\0', ' ')) != ".")
                    {
                        string answer;
                        lock (_lock)
                            answer = HandleVtpCommand(line, session);
                        if (answer != null)
                            writer.WriteLine(answer);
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

        /// <summary>The answer to one command, null for the commands that have none.</summary>
        private string HandleVtpCommand(string command, VtpClient session)
        {
            string[] tokens = command.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (tokens.Length == 0)
                return null;
            string rest = command.Substring(1).Trim();
            switch (tokens[0].ToUpperInvariant())
            {
                case "U":
                    session.User = rest;
                    session.LoggedIn = false;
                    return null;
                case "H":
                    session.Hash = rest;
                    session.LoggedIn = false;
                    return null;
                case "A":
                    session.LoggedIn = IsVtpUser(session.User, session.Hash);
                    WriteLog("VTP login " + (session.LoggedIn ? "of " : "refused for ") + session.User);
                    return "<?xml version=\"1.0\"?><Status Command=\"A\"><State>" + (session.LoggedIn ? "AUTH_SUCCESS" : "AUTH_FAIL") + "</State></Status>";
            }
            if (!session.LoggedIn)
                return null;

            uint number;
            switch (tokens[0].ToUpperInvariant() + (tokens.Length > 1 ? " " + tokens[1].ToUpperInvariant() : ""))
            {
                case "R N":
                    if (tokens.Length > 2 && uint.TryParse(tokens[2], out number))
                        session.Count = number;
                    return null;
                case "R T":
                    ushort interval;
                    if (tokens.Length > 2 && ushort.TryParse(tokens[2], out interval))
                        session.Interval = interval;
                    return null;
                case "R I":
                    session.Infinite = true;
                    return null;
                case "R L":
                    _announcements.RemoveAll(a => a.Ended);
                    return "<?xml version=\"1.0\"?><AutoRepeatMessageList>" + string.Concat(_announcements.Select(a => new XElement("AutoRepeatMessage",
                        new XAttribute("id", a.Id), new XElement("RepeatCount", a.Count.HasValue ? a.Count.ToString() : "Infinite"),
                        new XElement("RepeatInterval", a.Interval), new XElement("PlaybackCount", a.PlaybackCount)).ToString(SaveOptions.DisableFormatting))) + "</AutoRepeatMessageList>";
                case "R C":
                    if (tokens.Length > 2 && uint.TryParse(tokens[2], out number) && _announcements.RemoveAll(a => a.Id == number) > 0)
                        WriteLog("Repeating announcement " + number + " cancelled");
                    return null;
                case "R A":
                    WriteLog(_announcements.Count + " repeating announcements cancelled");
                    _announcements.Clear();
                    return null;
                case "X S":
                    // "X S preamble priority id queue tts": zones and elements come first.
                    if (tokens.Length > 4 && uint.TryParse(tokens[4], out number) && session.Zones && session.Elements)
                        StartAnnouncement(number, session);
                    session.NewRequest();
                    return null;
                case "X P":
                    // "X P pagecode id": the page code names its zones and elements.
                    if (tokens.Length > 3 && uint.TryParse(tokens[3], out number))
                        StartAnnouncement(number, session);
                    session.NewRequest();
                    return null;
            }
            switch (tokens[0].ToUpperInvariant())
            {
                case "Z":
                    session.Zones = tokens.Length > 1;
                    break;
                case "E":
                    // "E n e path" an element, "E n z" the end of the list.
                    session.Elements |= tokens.Length > 3 && tokens[2] == "e";
                    break;
            }
            return null;
        }

        /// <summary>A request with a repeat becomes an active repeating announcement, unless one with its id is active.</summary>
        private void StartAnnouncement(uint id, VtpClient session)
        {
            _announcements.RemoveAll(a => a.Ended);
            if ((!session.Count.HasValue && !session.Infinite) || _announcements.Any(a => a.Id == id))
                return;
            _announcements.Add(new RepeatingAnnouncement { Id = id, Count = session.Infinite ? null : session.Count, Interval = session.Interval, Start = DateTime.Now });
            WriteLog("Repeating announcement " + id + " started");
        }

        /// <summary>Whether the VTP user list in force holds the user with that hash ("name:hash:seed:0:0").</summary>
        private bool IsVtpUser(string user, string hash)
        {
            byte[] file = Files == null ? null : Files.Read(Paths.RemoteCurrentVTPFolder + "/" + Paths.RemoteVTAPUsersFileName);
            ETAPUserListXMLProxy list = file == null ? null : GenericXmlStreamer.RunDeSerialization<ETAPUserListXMLProxy>(file);
            return user != null && hash != null && list != null && list.ETAPUsers != null
                && list.ETAPUsers.Any(u => u.UsernamePasswordString.StartsWith(user + ":" + hash + ":", StringComparison.Ordinal));
        }

        private class VtpClient
        {
            public string User;
            public string Hash;
            public bool LoggedIn;
            public bool Zones;
            public bool Elements;
            public uint? Count;
            public bool Infinite;
            public ushort Interval;

            /// <summary>Each page request gives its own zones, elements and repeat.</summary>
            public void NewRequest()
            {
                Zones = Elements = Infinite = false;
                Count = null;
                Interval = 0;
            }
        }

        private class RepeatingAnnouncement
        {
            public uint Id;
            public uint? Count;
            public ushort Interval;
            public DateTime Start;

            /// <summary>Seconds between plays (at least one).</summary>
            private double Seconds { get { return Math.Max((int)Interval, 1); } }

            /// <summary>Played at its start and once each interval since, up to its count.</summary>
            public uint PlaybackCount
            {
                get
                {
                    uint played = (uint)((DateTime.Now - Start).TotalSeconds / Seconds) + 1;
                    return Count.HasValue ? Math.Min(played, Count.Value) : played;
                }
            }

            /// <summary>Its last play's interval has run out.</summary>
            public bool Ended { get { return Count.HasValue && (DateTime.Now - Start).TotalSeconds >= Count.Value * Seconds; } }
        }
    }
}
