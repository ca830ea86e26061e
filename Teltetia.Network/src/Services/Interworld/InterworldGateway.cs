/*
 * Holds the state of one gateway device into a remote world: its MS1 identity, its control IP,
 * whether it has been tried, and whether and why it is unusable. The three Mark methods set
 * IsUsable and ReasonGatewayIsUnusable together. Outside the constructor, IsUsable changes only
 * through those methods or ResetStateOfGateway.
 */
using Teltetia.Devices;
using Teltetia.Network.Services;

namespace Teltetia.Network.Services.Interworld
{    
    class InterworldGateway
    {
        private byte _world;

        private DeviceTypeId _ms1;

        private System.Net.IPAddress _controlIP;

        /// <summary>
        /// A new gateway starts usable and untried. The reason keeps its enum default until a Mark
        /// method or ResetStateOfGateway runs.
        /// </summary>
        private bool _isUsable = true;

        private bool _hasBeenTried;

        private InterworldGatewayUnusableReasons _reasonGatewayIsUnusable;

        public InterworldGateway(byte world, DeviceTypeId ms1, System.Net.IPAddress controlIP)
        {
            this.World = world;
            this.MS1 = ms1;
            this.ControlIP = controlIP;
        }

        public byte World
        {
            get
            {
                return this._world;
            }
            set
            {
                this._world = value;
            }
        }

        public DeviceTypeId MS1
        {
            get
            {
                return this._ms1;
            }
            set
            {
                this._ms1 = value;
            }
        }

        public System.Net.IPAddress ControlIP
        {
            set
            {
                this._controlIP = value;
            }
            get
            {
                return this._controlIP;
            }
        }

        public bool HasBeenTried
        {
            set
            {
                this._hasBeenTried = value;
            }
            get
            {
                return this._hasBeenTried;
            }
        }

        public bool IsUsable
        {
            get
            {
                return this._isUsable;
            }
            private set
            {
                this._isUsable = value;
            }
        }

        /// <summary>
        /// This setter is public, so setting it directly leaves IsUsable unchanged. The Mark
        /// methods keep the two in step.
        /// </summary>
        public InterworldGatewayUnusableReasons ReasonGatewayIsUnusable
        {
            get
            {
                return this._reasonGatewayIsUnusable;
            }
            set
            {
                this._reasonGatewayIsUnusable = value;
            }
        }
        
        //Sets _isUsable to True and clears the usable reason
        public void MarkAsUsable()
        {
            this.ReasonGatewayIsUnusable = InterworldGatewayUnusableReasons.None;
            this.IsUsable = true;
        }

        //Sets _isUsable to false and _reasonGatewayIsUnusable to Temporarily
        public void MarkAsTemporarilyUnusable()
        {
            this.ReasonGatewayIsUnusable = InterworldGatewayUnusableReasons.Temporarily;
            this.IsUsable = false;
        }

        //Sets _isUsable to false and _reasonGatewayIsUnusable to DeviceMismatch
        public void MarkAsUnusableBecauseOfDeviceMismatch()
        {
            this.ReasonGatewayIsUnusable = InterworldGatewayUnusableReasons.DeviceMismatch;
            this.IsUsable = false;
        }

        /// <summary>
        /// Has the same effect as MarkAsUsable and also clears HasBeenTried.
        /// InterworldConnection.ResetStateOfInterworldConnection calls it for each gateway.
        /// </summary>
        public void ResetStateOfGateway()
        {
            this.HasBeenTried = false;
            this.IsUsable = true;
            this._reasonGatewayIsUnusable = InterworldGatewayUnusableReasons.None;
        }
        

        /// <summary>
        /// Example output: "&lt;MS1&gt;  - Control IP: &lt;IP&gt; - Has Been Tried: False - Is
        /// Usable: True because: None". The reason is printed even for a usable gateway, and MS1 is
        /// followed by two spaces.
        /// </summary>
        public override string ToString()
        {
            string output;
            
            output = this.MS1.ToString() + " ";


            if (this.ControlIP == null)
            {
                output = output + " - No Control IP Set!";
            }
            else
            {
                output = output + " - Control IP: " + this.ControlIP.ToString();
            }


            output = output + " - Has Been Tried: " + this.HasBeenTried.ToString();
            
            output = output + " - Is Usable: " + this.IsUsable.ToString();
            
            output = output + " because: " + this._reasonGatewayIsUnusable.ToString();

            return output;
        }
    }
}
