using System;
using System.Collections.Generic;
using Teltetia.BinaryUtils;
using Teltetia.Devices;
using Teltetia.Devices.DspStructures;

namespace Teltetia.Network.Config
{
    /// <summary>
    /// A configuration block class that contains the 217/229 device dsp speaker eq definition 
    /// and live control parameters for the block.
    /// </summary>	
	public class ConfigBlockFixedPointDSPSpeakerEQ : ConfigBlockDSPSpeakerEQBase
	{
        #region CONSTANTS

        /// <summary>
        /// Static size of the structure as defined in dsp networking library.
        /// </summary>
        private const ushort StaticSize = 376;

        #endregion

        #region DATA MEMBERS

        /// <summary>
        /// Fixed-point biquad coefficients per band as last sent or loaded; filled only by
        /// ConvertBlockToBytes and LoadBytesToBlock.
        /// </summary>
        private List<Int32[]> _deviceCoefficients = new List<Int32[]>();

        #endregion

        #region CONSTRUCTION AND INITIALIZATION

        /// <summary>
        /// Construct by parsing from a byte array.
        /// </summary>
        /// <param name="bytes">Array to parse for structure contents.</param>
        /// <param name="offsetToBlock">Offset into array where the structure contents start.</param>
        public ConfigBlockFixedPointDSPSpeakerEQ(byte[] bytes, Int32 offsetToBlock)
            : base(bytes, offsetToBlock)
        {
        }

        /// <summary>
        /// The list is copied so later changes by the caller do not alter this block; null gives
        /// eight inactive default bands when written.
        /// </summary>
        public ConfigBlockFixedPointDSPSpeakerEQ(List<BiquadEq> eqList, DeviceType deviceType, byte id, byte channel, bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_DSP_SPEAKEREQ,
            ConfigBlockBase.CreateSpecificIdForDeviceChannel(deviceType, id, channel),
            generatedByReleaseBuild)
        {
            // Must come before ComputeCRC so the CRC covers the bands.
            this.EqList = this.CreateCopyOfEqList(eqList);

            // CRC is computed last so it covers the copied band list.
            this.ComputeCRC();
        }

        /// <summary>
        /// Construct default configuration for a specific id.
        /// </summary>
        /// <param name="device">The device the block represents.</param>
        /// <param name="channel">The channel the block represents.</param>
        public ConfigBlockFixedPointDSPSpeakerEQ(DeviceTypeId device, int channel, bool generatedByReleaseBuild)
            : this(null, device.DeviceType, device.DeviceId, Convert.ToByte(channel), generatedByReleaseBuild)
        {
        }

        #endregion

        #region ABSTRACT CLASS OVERRIDE METHODS

        /// <summary>
        /// Inlined data of the block to the given byte array.
        /// </summary>
        /// <param name="bytes">Byte array that block is inlined to.</param>
        /// <param name="offsetToBlock">Offset into the array where block inlining starts.</param>
        /// <returns>Number of bytes worth of data inlined.</returns>
        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int bytesConverted = 0;

            bytesConverted += base.ConvertBlockToBytes(bytes, offsetToBlock);

            // Rebuilt on every conversion so it lines up index for index with the bands just
            // written.
            this._deviceCoefficients.Clear();

