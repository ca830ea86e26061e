/*
 * Serialises a low-pass and a high-pass crossover filter into a fixed-size config block and reads
 * them back, after the shared header written by the crossover base class. Each filter is stored as
 * type, frequency, seven 32-bit fixed-point coefficient values taken from the filter, a
 * phase-inversion flag and an active flag. The constructor and LoadBytesToBlock both move the
 * phase flag between the two filters, under different conditions, so a block built in code and one
 * read from bytes may place it differently. The coefficients written or read are kept in _lpc and
 * _hpc, which ContainsTheSameLiveContents compares along with the filter fields.
 */
using System;
using Teltetia.BinaryUtils;
using Teltetia.Devices;
using Teltetia.Devices.DspStructures;

namespace Teltetia.Network.Config
{
    public class ConfigBlockFixedPointDSPCrossover : ConfigBlockDSPCrossoverBase
    {
        /// <summary>
        /// Two filters of 39 bytes each: 1 type, 8 frequency, 7 x 4 coefficient values, 1 phase
        /// flag and 1 active flag, giving 2 x 39 = 78.
        /// </summary>
        const ushort StaticSize = 78; // In bytes

        /// <summary>
        /// Holds one filter's coefficients as written to or read from the block. Fields a, b and c
        /// are two-element arrays in wire order, and k is the trailing single value.
        /// </summary>
        private class CrossOverFilterCoeffs
        {
            public int[] a;
            public int[] b;
            public int[] c;
            public int k;

