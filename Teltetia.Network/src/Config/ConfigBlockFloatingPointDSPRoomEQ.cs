/*
 * Serializes and parses a room EQ block of exactly five biquad filter slots after the base header.
 * For each slot, ConvertBlockToBytes writes the filter settings, five big-endian float
 * coefficients from the filter and its active flag, and keeps the coefficient array in
 * _deviceCoefficients. LoadBytesToBlock reads the same five records back into a new EqList and
 * keeps the coefficients as read, without recomputing them. EqList may be shorter than five or
 * null: missing slots become new inactive filters, both when writing and when comparing.
 */
using System;
using System.Collections.Generic;
using Teltetia.BinaryUtils;
using Teltetia.Devices;
using Teltetia.Devices.DspStructures;

namespace Teltetia.Network.Config
{
    public class ConfigBlockFloatingPointDSPRoomEQ : ConfigBlockDSPRoomEQBase
    {
        #region Constants

        /// <summary>
        /// Five slot records of 47 bytes each: type 1 + order 1 + frequency, gain and Q at 8 each +
        /// 5 coefficients × 4 + active flag 1 = 47, and 5 × 47 = 235.
        /// </summary>
        private const ushort StaticSize = 235;

        #endregion

        /// <summary>
        /// One five-float array per slot, filled by ConvertBlockToBytes or LoadBytesToBlock and
        /// read by slot index in ContainsTheSameLiveContents.
        /// </summary>
        private List<float[]> _deviceCoefficients = new List<float[]>();

        #region Constructors

        /// <summary>
        /// Parses a ConfigBlock Object from a byte array
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="offsetToBlock"></param>
        public ConfigBlockFloatingPointDSPRoomEQ(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock) { }

        /// <summary>
        /// Creates a DSP Room EQ Block
        /// </summary>
        /// <param name="eqList">The desired eq on the EQ dialog.</param>
        /// <param name="deviceType"></param>
        /// <param name="id"></param>
        /// <param name="channel"></param>
        /// <param name="generatedByReleaseBuild"></param>
        public ConfigBlockFloatingPointDSPRoomEQ(
            List<BiquadEq> eqList,
            DeviceType deviceType, byte id, byte channel,
            bool generatedByReleaseBuild)
            : base(
                ConfigBlockTypes.BLOCK_DSP_FLOAT_ROOMEQ, CreateSpecificIdForDeviceChannel(deviceType, id, channel),
                generatedByReleaseBuild)
        {
            // EqList is assigned before ComputeCRC so that step sees the final list.
            EqList = CreateCopyOfEqList(eqList);
            ComputeCRC();
        }

        /// <summary>
        /// Passes null as the list; ConvertBlockToBytes and GetSlot treat a null or short EqList as
        /// inactive default filters. Convert.ToByte throws OverflowException for a channel outside
        /// 0 to 255.
        /// </summary>
        public ConfigBlockFloatingPointDSPRoomEQ(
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
            // Slot records start right after the base header.
            sizeOfData += base.ConvertBlockToBytes(bytes, offsetToBlock);

            // Insert 5 EQ blocks:
            _deviceCoefficients.Clear();
            // Exactly five records are always written: EqList entries past index 4 are ignored,
            // and missing ones are filled in.
            for (int i = 0; i < 5; i++)
            {
                BiquadEq eq;
                if (EqList != null && i < EqList.Count)
                {
                    eq = EqList[i];
                }
                else
                {
                    // The placeholder keeps the record size fixed; its type, order and values are
                    // whatever a new BiquadEq holds, with IsActive forced to false.
                    eq = new BiquadEq();
                    eq.IsActive = false;
                }

                // Type and order go out as one byte each through an int cast.
                sizeOfData += Teltetia.BinaryUtils.BigEndian.InsertBytes((byte)(int)eq.Type, bytes, offsetToBlock + sizeOfData);
                sizeOfData += Teltetia.BinaryUtils.BigEndian.InsertBytes((byte)(int)eq.Order, bytes, offsetToBlock + sizeOfData);
                // LoadBytesToBlock reads frequency, gain and Q as 8-byte doubles, and StaticSize
                // counts 8 bytes for each of them.
                sizeOfData += Teltetia.BinaryUtils.BigEndian.InsertBytes(eq.Frequency, bytes, offsetToBlock + sizeOfData);
                sizeOfData += Teltetia.BinaryUtils.BigEndian.InsertBytes(eq.Gain, bytes, offsetToBlock + sizeOfData);
                sizeOfData += Teltetia.BinaryUtils.BigEndian.InsertBytes(eq.Q, bytes, offsetToBlock + sizeOfData);
                // The next lines read indices 0 to 4, so the returned array needs at least five
                // entries or indexing throws.
                float[] coefficientArray = eq.GetFloatingPointDSPCoeffs(true);
                sizeOfData += Teltetia.BinaryUtils.BigEndian.InsertBytes(coefficientArray[0], bytes, offsetToBlock + sizeOfData);
                sizeOfData += Teltetia.BinaryUtils.BigEndian.InsertBytes(coefficientArray[1], bytes, offsetToBlock + sizeOfData);
                sizeOfData += Teltetia.BinaryUtils.BigEndian.InsertBytes(coefficientArray[2], bytes, offsetToBlock + sizeOfData);
                sizeOfData += Teltetia.BinaryUtils.BigEndian.InsertBytes(coefficientArray[3], bytes, offsetToBlock + sizeOfData);
                sizeOfData += Teltetia.BinaryUtils.BigEndian.InsertBytes(coefficientArray[4], bytes, offsetToBlock + sizeOfData);

                // The list is cleared before the loop, so serializing again replaces the old
                // arrays with five new ones.
                _deviceCoefficients.Add(coefficientArray);

                // The active flag comes last in each record, after the coefficients.
                sizeOfData += Teltetia.BinaryUtils.BigEndian.InsertBytes(eq.IsActive, bytes, offsetToBlock + sizeOfData);
            }

            // Returns the base bytes plus 5 × 47 = 235.
            return sizeOfData;
        }

