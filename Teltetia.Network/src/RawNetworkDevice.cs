namespace Teltetia.Network
{
    using System;
    using System.Threading;

    /// <summary>
    /// Wraps one NIC: a single background loop opens the device, reads packets and hands each to
    /// the receiver, and the device is closed when the loop ends.
    /// </summary>
    public class RawNetworkDevice
    {
        public event EventHandler OnCapturingError;

        private NetworkDevice _device;

        private NetworkInterfaceInfo _interfaceInfo;

        private Thread _capturingThread;

        private bool _keepCapturing;
        private bool _captureDeviceOpened;

        private RawPacketArrived _rawPacketHandler;

        private object _networkDeviceLock = new object();

        internal RawNetworkDevice(NetworkInterfaceInfo interfaceInfo, RawPacketArrived receiver)
        {
            _device = interfaceInfo.Device;
            _interfaceInfo = interfaceInfo;

            if (receiver != null)
            {
                _rawPacketHandler += receiver;
            }
        }

        public byte[] MACAddress
        {
            get { return _interfaceInfo.MACAddressAsBytes; }
        }

        public bool IsCapturing
        {
            get { return _captureDeviceOpened; }
        }

        public NetworkInterfaceInfo NetworkInterfaceInfo
        {
            get
            {
                return _interfaceInfo;
            }
        }

        public void SendPacket(byte[] bytes)
        {
            if (_device != null && _captureDeviceOpened && bytes != null)
            {
                try
                {
                    System.Threading.Monitor.Enter(_networkDeviceLock);
                    _device.SendPacket(bytes);
                }
                catch (NetworkDeviceException ex)
                {
                    System.Console.WriteLine(ex.ToString());
                }
                finally
                {
                    System.Threading.Monitor.Exit(_networkDeviceLock);
                }
            }
        }

        /// <summary>
        /// Actually creates a background task that ping-pongs the device's receive methods -- so that we can know when
        /// we receive network data.
        /// </summary>
        public void StartCapturing()
        {
            if (_capturingThread != null && _capturingThread.IsAlive)
            {
                if(_keepCapturing)
                {
                    // A live thread while the flag is still set means a loop is already running,
                    // so a second one is refused.
                    throw new ThreadStateException("Keep Capturing should be false at this point?");
                }

                // wait for the thread to stop on it's own -- this is better because we don't throw
                if(_capturingThread.Join(10 * Teltetia.Network.Settings.NetworkSettingsProvider.Settings.SharpPCAPPacketReceiveTimeoutInMilliseconds) == false)
                {
                    // The wait is ten receive timeouts; a loop still alive after that is treated
                    // as stuck rather than started twice.
                    throw new ThreadStateException("Packet capturing thread won't go away?  Why?");
                }
            }

            _keepCapturing = true;
            // Runs on its own background thread; the thread is captured inside the loop, so the alive check
            // above only sees it once the loop has started.
            new Thread(this.PacketCapturingLoop) { IsBackground = true }.Start();
        }

        private void PacketCapturingLoop(object state)
        {
            // Stored so StartCapturing can join this thread; cleared in the finally block when the
            // loop exits.
            _capturingThread = Thread.CurrentThread;
            _capturingThread.Name = "Kermit Network Thread";
            _capturingThread.Priority = ThreadPriority.Normal;
            try
            {
                _device.Open();
                // IsCapturing and SendPacket go by this flag, so sends are dropped until Open has
                // succeeded.
                _captureDeviceOpened = true;
                while (_keepCapturing)
                {
                    byte[] packet;
                    try
                    {
                        // the control over how long we block before calling back to allow receiveing packets has been moved
                        // to this method.
                        packet = _device.GetNextPacket();
                    }
                    catch (NetworkDeviceException ex)
                    {
                        NetworkServiceConsole.LogToConsole(this, "GetNextPacket() Exception (" + ex.Message + ")");
                        packet = null;
                        // The event fires only when the failure was not caused by a requested
                        // stop; the loop then ends either way.
                        if(_keepCapturing && OnCapturingError != null)
                        {
                            OnCapturingError(this, new EventArgs()); // notify 
                        }

                        _keepCapturing = false;
                    }
                    // eat the packet
                    if (_keepCapturing && packet != null )
                    {
                        if(_rawPacketHandler != null)
                        {
                            _rawPacketHandler(this, new RawNetworkPacket(packet));
                        }
                    }
                }
            }
            catch (NetworkDeviceException)
            {
                // Reached when Open itself fails; the finally block still calls Close.
                if (OnCapturingError != null)
                {
                    OnCapturingError(this, new EventArgs()); // set event for capturing error...
                }
            }
            finally
            {
                _device.Close();
                _captureDeviceOpened = false;
                _capturingThread = null;        
            }
            NetworkServiceConsole.LogToConsole(this, "RND: Stopped NIC Capturing...");
        }

        /// <summary>
        /// Stop capturing network traffic on this NIC.
        /// </summary>
        public void StopCapturing()
        {
            // Only asks the loop to stop; it exits after the current GetNextPacket returns and
            // then closes the device.
            _keepCapturing = false;
        }      
    }
}
