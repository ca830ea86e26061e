// Stand-in for the hardware: not part of the product. PLD detection on a stand-in amplifier: the remote
// handle 9090 starts it on the channels of its mask (answered with the run's sequence number, 0 when
// none of them can be measured), 9091 stops it. Each channel first measures its line with a chirp
// over the PLD frequencies, then with a tone at the centre frequency the program writes back (its
// PLD chirp block, carrying the sequence it expects), and reports each as PLD metering. The line is
// computed from what the device holds for the channel: the speakers' load from its power amplifier
// block (line voltage squared over the power, or the ohms set) and, across it, the PLD of its
// end-of-line block, a series resonance at that block's centre frequency, the PLD band width wide,
// drawing at resonance as much as the speakers.
namespace Teltetia.DeviceStandIn
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Teltetia.BinaryUtils;
    using Teltetia.Devices;
    using Teltetia.Network.Config;
    using Teltetia.Network.Metering;
    using Teltetia.Network.Protocols;
    using Teltetia.Network.Protocols.RemoteProtocol;
    using Teltetia.Network.Protocols.Sections;

    public partial class StandInDevice
    {
        private const uint DetectPLD = (uint)NetworkAmplifierRemoteHandles.detectPLD;
        private const uint StopDetectingPLD = (uint)NetworkAmplifierRemoteHandles.stopDetectingPLD;

        private class PldMeasurement
        {
            public ImpedanceMonitoringStimulusSource Stimulus;
            public uint Sequence;
            public float Frequency;
            public int Progress;
        }

        private readonly Dictionary<byte, PldMeasurement> _pldMeasurements = new Dictionary<byte, PldMeasurement>();
        private readonly HashSet<uint> _pldTonesTaken = new HashSet<uint>();
        private uint _pldSequence;
        private byte[] _pldDestination;

        internal void OnRemoteSet(RemoteSetPacket packet)
        {
            if (packet.RemoteSection == null || packet.SequenceNumberSection == null)
                return;

            lock (_lock)
            {
                uint value;
                if (packet.RemoteSection.RemoteId == DetectPLD)
                {
                    _pldSequence = _pldSequence % 0xFFFFFF + 1;
                    _pldDestination = packet.Source;
                    bool measurable = false;
                    for (byte channel = 1; channel <= 32; channel++)
                    {
                        if ((packet.RemoteSection.Value & (1u << (channel - 1))) == 0)
                            continue;
                        measurable |= LineLoad(channel) > 0 && PldOf(channel) != null;
                        _pldMeasurements[channel] = new PldMeasurement { Stimulus = ImpedanceMonitoringStimulusSource.Chirp, Sequence = _pldSequence };
                    }
                    if (!measurable)
                        _pldMeasurements.Clear();
                    value = measurable ? _pldSequence : 0;
                    WriteLog(String.Format("PLD detection started: channels 0x{0:X}", packet.RemoteSection.Value));
                }
                else if (packet.RemoteSection.RemoteId == StopDetectingPLD)
                {
                    value = _pldMeasurements.Keys.Aggregate(0u, (mask, channel) => mask | (1u << (channel - 1)));
                    _pldMeasurements.Clear();
                    WriteLog("PLD detection stopped");
                }
                else if (!OnRemoteCommand(packet.RemoteSection.RemoteId, packet.RemoteSection.Value, out value))
                    return;

                var ack = new RemoteAckPacket(packet.Source, Id, packet.SequenceNumberSection.Time, packet.RemoteSection.RemoteId, value);
                SendFromDevice(ack, packet.Source, bytes => new RemoteAckPacket(bytes), packet.SequenceNumberSection);
            }
        }

        /// <summary>Called every tick: takes each PLD chirp block written since, and moves each measurement on by half.</summary>
        private void TickPld()
        {
            if (_pldDestination == null)
                return;

            foreach (ConfigBlockPLDChirp tone in _live.Values.OfType<ConfigBlockPLDChirp>().Where(b => !_pldTonesTaken.Contains(b.SequenceNumber)).ToList())
            {
                _pldTonesTaken.Add(tone.SequenceNumber);
                _pldMeasurements[tone.GetChannelNumber()] = new PldMeasurement { Stimulus = ImpedanceMonitoringStimulusSource.ToneGenerator, Sequence = tone.SequenceNumber, Frequency = tone.CentreFrequency };
            }

            foreach (var measured in _pldMeasurements.ToList())
            {
                byte channel = measured.Key;
                PldMeasurement m = measured.Value;
                m.Progress += 50;
                var frequencies = new List<float>();
                float load = LineLoad(channel);
                ConfigBlockEOL pld = PldOf(channel);
                if (m.Progress < 100)
                {
                    SendPldMetering(channel, m, m.Progress, true, frequencies);
                    continue;
                }

                _pldMeasurements.Remove(channel);
                if (load <= 0 || pld == null)
                {
                    // Nothing to measure on: the test ends unfinished.
                    SendPldMetering(channel, m, 0, false, frequencies);
                    continue;
                }
                if (m.Stimulus == ImpedanceMonitoringStimulusSource.ToneGenerator)
                    frequencies.Add(m.Frequency);
                else
                    frequencies.AddRange(ChirpFrequencies());
                SendPldMetering(channel, m, 100, false, frequencies, frequencies.Select(f => LineImpedance(load, pld.CentreFrequency, f)).ToList());
                WriteLog(String.Format("PLD {0} finished on channel {1}", m.Stimulus, channel));
            }
        }

        /// <summary>
        /// The PLD2 types report the impedance at every frequency of their list; the others the
        /// frequencies of their list around the PLD range, each with its impedance.
        /// </summary>
        private IEnumerable<float> ChirpFrequencies()
        {
            float[] list = ELDDefaultAndLimits.GetFrequencyList(Id.DeviceType);
            if (ELDDefaultAndLimits.SupportsPLD2(Id.DeviceType))
                return list;
            int first = Math.Max(0, Array.FindLastIndex(list, f => f < ELDDefaultAndLimits.GetMinPldCentreFrequency(Id.DeviceType)));
            int last = Array.FindIndex(list, f => f > ELDDefaultAndLimits.GetMaxPldCentreFrequency(Id.DeviceType));
            return list.Skip(first).Take((last < 0 ? list.Length : last + 1) - first);
        }

        /// <summary>The speakers' load on the channel in ohms, from its power amplifier block; 0 when it holds none.</summary>
        private float LineLoad(byte channel)
        {
            var amp = _blocks.Values.Concat(_ftpConfigBlocks.Values).OfType<ConfigBlockPowerAmplifier>().FirstOrDefault(b => b.Channel == channel);
            if (amp == null)
                return 0;
            float watts = PowerLevelWatts(amp.PowerLevel);
            switch (amp.Impendance)
            {
                case AmplifierImpedances.FourOhms: return 4;
                case AmplifierImpedances.SixOhms: return 6;
                case AmplifierImpedances.EightOhms: return 8;
                case AmplifierImpedances.SixteenOhms: return 16;
                case AmplifierImpedances.TwentyFiveVolts: return watts > 0 ? 25f * 25f / watts : 0;
                case AmplifierImpedances.SeventyVolts: return watts > 0 ? 70f * 70f / watts : 0;
                case AmplifierImpedances.OneHundredVolts: return watts > 0 ? 100f * 100f / watts : 0;
            }
            return 0;
        }

        private static float PowerLevelWatts(AmplifierPowerLevels level)
        {
            switch (level)
            {
                case AmplifierPowerLevels.OneHundredWatts: return 100;
                case AmplifierPowerLevels.HundredFiftyWatts: return 150;
                case AmplifierPowerLevels.TwoHundredWatts: return 200;
                case AmplifierPowerLevels.ThreeHundredWatts: return 300;
                case AmplifierPowerLevels.FourHundredWatts: return 400;
                case AmplifierPowerLevels.FiveHundredWatts: return 500;
                case AmplifierPowerLevels.SixHundredWatts: return 600;
            }
            return 0;
        }

        /// <summary>The end-of-line block of the channel when it is of a PLD type.</summary>
        private ConfigBlockEOL PldOf(byte channel)
        {
            var live = _live.Values.OfType<ConfigBlockEOL>().FirstOrDefault(b => b.GetChannelNumber() == channel);
            var line = live ?? _blocks.Values.Concat(_ftpConfigBlocks.Values).OfType<ConfigBlockEOL>().FirstOrDefault(b => b.GetChannelNumber() == channel);
            return line != null && ELDDefaultAndLimits.IsPLD(line.EldType) && line.CentreFrequency > 0 ? line : null;
        }

        /// <summary>|load || (load + jX)|, X the reactance of the PLD's series resonance (Q = centre / band width).</summary>
        private static float LineImpedance(float load, float centre, float frequency)
        {
            double x = load * (centre / ELDDefaultAndLimits.PLDBandWidth) * (frequency / centre - centre / frequency);
            return (float)(load * Math.Sqrt(load * load + x * x) / Math.Sqrt(4 * load * load + x * x));
        }

        /// <summary>
        /// 015 reads PLD metering but builds none: the section is laid out as its reader reads it
        /// (the PLD2 types send the impedances only).
        /// </summary>
        private void SendPldMetering(byte channel, PldMeasurement m, int progress, bool inProgress, List<float> frequencies, List<float> impedances = null)
        {
            bool quantum = ELDDefaultAndLimits.SupportsPLD2(Id.DeviceType);
            int size = 2 + 1 + 1 + 4 + 1 + 2 + frequencies.Count * (quantum ? 4 : 8) + 2;
            var section = new byte[size + size % 2];
            new BaseSection((byte)(quantum ? KermitSectionTags.QuantumPLDMeteringSection : KermitSectionTags.PLDMeteringSection), (ushort)(section.Length / 2)).ConvertSectionToBytes(section, 0);
            int offset = 2;
            offset += BigEndian.InsertBytes((byte)(quantum ? MeteringDataTypes.QuantumPLDData : MeteringDataTypes.PLDData), section, offset);
            offset += BigEndian.InsertBytes(channel, section, offset);
            offset += BigEndian.InsertBytes(m.Sequence, section, offset);
            offset += BigEndian.InsertBytes((byte)progress, section, offset);
            offset += BigEndian.InsertBytes((ushort)frequencies.Count, section, offset);
            for (int i = 0; i < frequencies.Count; i++)
            {
                offset += BigEndian.InsertBytes(impedances[i], section, offset);
                if (!quantum)
                    offset += BigEndian.InsertBytes(frequencies[i], section, offset);
            }
            offset += BigEndian.InsertBytes(inProgress, section, offset);
            BigEndian.InsertBytes((byte)m.Stimulus, section, offset);

            SendMeteringSection(section, _peer, _pldDestination);
        }
    }
}
