/*
 * Models one network semaphore, identified by world, type, index and sub-index, together with its
 * lease: owner, state, lease length and expiry time. The identity fields are joined into a string
 * key, HashKey. Lease status is worked out on each read by comparing the state and ExpiryTime with
 * the current clock.
 */
using System;
using System.Linq;
using Teltetia.Devices;
using Teltetia.Network.Services;

namespace Teltetia.Network.NetworkSemaphores
{
    public class NetworkSemaphore
    {
        public NetworkSemaphore(byte world, NetworkSemaphoreTypes type, uint index, uint subIndex, uint leaseTime, DateTime expiryTime, DeviceTypeId semaphoreOwner, NetworkSemaphoreStates state)
        {
            this.World = world;
            this.Type = type;
            this.Index = index;
            this.SubIndex = subIndex;
            this.ExpiryTime = expiryTime;
            this.SemaphoreOwner = semaphoreOwner;
            this.LeaseTime = leaseTime;
            this._state = state;
            // The key is built once from the identity fields; setting World, Type, Index or
            // SubIndex afterwards does not rebuild it.
            this._hashKey = NetworkSemaphore.GenerateHashKey(this);
        }

        public NetworkSemaphore(byte world, NetworkSemaphoreTypes type, uint index, uint subIndex, uint leaseTime)
        {
            this.World = world;
            this.Type = type;
            this.Index = index;
            this.SubIndex = subIndex;
            // Expiry is set to now with Idle state, so a semaphore built this way reads as not
            // leased until its state and expiry are changed.
            this.ExpiryTime = DateTime.Now;
            this.SemaphoreOwner = new DeviceTypeId();
            this.LeaseTime = leaseTime;
            this._state = NetworkSemaphoreStates.Idle;
            this._hashKey = NetworkSemaphore.GenerateHashKey(this);
        }
        /// <summary>
        /// Same as the full constructor with expiry now and state Idle, but with a given owner.
        /// </summary>
        public NetworkSemaphore(byte world, NetworkSemaphoreTypes type, uint index, uint subIndex, uint leaseTime, DeviceTypeId device) :
            this(world, type, index, subIndex, leaseTime, DateTime.Now, device, NetworkSemaphoreStates.Idle)
        {
        }

        /// <summary>
        /// Copies every field and builds a fresh key from the copied identity.
        /// </summary>
        public NetworkSemaphore(NetworkSemaphore semaphore)
        {
            this.World = semaphore.World;
            this.Type = semaphore.Type;
            this.Index = semaphore.Index;
            this.SubIndex = semaphore.SubIndex;
            this.ExpiryTime = semaphore.ExpiryTime;
            this.SemaphoreOwner = semaphore.SemaphoreOwner;
            this.LeaseTime = semaphore.LeaseTime;
            this._state = semaphore.SemaphoreState;
            this._hashKey = NetworkSemaphore.GenerateHashKey(this);
        }

        public bool IsLeased
        {
            get
            {
                // Leased means Granted and not yet expired; a Granted semaphore whose ExpiryTime
                // has passed reads as free without any state change.
                return (this.SemaphoreState == NetworkSemaphoreStates.Granted && this.ExpiryTime > DateTime.Now);
            }
        }

        public bool IsLeasedByUs
        {
            get
            {
                // Ownership is judged against NetworkService.GUIDeviceTypeId, and an expired lease
                // never counts as ours.
                return (this.IsLeased && (this.SemaphoreOwner == NetworkService.GUIDeviceTypeId));
            }
        }

        public UInt32 LeaseTimeRemaining
        {
            get
            {
                // Milliseconds until expiry, clamped to zero once past: expiry 1.5 s ahead gives
                // 1500, and expiry 2 s ago gives 0.
                TimeSpan ts = this.ExpiryTime - DateTime.Now;
                if (ts.TotalMilliseconds > 0)
                {
                    return Convert.ToUInt32(ts.TotalMilliseconds);
                }
                else
                {
                    return 0;
                }
            }
        }

        public String HashKey
        {
            get 
            {
                // Rebuilds the key if it is ever null, so reads never return null.
                if (_hashKey == null)
                    _hashKey = GenerateHashKey(this);
                return _hashKey;
            }
        }

        public NetworkSemaphoreStates SemaphoreState
        {
            get { return _state;  }
            set { _state = value; }
        }

        public byte World
        {
            get { return _world; }
            set { _world = value; }
        }
        
        public NetworkSemaphoreTypes Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public uint Index
        {
            get { return _index; }
            set { _index = value; }
        }
        
        public uint SubIndex
        {
            get { return _subIndex; }
            set { _subIndex = value; }
        }

        public UInt32 LeaseTime
        {
            get { return _leaseTime; }
            set { _leaseTime = value; }
        }
        
        public DateTime ExpiryTime
        {
            get { return _expiryTime; }
            set { _expiryTime = value; }
        }

        public DeviceTypeId SemaphoreOwner
        {
            get { return _semaphoreOwner; }
            set { _semaphoreOwner = value; }
        }

        public override string ToString()
        {
            // Starts with the same world:type:index:subindex text as the hash key, then adds
            // owner, lease time and expiry clock time.
            string str = this.World.ToString() + ":" + this.Type.ToString() + ":" + this.Index.ToString() + ":" + this.SubIndex.ToString() + " " +
                this.SemaphoreOwner.ToString() + " L:" + this.LeaseTime.ToString() + " E:" + this.ExpiryTime.ToLongTimeString();
            return str;
        }

        public static string GenerateHashKey(NetworkSemaphore semaphore)
        {
            return GenerateHashKey(semaphore.World, semaphore.Type, semaphore.Index, semaphore.SubIndex);
        }

        public static string GenerateHashKey(byte world, NetworkSemaphoreTypes type, uint index, uint subIndex)
        {
            // For world 2, index 7, sub-index 0 and a type whose enum name is T, the key is
            // 2:T:7:0; the enum name, not its number, is used.
            return world.ToString() + ":" + type.ToString() + ":" + index.ToString() + ":" + subIndex.ToString();
        }

        NetworkSemaphoreStates _state;
        string _hashKey;

        byte _world;
        NetworkSemaphoreTypes _type;
        uint _index;
        uint _subIndex;

        UInt32 _leaseTime;
        DateTime _expiryTime;
        DeviceTypeId _semaphoreOwner;

        public const int LeasePendingTimeInMilliseconds = 100;
    }
}
