/*
 * Serializes and parses a second compressor/limiter block format, in which the user settings are
 * followed by detector and gain time coefficients and a list of knee segments, all big-endian.
 * ConvertBlockToBytes rebuilds this derived state from the current settings on each call: fixed
 * detector coefficients, gain coefficients from TC, and exactly two knees. LoadBytesToBlock
 * instead reads the derived state from the buffer, including a knee count that can be any byte
 * value. StaticSize and GetByteLength assume the two-knee layout. Live comparison checks settings,
 * coefficients and each knee, and prints a console line whenever it reports a difference.
 */
using System;
using System.Collections.Generic;
using Teltetia.BinaryUtils;

namespace Teltetia.Network.Config
{
    public class ConfigBlockFloatingPointDSPCompressorLimiterTesira : ConfigBlockDSPCompressorLimiterBase
    {
        #region Constants

        /// <summary>
        /// Payload for the two-knee layout: 2 flag bytes + 4 settings × 4 + 4 coefficients × 4 + 1
        /// count byte + 2 knees × 16 = 2 + 16 + 16 + 1 + 32 = 67. A loaded block whose knee count
        /// is not 2 takes 16 bytes more or fewer per knee.
        /// </summary>
        private const ushort StaticSize = 67;

        #endregion

        /// <summary>
        /// Private structure for the knee-points
        /// </summary>
        private class DSPknee
        {
            /// <summary>
            /// Each knee is serialized as these four floats in this order, 16 bytes in all.
            /// </summary>
            public float _a;
            public float _b;
            public float _c;
            public float _upperThreshold;
        }

        /// <summary>
        /// Derived state that in this class only ConvertBlockToBytes and LoadBytesToBlock set;
        /// until then it holds 0 and _knees is empty, which ContainsTheSameLiveContents and
        /// ToString then see.
        /// </summary>
        protected float _detAtk;
        protected float _detRls;
        protected float _gainAtk;
        protected float _gainRls;
        /// <summary>
        /// Knee count as written to and read from the buffer; it is one byte, so it can describe at
        /// most 255 knees.
        /// </summary>
        protected byte _numKnees;

        /// <summary>
        /// Both ConvertBlockToBytes and LoadBytesToBlock clear this list before refilling it, so
        /// repeated calls replace the knees rather than append to them.
        /// </summary>
        private List<DSPknee> _knees = new List<DSPknee>();

        #region Constructors

        /// <summary>
        /// Parses a ConfigBlock Object from a byte array
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="offsetToBlock"></param>
        public ConfigBlockFloatingPointDSPCompressorLimiterTesira(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock) { }

        /// <summary>
        /// The user settings are assigned before ComputeCRC so that step sees them; the derived
        /// state is not computed here.
        /// </summary>
        public ConfigBlockFloatingPointDSPCompressorLimiterTesira(
            bool softKnee, bool enabled,
            float ratio, float threshold, float attack, float release,
            Teltetia.Devices.DeviceType deviceType, byte id, byte channel,
            bool generatedByReleaseBuild)
            : base(
                ConfigBlockTypes.BLOCK_DSP_FLOAT_COMPLIM_TESIRA, CreateSpecificIdForDeviceChannel(deviceType, id, channel),
                generatedByReleaseBuild)
        {
            SoftKnee = softKnee;
            Enabled = enabled;
            Ratio = ratio;
            Threshold = threshold;
            Attack = attack;
            Release = release;
            ComputeCRC();
        }

        /// <summary>
        /// Configure factory-default settings for a compressor block
        /// </summary>
        /// <param name="device"></param>
        /// <param name="channel"></param>
        /// <param name="generatedByReleaseBuild"></param>
        public ConfigBlockFloatingPointDSPCompressorLimiterTesira(
            Teltetia.Devices.DeviceTypeId device, int channel, bool generatedByReleaseBuild)
            : this(false, false, 2.0f, 0, 10, 1000, device.DeviceType, device.DeviceId, Convert.ToByte(channel), generatedByReleaseBuild) { }



        #endregion

        #region Methods

