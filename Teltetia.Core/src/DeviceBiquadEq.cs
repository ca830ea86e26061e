namespace Teltetia.Core
{
    using System;
    using Teltetia.Devices;

    /// <summary>
    /// Defines a DeviceBiquadEq.
    /// </summary>
    [Serializable]
    public class DeviceBiquadEq : UniverseEntity
    {
        /// <summary>
        /// The order.
        /// </summary>
        private BiquadEqOrders order;

        /// <summary>
        /// The type.
        /// </summary>
        private BiquadEqTypes type;

        /// <summary>
        /// The frequency.
        /// </summary>
        private double frequency;

        /// <summary>
        /// The gain.
        /// </summary>
        private double gain;

        /// <summary>
        /// The Q.
        /// </summary>
        private double q;

        /// <summary>
        /// A flag indicating whether the biquad is active.
        /// </summary>
        private bool isActive;

        /// <summary>
        /// The filter number.
        /// </summary>
        private byte filterNumber;

        /// <summary>
        /// Gets or sets the Order.
        /// </summary>
        public BiquadEqOrders Order
        {
            get
            {
                return this.order;
            }

            set
            {
                this.order = value;
            }
        }

        /// <summary>
        /// Gets or sets the Type.
        /// </summary>
        public BiquadEqTypes Type
        {
            get
            {
                return this.type;
            }

            set
            {
                this.type = value;
            }
        }

        /// <summary>
        /// Gets or sets the Frequency.
        /// </summary>
        public double Frequency
        {
            get
            {
                return this.frequency;
            }

            set
            {
                this.frequency = value;
            }
        }

        /// <summary>
        /// Gets or sets the Gain.
        /// </summary>
        public double Gain
        {
            get
            {
                return this.gain;
            }

            set
            {
                this.gain = value;
            }
        }

        /// <summary>
        /// Gets or sets the Q.
        /// </summary>
        public double Q
        {
            get
            {
                return this.q;
            }

            set
            {
                this.q = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether IsActive.
        /// </summary>
        public bool IsActive
        {
            get
            {
                return this.isActive;
            }

            set
            {
                this.isActive = value;
            }
        }

        /// <summary>
        /// Gets or sets the FilterNumber.
        /// </summary>
        public byte FilterNumber
        {
            get
            {
                return this.filterNumber;
            }

            set
            {
                this.filterNumber = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the DeviceBiquadEq class.
        /// </summary>
        public DeviceBiquadEq()
        {
        }
    }
}