            // Always writes exactly eight bands; extra entries are dropped and missing ones
            // padded. At 46 bytes each that is 368 bytes.
            for (int i = 0; i < 8; i++)
            {
                BiquadEq eq;

                if ((null != this.EqList) && (i < this.EqList.Count))
                {
                    eq = this.EqList[i];
                }
                else
                {
                    eq = new BiquadEq();
                    eq.IsActive = false;
                }

                bytesConverted += BigEndian.InsertBytes((Byte)eq.Type, bytes, (offsetToBlock + bytesConverted));
                bytesConverted += BigEndian.InsertBytes((Byte)eq.Order, bytes, (offsetToBlock + bytesConverted));
                bytesConverted += BigEndian.InsertBytes(Convert.ToDouble(eq.Frequency), bytes, (offsetToBlock + bytesConverted));
                // Gain and Q are scaled by Frac8_24Factor but stored as doubles; LoadBytesToBlock
                // divides by the same factor.
                bytesConverted += BigEndian.InsertBytes(Convert.ToDouble(eq.Gain * Dsp.Frac8_24Factor), bytes, (offsetToBlock + bytesConverted));
                bytesConverted += BigEndian.InsertBytes(Convert.ToDouble(eq.Q * Dsp.Frac8_24Factor), bytes, (offsetToBlock + bytesConverted));
        
                var coefficients = eq.GetDspConductorCoeffs(true);

                bytesConverted += BigEndian.InsertBytes(coefficients[(int)EqCoefficients.BiquadNumerator0], bytes, (offsetToBlock + bytesConverted));
                bytesConverted += BigEndian.InsertBytes(coefficients[(int)EqCoefficients.BiquadNumerator1], bytes, (offsetToBlock + bytesConverted));
                bytesConverted += BigEndian.InsertBytes(coefficients[(int)EqCoefficients.BiquadNumerator2], bytes, (offsetToBlock + bytesConverted));
                bytesConverted += BigEndian.InsertBytes(coefficients[(int)EqCoefficients.BiquadDenominator0], bytes, (offsetToBlock + bytesConverted));
                bytesConverted += BigEndian.InsertBytes(coefficients[(int)EqCoefficients.BiquadDenominator1], bytes, (offsetToBlock + bytesConverted));

                // Recorded so ContainsTheSameLiveContents can compare the values actually sent to
                // the device.
                this._deviceCoefficients.Add(coefficients);

                // The active flag is written last per band, matching the read order in
                // LoadBytesToBlock.
                bytesConverted += BigEndian.InsertBytes(eq.IsActive, bytes, (offsetToBlock + bytesConverted));
            }

            return bytesConverted;
        }

        /// <summary>
        /// Loads the block by parsing the given byte array for block data.
        /// </summary>
        /// <param name="bytes">The byte array where configuration is loaded from.</param>
        /// <param name="offsetToBlock">Specified offset into array where configuration starts.</param>
        /// <returns>Number of bytes extracted in loading the block from the byte array.</returns>
        internal override int LoadBytesToBlock(byte[] bytes, Int32 offsetToBlock)
        {
            int bytesExtracted = 0;

            bytesExtracted += base.LoadBytesToBlock(bytes, (offsetToBlock + bytesExtracted));

            List<BiquadEq> eqList = new List<BiquadEq>();

            this._deviceCoefficients.Clear();

            // Reads exactly eight bands, so the loaded EqList always has eight entries.
            for (int i = 0; i < 8; i++)
            {
                BiquadEq eq = new BiquadEq();

                eq.Type = (BiquadEqTypes)BigEndian.ExtractByte(bytes, (offsetToBlock + bytesExtracted));
                bytesExtracted += 1;

                eq.Order = (BiquadEqOrders)BigEndian.ExtractByte(bytes, (offsetToBlock + bytesExtracted));
                bytesExtracted += 1;

                eq.Frequency = BigEndian.ExtractDouble(bytes, (offsetToBlock + bytesExtracted));
                bytesExtracted += 8;

                eq.Gain = BigEndian.ExtractDouble(bytes, (offsetToBlock + bytesExtracted)) / Dsp.Frac8_24Factor;
                bytesExtracted += 8;

                eq.Q = BigEndian.ExtractDouble(bytes, (offsetToBlock + bytesExtracted)) / Dsp.Frac8_24Factor;
                bytesExtracted += 8;

                // Coefficients are kept as read, not recomputed, so the comparison sees what the
                // device holds.
                int[] deviceCoeffs = new int[5];
                deviceCoeffs[(int)EqCoefficients.BiquadNumerator0] = BigEndian.ExtractInt32(bytes, (offsetToBlock + bytesExtracted));
                bytesExtracted += 4;

                deviceCoeffs[(int)EqCoefficients.BiquadNumerator1] = BigEndian.ExtractInt32(bytes, (offsetToBlock + bytesExtracted));
                bytesExtracted += 4;

                deviceCoeffs[(int)EqCoefficients.BiquadNumerator2] = BigEndian.ExtractInt32(bytes, (offsetToBlock + bytesExtracted));
                bytesExtracted += 4;

                deviceCoeffs[(int)EqCoefficients.BiquadDenominator0] = BigEndian.ExtractInt32(bytes, (offsetToBlock + bytesExtracted));
                bytesExtracted += 4;

                deviceCoeffs[(int)EqCoefficients.BiquadDenominator1] = BigEndian.ExtractInt32(bytes, (offsetToBlock + bytesExtracted));
                bytesExtracted += 4;

                this._deviceCoefficients.Add(deviceCoeffs);

                eq.IsActive = BigEndian.ExtractBool(bytes, (offsetToBlock + bytesExtracted));
                bytesExtracted += 1;

                eqList.Add(eq);
            }

            this.EqList = eqList;

            return bytesExtracted;
        }

