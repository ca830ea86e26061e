/*
 * Starts a NurseCallService on the loopback address and connects a NurseCallClient to it. The
 * client's Opened and MessageArrived handlers set ManualResetEvents, so the test thread waits with
 * timeouts instead of hanging. Pages are sent repeatedly until one arrives, and then the named
 * fields parsed from the page string are checked. The client is closed before the service is
 * stopped.
 */
using System.Net;
using System.Threading;
using Teltetia.DeviceStandIn;
using Teltetia.TTS.NurseCall;
using Xunit;

namespace Teltetia.DeviceStandIn.Tests
{
    public class NurseCallTests
    {
        [Fact]
        public void NurseCallClientOpensToTheTTS1AndIsCalledBackWithEachPage()
        {
            var service = new NurseCallService(IPAddress.Loopback);
            // As the TTS1's troubleshooting tab makes it.
            var client = new NurseCallClient(string.Format("net.tcp://{0}:7001/NurseCallService", IPAddress.Loopback), true);
            var opened = new ManualResetEvent(false);
            var arrived = new ManualResetEvent(false);
            NurseCallRuleMatchingEventArgs message = null;
            client.Opened += (s, e) => opened.Set();
            client.MessageArrived += (s, e) => { message = e; arrived.Set(); };
            try
            {
                client.Open();
                Assert.True(opened.WaitOne(5000));

                // The client asks for events once it is open; pages before that reach no one.
                for (int i = 0; i < 50 && !arrived.WaitOne(100); i++)
                    service.Page("bed=12;room=4");
                Assert.True(arrived.WaitOne(0));
                // The page string "bed=12;room=4" is split at semicolons into name and value pairs
                // in FieldData.
                Assert.Equal("12", message.FieldData["bed"]);
                Assert.Equal("4", message.FieldData["room"]);
                Assert.True(client.Connected);
            }
            finally
            {
                client.Close();
                service.Stop();
            }
        }
    }
}
