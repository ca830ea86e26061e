// Stand-in for the hardware: not part of the product. The raw-Ethernet link of the stand-in devices,
// on one network card of this machine (the far end of a veth pair), through part 015's NetworkDevice.
namespace Teltetia.DeviceStandIn
{
    using System;
    using System.Linq;
    using System.Threading;
    using Teltetia.Network;

    /// <summary>
    /// Opens the card named on the command line and hands every frame it captures to a receiver.
    /// </summary>
    public class FrameLink
    {
        private readonly NetworkDevice _device;
        private readonly object _sendLock = new object();
        private Thread _thread;
        private volatile bool _running;

        public FrameLink(string interfaceName)
        {
            NetworkInterfaceInfo info = NetworkDevice.GetList().FirstOrDefault(i => i.Name == interfaceName);
            if (info == null)
                throw new ArgumentException("The capture library lists no network card named " + interfaceName);

            _device = info.Device;
            MACAddress = info.MACAddressAsBytes;
        }

        public byte[] MACAddress { get; private set; }

        public event Action<byte[]> FrameReceived;

        public void Start()
        {
            _device.Open();
            _running = true;
            _thread = new Thread(ReceiveLoop) { IsBackground = true, Name = "Stand-in receive" };
            _thread.Start();
        }

        public void Stop()
        {
            _running = false;
            if (_thread != null)
                _thread.Join(2000);
            _device.Close();
        }

        public void Send(byte[] frame)
        {
            lock (_sendLock)
            {
                _device.SendPacket(frame);
            }
        }

        private void ReceiveLoop()
        {
            while (_running)
            {
                byte[] frame;
                try
                {
                    frame = _device.GetNextPacket();
                }
                catch (NetworkDeviceException ex)
                {
                    if (_running)
                        Console.WriteLine("Stand-in: capture stopped: " + ex.Message);
                    return;
                }

                if (frame != null && _running && FrameReceived != null)
                {
                    try
                    {
                        FrameReceived(frame);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Stand-in: frame not handled: " + ex.Message);
                    }
                }
            }
        }
    }
}
