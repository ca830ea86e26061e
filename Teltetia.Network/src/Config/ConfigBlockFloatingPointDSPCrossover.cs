/*
 * Serializes a floating-point DSP crossover config block made of one low-pass and one high-pass
 * CrossoverEq, extending ConfigBlockDSPCrossoverBase. ConvertBlockToBytes writes the base header
 * and then each filter's settings followed by its biquad count and coefficients. LoadBytesToBlock
 * reads the same layout back. Both methods cache the coefficient arrays and counts in fields, and
 * ContainsTheSameLiveContents compares against those fields. A single phase-inversion flag moves
 * between the filters: the constructor may move it onto HPF, and loading may move it back to LPF.
 */
using System;
using Teltetia.BinaryUtils;
using Teltetia.Devices;
using Teltetia.Devices.DspStructures;

namespace Teltetia.Network.Config
{
    public class ConfigBlockFloatingPointDSPCrossover : ConfigBlockDSPCrossoverBase
    {
        /// <summary>
        /// Payload size excluding the base header: each filter takes 1 type + 8 frequency + 1 phase
        /// + 1 active + 1 count + 20×4 coefficients = 92 bytes, so two filters take 184.
        /// </summary>
        private const ushort StaticSize = 184;

        /// <summary>
        /// Filled by ConvertBlockToBytes or LoadBytesToBlock; ContainsTheSameLiveContents reads
        /// indexes 0 to 19, so it needs one of those calls to have run first.
        /// </summary>
        private float[] _lowPassCoeffs;
        private byte _numLowPassBiQauds;

        private float[] _highPassCoeffs;
        private byte _numHighPassBiQauds;

        public ConfigBlockFloatingPointDSPCrossover(byte[] bytes, int offsetToBlock) : base(bytes, offsetToBlock)
        {

        }

        public ConfigBlockFloatingPointDSPCrossover(CrossoverEq lpf, CrossoverEq hpf, DeviceType deviceType, Byte id, Byte channel, bool generatedByReleaseBuild)
           : base(ConfigBlockTypes.BLOCK_DSP_FLOAT_CROSSOVER, CreateSpecificIdForDeviceChannel(deviceType, id, channel), generatedByReleaseBuild)
        {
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

            // If LPF carries the inversion but is inactive while HPF is active, the inversion
            // moves to HPF. In every other case HPF's own flag is cleared, so at most one filter
            // keeps the flag, except that LPF keeps it when both filters are inactive.
            if (LPF.Phase180 == true && LPF.IsActive == false)
            {
                if (HPF.IsActive == true)
                {
                    LPF.Phase180 = false;
                    HPF.Phase180 = true;
                }
            }
            else
            {
                HPF.Phase180 = false;
            }

            // Runs after the copies and the phase adjustment, so it sees the final values.
            ComputeCRC();
        }

        public ConfigBlockFloatingPointDSPCrossover(DeviceTypeId device, int channel, bool generatedByReleaseBuild)
            : this(new CrossoverEq(), new CrossoverEq(), device.DeviceType,
                    device.DeviceId, Convert.ToByte(channel), generatedByReleaseBuild)
        {
            
        }

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            float[] coeffs;
            byte numBiQuads;

            int position = 0;
            // Offsets are relative to offsetToBlock, and the base header comes first. The return
            // value is the total number of bytes written, without the padding byte that
            // GetByteLength may add.
            position += base.ConvertBlockToBytes(bytes, offsetToBlock);
            position += BigEndian.InsertBytes(((byte)LPF.Type), bytes, offsetToBlock + position);
            position += BigEndian.InsertBytes(LPF.Frequency, bytes, offsetToBlock + position);
            position += BigEndian.InsertBytes(LPF.Phase180, bytes, offsetToBlock + position);
            position += BigEndian.InsertBytes(LPF.IsActive, bytes, offsetToBlock + position);


            LPF.GetFloatingPointDSPCoeffs(out numBiQuads, out coeffs);
            position += BigEndian.InsertBytes(numBiQuads, bytes, offsetToBlock + position);
            foreach(float c in coeffs)
            {
                position += BigEndian.InsertBytes(c, bytes, offsetToBlock + position);
            }
            // Caches what was just written so that later live-content comparisons match the
            // serialized coefficients.
            _lowPassCoeffs = coeffs;
            _numLowPassBiQauds = numBiQuads;

            position += BigEndian.InsertBytes(((byte)HPF.Type), bytes, offsetToBlock + position);
            position += BigEndian.InsertBytes(HPF.Frequency, bytes, offsetToBlock + position);
            position += BigEndian.InsertBytes(HPF.Phase180, bytes, offsetToBlock + position);
            position += BigEndian.InsertBytes(HPF.IsActive, bytes, offsetToBlock + position);
            HPF.GetFloatingPointDSPCoeffs(out numBiQuads, out coeffs);
            position += BigEndian.InsertBytes(numBiQuads, bytes, offsetToBlock + position);
            foreach (float c in coeffs)
            {
                position += BigEndian.InsertBytes(c, bytes, offsetToBlock + position);
            }
            _highPassCoeffs = coeffs;
            _numHighPassBiQauds = numBiQuads;

