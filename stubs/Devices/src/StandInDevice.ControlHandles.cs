// Stand-in for the hardware: not part of the product. The device's control handles (a zone's state
// is the control handle of the zone's number): it has those its configuration lists it for (the
// zone device list of that zone, or the control handle block of that id) and those it was set; it
// keeps each value as it is set and acknowledges it, and answers a request with the value it holds
// (else with the one asked about). It grants the network semaphore of one of its control handles to
// whoever asks while no one else holds it, and answers a request for one held with its holder's lease.
namespace Teltetia.DeviceStandIn
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Teltetia.Network.Config;
    using Teltetia.Network.NetworkSemaphores;
    using Teltetia.Network.Protocols.ControlHandleProtocol;
    using Teltetia.Network.Protocols.NetworkSemaphoreProtocol;
    using Teltetia.Network.Protocols.Sections;

    public partial class StandInDevice
    {
        /// <summary>The control handles set on the device, by id.</summary>
        private readonly Dictionary<uint, ControlHandleSection> _controlHandles = new Dictionary<uint, ControlHandleSection>();

        /// <summary>The network semaphores granted, by world, type, index and sub-index.</summary>
        private readonly Dictionary<string, NetworkSemaphore> _semaphores = new Dictionary<string, NetworkSemaphore>();

        /// <summary>Whether the device was set that control handle, or its configuration lists it for it.</summary>
        internal bool HasControlHandle(uint handle)
        {
            lock (_lock)
            {
                if (_controlHandles.ContainsKey(handle))
                    return true;
                return _blocks.Values.Concat(_ftpConfigBlocks.Values)
                    .Where(b => _rootBlock == null || _rootBlock.GUIDs.Any(g => Key(g) == Key(b.GUID)))
                    .Where(b => handle < 1000 ? b is ConfigBlockZoneDeviceList && ((ConfigBlockZoneDeviceList)b).Zone == handle
                                              : b is ConfigBlockControlHandle && ((ConfigBlockControlHandle)b).ControlHandleId == handle)
                    .Any(b => ((IConfigBlockContainingADeviceList)b).Devices.Any(d => d.DeviceTypeId == Id));
            }
        }

        internal void OnControlHandleSet(ControlHandleSetPacket packet)
        {
            ControlHandleSection handle = packet.ControlHandleSection;
            lock (_lock)
            {
                _controlHandles[handle.ControlHandle] = handle;
                WriteLog("Control handle " + handle.ControlHandle + " set to " + handle.ControlHandleState);
                SequenceNumberSection sequence = packet.SequenceNumberSection;
                Send(new ControlHandleAckPacket(Id, sequence == null ? DateTime.Now : sequence.Time, sequence == null ? (ushort)0 : sequence.Index,
                                                handle.ControlHandle, handle.ControlHandleState, handle.SequenceNumber), packet.Source);
            }
        }

        internal void OnControlHandleRequest(ControlHandleRequestPacket request)
        {
            lock (_lock)
            {
                ControlHandleSection held;
                if (!_controlHandles.TryGetValue(request.ControlHandleSection.ControlHandle, out held))
                    held = request.ControlHandleSection;
                Send(new ControlHandleReplyPacket(held.ControlHandle, held.ControlHandleState, held.SequenceNumber, false), request.Source);
            }
        }

        /// <summary>
        /// A claim (pending) for one of its control handles' semaphores is granted for the claim's
        /// pending time and lease while no one else holds it; the holder's later packets (renewal,
        /// end, release) replace the grant.
        /// </summary>
        internal void OnNetworkSemaphore(NetworkSemaphorePacket packet)
        {
            SemaphoreSection asked = packet.SemaphoreSection;
            if (asked == null || asked.SemaphoreType != NetworkSemaphoreTypes.ControlHandleProtocol || !HasControlHandle(asked.Index))
                return;
            lock (_lock)
            {
                string key = NetworkSemaphore.GenerateHashKey(World, asked.SemaphoreType, asked.Index, asked.SubIndex);
                NetworkSemaphore held;
                if (_semaphores.TryGetValue(key, out held) && held.IsLeased && held.SemaphoreOwner != asked.Device)
                {
                    Send(new NetworkSemaphorePacket(Id, held), packet.Source);
                    return;
                }
                bool claim = asked.State == NetworkSemaphoreStates.Pending;
                _semaphores[key] = new NetworkSemaphore(World, asked.SemaphoreType, asked.Index, asked.SubIndex, asked.LeaseTime,
                    DateTime.Now.AddMilliseconds(asked.LeaseTimeRemaining + (claim ? asked.LeaseTime : 0)), asked.Device,
                    claim ? NetworkSemaphoreStates.Granted : asked.State);
            }
        }
    }
}
