namespace Teltetia.Network
    {
    /// <summary>
    /// This function is called when a packet arrives
    /// </summary>
    /// <param name="sender>The device that the packet arrives on</param>
    /// <param name="packet>The packet that arrives</param>
    public delegate void RawPacketArrived(RawNetworkDevice sender, RawNetworkPacket packet);
    }