            return position;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int offset = 0;
            // Reads fields in the exact order ConvertBlockToBytes writes them and returns the
            // number of bytes consumed.
            offset += base.LoadBytesToBlock(bytes, offsetToBlock);
            LPF = new CrossoverEq();
            // SubType is not on the wire, so it is set here from the filter's position in the
            // block.
            LPF.SubType = CrossoverEqSubTypes.LowPass;
            LPF.Type = (CrossoverEqTypes)BigEndian.ExtractByte(bytes, offsetToBlock + offset);
            offset += 1;
            LPF.Frequency = BigEndian.ExtractDouble(bytes, offsetToBlock + offset);
            offset += 8;
            LPF.Phase180 = BigEndian.ExtractBool(bytes, offsetToBlock + offset);
            offset += 1;
            LPF.IsActive = BigEndian.ExtractBool(bytes, offsetToBlock + offset);
            offset += 1;
            _numLowPassBiQauds = bytes[offsetToBlock + offset];
            offset += 1;
            // Always reads 20 floats whatever the stored biquad count is, so the block has a fixed
            // size.
            _lowPassCoeffs = new float[20];
            for (int i = 0; i < 20; i++)
            {
                _lowPassCoeffs[i] = BigEndian.ExtractFloat(bytes, offsetToBlock + offset);
                offset += 4;
            }

            HPF = new CrossoverEq();
            HPF.SubType = CrossoverEqSubTypes.HighPass;
            HPF.Type = (CrossoverEqTypes)BigEndian.ExtractByte(bytes, offsetToBlock + offset);
            offset += 1;
            HPF.Frequency = BigEndian.ExtractDouble(bytes, offsetToBlock + offset);
            offset += 8;
            HPF.Phase180 = BigEndian.ExtractBool(bytes, offsetToBlock + offset);
            offset += 1;
            HPF.IsActive = BigEndian.ExtractBool(bytes, offsetToBlock + offset);
            offset += 1;
            _numHighPassBiQauds = bytes[offsetToBlock + offset];
            offset += 1;
            _highPassCoeffs = new float[20];
            for (int i = 0; i < 20; i++)
            {
                _highPassCoeffs[i] = BigEndian.ExtractFloat(bytes, offsetToBlock + offset);
                offset += 4;
            }

            // Reverses the constructor's adjustment. If HPF carries the inversion and LPF is
            // active, the flag moves back to LPF; if LPF is inactive, HPF keeps it and LPF is
            // cleared.
            if (HPF.Phase180 == true)
            {
                if (LPF.IsActive == true)
                {
                    LPF.Phase180 = true;
                    HPF.Phase180 = false;
                }
                else
                {
                    LPF.Phase180 = false;
                }
                
            }
            return offset;
        }

        public override int GetByteLength()
        {
            int length = StaticSize + base.GetByteLength();
            // Pads to an even length. For example, a 13-byte base gives 197, which becomes 198; a
            // 14-byte base gives 198 unchanged.
            return length + (length % 2);
        }

        public override bool ContainsTheSameLiveContents(ConfigBlockLiveControl liveControlBlock)
        {
            // Any block that is not a floating-point crossover gives false.
            var xBlock = liveControlBlock as ConfigBlockFloatingPointDSPCrossover;
            if (xBlock != null)
            {
                // Comparisons are exact, including frequency and each float coefficient, so any
                // difference, however small, counts as changed content.
                if (LPF.Frequency != xBlock.LPF.Frequency) return false;
                if (LPF.IsActive != xBlock.LPF.IsActive) return false;
                if (LPF.Phase180 != xBlock.LPF.Phase180) return false;
                if (LPF.SubType != xBlock.LPF.SubType) return false;
                if (LPF.Type != xBlock.LPF.Type) return false;
                if (_numLowPassBiQauds != xBlock._numLowPassBiQauds) return false;
                for (int i = 0; i < 20; i++)
                {
                    if (_lowPassCoeffs[i] != xBlock._lowPassCoeffs[i]) return false;
                }

                // The high-pass checks mirror the low-pass checks, field for field and coefficient
                // for coefficient.
                if (HPF.Frequency != xBlock.HPF.Frequency) return false;
                if (HPF.IsActive != xBlock.HPF.IsActive) return false;
                if (HPF.Phase180 != xBlock.HPF.Phase180) return false;
                if (HPF.SubType != xBlock.HPF.SubType) return false;
                if (HPF.Type != xBlock.HPF.Type) return false;
                if (_numHighPassBiQauds != xBlock._numHighPassBiQauds) return false;
                for (int i = 0; i < 20; i++)
                {
                    if (_highPassCoeffs[i] != xBlock._highPassCoeffs[i]) return false;
                }
                return true;
            }
            return false;
        }
    }
}
