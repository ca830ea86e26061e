/*
 * Holds whether one VoIP1 codec is enabled, together with its minimum and maximum jitter buffer
 * values.
 */
using Teltetia.Devices;

namespace Teltetia.Core
{
    /// <summary>
    /// VoIP1 Codec information.
    /// </summary>
    public class VoIP1CodecInfo : BaseEntity
    {
        bool enable;
        VoIP1Codec codec;
        uint minJitterBuffer;
        uint maxJitterBuffer;

        /// <summary>
        /// Constructor
        /// </summary>
        public VoIP1CodecInfo()
        {
        }

        #region Properties

        public bool Enable
        {
            get { return this.enable; }
            set { this.enable = value; }
        }

        public VoIP1Codec Codec
        {
            get { return this.codec; }
            // Setting the codec also renames the entity to the codec's enum description, so Name
            // follows Codec. A later direct change to Name stays in place until Codec is set
            // again.
            set { this.codec = value; Name = EnumHelper.GetDescription(value); }
        }

        public uint MinJitterBuffer
        {
            get { return this.minJitterBuffer; }
            set { this.minJitterBuffer = value; }
        }

        public uint MaxJitterBuffer
        {
            get { return this.maxJitterBuffer; }
            set { this.maxJitterBuffer = value; }
        }

        #endregion // Properties
    }
}