        /// <summary>
        /// Returns byteArray representation of the block header
        /// </summary>
        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            // Insert the block header into the buffer
            int sizeOfData = 0;
            // The payload starts right after the base header, and here the user settings come
            // first, before the derived values.
            sizeOfData += base.ConvertBlockToBytes(bytes, offsetToBlock);

            sizeOfData += Teltetia.BinaryUtils.BigEndian.InsertBytes(SoftKnee, bytes, offsetToBlock + sizeOfData);
            sizeOfData += Teltetia.BinaryUtils.BigEndian.InsertBytes(Enabled, bytes, offsetToBlock + sizeOfData);
            sizeOfData += Teltetia.BinaryUtils.BigEndian.InsertBytes(Ratio, bytes, offsetToBlock + sizeOfData);
            sizeOfData += Teltetia.BinaryUtils.BigEndian.InsertBytes(Threshold, bytes, offsetToBlock + sizeOfData);
            sizeOfData += Teltetia.BinaryUtils.BigEndian.InsertBytes(Attack, bytes, offsetToBlock + sizeOfData);
            sizeOfData += Teltetia.BinaryUtils.BigEndian.InsertBytes(Release, bytes, offsetToBlock + sizeOfData);

            // Detector coefficients are fixed and do not depend on any setting; only the gain
            // coefficients follow Attack and Release.
            _detAtk = 0.007620599f;
            _detRls = 0.007620599f;
            // TC of the default Attack 10 is about 0.0370, and of the default Release 1000 about
            // 0.00038.
            _gainAtk = TC(Attack);
            _gainRls = TC(Release);

            // Always two knees; the write loop indexes _knees up to _numKnees, so the count and
            // the number of knees added below must change together.
            _numKnees = 2;

            _knees.Clear();

            // First knee: all three terms are 0, and it ends at Threshold − 21, so Threshold 0
            // puts its upper bound at −21.
            DSPknee knee = new DSPknee();
            knee._a = 0f;
            knee._b = 0f;
            knee._c = 0f;
            knee._upperThreshold = Threshold - 21f;
            _knees.Add(knee);

            // Second knee: with Enabled false its b and c are 0, so both knees hold only zeros
            // apart from the first knee's bound.
            DSPknee knee2 = new DSPknee();
            knee2._a = 0f;
            // b = 1/Ratio − 1: Ratio 2 gives −0.5 and Ratio 1 gives 0, while Ratio 0 gives
            // +Infinity in float arithmetic.
            knee2._b = Enabled ? (1.0f / Ratio) - 1.0f : 0.0f;
            // c = U − U/Ratio, with U the first knee's bound: Threshold 0 and Ratio 2 give −21 −
            // (−10.5) = −10.5.
            knee2._c = Enabled ? knee._upperThreshold - knee._upperThreshold / Ratio : 0.0f;
            knee2._upperThreshold = 0f;
            _knees.Add(knee2);

            // The derived state follows the settings in the order LoadBytesToBlock reads it.
            sizeOfData += Teltetia.BinaryUtils.BigEndian.InsertBytes(_detAtk, bytes, offsetToBlock + sizeOfData);
            sizeOfData += Teltetia.BinaryUtils.BigEndian.InsertBytes(_detRls, bytes, offsetToBlock + sizeOfData);
            sizeOfData += Teltetia.BinaryUtils.BigEndian.InsertBytes(_gainAtk, bytes, offsetToBlock + sizeOfData);
            sizeOfData += Teltetia.BinaryUtils.BigEndian.InsertBytes(_gainRls, bytes, offsetToBlock + sizeOfData);
            // The count goes out as a single byte just before the knees, telling a reader how many
            // 16-byte knee records follow.
            sizeOfData += Teltetia.BinaryUtils.BigEndian.InsertBytes(_numKnees, bytes, offsetToBlock + sizeOfData);

            for (int i = 0; i < _numKnees; i++)
            {
                sizeOfData += Teltetia.BinaryUtils.BigEndian.InsertBytes(_knees[i]._a, bytes, offsetToBlock + sizeOfData);
                sizeOfData += Teltetia.BinaryUtils.BigEndian.InsertBytes(_knees[i]._b, bytes, offsetToBlock + sizeOfData);
                sizeOfData += Teltetia.BinaryUtils.BigEndian.InsertBytes(_knees[i]._c, bytes, offsetToBlock + sizeOfData);
                sizeOfData += Teltetia.BinaryUtils.BigEndian.InsertBytes(_knees[i]._upperThreshold, bytes, offsetToBlock + sizeOfData);
            }

