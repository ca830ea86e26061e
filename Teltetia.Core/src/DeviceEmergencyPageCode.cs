using System;
namespace Teltetia.Core
{
    /// <summary>
    /// Defines the device emergency page code object.
    /// </summary>
    [Serializable]
    public class DeviceEmergencyPageCode : UniverseEntity
    {
        #region Fields

        /// <summary>
        /// The Emergency Page Code object.
        /// </summary>
        private EmergencyPageCode emergencyPageCode;

        /// <summary>
        /// The input key id.
        /// </summary>
        private byte inputKeyId;
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the EmergencyPageCode.
        /// </summary>
        public EmergencyPageCode EmergencyPageCode
        {
            get
            {
                return this.emergencyPageCode;
            }

            set
            {
                this.emergencyPageCode = value;
            }
        }

        /// <summary>
        /// Gets or sets the input key id.
        /// </summary>
        public byte InputKeyId
        {
            get
            {
                return this.inputKeyId;
            }

            set
            {
                this.inputKeyId = value;
            }
        }

        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the DeviceEmergencyPageCode class.
        /// </summary>
        /// <param name="inputKeyId">
        /// The Input key id.
        /// </param>
        public DeviceEmergencyPageCode(byte inputKeyId)
        {
            this.InputKeyId = inputKeyId;
        }

        /// <summary>
        /// Initializes a new instance of the DeviceEmergencyPageCode class.
        /// </summary>
        public DeviceEmergencyPageCode()
        {
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Overrides the ToString to return the name.
        /// </summary>
        /// <returns>
        /// The name.
        /// </returns>
        public override string ToString()
        {
            return this.Name;
        }

        #endregion
    }
}
