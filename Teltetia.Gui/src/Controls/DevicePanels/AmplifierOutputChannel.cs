/*
 * Holds the editable state of one amplifier output channel for the screen and moves it to and from
 * a device-side DeviceAudioOutputChannel record. ConvertFrom builds a fresh channel from a device
 * record. It writes mostly to backing fields, allocates new EQ arrays sized to the device lists,
 * and recurses into any failover record. CopyTo writes the screen state back onto an existing
 * device record whose crossovers, EQ lists and impedance data must already exist. Settings held in
 * AmplifierChannelBase, such as name, final trim, compressor/limiter and room EQs, travel through
 * the same two methods.
 */
using System;
using System.Linq;
using Teltetia.Devices.DspStructures;
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.Gui.Controls.DevicePanels
{
    /// <summary>
    /// Screen-side settings of one amplifier output channel: gain, ducker, post delay, crossover
    /// pair, room and speaker EQs, impedance monitoring, zones and failover, with conversions to
    /// and from DeviceAudioOutputChannel.
    /// </summary>
    public class AmplifierOutputChannel : AmplifierChannelBase
    {
        /// <summary>
        /// CopyTo carries this one to one to the device record's PowerLevel. ConvertFrom fills the
        /// backing field directly, so loading a channel does not call OnPropertyChanged for it.
        /// </summary>
        public Teltetia.Devices.AmplifierPowerLevels PowerLevel
        {
            get
            {
                return powerLevel;
            }
            set
            {
                // The field is stored before the notification call, so a handler that reads
                // PowerLevel back sees the new value.
                powerLevel = value;
                // Only PowerLevel, Impedance, OutputChannelType, Failover, Zone, EmergencyZone and
                // ELDType raise change notifications; bindings on the other properties will not
                // refresh when they change in code.
                OnPropertyChanged("PowerLevel");
            }
        }

        /// <summary>
        /// Passed unchanged to and from the device record's Impedance. It is a separate setting
        /// from ImpedanceMonitoringData, which both conversions copy through the clipboard copier.
        /// </summary>
        public Teltetia.Devices.AmplifierImpedances Impedance
        {
            get
            {
                return impedance;
            }
            set
            {
                impedance = value;
                OnPropertyChanged("Impedance");
            }
        }

        public Teltetia.Devices.ClusterElements ClusterElement
        {
            get
            {
                return clusterElement;
            }
            set
            {
                clusterElement = value;
            }
        }

        /// <summary>
        /// CopyTo and ConvertFrom move PostDelay, PostDelayEnabled and PostDelayUnit together and
        /// never convert the delay number between units, so a delay value only has meaning
        /// alongside its unit.
        /// </summary>
        public Teltetia.Devices.DelayTableUnit PostDelayUnit
        {
            get
            {
                return postDelayUnit;
            }
            set
            {
                postDelayUnit = value;
            }
        }

        public OutputSensitivityType OutputSensitivity
        {
            get
            {
                return outputSensitivity;
            }
            set
            {
                outputSensitivity = value;
            }
        }

        /// <summary>
        /// Stored as given with no range check. The delay, its enable flag and its unit map to
        /// three separate device fields.
        /// </summary>
        public double PostDelay
        {
            get
            {
                return postDelay;
            }
            set
            {
                postDelay = value;
            }
        }

        public bool PostDelayEnabled
        {
            get
            {
                return postDelayEnabled;
            }
            set
            {
                postDelayEnabled = value;
            }
        }

        /// <summary>
        /// The six ducker settings are independent fields here, and each maps one to one to the
        /// device record's ducker value of the same name. No range or relation between them is
        /// enforced in this class.
        /// </summary>
        public double DuckerAttack
        {
            get
            {
                return duckerAttack;
            }
            set
            {
                duckerAttack = value;
            }
        }

        public double DuckerRelease
        {
            get
            {
                return duckerRelease;
            }
            set
            {
                duckerRelease = value;
            }
        }

        public double DuckerThreshold
        {
            get
            {
                return duckerThreshold;
            }
            set
            {
                duckerThreshold = value;
            }
        }

        public double DuckerDepth
        {
            get
            {
                return duckerDepth;
            }
            set
            {
                duckerDepth = value;
            }
        }

        public double DuckerHoldTime
        {
            get
            {
                return duckerHoldTime;
            }
            set
            {
                duckerHoldTime = value;
            }
        }

        /// <summary>
        /// Turning this off leaves the other ducker values in place, and CopyTo still sends all of
        /// them to the device record.
        /// </summary>
        public bool DuckerEnabled
        {
            get
            {
                return duckerEnabled;
            }
            set
            {
                duckerEnabled = value;
            }
        }

        /// <summary>
        /// Set by ConvertFrom from the device record's failover channel; CopyTo does not write it
        /// back.
        /// </summary>
        public AmplifierOutputChannel FailoverChannel
        {
            get
            {
                return failoverChannel;
            }
            set
            {
                failoverChannel = value;
            }
        }

        /// <summary>
        /// In CopyTo this also decides whether the crossover enables reach the device. Only
        /// Multiway1 to Multiway4 pass the IsActive flags of CrossoverEqLow and CrossoverEqHigh
        /// through; any other type sends both as disabled.
        /// </summary>
        public AudioOutputChannelTypes OutputChannelType
        {
            get
            {
                return outputChannelType;
            }
            set
            {
                outputChannelType = value;
                OnPropertyChanged("OutputChannelType");
            }
        }

        /// <summary>
        /// Maps to the device record's PageActiveRelayPriority in both directions. The byte range
        /// is 0 to 255, with no further check here.
        /// </summary>
        public byte ParmPriority
        {
            get
            {
                return parmPriority;
            }
            set
            {
                parmPriority = value;
            }
        }

        /// <summary>
        /// ConvertFrom sets this true only when the device record has a failover channel; otherwise
        /// it keeps the default false.
        /// </summary>
        public bool Failover
        {
            get
            {
                return failover;
            }
            set
            {
                // Setting this neither creates nor clears FailoverChannel, because the flag and
                // the channel reference are stored apart. ConvertFrom is the only code here that
                // sets both together.
                failover = value;
                OnPropertyChanged("Failover");
            }
        }

        /// <summary>
        /// Copied unchanged to and from the device record's EldCount. Nothing here ties the count
        /// to ELDType.
        /// </summary>
        public byte EldCount
        {
            get
            {
                return eldCount;
            }
            set
            {
                eldCount = value;
            }
        }

        public bool PerformAnc
        {
            get
            {
                return performAnc;
            }
            set
            {
                performAnc = value;
            }
        }

        /// <summary>
        /// As a signed byte, the stored value lies between -128 and 127. It is assigned directly to
        /// the device record's Gain and is separate from FinalTrim, which the base class holds.
        /// </summary>
        public sbyte Gain
        {
            get
            {
                return gain;
            }
            set
            {
                gain = value;
            }
        }

        /// <summary>
        /// Zone and EmergencyZone are assigned as they are in both directions. Unlike most settings
        /// here, their setters call OnPropertyChanged.
        /// </summary>
        public Zone Zone
        {
            get
            {
                return zone;
            }
            set
            {
                zone = value;
                OnPropertyChanged("Zone");
            }
        }

        public EmergencyZone EmergencyZone
        {
            get
            {
                return emergencyZone;
            }
            set
            {
                emergencyZone = value;
                OnPropertyChanged("EmergencyZone");
            }
        }

        /// <summary>
        /// ConvertFrom sizes this array to the device record's SpeakerEqs count. For example, eight
        /// device entries give an eight-slot array with a new BiquadEq in each slot. Assigning
        /// another array through this setter replaces that sizing.
        /// </summary>
        public BiquadEq[] SpeakerEqs
        {
            get
            {
                return speakerEqs;
            }
            set
            {
                speakerEqs = value;
            }
        }

        /// <summary>
        /// ConvertFrom fills the instance the constructor created rather than assigning a new one.
        /// CopyTo reads IsActive, Phase180, Frequency, Type and SubType from it.
        /// </summary>
        public CrossoverEq CrossoverEqLow
        {
            get
            {
                return crossoverEqLow;
            }
            set
            {
                crossoverEqLow = value;
            }
        }

        public CrossoverEq CrossoverEqHigh
        {
            get
            {
                return crossoverEqHigh;
            }
            set
            {
                crossoverEqHigh = value;
            }
        }

        /// <summary>
        /// Copied to and from the device record's TieCrossOverPair. Setting it does not link the
        /// low and high crossover values within this class.
        /// </summary>
        public bool TieCrossOverPair
        {
            get
            {
                return tieCrossOverPair;
            }
            set
            {
                tieCrossOverPair = value;
            }
        }

        /// <summary>
        /// ConvertFrom creates this object with one band per device band. CopyTo hands it to the
        /// clipboard copier as the source.
        /// </summary>
        public ImpedanceMonitoringData ImpedanceMonitoringData
        {
            get
            {
                return impedanceMonitoringData;
            }
            set
            {
                impedanceMonitoringData = value;
            }
        }

        /// <summary>
        /// Maps to the device record's LocalCobraNetInputEnabled. CopyTo reads the backing field
        /// rather than this property.
        /// </summary>
        public bool CobraNetInputEnabled
        {
            get
            {
                return cobraNetInputEnabled;
            }
            set
            {
                cobraNetInputEnabled = value;
            }
        }

        /// <summary>
        /// ConvertFrom writes this through the property at its end, so OnPropertyChanged is called
        /// on the new channel, unlike the fields it sets directly earlier.
        /// </summary>
        public ELDType ELDType
        {
            get
            {
                return eldType;
            }
            set
            {
                eldType = value;
                OnPropertyChanged("ELDType");
            }
        }

        /// <summary>
        /// The constructor supplies a new PLD. Both conversions replace it by assignment from the
        /// other side rather than copying its members.
        /// </summary>
        public PLD Pld
        {
            get
            {
                return pld;
            }
            set
            {
                pld = value;
            }
        }

        /// <summary>
        /// Speaker EQs start as eight empty slots, so every entry is null until ConvertFrom
        /// replaces the array. CopyTo on a channel built here and never converted would dereference
        /// those nulls. ImpedanceMonitoringData is left null here; ConvertFrom creates it.
        /// </summary>
        public AmplifierOutputChannel()
        {
            // Both crossovers exist from the start, so ConvertFrom and CopyTo can write into and
            // read from their members without null checks.
            this.crossoverEqLow = new CrossoverEq();
            this.crossoverEqHigh = new CrossoverEq();
            this.speakerEqs = new BiquadEq[8];
            this.pld = new PLD();
        }

        /// <summary>
        /// These are the backing fields. ConvertFrom writes most of them directly, bypassing the
        /// setters, and CopyTo reads a few of them directly.
        /// </summary>
        private byte eldCount;
        private bool performAnc;
        private sbyte gain;
        private Zone zone;
        private EmergencyZone emergencyZone;
        private byte parmPriority;
        private bool failover;
        private AudioOutputChannelTypes outputChannelType;
        /// <summary>
        /// Holds another AmplifierOutputChannel, so ConvertFrom builds a failover chain as a linked
        /// series of channels.
        /// </summary>
        private AmplifierOutputChannel failoverChannel;
        private double duckerAttack;
        private double duckerRelease;
        private double duckerThreshold;
        private double duckerDepth;
        private double duckerHoldTime;
        private bool duckerEnabled;
        private double postDelay;
        private bool postDelayEnabled;
        private DelayTableUnit postDelayUnit;
        private OutputSensitivityType outputSensitivity;
        private BiquadEq[] speakerEqs;
        private CrossoverEq crossoverEqLow;
        private CrossoverEq crossoverEqHigh;
        private bool tieCrossOverPair;
        private AmplifierPowerLevels powerLevel;
        private ClusterElements clusterElement;
        private AmplifierImpedances impedance;
        private ImpedanceMonitoringData impedanceMonitoringData;
        private bool cobraNetInputEnabled;
        private ELDType eldType;
        private PLD pld;
        

        /// <summary>
        /// Perform a copy from the GUI Amplifier Channel to a device audio output channel
        /// </summary>
        public static void CopyTo(AmplifierOutputChannel sourceChannel, DeviceAudioOutputChannel destinationChannel)
        {
            // Writes into an existing device record and returns nothing. Both arguments must be
            // non-null, and the record's crossovers, EQ lists and ImpedanceMonitoringData must
            // already exist because only their members are set. Values are assigned without range
            // checks.
            destinationChannel.ChannelNumber = sourceChannel.ChannelId;

            destinationChannel.Name = sourceChannel.Name;
            destinationChannel.Description = sourceChannel.Description;
            destinationChannel.EldCount = sourceChannel.EldCount;
            // ParmPriority is written to PageActiveRelayPriority on the device record, and
            // ConvertFrom reads the same field back.
            destinationChannel.PageActiveRelayPriority = sourceChannel.ParmPriority;
            // The backing field is read here rather than the PerformAnc property; the two hold the
            // same value.
            destinationChannel.PerformANC = sourceChannel.performAnc;
            destinationChannel.OutputChannelType = sourceChannel.OutputChannelType;
            // OutputChannelType is written before the crossover block below, which branches on the
            // same value.
            destinationChannel.Zone = sourceChannel.Zone;
            destinationChannel.EmergencyZone = sourceChannel.EmergencyZone;
            
            destinationChannel.Gain = sourceChannel.Gain;
            destinationChannel.TieCrossOverPair = sourceChannel.TieCrossOverPair;
            // The base class's FinalTrim becomes FinalLevelTrim on the device record.
            destinationChannel.FinalLevelTrim = sourceChannel.FinalTrim;

            destinationChannel.DuckerAttack = sourceChannel.DuckerAttack;
            destinationChannel.DuckerDepth = sourceChannel.DuckerDepth;
            destinationChannel.DuckerEnabled = sourceChannel.DuckerEnabled;
            destinationChannel.DuckerHoldTime = sourceChannel.DuckerHoldTime;
            destinationChannel.DuckerRelease = sourceChannel.DuckerRelease;
            destinationChannel.DuckerThreshold = sourceChannel.DuckerThreshold;

            destinationChannel.PostDelay = sourceChannel.PostDelay;
            destinationChannel.PostDelayEnabled = sourceChannel.PostDelayEnabled;
            destinationChannel.PostDelayUnit = sourceChannel.PostDelayUnit;
            destinationChannel.OutputSensitivity = sourceChannel.OutputSensitivity;

            // Compressor/limiter values come from the base class's CompLimit properties and go one
            // to one to the device record's CompLimiter ones.
            destinationChannel.CompLimiterAttack = sourceChannel.CompLimitAttack;
            destinationChannel.CompLimiterEnabled = sourceChannel.CompLimitEnabled;
            destinationChannel.CompLimiterRatio = sourceChannel.CompLimitRatio;
            destinationChannel.CompLimiterRelease = sourceChannel.CompLimitRelease;
            destinationChannel.CompLimiterThreshold = sourceChannel.CompLimitThreshold;
            destinationChannel.CompLimiterSoftKnee = sourceChannel.CompLimitSoftKnee;

            destinationChannel.TieCrossOverPair = sourceChannel.TieCrossOverPair;
            // Crossover enables are copied only for Low, Mid, High and Full channel types; every
            // other type forces both crossovers off in the device record, whatever the screen
            // shows.
            switch (sourceChannel.OutputChannelType)
            {
                // Example: a Multiway2 channel with an active low crossover and an inactive high
                // crossover sends true and false. The same channel set to a type outside Multiway1
                // to Multiway4 sends false and false, and ConvertFrom will then load both
                // crossovers as inactive.
                case AudioOutputChannelTypes.Multiway1:
                case AudioOutputChannelTypes.Multiway2:
                case AudioOutputChannelTypes.Multiway3:
                case AudioOutputChannelTypes.Multiway4:
                    destinationChannel.CrossOverLow.CrossoverEnabled = sourceChannel.CrossoverEqLow.IsActive;
                    destinationChannel.CrossOverHigh.CrossoverEnabled = sourceChannel.CrossoverEqHigh.IsActive;
                    break;
                default:
                    destinationChannel.CrossOverLow.CrossoverEnabled = false;
                    destinationChannel.CrossOverHigh.CrossoverEnabled = false;
                    break;
            }
            
            // Phase, frequency, type and subtype are copied for every channel type, even when the
            // crossover was forced off above.
            destinationChannel.CrossOverLow.CrossoverPhaseReverse = sourceChannel.CrossoverEqLow.Phase180;
            destinationChannel.CrossOverLow.CrossoverFrequency = sourceChannel.CrossoverEqLow.Frequency;
            destinationChannel.CrossOverLow.CrossoverType = sourceChannel.CrossoverEqLow.Type;
            // SubType is an enum here and an int on the device record, so the cast passes its
            // numeric value; ConvertFrom casts it back.
            destinationChannel.CrossOverLow.CrossoverSubType = (int)sourceChannel.CrossoverEqLow.SubType;

            destinationChannel.CrossOverHigh.CrossoverPhaseReverse = sourceChannel.CrossoverEqHigh.Phase180;
            destinationChannel.CrossOverHigh.CrossoverFrequency = sourceChannel.CrossoverEqHigh.Frequency;
            destinationChannel.CrossOverHigh.CrossoverType = sourceChannel.CrossoverEqHigh.Type;
            destinationChannel.CrossOverHigh.CrossoverSubType = (int)sourceChannel.CrossoverEqHigh.SubType;

            // Impedance, ClusterElement and PowerLevel are plain value copies with no link to the
            // crossover or EQ settings.
            destinationChannel.Impedance = sourceChannel.Impedance;
            destinationChannel.ClusterElement = sourceChannel.ClusterElement;
            destinationChannel.PowerLevel = sourceChannel.PowerLevel;
            // Room EQs on the device side map from the base BiquadEqs; the loop runs over the
            // source length, so the device RoomEqs must hold at least as many entries.
            for (int eqIndex = 0; eqIndex < sourceChannel.BiquadEqs.Length; eqIndex++)
            {
                // The device entry at the same index is updated field by field rather than
                // replaced. For example, with 10 source room EQs, device entries 0 to 9 are
                // updated and any entries beyond index 9 keep their earlier values.
                destinationChannel.RoomEqs[eqIndex].Frequency = sourceChannel.BiquadEqs[eqIndex].Frequency;
                destinationChannel.RoomEqs[eqIndex].Gain = sourceChannel.BiquadEqs[eqIndex].Gain;
                destinationChannel.RoomEqs[eqIndex].IsActive = sourceChannel.BiquadEqs[eqIndex].IsActive;
                destinationChannel.RoomEqs[eqIndex].Order = sourceChannel.BiquadEqs[eqIndex].Order;
                destinationChannel.RoomEqs[eqIndex].Q = sourceChannel.BiquadEqs[eqIndex].Q;
                destinationChannel.RoomEqs[eqIndex].Type = sourceChannel.BiquadEqs[eqIndex].Type;
            }
            // Same rule for speaker EQs: the device SpeakerEqs must be at least as long as the
            // source array, and every source entry must be non-null.
            for (int eqIndex = 0; eqIndex < sourceChannel.SpeakerEqs.Length; eqIndex++)
            {
                // Like the room EQ loop, this updates existing device entries in place. Device
                // entries past the source length keep their previous values.
                destinationChannel.SpeakerEqs[eqIndex].Frequency = sourceChannel.SpeakerEqs[eqIndex].Frequency;
                destinationChannel.SpeakerEqs[eqIndex].Gain = sourceChannel.SpeakerEqs[eqIndex].Gain;
                destinationChannel.SpeakerEqs[eqIndex].IsActive = sourceChannel.SpeakerEqs[eqIndex].IsActive;
                destinationChannel.SpeakerEqs[eqIndex].Order = sourceChannel.SpeakerEqs[eqIndex].Order;
                destinationChannel.SpeakerEqs[eqIndex].Q = sourceChannel.SpeakerEqs[eqIndex].Q;
                destinationChannel.SpeakerEqs[eqIndex].Type = sourceChannel.SpeakerEqs[eqIndex].Type;
            }

            // CopyImpedanceMonitoringData is used through its
            // CopyBaseEntity<ImpedanceMonitoringData> base type. The screen data is the source and
            // the device record's object is the target.
            Teltetia.BusinessLayer.Clipboard.CopyBaseEntity<ImpedanceMonitoringData> impedanceMonitoringDataCopier =
                new Teltetia.BusinessLayer.Clipboard.CopyImpedanceMonitoringData();
            // Impedance monitoring data is copied through the clipboard copier into the existing
            // destination object, which must already be present.
            impedanceMonitoringDataCopier.Copy(sourceChannel.ImpedanceMonitoringData, destinationChannel.ImpedanceMonitoringData);


            // Reads the backing field directly; its value matches the CobraNetInputEnabled
            // property.
            destinationChannel.LocalCobraNetInputEnabled = sourceChannel.cobraNetInputEnabled;
            // ELDType and EldCount are written separately, and nothing here checks that they
            // agree.
            destinationChannel.ELDType = sourceChannel.ELDType;
            // The Pld object is assigned by reference, so the screen channel and the device record
            // share one instance afterwards.
            destinationChannel.Pld = sourceChannel.Pld;
        }

        /// <summary>
        /// Builds a new screen channel from a device record. The record must be non-null, and its
        /// crossovers, EQ lists and ImpedanceMonitoringData must be non-null too. Nothing in this
        /// method assigns to the device record itself.
        /// </summary>
        public static AmplifierOutputChannel ConvertFrom(
            DeviceAudioOutputChannel deviceAudioOutputChannel)
        {
            // Starting from the constructor means the crossover objects filled below already
            // exist.
            AmplifierOutputChannel channel = new AmplifierOutputChannel();

            // Inverse of CopyTo: ChannelNumber becomes ChannelId.
            channel.ChannelId = deviceAudioOutputChannel.ChannelNumber;

            channel.Name = deviceAudioOutputChannel.Name;
            channel.Description = deviceAudioOutputChannel.Description;
            // The failover record is converted before the rest of this channel's settings, and
            // each level of the chain returns a complete channel of its own.
            if (deviceAudioOutputChannel.FailoverChannel != null)
            {
                // Recursive: the failover channel is converted in turn, so a chain of failover
                // records is followed until one has none. A record that names itself, directly or
                // through a loop, would never end.
                channel.failoverChannel = ConvertFrom(deviceAudioOutputChannel.FailoverChannel);
                // The backing field is set, so OnPropertyChanged is not called for Failover during
                // the load.
                channel.failover = true;
            }

            // This mirrors CopyTo: each device value lands in the field that CopyTo reads for the
            // same device member. A ConvertFrom followed by CopyTo therefore writes back the same
            // value for these settings.
            channel.eldCount = deviceAudioOutputChannel.EldCount;
            channel.parmPriority = deviceAudioOutputChannel.PageActiveRelayPriority;
            channel.performAnc = deviceAudioOutputChannel.PerformANC;
            channel.outputChannelType = deviceAudioOutputChannel.OutputChannelType;
            channel.zone = deviceAudioOutputChannel.Zone;
            channel.emergencyZone = deviceAudioOutputChannel.EmergencyZone;
            channel.gain = deviceAudioOutputChannel.Gain;
            channel.tieCrossOverPair = deviceAudioOutputChannel.TieCrossOverPair;
            // FinalTrim, TieCrossOverPair and OutputSensitivity go through their properties; most
            // other values here are written to backing fields to skip change notifications during
            // construction.
            channel.FinalTrim = deviceAudioOutputChannel.FinalLevelTrim;
            // The ducker values go straight into backing fields, one per device value, with no
            // range check.
            channel.duckerAttack = deviceAudioOutputChannel.DuckerAttack;
            channel.duckerDepth = deviceAudioOutputChannel.DuckerDepth;
            channel.duckerEnabled = deviceAudioOutputChannel.DuckerEnabled;
            channel.duckerHoldTime = deviceAudioOutputChannel.DuckerHoldTime;
            channel.duckerRelease = deviceAudioOutputChannel.DuckerRelease;
            channel.duckerThreshold = deviceAudioOutputChannel.DuckerThreshold;
            channel.postDelay = deviceAudioOutputChannel.PostDelay;
            channel.postDelayEnabled = deviceAudioOutputChannel.PostDelayEnabled;
            channel.postDelayUnit = deviceAudioOutputChannel.PostDelayUnit;
            channel.OutputSensitivity = deviceAudioOutputChannel.OutputSensitivity;

            // Compressor/limiter values go through the base class properties, the reverse of the
            // mapping in CopyTo.
            channel.CompLimitAttack = deviceAudioOutputChannel.CompLimiterAttack;
            channel.CompLimitEnabled = deviceAudioOutputChannel.CompLimiterEnabled;
            channel.CompLimitRatio = deviceAudioOutputChannel.CompLimiterRatio;
            channel.CompLimitRelease = deviceAudioOutputChannel.CompLimiterRelease;
            channel.CompLimitThreshold = deviceAudioOutputChannel.CompLimiterThreshold;
            channel.CompLimitSoftKnee = deviceAudioOutputChannel.CompLimiterSoftKnee;

            channel.TieCrossOverPair = deviceAudioOutputChannel.TieCrossOverPair;
            // IsActive is taken from the device enable as stored. Because CopyTo may send false
            // depending on OutputChannelType, a reload after CopyTo can differ from what the
            // screen showed.
            channel.CrossoverEqLow.IsActive = deviceAudioOutputChannel.CrossOverLow.CrossoverEnabled;
            channel.CrossoverEqLow.Phase180 = deviceAudioOutputChannel.CrossOverLow.CrossoverPhaseReverse;
            channel.CrossoverEqLow.Frequency = deviceAudioOutputChannel.CrossOverLow.CrossoverFrequency;
            channel.CrossoverEqLow.Type = deviceAudioOutputChannel.CrossOverLow.CrossoverType;
            // The device subtype is cast into CrossoverEqSubTypes; numeric values must line up
            // between the two types.
            channel.crossoverEqLow.SubType = (CrossoverEqSubTypes)deviceAudioOutputChannel.CrossOverLow.CrossoverSubType;

            // The high crossover is filled through both the backing field and the property; both
            // refer to the object the constructor created.
            channel.crossoverEqHigh.IsActive = deviceAudioOutputChannel.CrossOverHigh.CrossoverEnabled;
            channel.CrossoverEqHigh.Phase180 = deviceAudioOutputChannel.CrossOverHigh.CrossoverPhaseReverse;
            channel.CrossoverEqHigh.Frequency = deviceAudioOutputChannel.CrossOverHigh.CrossoverFrequency;
            channel.CrossoverEqHigh.Type = deviceAudioOutputChannel.CrossOverHigh.CrossoverType;
            channel.CrossoverEqHigh.SubType = (CrossoverEqSubTypes)deviceAudioOutputChannel.CrossOverHigh.CrossoverSubType;

            // Backing fields are used, so OnPropertyChanged is not called for Impedance or
            // PowerLevel here.
            channel.impedance = deviceAudioOutputChannel.Impedance;
            channel.clusterElement = deviceAudioOutputChannel.ClusterElement;
            channel.powerLevel = deviceAudioOutputChannel.PowerLevel;

            // Create the Biquad EQ settings on the amp channel
            channel.BiquadEqs = new BiquadEq[deviceAudioOutputChannel.RoomEqs.Count];
            // The array is sized to RoomEqs.Count. A record with 10 room EQs yields BiquadEqs of
            // length 10 with a new BiquadEq in each slot, and an empty list yields an empty array.
            for (int eqIndex = 0; eqIndex < deviceAudioOutputChannel.RoomEqs.Count; eqIndex++)
            {
                // A fresh BiquadEq per slot means the screen channel does not share EQ objects
                // with the record.
                channel.BiquadEqs[eqIndex] = new BiquadEq();
                channel.BiquadEqs[eqIndex].Frequency = deviceAudioOutputChannel.RoomEqs[eqIndex].Frequency;
                channel.BiquadEqs[eqIndex].Gain = deviceAudioOutputChannel.RoomEqs[eqIndex].Gain;
                channel.BiquadEqs[eqIndex].IsActive = deviceAudioOutputChannel.RoomEqs[eqIndex].IsActive;
                channel.BiquadEqs[eqIndex].Order = deviceAudioOutputChannel.RoomEqs[eqIndex].Order;
                channel.BiquadEqs[eqIndex].Q = deviceAudioOutputChannel.RoomEqs[eqIndex].Q;
                channel.BiquadEqs[eqIndex].Type = deviceAudioOutputChannel.RoomEqs[eqIndex].Type;
            }

            // Create the speaker EQ settings on the amp channel
            channel.speakerEqs = new BiquadEq[deviceAudioOutputChannel.SpeakerEqs.Count];
            // Same pattern for speaker EQs: the constructor's eight null slots are discarded and
            // replaced by SpeakerEqs.Count new entries, so CopyTo can read every slot afterwards.
            for (int eqIndex = 0; eqIndex < deviceAudioOutputChannel.SpeakerEqs.Count; eqIndex++)
            {
                channel.speakerEqs[eqIndex] = new BiquadEq();
                channel.speakerEqs[eqIndex].Frequency = deviceAudioOutputChannel.SpeakerEqs[eqIndex].Frequency;
                channel.speakerEqs[eqIndex].Gain = deviceAudioOutputChannel.SpeakerEqs[eqIndex].Gain;
                channel.speakerEqs[eqIndex].IsActive = deviceAudioOutputChannel.SpeakerEqs[eqIndex].IsActive;
                channel.speakerEqs[eqIndex].Order = deviceAudioOutputChannel.SpeakerEqs[eqIndex].Order;
                channel.speakerEqs[eqIndex].Q = deviceAudioOutputChannel.SpeakerEqs[eqIndex].Q;
                channel.speakerEqs[eqIndex].Type = deviceAudioOutputChannel.SpeakerEqs[eqIndex].Type;
            }

            // The copier writes into an existing target rather than producing a new one, which is
            // why the target object and its bands are prepared first.
            Teltetia.BusinessLayer.Clipboard.CopyBaseEntity<ImpedanceMonitoringData> impedanceMonitoringDataCopier = 
                new Teltetia.BusinessLayer.Clipboard.CopyImpedanceMonitoringData();

            // The constructor leaves this null, so it is always created here for a new channel.
            if(channel.ImpedanceMonitoringData == null)
            {
                channel.ImpedanceMonitoringData = new Teltetia.Core.ImpedanceMonitoringData();
            }
            // Adds one empty band per device band before copying, so the copier has a target
            // object for every band; bands already present would be kept, making the list longer.
            for (int bandIndex = 0; bandIndex < deviceAudioOutputChannel.ImpedanceMonitoringData.Bands.Count; bandIndex++)
            {
                // Example: a device record with 3 bands gives 3 new empty bands here, which the
                // copier then fills. With 0 bands, none are added.
                channel.ImpedanceMonitoringData.Bands.Add(new Teltetia.Core.ImpedanceMonitoringBandData());
            }
            // Runs only after the band list has been sized to match the device record.
            impedanceMonitoringDataCopier.Copy(deviceAudioOutputChannel.ImpedanceMonitoringData, 
                channel.ImpedanceMonitoringData);

            // These last three go through their setters. Only ELDType's setter calls
            // OnPropertyChanged.
            channel.CobraNetInputEnabled = deviceAudioOutputChannel.LocalCobraNetInputEnabled;
            channel.ELDType = deviceAudioOutputChannel.ELDType;
            // Shares the device record's Pld instance rather than copying it.
            channel.Pld = deviceAudioOutputChannel.Pld;

            // Returns the new channel; the caller decides whether to keep or discard it.
            return channel;
        }
    }
}
