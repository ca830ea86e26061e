/*
 * Serializes and parses a speaker EQ block of exactly eight biquad filter slots after the base
 * header, using the same 47-byte record layout as the room EQ block. ConvertBlockToBytes writes
 * each slot's settings as doubles, five float coefficients from the filter and the active flag. It
 * fills missing slots with inactive defaults and caches the coefficient arrays. LoadBytesToBlock
 * clears that cache, reads eight records into a new EqList and keeps the coefficients as stored.
 * ContainsTheSameLiveContents walks this block's EqList and needs both coefficient caches filled.
 */
using System;
using System.Collections.Generic;
using Teltetia.BinaryUtils;
using Teltetia.Devices;
using Teltetia.Devices.DspStructures;

namespace Teltetia.Network.Config
{
    public class ConfigBlockFloatingPointDSPSpeakerEQ : ConfigBlockDSPSpeakerEQBase
    {
        #region Constants

        /// <summary>
        /// Eight records of 47 bytes (1 + 1 + 3 × 8 + 5 × 4 + 1), so 8 × 47 = 376.
        /// </summary>
        private const ushort StaticSize = 376;

        #endregion

        /// <summary>
        /// Cached coefficient arrays, one per slot; both ConvertBlockToBytes and LoadBytesToBlock
        /// clear and refill them.
        /// </summary>
        private List<float[]> _deviceCoefficients = new List<float[]>();

        #region Constructors

        /// <summary>
        /// Parses a ConfigBlock Object from a byte array
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="offsetToBlock"></param>
        public ConfigBlockFloatingPointDSPSpeakerEQ(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock) { }

        /// <summary>
        /// Creates a DSP Speaker EQ Block
        /// </summary>
        /// <param name="eqList">The desired eq on the EQ dialog.</param>
        /// <param name="deviceType"></param>
        /// <param name="id"></param>
        /// <param name="channel"></param>
        /// <param name="generatedByReleaseBuild"></param>
        public ConfigBlockFloatingPointDSPSpeakerEQ(
            List<BiquadEq> eqList,
            DeviceType deviceType, byte id, byte channel,
            bool generatedByReleaseBuild)
            : base(
                ConfigBlockTypes.BLOCK_DSP_FLOAT_SPEAKEREQ, CreateSpecificIdForDeviceChannel(deviceType, id, channel),
                generatedByReleaseBuild)
        {
            // EqList is set before ComputeCRC so that step sees the final list.
            EqList = CreateCopyOfEqList(eqList);
            ComputeCRC();
        }

        /// <summary>
        /// Passes a null list; ConvertBlockToBytes writes any slot missing from EqList as an
        /// inactive default filter. Convert.ToByte throws OverflowException for a channel outside 0
        /// to 255.
        /// </summary>
        public ConfigBlockFloatingPointDSPSpeakerEQ(
            DeviceTypeId device, int channel, bool generatedByReleaseBuild) :
            this(null, device.DeviceType, device.DeviceId, Convert.ToByte(channel), generatedByReleaseBuild) { }

        #endregion

        #region Methods

        /// <summary>
        /// Returns byteArray representation of the block header
        /// </summary>
        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            // Insert the block header into the buffer
            int sizeOfData = 0;
            // The payload starts directly after the base header.
            sizeOfData += base.ConvertBlockToBytes(bytes, offsetToBlock);

            _deviceCoefficients.Clear();
            // Insert 8 EQ blocks:
            for (int i = 0; i < 8; i++)
            {
                BiquadEq eq;
                // Entries past the eighth are not written, and a null or short EqList gets new
                // BiquadEq placeholders with IsActive false, so all eight records keep their size.
                if (EqList != null && i < EqList.Count)
                {
                    eq = EqList[i];
                }
                else
                {
                    eq = new BiquadEq();
                    eq.IsActive = false;
                }

                // Type and order go out as one byte each.
                sizeOfData += Teltetia.BinaryUtils.BigEndian.InsertBytes((byte)(int)eq.Type, bytes, offsetToBlock + sizeOfData);
                sizeOfData += Teltetia.BinaryUtils.BigEndian.InsertBytes((byte)(int)eq.Order, bytes, offsetToBlock + sizeOfData);
                sizeOfData += Teltetia.BinaryUtils.BigEndian.InsertBytes(Convert.ToDouble(eq.Frequency), bytes, offsetToBlock + sizeOfData);
                sizeOfData += Teltetia.BinaryUtils.BigEndian.InsertBytes(Convert.ToDouble(eq.Gain), bytes, offsetToBlock + sizeOfData);
                sizeOfData += Teltetia.BinaryUtils.BigEndian.InsertBytes(Convert.ToDouble(eq.Q), bytes, offsetToBlock + sizeOfData);
                // Indices 0 to 4 are read next, so the array must have at least five entries or
                // indexing throws.
                float[] coefficientArray = eq.GetFloatingPointDSPCoeffs(true);
                sizeOfData += Teltetia.BinaryUtils.BigEndian.InsertBytes(coefficientArray[0], bytes, offsetToBlock + sizeOfData);
                sizeOfData += Teltetia.BinaryUtils.BigEndian.InsertBytes(coefficientArray[1], bytes, offsetToBlock + sizeOfData);
                sizeOfData += Teltetia.BinaryUtils.BigEndian.InsertBytes(coefficientArray[2], bytes, offsetToBlock + sizeOfData);
                sizeOfData += Teltetia.BinaryUtils.BigEndian.InsertBytes(coefficientArray[3], bytes, offsetToBlock + sizeOfData);
                sizeOfData += Teltetia.BinaryUtils.BigEndian.InsertBytes(coefficientArray[4], bytes, offsetToBlock + sizeOfData);

                // Serializing again replaces the eight arrays, since the list is cleared before
                // the loop.
                _deviceCoefficients.Add(coefficientArray);

                sizeOfData += Teltetia.BinaryUtils.BigEndian.InsertBytes(eq.IsActive, bytes, offsetToBlock + sizeOfData);
            }