        /// <summary>
        /// Number of bytes inlined data would take up when appended to a byte array.
        /// </summary>
        /// <returns>Number of bytes.</returns>
        public override int GetByteLength()
        {
            // Adds length % 2 to round an odd total up to even; an odd sum gains 1, an even sum
            // gains nothing.
            var length = StaticSize + base.GetByteLength();
            var modulo = length % TWO_BYTE_COUNT;

            return (length + modulo);
        }

        #endregion

        #region LIVE CONTROL MANAGEMENT

        /// <summary>
        /// Checks if the block contains the same live parameters as the configuration block passed in.
        /// </summary>
        /// <param name="liveControlBlock">Configuration block to compare to.</param>
        /// <returns>true, if all live control parameters are the same.</returns>
        public override bool ContainsTheSameLiveContents(ConfigBlockLiveControl liveControlBlock)
        {
            ConfigBlockFixedPointDSPSpeakerEQ block = liveControlBlock as ConfigBlockFixedPointDSPSpeakerEQ;

            if (null != block)
            {
                // Compares the eight bands as written, so both blocks must have been converted or
                // loaded first to hold eight coefficient entries.
                for (int i = 0; i < 8; i++)
                {
                    BiquadEq eq1 = this.GetWrittenBand(i);
                    BiquadEq eq2 = block.GetWrittenBand(i);

                    if (eq1.IsActive != eq2.IsActive)
                    {
                        return false;
                    }

                    if (eq1.Type != eq2.Type)
                    {
                        return false;
                    }

                    if (eq1.Order != eq2.Order)
                    {
                        return false;
                    }

                    // Exact double comparison; values that went through scaling and read-back must
                    // match bit for bit.
                    if (eq1.Frequency != eq2.Frequency)
                    {
                        return false;
                    }

                    if (eq1.Gain != eq2.Gain)
                    {
                        return false;
                    }

                    if (eq1.Q != eq2.Q)
                    {
                        return false;
                    }

                    var coeffs1 = this._deviceCoefficients[i];
                    var coeffs2 = block._deviceCoefficients[i];

                    // A null entry matches only another null.
                    if ((null == coeffs1) || (null == coeffs2))
                    {
                        if (coeffs1 != coeffs2)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        for (int j = 0; j < coeffs1.Length; j++)
                        {
                            if (coeffs1[j] != coeffs2[j])
                            {
                                return false;
                            }
                        }
                    }
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the band at the given index as ConvertBlockToBytes writes it.
        /// </summary>
        private BiquadEq GetWrittenBand(int i)
        {
            if ((null != this.EqList) && (i < this.EqList.Count))
            {
                return this.EqList[i];
            }

            BiquadEq eq = new BiquadEq();
            eq.IsActive = false;
            return eq;
        }

        #endregion
	}
}