        /// <summary>
        /// Sets/Loads fields in the ConfigBlock from a byte array
        /// </summary>
        /// <param name="bytes"></param>
        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int sizeOfData = 0;
            // Records are read in the order ConvertBlockToBytes writes them, with the offset
            // advanced by fixed sizes.
            sizeOfData += base.LoadBytesToBlock(bytes, offsetToBlock);

            // A fresh list of five filters replaces EqList at the end, so a loaded block always
            // has five entries even if it was built from a shorter list.
            List<BiquadEq> eqList = new List<BiquadEq>();

            for (int i = 0; i < 5; i++)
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
                // Coefficients are kept as stored in the buffer and are not recomputed from the
                // filter settings just read.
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

            this.EqList = eqList;

            // Returns the base bytes plus 235.
            return sizeOfData;
        }

        /// <summary>
        /// Returns the length of the entire block with header and CRC
        /// </summary>
        public override int GetByteLength()
        {
            // Rounds an odd total up to even: a base length of 10 gives 245, returned as 246.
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
            var other = liveControlBlock as ConfigBlockFloatingPointDSPRoomEQ;
            if (other != null)
            {
                // Compares all five slots; missing EqList entries count as new inactive filters,
                // as when serialized. Both coefficient lists must hold five entries, otherwise indexing throws.
                for (int i = 0; i < 5; i++)
                {
                    // For example, a three-filter list equals a five-filter list whose last two
                    // entries match a new inactive BiquadEq, as far as the settings checks go.
                    BiquadEq ours = GetSlot(EqList, i);
                    BiquadEq themes = GetSlot(other.EqList, i);

                    // Settings are compared with exact equality in the order active flag, type,
                    // order, frequency, gain and Q, and the first mismatch ends the comparison.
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

                    // Coefficients are compared by slot index, from whichever call last filled
                    // each list: serialization or parsing.
                    float[] oursCoeffs = this._deviceCoefficients[i];
                    float[] themesCoeffs = other._deviceCoefficients[i];

                    // Two null arrays count as equal, while one null and one not count as
                    // different.
                    if (oursCoeffs == null || themesCoeffs == null)
                    {
                        if (oursCoeffs != themesCoeffs)
                            return false;
                    }
                    else
                    {
                        // Walks this block's array length; arrays filled by LoadBytesToBlock hold
                        // five floats.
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

        /// <summary>
        /// Returns the list entry, or, for a null list or an index past its end, a new BiquadEq
        /// with IsActive false, the same placeholder ConvertBlockToBytes writes.
        /// </summary>
        private static BiquadEq GetSlot(List<BiquadEq> list, int i)
        {
            if (list != null && i < list.Count)
                return list[i];
            BiquadEq eq = new BiquadEq();
            eq.IsActive = false;
            return eq;
        }

        #endregion
    }
}