            // Returns the base bytes plus 8 × 47 = 376.
            return sizeOfData;
        }

        /// <summary>
        /// Sets/Loads fields in the ConfigBlock from a byte array
        /// </summary>
        /// <param name="bytes"></param>
        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int sizeOfData = 0;
            // Reads in the same field order ConvertBlockToBytes writes.
            sizeOfData += base.LoadBytesToBlock(bytes, offsetToBlock);

            List<BiquadEq> eqList = new List<BiquadEq>();
            // Clearing here leaves exactly eight arrays after a load, lined up with the eight new
            // EqList entries.
            _deviceCoefficients.Clear();

            for (int i = 0; i < 8; i++)
            {
                BiquadEq eq = new BiquadEq();
                eq.Type = (BiquadEqTypes)BigEndian.ExtractByte(bytes, offsetToBlock + sizeOfData);
                sizeOfData += 1;
                eq.Order = (BiquadEqOrders)BigEndian.ExtractByte(bytes, offsetToBlock + sizeOfData);
                sizeOfData += 1;
                eq.Frequency = BigEndian.ExtractDouble(bytes, offsetToBlock + sizeOfData);
                sizeOfData += 8;
                eq.Gain = BigEndian.ExtractDouble(bytes, offsetToBlock + sizeOfData);
                sizeOfData += 8;
                eq.Q = BigEndian.ExtractDouble(bytes, offsetToBlock + sizeOfData);
                sizeOfData += 8;
                // Coefficients are kept as read rather than recomputed from the settings.
                float[] coefficientArray = new float[5];
                coefficientArray[0] = BigEndian.ExtractFloat(bytes, offsetToBlock + sizeOfData);
                sizeOfData += 4;
                coefficientArray[1] = BigEndian.ExtractFloat(bytes, offsetToBlock + sizeOfData);
                sizeOfData += 4;
                coefficientArray[2] = BigEndian.ExtractFloat(bytes, offsetToBlock + sizeOfData);
                sizeOfData += 4;
                coefficientArray[3] = BigEndian.ExtractFloat(bytes, offsetToBlock + sizeOfData);
                sizeOfData += 4;
                coefficientArray[4] = BigEndian.ExtractFloat(bytes, offsetToBlock + sizeOfData);
                sizeOfData += 4;

                _deviceCoefficients.Add(coefficientArray);

                eq.IsActive = BigEndian.ExtractBool(bytes, offsetToBlock + sizeOfData);
                sizeOfData += 1;

                eqList.Add(eq);
            }

            // The new eight-entry list replaces EqList as a whole.
            this.EqList = eqList;

            return sizeOfData;
        }

        /// <summary>
        /// Returns the length of the entire block with header and CRC
        /// </summary>
        public override int GetByteLength()
        {
            // Odd totals round up to even: a base length of 11 gives 387, returned as 388.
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
            // A null block or one of another type returns false.
            var other = liveControlBlock as ConfigBlockFloatingPointDSPSpeakerEQ;
            if (other != null)
            {
                // Only this block's EqList entries are checked: an empty list returns true, and
                // entries the other block holds past this count are not compared.
                for (int i = 0; i < EqList.Count; i++)
                {
                    // Guards the indexing below: a shorter list on the other side, or a cache with
                    // too few arrays, ends in false.
                    if (i >= other.EqList.Count || i >= this._deviceCoefficients.Count || i >= other._deviceCoefficients.Count)
                        return false;
                    BiquadEq ours = EqList[i];
                    BiquadEq themes = other.EqList[i];

                    // Each setting is compared with exact equality, and the first mismatch returns
                    // false.
                    if (ours.IsActive != themes.IsActive)
                        return false;
                    if (ours.Type != themes.Type)
                        return false;
                    if (ours.Order != themes.Order)
                        return false;
                    if (ours.Frequency != themes.Frequency)
                        return false;
                    if (ours.Gain != themes.Gain)
                        return false;
                    if (ours.Q != themes.Q)
                        return false;

                    // The coefficient lists are empty until the block has been serialized or
                    // parsed, so comparing before that returns false.
                    float[] oursCoeffs = this._deviceCoefficients[i];
                    float[] themesCoeffs = other._deviceCoefficients[i];

                    // Two null arrays count as equal, and exactly one null counts as different.
                    if (oursCoeffs == null || themesCoeffs == null)
                    {
                        if (oursCoeffs != themesCoeffs)
                            return false;
                    }
                    else
                    {
                        // Walks this array's length; arrays filled by LoadBytesToBlock hold five
                        // floats.
                        for (int j = 0; j < oursCoeffs.Length; j++)
                        {
                            if (oursCoeffs[j] != themesCoeffs[j])
                                return false;
                        }
                    }
                }
                return true;
            }
            return false;
        }

        #endregion
    }
}
