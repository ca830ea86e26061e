/*
 * Copies the settings of one audio output channel onto another in two passes. CopyConfig covers
 * identity, fault handling, delays, output type, ELD and PLD data, zones and the failover channel.
 * CopyAudio covers room and speaker EQ, gain, ducker, post delay, compressor/limiter, optional
 * crossovers and impedance monitoring. Copy runs both passes with crossover copying on, then
 * assigns the owning hardware device. ELD type, ELD count, ELDs and PLD are copied in both passes,
 * so calling CopyAudio on its own still brings them across.
 */
using System;

using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    //===================================================================================================
    public class CopyDeviceAudioOutputChannel : CopyDeviceEntity<DeviceAudioOutputChannel>
    {
        #region Variables

        /// <summary>
        /// Helper copiers reused for every channel copied through this instance. Zone and emergency
        /// zone copiers are not kept here; they are created each time they are needed.
        /// </summary>
        private CopyDeviceCrossover copyDeviceCrossover = new CopyDeviceCrossover();
        private CopyDeviceBiquadEq copyDeviceBiquadEq = new CopyDeviceBiquadEq();
        private CopyImpedanceMonitoringData copyImpedanceMonitoringData = new CopyImpedanceMonitoringData();
        private CopyPLD copyPld = new CopyPLD();
        private CopyEld copyEld = new CopyEld();

        #endregion


        #region Methods

        // Copy the VO4 channel configuration parameters.
        public void CopyConfig(DeviceAudioOutputChannel source, DeviceAudioOutputChannel target)
        {
            target.ChannelNumber = source.ChannelNumber;
            target.Name = source.Name;
            target.Description = source.Description;
            target.PageActiveRelayPriority = source.PageActiveRelayPriority;
            target.PerformANC = source.PerformANC;
            target.OutputChannelType = source.OutputChannelType;
            target.TieCrossOverPair = source.TieCrossOverPair;
            target.Impedance = source.Impedance;
            target.ClusterElement = source.ClusterElement;
            target.PowerLevel = source.PowerLevel;
            target.EldCount = source.EldCount;
            target.ELDType = source.ELDType;
            target.OutputLimiterEnabled = source.OutputLimiterEnabled;
            target.ReactivateWhenFaultInputClears = source.ReactivateWhenFaultInputClears;
            target.MuteWhileFaultActive = source.MuteWhileFaultActive;
            target.FaultInputActiveHigh = source.FaultInputActiveHigh;
            target.OutputSensitivity = source.OutputSensitivity;
            target.PreDelay = source.PreDelay;
            target.PreDelayEnabled = source.PreDelayEnabled;
            target.CrossoverTypeId = source.CrossoverTypeId;
            target.OutputType = source.OutputType;
            target.LocalCobraNetInputEnabled = source.LocalCobraNetInputEnabled;

            // Copies into the target's existing ELD collection and PLD object rather than
            // replacing them.
            this.copyEld.Copy(source.ELDs, target.ELDs);

            this.copyPld.Copy(source.Pld, target.Pld);

            // Each of the three optional parts below is replaced on the target only when the
            // source has one. A null source zone, emergency zone or failover channel leaves the
            // target's current value unchanged.
            if (source.Zone != null)
            {
                CopyZone copy = new CopyZone();
                target.Zone = copy.Copy(source.Zone);
            }

            if (source.EmergencyZone != null)
            {
                CopyEmergencyZone copy = new CopyEmergencyZone();
                target.EmergencyZone = copy.Copy(source.EmergencyZone);
            }

            if (source.FailoverChannel != null)
            {
                // The failover channel goes through this copier's own two-argument Copy with null,
                // and the result replaces the target's failover channel.
                target.FailoverChannel = this.Copy(source.FailoverChannel, null);
            }
        }

        // Copy the VO4 channel audio parameters.
        public void CopyAudio(DeviceAudioOutputChannel source, DeviceAudioOutputChannel target, Boolean copyCrossoverData)
        {
            // Room and speaker EQ are copied into the target's existing collections, which keep
            // their instances.
            this.copyDeviceBiquadEq.Copy(source.RoomEqs, target.RoomEqs);
            this.copyDeviceBiquadEq.Copy(source.SpeakerEqs, target.SpeakerEqs);

            target.Gain = source.Gain;
            target.FinalLevelTrim = source.FinalLevelTrim;

            target.DuckerAttack = source.DuckerAttack;
            target.DuckerDepth = source.DuckerDepth;
            target.DuckerEnabled = source.DuckerEnabled;
            target.DuckerHoldTime = source.DuckerHoldTime;
            target.DuckerRelease = source.DuckerRelease;
            target.DuckerThreshold = source.DuckerThreshold;

            target.PostDelay = source.PostDelay;
            target.PostDelayEnabled = source.PostDelayEnabled;
            target.PostDelayUnit = source.PostDelayUnit;

            target.PostDynamicsLevelTrim = source.PostDynamicsLevelTrim;

            target.CompLimiterAttack = source.CompLimiterAttack;
            target.CompLimiterEnabled = source.CompLimiterEnabled;
            target.CompLimiterRatio = source.CompLimiterRatio;
            target.CompLimiterRelease = source.CompLimiterRelease;
            target.CompLimiterThreshold = source.CompLimiterThreshold;
            target.CompLimiterSoftKnee = source.CompLimiterSoftKnee;

            // When false, the target's low and high crossovers keep their current values. Copy
            // always passes true.
            if (copyCrossoverData)
            {
                this.copyDeviceCrossover.Copy(source.CrossOverLow, target.CrossOverLow);
                this.copyDeviceCrossover.Copy(source.CrossOverHigh, target.CrossOverHigh);
            }

            // Only an empty target gets bands, one per source band, each made by the impedance
            // monitoring manager for its index. For example, three source bands and none on the
            // target adds bands for indexes 0, 1 and 2 before the data copy below. A target that
            // already has any bands gets none added, even if its count differs from the source's.
            if (target.ImpedanceMonitoringData.Bands.Count == 0)
            {
                for (Int32 n = 0; n < source.ImpedanceMonitoringData.Bands.Count; n++)
                {
                    ImpedanceMonitoringBandData band = Managers.ImpedanceMonitoringManager.ImpedanceMonitoringBandData(n);

                    target.ImpedanceMonitoringData.Bands.Add(band);
                }
            }

            // This runs after the band seeding above, so a previously empty target already has one
            // band per source band.
            this.copyImpedanceMonitoringData.Copy(source.ImpedanceMonitoringData, target.ImpedanceMonitoringData);

            target.ELDType = source.ELDType;

            target.EldCount = source.EldCount;

            this.copyEld.Copy(source.ELDs, target.ELDs);

            this.copyPld.Copy(source.Pld, target.Pld);
        }

        /// <summary>
        /// Configuration is copied before audio, and crossover data is always included.
        /// </summary>
        public override void Copy(DeviceAudioOutputChannel source, DeviceAudioOutputChannel target, HardwareDevice hardwareDevice)
        {
            CopyConfig(source, target);
            CopyAudio(source, target, true);
            target.HardwareDevice = hardwareDevice;
        }

        #endregion

    } // END class -----------------------------------------------------------------------------------

} // END namespace -------------------------------------------------------------------------------