            /// <summary>
            /// Compares k first, then the three arrays element by element over a.Length. A null
            /// other is never equal.
            /// </summary>
            public bool IsTheSameAs(CrossOverFilterCoeffs other)
            {
                if (other == null) return false;
                if (k != other.k) return false;
                for (int j = 0; j < a.Length; j++)
                {
                    if (a[j] != other.a[j]) return false;
                    if (b[j] != other.b[j]) return false;
                    if (c[j] != other.c[j]) return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Set only by ConvertBlockToBytes or LoadBytesToBlock, so these describe each filter as it
        /// was last written or read.
        /// </summary>
        private CrossOverFilterCoeffs _lpc;
        private CrossOverFilterCoeffs _hpc;

        public ConfigBlockFixedPointDSPCrossover(byte[] bytes, int offsetToBlock) : base(bytes, offsetToBlock) { }

       public ConfigBlockFixedPointDSPCrossover(CrossoverEq lpf, CrossoverEq hpf, DeviceType deviceType, byte id, byte channel, bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_DSP_CROSSOVER, CreateSpecificIdForDeviceChannel(deviceType, id, channel), generatedByReleaseBuild)
        {
            // A null argument skips assigning that filter here.
            if (lpf != null)
            {
                LPF = new CrossoverEq();
                LPF.Copy(lpf);
            }

            if (hpf != null)
            {
                HPF = new CrossoverEq();
                HPF.Copy(hpf);
            }

            // Moves the phase inversion off an inactive low-pass onto an active high-pass: LPF
            // Phase180 true, LPF inactive and HPF active gives LPF false and HPF true. If the
            // high-pass is also inactive, neither flag changes.
            if (LPF.Phase180 && !LPF.IsActive)
            {
                if (HPF.IsActive)
                {
                    LPF.Phase180 = false;
                    HPF.Phase180 = true;
                }
            }
            else
            {
                // Reached when the low-pass has no inversion or is active. The high-pass flag is
                // then cleared, so an HPF passed in with Phase180 true ends up false.
                HPF.Phase180 = false;
            }

            ComputeCRC();
        }

       /// <summary>
       /// Both filters start as new CrossoverEq objects, so the phase handling above runs on their
       /// default flags.
       /// </summary>
       public ConfigBlockFixedPointDSPCrossover(DeviceTypeId device, int channel, bool generatedByReleaseBuild)
            : this(new CrossoverEq(), new CrossoverEq(), device.DeviceType, device.DeviceId, Convert.ToByte(channel), generatedByReleaseBuild) { }

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int i = 0;
            int[] x, a, b;
            int k;
            // standard block data like type and length
            i += base.ConvertBlockToBytes(bytes, offsetToBlock);

            //lpc
            i += BigEndian.InsertBytes((byte)LPF.Type, bytes, offsetToBlock + i);				    //1
            i += BigEndian.InsertBytes(LPF.Frequency, bytes, offsetToBlock + i);					//8

            // The out arrays x, a and b each supply two values, and only indices 0 and 1 are
            // written.
            LPF.GetDspConductorCoeffs(out x, out a, out b, out k);
            i += BigEndian.InsertBytes(x[0], bytes, offsetToBlock + i);								//4
            i += BigEndian.InsertBytes(x[1], bytes, offsetToBlock + i);								//4
            i += BigEndian.InsertBytes(a[0], bytes, offsetToBlock + i);								//4
            i += BigEndian.InsertBytes(a[1], bytes, offsetToBlock + i);								//4
            i += BigEndian.InsertBytes(b[0], bytes, offsetToBlock + i);								//4
            i += BigEndian.InsertBytes(b[1], bytes, offsetToBlock + i);								//4
            i += BigEndian.InsertBytes(k, bytes, offsetToBlock + i);                                //4

            // The holder fields are filled in wire order: field a holds x, b holds a and c holds
            // b. LoadBytesToBlock reads into a, b and c in the same order, which keeps converted
            // and loaded blocks comparable.
            _lpc = new CrossOverFilterCoeffs();
            _lpc.a = x;
            _lpc.b = a;
            _lpc.c = b;
            _lpc.k = k;

            i += BigEndian.InsertBytes(LPF.Phase180, bytes, offsetToBlock + i);							//1 -> 2
            i += BigEndian.InsertBytes(LPF.IsActive, bytes, offsetToBlock + i);							//1 -> 3

            //hpc
            i += BigEndian.InsertBytes((byte)HPF.Type, bytes, offsetToBlock + i);                   //1
            i += BigEndian.InsertBytes(HPF.Frequency, bytes, offsetToBlock + i);						//8

            // The high-pass call reassigns the same locals, so _lpc has to be built before this
            // line or it would capture the high-pass arrays.
            HPF.GetDspConductorCoeffs(out x, out a, out b, out k);
            i += BigEndian.InsertBytes(x[0], bytes, offsetToBlock + i);								//4
            i += BigEndian.InsertBytes(x[1], bytes, offsetToBlock + i);								//4
            i += BigEndian.InsertBytes(a[0], bytes, offsetToBlock + i);								//4
            i += BigEndian.InsertBytes(a[1], bytes, offsetToBlock + i);								//4
            i += BigEndian.InsertBytes(b[0], bytes, offsetToBlock + i);								//4
            i += BigEndian.InsertBytes(b[1], bytes, offsetToBlock + i);								//4
            i += BigEndian.InsertBytes(k, bytes, offsetToBlock + i);                                //4

            _hpc = new CrossOverFilterCoeffs();
            _hpc.a = x;
            _hpc.b = a;
            _hpc.c = b;
            _hpc.k = k;

            i += BigEndian.InsertBytes(HPF.Phase180, bytes, offsetToBlock + i);							//1 -> 4
            i += BigEndian.InsertBytes(HPF.IsActive, bytes, offsetToBlock + i);							//1 -> 5

            return i;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int i = 0;
            // standard block data like type and length
            i += base.LoadBytesToBlock(bytes, offsetToBlock);

            //lpc
            LPF = new CrossoverEq();
            // SubType is not stored in the block, so it is set from position: the first filter
            // read is low-pass and the second high-pass.
            LPF.SubType = CrossoverEqSubTypes.LowPass;
            LPF.Type = (CrossoverEqTypes)BigEndian.ExtractByte(bytes, offsetToBlock + i);			//1
            i += 1;
            LPF.Frequency = BigEndian.ExtractDouble(bytes, offsetToBlock + i);					//8
            i += 8;

            // Coefficients are read into fresh two-element arrays rather than recomputed from the
            // filter, so comparisons see the values as stored in the bytes.
            _lpc = new CrossOverFilterCoeffs();
            _lpc.a = new int[2];
            _lpc.b = new int[2];
            _lpc.c = new int[2];
            _lpc.a[0] = BigEndian.ExtractInt32(bytes, offsetToBlock + i);                       //4
            i += 4;
            _lpc.a[1] = BigEndian.ExtractInt32(bytes, offsetToBlock + i);                       //4
            i += 4;
            _lpc.b[0] = BigEndian.ExtractInt32(bytes, offsetToBlock + i);                       //4
            i += 4;
            _lpc.b[1] = BigEndian.ExtractInt32(bytes, offsetToBlock + i);                       //4
            i += 4;
            _lpc.c[0] = BigEndian.ExtractInt32(bytes, offsetToBlock + i);                       //4
            i += 4;
            _lpc.c[1] = BigEndian.ExtractInt32(bytes, offsetToBlock + i);                       //4
            i += 4;
            _lpc.k = BigEndian.ExtractInt32(bytes, offsetToBlock + i);                          //4
            i += 4;

            LPF.Phase180 = BigEndian.ExtractBool(bytes, offsetToBlock + i);							//1 -> 2
            i += 1;
            LPF.IsActive = BigEndian.ExtractBool(bytes, offsetToBlock + i);							//1 -> 3
            i += 1;

            //hpc
            HPF = new CrossoverEq();
            HPF.SubType = CrossoverEqSubTypes.HighPass;
            HPF.Type = (CrossoverEqTypes)BigEndian.ExtractByte(bytes, offsetToBlock + i);			//1
            i += 1;
            HPF.Frequency = BigEndian.ExtractDouble(bytes, offsetToBlock + i);					//8
            i += 8;

            _hpc = new CrossOverFilterCoeffs();
            _hpc.a = new int[2];
            _hpc.b = new int[2];
            _hpc.c = new int[2];

            _hpc.a[0] = BigEndian.ExtractInt32(bytes, offsetToBlock + i);                       //4
            i += 4;
            _hpc.a[1] = BigEndian.ExtractInt32(bytes, offsetToBlock + i);                       //4
            i += 4;
            _hpc.b[0] = BigEndian.ExtractInt32(bytes, offsetToBlock + i);                       //4
            i += 4;
            _hpc.b[1] = BigEndian.ExtractInt32(bytes, offsetToBlock + i);                       //4
            i += 4;
            _hpc.c[0] = BigEndian.ExtractInt32(bytes, offsetToBlock + i);                       //4
            i += 4;
            _hpc.c[1] = BigEndian.ExtractInt32(bytes, offsetToBlock + i);                       //4
            i += 4;
            _hpc.k = BigEndian.ExtractInt32(bytes, offsetToBlock + i);                          //4
            i += 4;

            HPF.Phase180 = BigEndian.ExtractBool(bytes, offsetToBlock + i);							//1 -> 4
            i += 1;
            HPF.IsActive = BigEndian.ExtractBool(bytes, offsetToBlock + i);							//1 -> 5
            i += 1;

            // Moves the phase flags after both filters are read. HPF Phase180 true with LPF active
            // moves the inversion to LPF. HPF Phase180 true with LPF inactive keeps it on HPF and
            // clears LPF. If HPF Phase180 is false, both flags stay as read.
            if (HPF.Phase180)
            {
                if (LPF.IsActive)
                {
                    LPF.Phase180 = true;
                    HPF.Phase180 = false;
                }
                else
                {
                    LPF.Phase180 = false;
                }
            }

            return i;
        }

        public override int GetByteLength()
        {
            int length = StaticSize + base.GetByteLength();
            // For example, a base length of 20 gives 98, which is already even, so no padding is
            // added. An odd sum gains one byte.
            return length + (length % 2); // Ensure rounding to nearest word
        }

       public override bool ContainsTheSameLiveContents(ConfigBlockLiveControl liveControlBlock)
       {
           ConfigBlockFixedPointDSPCrossover compareToBlock = liveControlBlock as ConfigBlockFixedPointDSPCrossover;
           if (compareToBlock != null)
           {
               // Compare the individual properties
               if (LPF.Frequency != compareToBlock.LPF.Frequency) return false;
               if (LPF.IsActive != compareToBlock.LPF.IsActive) return false;
               if (LPF.Phase180 != compareToBlock.LPF.Phase180) return false;
               if (LPF.SubType != compareToBlock.LPF.SubType) return false;
               if (LPF.Type != compareToBlock.LPF.Type) return false;
               // The coefficient checks assume both blocks have been written or read at least
               // once, because _lpc and _hpc are set only there.
               if (!_lpc.IsTheSameAs(compareToBlock._lpc)) return false;

               if (HPF.Frequency != compareToBlock.HPF.Frequency) return false;
               if (HPF.IsActive != compareToBlock.HPF.IsActive) return false;
               if (HPF.Phase180 != compareToBlock.HPF.Phase180) return false;
               if (HPF.SubType != compareToBlock.HPF.SubType) return false;
               if (HPF.Type != compareToBlock.HPF.Type) return false;
               if (!_hpc.IsTheSameAs(compareToBlock._hpc)) return false;

               return true;
           }

           // A block of any other type is treated as different.
           return false;
       }
    }
}
