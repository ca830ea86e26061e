using System;
using Teltetia.Devices;
using Teltetia.Resource;

namespace Teltetia.Core
{
    /// <summary>
    /// Telephony device holding a list of cards.
    /// </summary>
    [Serializable]
    public class VoIP1 : TelcoDevice
    {
        private BaseList<VoIP1Card> cards;

        /// <summary>
        /// Constructor
        /// </summary>
        public VoIP1()
        {
            // Starts with an empty card list, so Cards is non-null until set otherwise.
            this.cards = new BaseList<VoIP1Card>();
        }

        #region Properties

        /// <summary>
        /// Get the device type.
        /// </summary>
        public override DeviceType DeviceType
        {
            get { return DeviceType.VoIP1; }
        }

        public BaseList<VoIP1Card> Cards
        {
            get { return this.cards; }
            set { this.cards = value; }
        }
        #endregion // Properties

        /// <summary>
        /// Gets the device type as a string.
        /// </summary>
        public override string GetDeviceTypeString()
        {
            return Resources.IdVoIP1;
        }
    }
}