            // Returns the base bytes plus 67 for this fixed two-knee layout.
            return sizeOfData;
        }

        /// <summary>
        /// Turns a time setting into 1 − p^(1 / (1 + 6 · tr)), where p is the literal base shown.
        /// tr 0 gives about 0.9, tr 10 gives about 0.0370, and a growing tr moves the result toward
        /// 0. The factor 6 here differs from the 48 in the other compressor block's formula.
        /// </summary>
        private float TC(float tr)
        { 
           return 1f - (float)Math.Pow(0.10000002384185791, 1f / (1f + 6000f * (tr / 1000f)));
        }

        /// <summary>
        /// Sets/Loads fields in the ConfigBlock from a byte array
        /// </summary>
        /// <param name="bytes"></param>
        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int sizeOfData = 0;
            // Mirrors ConvertBlockToBytes field for field, and the derived values are read as
            // stored rather than recomputed from the settings.
            sizeOfData += base.LoadBytesToBlock(bytes, offsetToBlock);

            SoftKnee = Teltetia.BinaryUtils.BigEndian.ExtractBool(bytes, offsetToBlock + sizeOfData);
            sizeOfData += 1;

            Enabled = Teltetia.BinaryUtils.BigEndian.ExtractBool(bytes, offsetToBlock + sizeOfData);
            sizeOfData += 1;

            Ratio = Teltetia.BinaryUtils.BigEndian.ExtractFloat(bytes, offsetToBlock + sizeOfData);
            sizeOfData += 4;

            Threshold = Teltetia.BinaryUtils.BigEndian.ExtractFloat(bytes, offsetToBlock + sizeOfData);
            sizeOfData += 4;

            Attack = Teltetia.BinaryUtils.BigEndian.ExtractFloat(bytes, offsetToBlock + sizeOfData);
            sizeOfData += 4;

            Release = Teltetia.BinaryUtils.BigEndian.ExtractFloat(bytes, offsetToBlock + sizeOfData);
            sizeOfData += 4;

            _detAtk = Teltetia.BinaryUtils.BigEndian.ExtractFloat(bytes, offsetToBlock + sizeOfData);
            sizeOfData += 4;

            _detRls = Teltetia.BinaryUtils.BigEndian.ExtractFloat(bytes, offsetToBlock + sizeOfData);
            sizeOfData += 4;

            _gainAtk = Teltetia.BinaryUtils.BigEndian.ExtractFloat(bytes, offsetToBlock + sizeOfData);
            sizeOfData += 4;

            _gainRls = Teltetia.BinaryUtils.BigEndian.ExtractFloat(bytes, offsetToBlock + sizeOfData);
            sizeOfData += 4;

            // The count comes from the buffer, so a block loaded this way can hold anywhere from 0
            // to 255 knees, and the loop consumes 16 bytes per knee.
            _numKnees = Teltetia.BinaryUtils.BigEndian.ExtractByte(bytes, offsetToBlock + sizeOfData);
            sizeOfData += 1;

            // Process knee structure
            _knees.Clear();

            for (int i = 0; i < _numKnees; i++)
            {
                DSPknee knee = new DSPknee();
                knee._a = Teltetia.BinaryUtils.BigEndian.ExtractFloat(bytes, offsetToBlock + sizeOfData);
                sizeOfData += 4;
                knee._b = Teltetia.BinaryUtils.BigEndian.ExtractFloat(bytes, offsetToBlock + sizeOfData);
                sizeOfData += 4;
                knee._c = Teltetia.BinaryUtils.BigEndian.ExtractFloat(bytes, offsetToBlock + sizeOfData);
                sizeOfData += 4;
                knee._upperThreshold = Teltetia.BinaryUtils.BigEndian.ExtractFloat(bytes, offsetToBlock + sizeOfData);
                sizeOfData += 4;
                _knees.Add(knee);
            }

