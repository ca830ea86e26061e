// Stand-in for the hardware: not part of the product. The MS1's file server as part 015's
// FTPConnection uses it (plain FTP through FtpWebRequest, passive mode): folders and files are kept
// in memory, so a file read back is the file that was written; the folders it is started with stay.
namespace Teltetia.DeviceStandIn
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading;

    public class FtpStandIn
    {
        private readonly object _lock = new object();
        private readonly Dictionary<string, byte[]> _files = new Dictionary<string, byte[]>();
        private readonly HashSet<string> _folders = new HashSet<string> { "/" };
        /// <summary>The folders the server has from its start; clearing it keeps them.</summary>
        private readonly List<string> _startFolders;
        private readonly IPAddress _address;
        private TcpListener _listener;

        public FtpStandIn(IPAddress address, int port, IEnumerable<string> folders)
        {
            _address = address;
            Port = port;
            _startFolders = folders.Select(Normalise).ToList();
            Clear();
        }

        public int Port { get; private set; }

        public void Start()
        {
            _listener = new TcpListener(_address, Port);
            _listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient client;
                    try { client = _listener.AcceptTcpClient(); }
                    catch (Exception) { return; }
                    ThreadPool.QueueUserWorkItem(o => Serve(client));
                }
            }) { IsBackground = true, Name = "Stand-in FTP" }.Start();
        }

        public void Stop()
        {
            if (_listener != null)
                _listener.Stop();
        }

        public byte[] Read(string path)
        {
            lock (_lock)
            {
                byte[] data;
                return _files.TryGetValue(Normalise(path), out data) ? data : null;
            }
        }

        public void Write(string path, byte[] data)
        {
            lock (_lock)
            {
                path = Normalise(path);
                MakeFolders(Parent(path));
                _files[path] = data;
            }
        }

        /// <summary>
        /// Moves every file under a folder, its subfolders' too, to the same place under another;
        /// the files under <paramref name="keep"/> stay.
        /// </summary>
        public void Move(string fromFolder, string toFolder, string keep)
        {
            lock (_lock)
            {
                fromFolder = Normalise(fromFolder);
                keep = Normalise(keep) + "/";
                foreach (string file in _files.Keys.Where(f => f.StartsWith(fromFolder + "/") && !f.StartsWith(keep)).ToList())
                {
                    string path = Normalise(toFolder) + file.Substring(fromFolder.Length);
                    MakeFolders(Parent(path));
                    _files[path] = _files[file];
                    _files.Remove(file);
                }
            }
        }

        public IList<string> List(string folder)
        {
            lock (_lock)
            {
                folder = Normalise(folder);
                return _files.Keys.Where(f => Parent(f) == folder).ToList();
            }
        }

        public void Clear()
        {
            lock (_lock)
            {
                _files.Clear();
                _folders.Clear();
                _folders.Add("/");
                foreach (string folder in _startFolders)
                    MakeFolders(folder);
            }
        }

        private static string Normalise(string path)
        {
            var parts = new List<string>();
            foreach (string part in path.Replace('\\', '/').Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (part == ".") continue;
                if (part == "..") { if (parts.Count > 0) parts.RemoveAt(parts.Count - 1); continue; }
                parts.Add(part);
            }
            return "/" + string.Join("/", parts);
        }

        private static string Parent(string path)
        {
            int slash = path.LastIndexOf('/');
            return slash <= 0 ? "/" : path.Substring(0, slash);
        }

        private void MakeFolders(string folder)
        {
            while (folder != "/" && _folders.Add(folder))
                folder = Parent(folder);
        }

        private void Serve(TcpClient client)
        {
            string cwd = "/";
            TcpListener passive = null;
            string renameFrom = null;
            try
            {
                using (client)
                using (NetworkStream stream = client.GetStream())
                using (var reader = new StreamReader(stream, Encoding.ASCII))
                using (var writer = new StreamWriter(stream, Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" })
                {
                    writer.WriteLine("220 Stand-in MS1 file server");
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        int space = line.IndexOf(' ');
                        string verb = (space < 0 ? line : line.Substring(0, space)).ToUpperInvariant();
                        string arg = space < 0 ? string.Empty : line.Substring(space + 1);
                        string path = Normalise(arg.StartsWith("/") ? arg : cwd + "/" + arg);

                        switch (verb)
                        {
                            case "USER": writer.WriteLine("331 Password required"); break;
                            // Neither the user name nor the password is checked, and every PASS is
                            // answered 230.
                            case "PASS": writer.WriteLine("230 Logged in"); break;
                            case "SYST": writer.WriteLine("215 UNIX Type: L8"); break;
                            case "FEAT": writer.WriteLine("211 No features"); break;
                            case "OPTS": writer.WriteLine("200 OK"); break;
                            case "TYPE": case "MODE": case "STRU": case "NOOP": writer.WriteLine("200 OK"); break;
                            case "PWD": writer.WriteLine("257 \"" + cwd + "\""); break;
                            case "CWD":
                                lock (_lock)
                                {
                                    if (_folders.Contains(path)) { cwd = path; writer.WriteLine("250 OK"); }
                                    else writer.WriteLine("550 No such folder");
                                }
                                break;
                            case "CDUP": cwd = Parent(cwd); writer.WriteLine("250 OK"); break;
                            case "MKD":
                                lock (_lock) MakeFolders(path);
                                writer.WriteLine("257 \"" + path + "\" created");
                                break;
                            case "RMD":
                                // RMD drops only the folder name. Files under it stay in the
                                // store, and the reply is 250 even when no such folder exists.
                                lock (_lock) _folders.Remove(path);
                                writer.WriteLine("250 OK");
                                break;
                            case "DELE":
                                lock (_lock)
                                {
                                    if (_files.Remove(path)) writer.WriteLine("250 Deleted");
                                    else writer.WriteLine("550 No such file");
                                }
                                break;
                            case "SIZE":
                                byte[] sized = Read(path);
                                writer.WriteLine(sized == null ? "550 No such file" : "213 " + sized.Length);
                                break;
                            // RNFR takes any path without checking it. RNTO then moves only a
                            // file, so renaming a folder answers 550.
                            case "RNFR": renameFrom = path; writer.WriteLine("350 Ready"); break;
                            case "RNTO":
                                byte[] moved = renameFrom == null ? null : Read(renameFrom);
                                if (moved == null) { writer.WriteLine("550 No such file"); break; }
                                lock (_lock) _files.Remove(renameFrom);
                                Write(path, moved);
                                writer.WriteLine("250 Renamed");
                                break;
                            case "PASV":
                                // The passive listener binds the address the control connection
                                // arrived on. Port 0 lets the system pick a free port, and the
                                // reply holds that port split into high and low bytes: port 50000
                                // gives 195,80.
                                passive = new TcpListener(((IPEndPoint)client.Client.LocalEndPoint).Address, 0);
                                passive.Start();
                                int port = ((IPEndPoint)passive.LocalEndpoint).Port;
                                byte[] ip = ((IPEndPoint)client.Client.LocalEndPoint).Address.GetAddressBytes();
                                writer.WriteLine(string.Format("227 Entering Passive Mode ({0},{1},{2},{3},{4},{5})", ip[0], ip[1], ip[2], ip[3], port >> 8, port & 0xFF));
                                break;
                            case "EPSV":
                                passive = new TcpListener(((IPEndPoint)client.Client.LocalEndPoint).Address, 0);
                                passive.Start();
                                writer.WriteLine("229 Entering Extended Passive Mode (|||" + ((IPEndPoint)passive.LocalEndpoint).Port + "|)");
                                break;
                            case "STOR":
                            case "APPE":
                            case "RETR":
                            case "NLST":
                            case "LIST":
                                if (passive == null) { writer.WriteLine("425 Use PASV first"); break; }
                                // An argument starting with "-", such as an ls option a client
                                // adds to LIST, lists the current folder instead of a path.
                                Transfer(verb, arg.Length == 0 || arg.StartsWith("-") ? cwd : path, passive, writer);
                                passive.Stop();
                                passive = null;
                                break;
                            case "QUIT": writer.WriteLine("221 Bye"); return;
                            default: writer.WriteLine("502 Not implemented"); break;
                        }
                    }
                }
            }
            catch (IOException)
            {
            }
            finally
            {
                if (passive != null)
                    passive.Stop();
            }
        }

        private void Transfer(string verb, string path, TcpListener passive, StreamWriter writer)
        {
            if (verb == "RETR" && Read(path) == null)
            {
                writer.WriteLine("550 No such file");
                return;
            }
            if ((verb == "NLST" || verb == "LIST") && !_folders.Contains(path))
            {
                writer.WriteLine("550 No such folder");
                return;
            }

            writer.WriteLine("150 Opening data connection");
            using (TcpClient data = passive.AcceptTcpClient())
            using (NetworkStream stream = data.GetStream())
            {
                switch (verb)
                {
                    case "STOR":
                    case "APPE":
                        var received = new MemoryStream();
                        if (verb == "APPE" && Read(path) != null)
                            received.Write(Read(path), 0, Read(path).Length);
                        stream.CopyTo(received);
                        Write(path, received.ToArray());
                        break;
                    case "RETR":
                        byte[] file = Read(path);
                        stream.Write(file, 0, file.Length);
                        break;
                    default:
                        var text = new StringBuilder();
                        lock (_lock)
                        {
                            foreach (string folder in _folders.Where(f => f != "/" && Parent(f) == path))
                                text.Append(verb == "LIST" ? "drwxr-xr-x 1 ms1 ms1 0 Jan 01 00:00 " + folder.Substring(folder.LastIndexOf('/') + 1) : folder.Substring(folder.LastIndexOf('/') + 1)).Append("\r\n");
                            foreach (var file2 in _files.Where(f => Parent(f.Key) == path))
                                text.Append(verb == "LIST" ? "-rw-r--r-- 1 ms1 ms1 " + file2.Value.Length + " Jan 01 00:00 " + file2.Key.Substring(file2.Key.LastIndexOf('/') + 1) : file2.Key.Substring(file2.Key.LastIndexOf('/') + 1)).Append("\r\n");
                        }
                        byte[] listing = Encoding.ASCII.GetBytes(text.ToString());
                        stream.Write(listing, 0, listing.Length);
                        break;
                }
            }
            writer.WriteLine("226 Transfer complete");
        }
    }
}
