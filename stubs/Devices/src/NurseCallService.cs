// Stand-in for the hardware: not part of the product. The TTS1's nurse-call troubleshooting service as
// part 016's NurseCallClient reaches it: WCF net.tcp (no security) on port 7001 of the TTS1's address,
// the contract of 016's ITeltetiaNurseCallService (declared here under its name, since 016's interface
// also carries the client channel's members). Each client that sent BeginTeltetiaEvents is called back
// with every page that reaches the TTS1's nurse-call line: the stand-in's standard input, one page a
// line, its fields as name=value separated by ';'. The stand-in TTS1 holds no nurse-call rules (its
// configuration files are not served), so a page is reported as matching none (group 0, rule 0).
namespace Teltetia.DeviceStandIn
{
    using System;
    using System.Collections.Generic;
    using System.Net;
    using System.ServiceModel;
    using System.Threading;
    using global::TTS.NurseCall.Contract;

    [ServiceContract(Name = "ITeltetiaNurseCallService", CallbackContract = typeof(ITeltetiaNurseCallServiceCallback))]
    public interface INurseCallService
    {
        [OperationContract(IsOneWay = true)]
        void BeginTeltetiaEvents();

        [OperationContract(IsOneWay = true)]
        void KeepAlive(string clientName);
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class NurseCallService : INurseCallService
    {
        public const int Port = 7001;

        private static readonly List<NurseCallService> Running = new List<NurseCallService>();
        private static Thread _line;
        private readonly List<ITeltetiaNurseCallServiceCallback> _clients = new List<ITeltetiaNurseCallServiceCallback>();
        private readonly ServiceHost _host;

        public NurseCallService(IPAddress address)
        {
            _host = new ServiceHost(this);
            _host.AddServiceEndpoint(typeof(INurseCallService), new NetTcpBinding(SecurityMode.None),
                                     string.Format("net.tcp://{0}:{1}/NurseCallService", address, Port));
            _host.Open();
            lock (Running)
            {
                Running.Add(this);
                if (_line == null)
                {
                    _line = new Thread(ReadLine) { IsBackground = true, Name = "Stand-in nurse-call line" };
                    _line.Start();
                }
            }
        }

        public void Stop()
        {
            lock (Running)
                Running.Remove(this);
            _host.Abort();
        }

        public void BeginTeltetiaEvents()
        {
            lock (_clients)
                _clients.Add(OperationContext.Current.GetCallbackChannel<ITeltetiaNurseCallServiceCallback>());
        }

        public void KeepAlive(string clientName)
        {
        }

        /// <summary>Reports a page that reached the nurse-call line to each client that asked for events.</summary>
        public void Page(string page)
        {
            DateTime arrival = DateTime.Now;
            var fields = new Dictionary<string, string>();
            foreach (string field in page.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] nameValue = field.Split(new[] { '=' }, 2);
                fields[nameValue[0].Trim()] = nameValue.Length > 1 ? nameValue[1].Trim() : string.Empty;
            }

            ITeltetiaNurseCallServiceCallback[] clients;
            lock (_clients)
                clients = _clients.ToArray();
            foreach (var client in clients)
            {
                try
                {
                    client.ReportNurseCallRuleMatchingInfo(0, 0, arrival, fields);
                }
                catch (Exception)
                {
                    // The client has gone.
                    lock (_clients)
                        _clients.Remove(client);
                }
            }
        }

        private static void ReadLine()
        {
            string page;
            while ((page = Console.In.ReadLine()) != null)
            {
                NurseCallService[] services;
                lock (Running)
                    services = Running.ToArray();
                foreach (var service in services)
                    service.Page(page);
            }
        }
    }
}