            // Returns the base bytes + 35 + 16 × the knee count, which equals the payload
            // GetByteLength assumes only when there are two knees.
            return sizeOfData;
        }

        /// <summary>
        /// Returns the length of the entire block with header and CRC
        /// </summary>
        public override int GetByteLength()
        {
            // Rounds an odd total up to even; the 67 assumes two knees whatever _numKnees holds.
            var length = StaticSize + base.GetByteLength();
            return length + (length % 2);
        }

        /// <summary>
        /// Checks whether the fields in the block are equal to another block
        /// </summary>
        /// <param name="liveControlBlock">The block to check equality against</param>
        /// <returns>True if the blocks contain equal field values</returns>
        public override bool ContainsTheSameLiveContents(ConfigBlockLiveControl liveControlBlock)
        { 
            // A null block or one of another type falls through to the final false.
            var other = liveControlBlock as ConfigBlockFloatingPointDSPCompressorLimiterTesira;
            // Besides the scalar fields, both knee lists must hold exactly this block's _numKnees
            // entries, which keeps the indexing in the loop below in range.
            if (other != null &&
                   this.Attack == other.Attack &&
                   this.Threshold == other.Threshold &&
                   this.Ratio == other.Ratio &&
                   this.Release == other.Release &&
                   this.Enabled == other.Enabled &&
                   this.SoftKnee == other.SoftKnee &&
                   this._detAtk == other._detAtk &&
                   this._detRls == other._detRls &&
                   this._gainAtk == other._gainAtk &&
                   this._gainRls == other._gainRls &&
                   this._numKnees == other._numKnees &&
                   this._knees.Count == this._numKnees &&
                   other._knees.Count == this._numKnees)
                {

                    // Check knee structures one at a time
                    bool isSame = true;
                    // Knee floats are compared with exact ==, and the loop stops at the first knee
                    // that differs.
                    for (int i = 0; i < this._numKnees && isSame; i++)
                    {
                        if (this._knees[i]._a != other._knees[i]._a ||
                            this._knees[i]._b != other._knees[i]._b ||
                            this._knees[i]._c != other._knees[i]._c ||
                            this._knees[i]._upperThreshold != other._knees[i]._upperThreshold)
                        {
                            // Printed at most once per call, since setting isSame to false ends
                            // the loop.
                            Console.WriteLine("LiveControlBlock FloatingPointDSPCompressorLimiterTesira Diff");
                            isSame = false;
                        }  
                    }
                    return isSame;
                  }
            // Reached when any scalar field, the knee count or a list length differs, or when the
            // other block is null or of another type; the message is the same text as for a knee
            // difference.
            Console.WriteLine("LiveControlBlock FloatingPointDSPCompressorLimiterTesira Diff");
            return false;
        }

        /// <summary>
        /// Returns a string representation of an object derived from its fields
        /// </summary>
        public override string ToString()
        {
            // The attack and release labels show the detector values, and the gain values follow
            // under their own labels.
            var sb = new System.Text.StringBuilder(base.ToString());
            sb.Append("\t DSP Attack: " + _detAtk + "\r\n");
            sb.Append("\t DSP Release: " + _detRls + "\r\n");
            sb.Append("\t DSP Gain Attack: " + _gainAtk + "\r\n");
            sb.Append("\t DSP Gain Release: " + _gainRls + "\r\n");
            sb.Append("\t DSP Knees No: " + _numKnees + "\r\n");

            // Loops over _knees.Count rather than _numKnees, so indexing stays inside the list.
            for (int i = 0; i < _knees.Count; i++)
            {
                sb.Append("\t DSP Knee " + i + " A: " + _knees[i]._a + "\r\n");
                sb.Append("\t DSP Knee " + i + " B: " + _knees[i]._b + "\r\n");
                sb.Append("\t DSP Knee " + i + " C: " + _knees[i]._c + "\r\n");
                sb.Append("\t DSP Knee " + i + " Upper Threshold: " + _knees[i]._upperThreshold + "\r\n");
            }

            return sb.ToString();
        }

        #endregion
    }
}
