// Stand-in for the hardware: not part of the product. A TTS1 with an address serves the nurse-call
// troubleshooting service there (NurseCallService), and moves it when the program sets its IP settings.
namespace Teltetia.DeviceStandIn
{
    using System;
    using Teltetia.Devices;

    public partial class StandInDevice
    {
        /// <summary>The TTS1's nurse-call service (null for other devices and a TTS1 with no address).</summary>
        public NurseCallService NurseCall { get; private set; }

        internal void StartNurseCallService()
        {
            if (Id.DeviceType != DeviceType.TTS1 || ControlIPAddress == null)
                return;
            StopNurseCallService();
            try
            {
                NurseCall = new NurseCallService(ControlIPAddress);
            }
            catch (Exception e)
            {
                // Mono's net.tcp listener looks its address up by name first.
                Console.Error.WriteLine("{0}: no nurse-call service on {1}: {2}", Id, ControlIPAddress, e.Message);
            }
        }

        internal void StopNurseCallService()
        {
            if (NurseCall != null)
                NurseCall.Stop();
            NurseCall = null;
        }
    }
}
