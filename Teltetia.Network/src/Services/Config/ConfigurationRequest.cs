/*
 * Describes one request for configuration data sent to a device in a world. When GUID is set, it
 * asks for a specific block. When GUID is null, it is an RCB request, and the
 * RespondWithInvalidNULLRCB flag picks between two variants. All setters are private, so an
 * instance never changes after construction. IsTheSameRequestAs lets callers spot duplicate
 * requests, and ToString gives a short label for logs.
 */
using System.Text;
using Teltetia.Devices;
using Teltetia.Network.Config;

namespace Teltetia.Network.Services.Config
{
    public class ConfigurationRequest
    {
        private byte _world;

        private DeviceTypeId _device;

        private ConfigBlockGUIDStructure _guid;

        private bool _respondWithInvalidNULLRCB;

        /// <summary>
        /// Chains through the two-argument constructor, so GUID ends up null and the flag only
        /// selects between the two RCB variants.
        /// </summary>
        public ConfigurationRequest(byte world, DeviceTypeId device, bool respondWithInvalidNULLRCB)
            : this(world, device)
        {
            this.RespondWithInvalidNULLRCB = respondWithInvalidNULLRCB;
        }

        public ConfigurationRequest(byte world, DeviceTypeId device)
            : this(world, device, null)
        {
        }

        public ConfigurationRequest(byte world, DeviceTypeId device, ConfigBlockGUIDStructure guid)
        {
            this.World = world;
            this.Device = device;
            this.GUID = guid;
        }

        public byte World
        {
            get
            {
                return this._world;
            }
            private set
            {
                this._world = value;
            }
        }

        public DeviceTypeId Device
        {
            get
            {
                return this._device;
            }
            private set
            {
                this._device = value;
            }
        }

        public ConfigBlockGUIDStructure GUID
        {
            get
            {
                return this._guid;
            }
            private set
            {
                this._guid = value;
            }
        }

        public bool RespondWithInvalidNULLRCB
        {
            get
            {
                return this._respondWithInvalidNULLRCB;
            }
            private set
            {
                this._respondWithInvalidNULLRCB = value;
            }
        }

        /// <summary>
        /// Two requests match when world and device agree and one of two cases holds: both GUIDs
        /// are null and the flags are equal, or both GUIDs are set and have the same ToString text.
        /// The flag is ignored when a GUID is present. A null argument throws
        /// NullReferenceException.
        /// </summary>
        public bool IsTheSameRequestAs(ConfigurationRequest configRequest)
        {
            if ((this.World == configRequest.World) &&
                (this.Device == configRequest.Device))
            {
                if (this.GUID == null)
                {
                    if ((configRequest.GUID == null) &&
                        (this.RespondWithInvalidNULLRCB == configRequest.RespondWithInvalidNULLRCB))
                    {
                        return true;
                    }
                }
                else if ((configRequest.GUID != null) &&
                    (this.GUID.ToString() == configRequest.GUID.ToString()))
                {
                    return true;
                }
            }

            return false;
        }

        public override string ToString()
        {
            // Example: world 3 with a null GUID and the flag set gives "W:3 <device text> NULL
            // RCB". With the flag clear it ends in " RCB", and with a GUID it ends in " GUID: "
            // plus the GUID text.
            StringBuilder result = new StringBuilder("W:" + this.World.ToString() + " " + this.Device.ToString());

            if (this.GUID == null)
            {
                if (this.RespondWithInvalidNULLRCB)
                {
                    result.Append(" NULL RCB");
                }

                else
                    result.Append(" RCB");
                
            }
            else
            {
                result.Append(" GUID: " + GUID.ToString());
            }

            return result.ToString();
        }
    }
}
