namespace Teltetia.Core
{
    using System;

    /// <summary>
    /// Defines a pin.
    /// </summary>
    [Serializable]
    public class PinGroup : UniverseEntity
    {
        /// <summary>
        /// The description.
        /// </summary>
        private string description;

        /// <summary>
        /// The Pin code.
        /// </summary>
        private string pinCode;

        /// <summary>
        /// The group id.
        /// </summary>
        private ushort groupId;

        /// <summary>
        /// Initializes a new instance of the PinGroup class.
        /// </summary>
        public PinGroup()
        {
        }

        /// <summary>
        /// Gets or sets the Pin code.
        /// </summary>
        public string PinCode
        {
            get
            {
                return this.pinCode;
            }

            set
            {
                this.pinCode = value;
            }
        }

        /// <summary>
        /// Gets the Pin code as a number.
        /// </summary>
        public ushort PinCodeAsNumber
        {
            get
            {
                return ushort.Parse(this.PinCode);
            }
        }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        public string Description
        {
            get
            {
                return this.description;
            }

            set
            {
                this.description = value;
            }
        }

        /// <summary>
        /// Gets or sets the GroupId.
        /// </summary>
        public ushort GroupId
        {
            get
            {
                return this.groupId;
            }

            set
            {
                this.groupId = value;
            }
        }
    }
}
