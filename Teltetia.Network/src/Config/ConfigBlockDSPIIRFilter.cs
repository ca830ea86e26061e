/*
 * Serialises five parametric IIR equaliser bands into a fixed-size config block and reads them
 * back, after the shared header handled by the room-EQ base class. Each band is written as type,
 * order, frequency, scaled gain and Q, five float coefficients computed from the band, and an
 * active flag, so writer and reader must keep the same field order and widths. The coefficient
 * sets written or read are also kept per band. ContainsTheSameLiveContents uses them, with the
 * band fields, to decide whether two blocks carry identical live settings.
 */
using System;
using System.Collections.Generic;
using Teltetia.BinaryUtils;
using Teltetia.Devices;
using Teltetia.Devices.DspStructures;

namespace Teltetia.Network.Config
{
    public class ConfigBlockDSPIIRFilter : ConfigBlockDSPRoomEQBase
    {
        /// <summary>
        /// Five bands of 47 bytes each: 1 type, 1 order, 8 frequency, 8 gain, 8 Q, 5 x 4
        /// coefficients and 1 active flag, giving 5 x 47 = 235.
        /// </summary>
        const ushort StaticSize = 235; // In bytes

       /// <summary>
       /// Filled on load and rebuilt on every convert, so index i refers to the band last
       /// written or read.
       /// </summary>
       private List<float[]> _deviceCoefficients = new List<float[]>();

       public ConfigBlockDSPIIRFilter(byte[] bytes, int offsetToBlock) : base(bytes, offsetToBlock) { }

       /// <summary>
       /// ComputeCRC is called last, once EqList holds the copied bands.
       /// </summary>
       public ConfigBlockDSPIIRFilter(List<BiquadEq> eqList, DeviceType deviceType, byte id, byte channel, bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_DSP_FILTER_IIR_SS, CreateSpecificIdForDeviceChannel(deviceType, id, channel), generatedByReleaseBuild)
        {
            EqList = CreateCopyOfEqList(eqList);
            ComputeCRC();
        }

        /// <summary>
        /// Passes a null list, so ConvertBlockToBytes writes five default bands with IsActive
        /// false.
        /// </summary>
        public ConfigBlockDSPIIRFilter(DeviceTypeId device, int channel, bool generatedByReleaseBuild)
            : this(null, device.DeviceType, device.DeviceId, Convert.ToByte(channel), generatedByReleaseBuild) { }

       public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            Int32 index = 0;
            // standard block data like type and length
            index += base.ConvertBlockToBytes(bytes, offsetToBlock);

            //iir filter
            _deviceCoefficients.Clear();

            // Exactly five bands are always written whatever the list length. Entries past the
            // fifth are not serialised, and missing ones are filled with an inactive default
            // BiquadEq, which keeps the payload at 235 bytes.
            for (int i = 0; i < 5; i++)
            {
                BiquadEq eq;
                if (EqList != null && i < EqList.Count)
                {
                    eq = EqList[i];
                }
                else
                {
                    eq = new BiquadEq();
                    eq.IsActive = false;
                }

                index += BigEndian.InsertBytes((byte)eq.Type, bytes, offsetToBlock + index);			//1
                index += BigEndian.InsertBytes((byte)eq.Order, bytes, offsetToBlock + index);		    //1
                index += BigEndian.InsertBytes(Convert.ToDouble(eq.Frequency), bytes, offsetToBlock + index);   //8
                // Gain and Q are multiplied by Dsp.Frac8_24Factor before being written as doubles,
                // and LoadBytesToBlock divides by the same factor to restore them.
                index += BigEndian.InsertBytes(Convert.ToDouble(eq.Gain * Dsp.Frac8_24Factor), bytes, offsetToBlock + index);   //8
                index += BigEndian.InsertBytes(Convert.ToDouble(eq.Q * Dsp.Frac8_24Factor), bytes, offsetToBlock + index);   //8

                // Indices 0 to 4 of the returned array are written. The same array is kept in
                // _deviceCoefficients, so later comparisons use exactly the values sent.
                float[] coefficients = eq.GetDspIIRConductorCoeffs(true);
                index += BigEndian.InsertBytes(coefficients[0], bytes, offsetToBlock + index);           //4
                index += BigEndian.InsertBytes(coefficients[1], bytes, offsetToBlock + index);           //4
                index += BigEndian.InsertBytes(coefficients[2], bytes, offsetToBlock + index);           //4
                index += BigEndian.InsertBytes(coefficients[3], bytes, offsetToBlock + index);           //4
                index += BigEndian.InsertBytes(coefficients[4], bytes, offsetToBlock + index);           //4
                _deviceCoefficients.Add(coefficients);

                // The active flag comes last in each band, after the coefficients, and the reader
                // expects it at this position.
                index += BigEndian.InsertBytes(eq.IsActive, bytes, offsetToBlock + index);               //1
            }
            return index;
        }

       internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            Int32 index = 0;
            // standard block data like type and length
            index += base.LoadBytesToBlock(bytes, offsetToBlock);

            List<BiquadEq> list = new List<BiquadEq>();

            //iir filter
            for (int i = 0; i < 5; i++)
            {
                // Each band is read in the same order and widths that ConvertBlockToBytes writes,
                // so a change to one method must be mirrored in the other.
                BiquadEq eq = new BiquadEq();

                eq.Type = (BiquadEqTypes)BigEndian.ExtractByte(bytes, offsetToBlock + index);				    //1
                index += 1;
                eq.Order = (BiquadEqOrders)BigEndian.ExtractByte(bytes, offsetToBlock + index);				    //1
                index += 1;
                eq.Frequency = BigEndian.ExtractDouble(bytes, offsetToBlock + index);                           //8
                index += 8;
                eq.Gain = BigEndian.ExtractDouble(bytes, offsetToBlock + index) / Dsp.Frac8_24Factor;     //8
                index += 8;
                eq.Q = BigEndian.ExtractDouble(bytes, offsetToBlock + index) / Dsp.Frac8_24Factor;         //8
                index += 8;

                // The coefficients are stored only in _deviceCoefficients, not on the BiquadEq, so
                // this list is the only record of the values held in the bytes.
                float[] coefficients = new float[5];
                coefficients[0] = BigEndian.ExtractFloat(bytes, offsetToBlock + index);			                //4
                index += 4;
                coefficients[1] = BigEndian.ExtractFloat(bytes, offsetToBlock + index);			                //4
                index += 4;
                coefficients[2] = BigEndian.ExtractFloat(bytes, offsetToBlock + index);			                //4
                index += 4;
                coefficients[3] = BigEndian.ExtractFloat(bytes, offsetToBlock + index);			                //4
                index += 4;
                coefficients[4] = BigEndian.ExtractFloat(bytes, offsetToBlock + index);			                //4
                index += 4;
                _deviceCoefficients.Add(coefficients);

                eq.IsActive = BigEndian.ExtractBool(bytes, offsetToBlock + index);				                //1
                index += 1;
                list.Add(eq);
            }
            // EqList is replaced with exactly five loaded bands, inactive ones included.
            EqList = list;

            return index;
        }

       public override int GetByteLength()
        {
            // For example, if the base returns 20, length is 255 and one padding byte gives 256.
            // An even sum is returned unchanged.
            int length = StaticSize + base.GetByteLength();
            return length + (length % 2); // Ensure rounding to nearest word
        }

       public override bool ContainsTheSameLiveContents(ConfigBlockLiveControl liveControlBlock)
        {
            ConfigBlockDSPIIRFilter compareToBlock = liveControlBlock as ConfigBlockDSPIIRFilter;
            if (compareToBlock != null)
            {
                // Iterates over the bands present in both blocks. A band without stored
                // coefficients is treated as having a null coefficient set.
                for (int i = 0; i < EqList.Count && i < compareToBlock.EqList.Count; i++)
                {
                    BiquadEq a = EqList[i];
                    BiquadEq b = compareToBlock.EqList[i];

                    // Compare the individual properties
                    if (a.IsActive != b.IsActive) { Console.WriteLine("LiveControlBlock DSPIIRFilter Diff"); return false; }
                    // Fields are compared with exact equality, so frequency, gain or Q values that
                    // differ only by rounding count as a difference.
                    if (a.Type != b.Type) { Console.WriteLine("LiveControlBlock DSPIIRFilter Diff"); return false; }
                    if (a.Order != b.Order) { Console.WriteLine("LiveControlBlock DSPIIRFilter Diff"); return false; }
                    if (a.Frequency != b.Frequency) { Console.WriteLine("LiveControlBlock DSPIIRFilter Diff"); return false; }
                    if (a.Gain != b.Gain) { Console.WriteLine("LiveControlBlock DSPIIRFilter Diff"); return false; }
                    if (a.Q != b.Q) { Console.WriteLine("LiveControlBlock DSPIIRFilter Diff"); return false; }

                    float[] c = i < _deviceCoefficients.Count ? _deviceCoefficients[i] : null;
                    float[] d = i < compareToBlock._deviceCoefficients.Count ? compareToBlock._deviceCoefficients[i] : null;
                    if ((c == null) || (d == null))
                    {
                        if (c != d) { Console.WriteLine("LiveControlBlock DSPIIRFilter Diff"); return false; }
                    }
                    else
                    {
                        for (int j = 0; j < c.Length; j++)
                        {
                            if (c[j] != d[j]) { Console.WriteLine("LiveControlBlock DSPIIRFilter Diff"); return false; }
                        }
                    }
                }
                // Reached when every band present in both lists matched. Bands beyond the shorter
                // list are not examined, so lists of different length can still compare equal.
                return true;
            }
            // A block of any other type counts as different.
            Console.WriteLine("LiveControlBlock DSPIIRFilter Diff");
            return false;
        }
    }
}
