/*
 * Extends the manual impedance test block with a fourth tone level. It passes four tones, rather
 * than three, to the base class's array-based write, read and text helpers. The value constructor
 * passes BLOCK_IMPEDANCE_MONITORINGV2_MANUALTEST to the base, then stores tone 4 and recomputes
 * the CRC. The byte constructor leaves loading to the base.
 */
using Teltetia.Devices;
using Teltetia.BinaryUtils;

namespace Teltetia.Network.Config
{
    /// <summary>
    /// Version 2 manual impedance test: the base block plus a fourth tone level.
    /// </summary>
    public class ConfigBlockImpedanceMonitoringV2ManualTest : ConfigBlockImpedanceMonitoringManualTest
    {
        /// <summary>
        /// This is an instance field rather than a const; it is added to GetBaseByteLength to give
        /// the size before padding.
        /// </summary>
        private int StaticSize = 39;
        private float tone4Level;

        public ConfigBlockImpedanceMonitoringV2ManualTest(DeviceType deviceType, byte deviceId, byte channel, byte channelIndex, OperationMode operation, float programAudioLevel, float pinkNoiseLevel, float tone1Level, float tone2Level, float tone3Level, float tone4Level, uint sequenceMeteringNumber, ushort minTestPeriod, ushort maxTestPeriod, bool suspendForHighPriorityAudio, bool programAudioFirst, ushort programAudioPeriod, ImpedanceMonitoringStimulusSource stimulus, bool generatedByReleaseBuild)
            : base(deviceType, deviceId, channel, channelIndex, operation, programAudioLevel, pinkNoiseLevel, tone1Level, tone2Level, tone3Level, sequenceMeteringNumber, minTestPeriod, maxTestPeriod, suspendForHighPriorityAudio, programAudioFirst, programAudioPeriod, stimulus, generatedByReleaseBuild, ConfigBlockTypes.BLOCK_IMPEDANCE_MONITORINGV2_MANUALTEST)
        {
            this.tone4Level = tone4Level;
            // Computed after tone4Level is set, so the CRC includes the fourth tone.
            this.ComputeCRC();
        }

        public ConfigBlockImpedanceMonitoringV2ManualTest(byte[] bytes, int offset)
            : base(bytes, offset)
        {
        }

        /// <summary>
        /// Read-only: tone 4 changes only through the constructor or a load.
        /// </summary>
        public float Tone4Level
        {
            get { return this.tone4Level; }
        }

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            // All four tones go to the base writer in order, tone 1 first.
            float[] tones = new float[4] { this.tone1Level, this.tone2Level, this.tone3Level, this.tone4Level };
            // This calls the overload that takes a tone array, not this override, so it does not
            // recurse.
            return this.ConvertBlockToBytes(bytes, offsetToBlock, tones);
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            float[] tones = new float[4];
            // The tones are copied into fields only after the base reader returns; its return
            // value is the total bytes read.
            int size = this.LoadBytesToBlock(bytes, offsetToBlock, ref tones);
            this.tone1Level = tones[0];
            this.tone2Level = tones[1];
            this.tone3Level = tones[2];
            this.tone4Level = tones[3];
            return size;
        }

        public override int GetByteLength()
        {
            // Example: 39 plus a base length of 20 gives 59, which is padded to 60.
            int len = this.StaticSize + this.GetBaseByteLength();
            // Rounded up to an even byte count, as in the other blocks.
            return len + len % 2;
        }

        public override string ToString()
        {
            return this.ToString(new float[] { this.tone1Level, this.tone2Level, this.tone3Level, this.tone4Level });
        }
    }
}
