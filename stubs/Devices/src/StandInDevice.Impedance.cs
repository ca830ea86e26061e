// Stand-in for the hardware: not part of the product. Impedance monitoring on a stand-in VA8600: the
// manual test block written to it as live control starts a test on the channel it names (its sequence
// number and stimulus), whose convergence then rises to 100 over a few seconds; the stop block ends it.
// While it is metered, each channel it has tested is reported as 015 reads the VA8600's impedance
// monitoring section: the last test's sequence, stimulus, convergence and count, and the line's
// impedance at each frequency of the amplifier's monitoring list. The line is the one PLD detection
// measures (StandInDevice.Pld.cs): the speakers' load of the power amplifier block, as loudspeakers of
// that nominal impedance (voice coil, its inductance and the bass resonance), and across it the PLD of
// the channel's end-of-line block where it has one, a series resonance at that block's centre frequency.
namespace Teltetia.DeviceStandIn
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Teltetia.BinaryUtils;
    using Teltetia.Devices;
    using Teltetia.Network.Config;
    using Teltetia.Network.Metering;
    using Teltetia.Network.Protocols.Sections;

    public partial class StandInDevice
    {
        /// <summary>Convergence gained each tick (half a second).</summary>
        private const int ImpedanceConvergeStep = 15;

        /// <summary>A loudspeaker of nominal impedance 1: voice coil resistance, its inductance's corner, the bass resonance (peak, frequency, Q).</summary>
        private const double VoiceCoil = 0.8, VoiceCoilCorner = 3000, Resonance = 4, ResonanceFrequency = 150, ResonanceQ = 1.5;

        private class ImpedanceTest
        {
            public uint Sequence;
            public ImpedanceMonitoringStimulusSource Stimulus;
            public int Progress;
            public bool InProgress;
            public uint Count;
        }

        /// <summary>The last test of each channel (0 the first), by channel.</summary>
        private readonly Dictionary<byte, ImpedanceTest> _impedanceTests = new Dictionary<byte, ImpedanceTest>();

        /// <summary>A manual test block written to the device starts or stops a test on its channel, before the write is acknowledged.</summary>
        private void OnManualTest(ConfigBlockImpedanceMonitoringManualTest block)
        {
            if (block == null || Id.DeviceType != DeviceType.VA8600)
                return;
            ImpedanceTest test;
            _impedanceTests.TryGetValue(block.ChannelIndex, out test);
            if (block.Operation == ConfigBlockImpedanceMonitoringManualTest.OperationMode.StartTest)
            {
                _impedanceTests[block.ChannelIndex] = new ImpedanceTest { Sequence = block.SequenceMeteringNumber, Stimulus = block.Stimulus, InProgress = true, Count = test == null ? 0 : test.Count };
                WriteLog(String.Format("Impedance test started on channel {0}: {1}", block.ChannelIndex + 1, block.Stimulus));
            }
            else if (block.Operation == ConfigBlockImpedanceMonitoringManualTest.OperationMode.StopTest && test != null)
            {
                if (test.InProgress)
                    test.Count++;
                test.InProgress = false;
                WriteLog(String.Format("Impedance test stopped on channel {0}", block.ChannelIndex + 1));
            }
        }

        /// <summary>Called every tick: moves a running test on.</summary>
        private void TickImpedance()
        {
            foreach (var tested in _impedanceTests.Where(t => t.Value.InProgress).ToList())
            {
                ImpedanceTest test = tested.Value;
                // A channel with no speakers' load has no line to measure: the test ends unconverged.
                bool line = LineLoad((byte)(tested.Key + 1)) > 0;
                test.Progress = line ? Math.Min(100, test.Progress + ImpedanceConvergeStep) : 0;
                if (line && test.Progress < 100)
                    continue;
                test.InProgress = false;
                test.Count++;
                WriteLog(String.Format(line ? "Impedance test converged on channel {0}" : "Impedance test on channel {0}: no line", tested.Key + 1));
            }
        }

        /// <summary>
        /// 015 reads impedance monitoring metering but builds none: the VA8600's section is laid out
        /// as its reader reads it, each impedance as 2^(15 + shift) over the value; no band history
        /// and no alarms.
        /// </summary>
        private void SendImpedanceMetering()
        {
            foreach (var tested in _impedanceTests.Where(t => (_meteringMask & (1u << t.Key)) != 0))
            {
                ImpedanceTest test = tested.Value;
                byte channel = (byte)(tested.Key + 1);
                float load = LineLoad(channel);
                ConfigBlockEOL pld = PldOf(channel);
                List<double> impedances = ImpedanceMonitoringDefaultAndLimits.GetFrequencyList(Id.DeviceType)
                    .Select(f => load > 0 ? SpeakerLineImpedance(load, pld == null ? 0 : pld.CentreFrequency, f) : 0).ToList();
                int shift = impedances.Any(z => z > 0) ? Math.Max(0, Math.Min(15, (int)Math.Floor(Math.Log(impedances.Where(z => z > 0).Min(), 2)) - 1)) : 0;
                int bands = ImpedanceMonitoringDefaultAndLimits.GetBandCount(Id.DeviceType);

                int size = 2 + 1 + 1 + 2 + 4 + 1 + 2 * ImpedanceMonitoringDefaultAndLimits.SectionFrequencyListLength + 1 + bands * 10 * 4 + 2 * bands + 1 + 1 + 4 + 1;
                var section = new byte[size + size % 2];
                new BaseSection((byte)KermitSectionTags.ImpedanceMonitoringSection, (ushort)(section.Length / 2)).ConvertSectionToBytes(section, 0);
                int offset = 2;
                offset += BigEndian.InsertBytes((byte)MeteringDataTypes.ImpedanceMonitoringData, section, offset);
                offset += BigEndian.InsertBytes(tested.Key, section, offset);
                offset += BigEndian.InsertBytes((ushort)shift, section, offset);
                offset += BigEndian.InsertBytes(test.Sequence, section, offset);
                offset += BigEndian.InsertBytes((byte)test.Progress, section, offset);
                for (int i = 0; i < ImpedanceMonitoringDefaultAndLimits.SectionFrequencyListLength; i++)
                {
                    double z = i < impedances.Count ? impedances[i] : 0;
                    offset += BigEndian.InsertBytes(z > 0 ? (ushort)Math.Min(0x7FFF, Math.Round(Math.Pow(2, 15 + shift) / z)) : (ushort)0, section, offset);
                }
                // The band data count, the bands' shift factors and values, their low and high alarms: none.
                offset += 1 + bands * 10 * 4 + 2 * bands;
                offset += BigEndian.InsertBytes(test.InProgress, section, offset);
                offset += BigEndian.InsertBytes((byte)test.Stimulus, section, offset);
                offset += BigEndian.InsertBytes(test.Count, section, offset);
                BigEndian.InsertBytes(true, section, offset);

                SendMeteringSection(section, _meteringPeer, _meteringDestination);
            }
        }

        /// <summary>
        /// |speakers || PLD|: the speakers load times a loudspeaker of nominal 1 (voice coil with its
        /// inductance, in series with the bass resonance); the PLD, when there is one (centre above 0),
        /// as PLD detection has it, load + jX with Q = centre / band width.
        /// </summary>
        private static double SpeakerLineImpedance(float load, float centre, float frequency)
        {
            double detune = ResonanceQ * (frequency / ResonanceFrequency - ResonanceFrequency / frequency);
            double r = load * (VoiceCoil + Resonance / (1 + detune * detune));
            double x = load * (VoiceCoil * frequency / VoiceCoilCorner - Resonance * detune / (1 + detune * detune));
            if (centre <= 0)
                return Math.Sqrt(r * r + x * x);
            double pld = load * (centre / ELDDefaultAndLimits.PLDBandWidth) * (frequency / centre - centre / frequency);
            return Math.Sqrt(r * r + x * x) * Math.Sqrt(load * load + pld * pld) / Math.Sqrt((r + load) * (r + load) + (x + pld) * (x + pld));
        }
    }
}
