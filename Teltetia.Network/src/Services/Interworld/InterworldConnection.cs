/*
 * Tracks the gateways through which one remote world can be reached, and which of them is in use
 * now. Gateways are keyed by their MS1 device. Adding one for a known MS1 refreshes it instead of
 * making a duplicate, and the mark and update methods look it up the same way.
 * GetNextInterworldGateway walks the list round robin for connection attempts, and each gateway's
 * tried and usable flags decide what it may return. Inside this class only
 * ResetStateOfInterworldConnection takes the Lock object; other callers can take it through the
 * Lock property.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Teltetia.Devices;

namespace Teltetia.Network.Services.Interworld
{
    internal class InterworldConnection
    {
        object _lock = new object();

        private List<InterworldGateway> _gateways;

        private bool _connectedToRemoteWorld;

        /// <summary>
        /// Index of the gateway last looked at by GetNextInterworldGateway. It starts at -1 so the
        /// first call lands on index 0.
        /// </summary>
        private int _lastGatewayTried = -1;

        private InterworldGateway _currentGateway;

        private byte _world;

        private InterworldSocketManager _socketManager;

        public InterworldConnection(byte world)
        {
            this.Gateways = new List<InterworldGateway>();
            this.World = world;
            this.CurrentGateway = null;
            this.ConnectedToRemoteWorld = false;
        }

        internal byte World
        {
            get
            {
                return _world;
            }
            set
            {
                _world = value;
            }
        }

        internal List<InterworldGateway> Gateways
        {
            get
            {
                return _gateways;
            }
            set
            {
                _gateways = value;
            }
        }

        internal InterworldGateway CurrentGateway
        {
            get
            {
                return _currentGateway;
            }
            set
            {
                _currentGateway = value;
            }
        }

        internal bool ConnectedToRemoteWorld
        {
            get
            {
                return _connectedToRemoteWorld;
            }
            set
            {
                _connectedToRemoteWorld = value;
            }
        }

        internal InterworldSocketManager SocketManager
        {
            get
            {
                return _socketManager;
            }
            set
            {
                _socketManager = value;
            }
        }

        internal object Lock
        {
            get
            {
                return _lock;
            }
        }

        /// <summary>
        /// If a gateway with this MS1 exists, only its IP and state are refreshed; otherwise a new
        /// one is appended. Through this path the list therefore holds at most one entry per MS1.
        /// </summary>
        internal void AddWorldGateway(DeviceTypeId ms1, System.Net.IPAddress controlIP)
        {
            if (UpdateWorldGateway(ms1, controlIP) == false)
            {
                this.Gateways.Add(new InterworldGateway(this.World, ms1, controlIP));
            }
        }

        /// <summary>
        /// Returns false when no gateway has this MS1. Otherwise the gateway takes the new IP and
        /// is reset to untried and usable, which makes it eligible for GetNextInterworldGateway
        /// again.
        /// </summary>
        internal bool UpdateWorldGateway(DeviceTypeId ms1, System.Net.IPAddress controlIP)
        {
            InterworldGateway gateway = this.GetWorldGateway(ms1);
            if (gateway != null)
            {
                gateway.ControlIP = controlIP;
                gateway.HasBeenTried = false;
                gateway.MarkAsUsable();
                
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the removed gateway, or null when none has this MS1. Later entries move down one
        /// index while _lastGatewayTried keeps its value.
        /// </summary>
        internal InterworldGateway RemoveWorldGateway(DeviceTypeId ms1)
        {
            InterworldGateway interworldGatewayToRemove = null;

            foreach (InterworldGateway interworldGatewayEnumerator in this.Gateways)
            {
                if (interworldGatewayEnumerator.MS1 == ms1)
                {
                    interworldGatewayToRemove = interworldGatewayEnumerator;
                    break;
                }
            }

            if (interworldGatewayToRemove != null)
            {
                this.Gateways.Remove(interworldGatewayToRemove);
            }

            return interworldGatewayToRemove;
        }

        /// <summary>
        /// Advances the index by one and wraps to 0 past the end. It returns that one gateway only
        /// if it is untried and usable, and does not look further, so null can come back while
        /// another entry would qualify. Example: with 3 gateways and index 2, the index becomes 3,
        /// wraps to 0, and Gateways[0] is checked. An empty list returns null without moving the
        /// index.
        /// </summary>
        internal InterworldGateway GetNextInterworldGateway()
        {
            if (this.Gateways.Count == 0)
            {
                return null;
            }

            this._lastGatewayTried++;

            if (this._lastGatewayTried >= this.Gateways.Count)
            {
                this._lastGatewayTried = 0;
            }

            if (this.Gateways[this._lastGatewayTried].HasBeenTried == false
                && this.Gateways[this._lastGatewayTried].IsUsable)
            {
                return this.Gateways[this._lastGatewayTried];
            }

            return null;
        }

        private InterworldGateway GetWorldGateway(DeviceTypeId ms1)
        {
            foreach (InterworldGateway gateway in this.Gateways)
            {
                if (gateway.MS1 == ms1)
                {
                    return gateway;
                }
            }
            return null;
        }

        /// <summary>
        /// Re-keys a gateway under a new MS1. A gateway unusable because of a device mismatch
        /// becomes usable again; one that is temporarily unusable stays that way. An unknown oldMS1
        /// does nothing.
        /// </summary>
        internal void UpdateWorldGateway(DeviceTypeId oldMS1, DeviceTypeId newMS1)
        {
            InterworldGateway gateway = this.GetWorldGateway(oldMS1);

            if (gateway != null)
            {
                gateway.MS1 = newMS1;

                if (gateway.ReasonGatewayIsUnusable == InterworldGatewayUnusableReasons.DeviceMismatch)
                {
                    gateway.MarkAsUsable();
                }               
            }
        }

        internal string ToLogString()
        {
            StringBuilder returnStr = new StringBuilder();
            returnStr.Append("World: " + this.World.ToString());
            returnStr.Append("\r\n");
            
            if (this.CurrentGateway == null)
            {
                // With no current gateway, the local world is reported as such rather than as
                // disconnected.
                if (NetworkService.LocalWorldID == this.World)
                {
                    returnStr.Append("This is the local world \r\n");
                }
                else 
                {
                    returnStr.Append("There is no connected gateway! \r\n"); 
                }
            }
            else
            {
                returnStr.Append("Connected Gateway: " + this.CurrentGateway.ToString() + "\r\n");
            }

            returnStr.Append("Gateways: \r\n");

            foreach (InterworldGateway gateway in this.Gateways)
            {
                returnStr.Append(gateway.ToString() + "\r\n");
            }

            return returnStr.ToString();
        }

        /// <summary>
        /// Returns false for an unknown MS1. Otherwise it marks the gateway usable and returns true
        /// only when that gateway is the current one.
        /// </summary>
        internal bool MarkGatewayAsUsable(DeviceTypeId ms1)
        {
            InterworldGateway gateway = this.GetWorldGateway(ms1);
            if (gateway == null)
            {
                return false;
            }
            gateway.MarkAsUsable();

            if (gateway == this.CurrentGateway)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same return rules as MarkGatewayAsUsable, but marks the gateway temporarily unusable.
        /// </summary>
        internal bool MarkGatewayAsTemporarilyUnusable(DeviceTypeId ms1)
        {
            InterworldGateway gateway = this.GetWorldGateway(ms1);
            if (gateway == null)
            {
                return false;
            }
            gateway.MarkAsTemporarilyUnusable();

            if (gateway == this.CurrentGateway)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Checks only usability, not HasBeenTried, so it can return true while
        /// GetNextInterworldGateway still returns null.
        /// </summary>
        internal bool HasAtLeastOneUsableGateway()
        {
            foreach (InterworldGateway gateway in this.Gateways)
            {
                if (gateway.IsUsable)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Under the shared lock, sets every gateway back to untried, usable and no reason.
        /// CurrentGateway and the round robin index are left as they are.
        /// </summary>
        internal void ResetStateOfInterworldConnection()
        {
            lock (_lock)
            {
                foreach (InterworldGateway gateway in this._gateways)
                {
                    gateway.ResetStateOfGateway();
                }
            }
        }
    }
}
