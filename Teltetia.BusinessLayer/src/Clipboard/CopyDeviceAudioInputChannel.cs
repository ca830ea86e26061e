/*
 * Copies the settings of one audio input channel onto another. The copy runs in two passes:
 * CopyConfig handles identity, routing, page codes, AGC and vox, and CopyAudio handles gain trims,
 * compressor/limiter, phantom power, EQ, AGC and vox. Copy runs the configuration pass, then the
 * audio pass, then points the target at the given hardware device. Clone builds a fresh channel,
 * runs Copy on it, then puts back the source's page code objects. The helper copiers are created
 * once per instance and reused on every call.
 */
using System.Collections.Generic;

using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    //===================================================================================================
    public class CopyDeviceAudioInputChannel : CopyDeviceEntity<DeviceAudioInputChannel>
    {
        #region Variables

        /// <summary>
        /// One helper copier for each nested part of a channel. Each is created with this object
        /// and reused across every Copy and Clone call made through it.
        /// </summary>
        private CopyPageCode copyPageCode = new CopyPageCode();
        private CopyEmergencyPageCode copyEmergencyPageCode = new CopyEmergencyPageCode();
        private CopyDeviceBiquadEq copyDeviceBiquadEq = new CopyDeviceBiquadEq();
        private CopyAGCDynamics copyAGCDynamics = new CopyAGCDynamics();
        private CopyVox copyVox = new CopyVox();

        #endregion


        #region Methods

        // Copy the VI channel configuration parameters.
        public void CopyConfig(DeviceAudioInputChannel source, DeviceAudioInputChannel target)
        {
            target.Name = source.Name;
            target.Description = source.Description;
            target.ChannelNumber = source.ChannelNumber;
            target.InputChannelType = source.InputChannelType;
            target.InputLevelType = source.InputLevelType;
            target.Bundle = source.Bundle;
            target.BundleIndex = source.BundleIndex;
            target.BundleChannel = source.BundleChannel;
            target.SourceType = source.SourceType;
            target.SignalPresent = source.SignalPresent;

            // A null source page code leaves the target's existing PageCode in place rather than
            // clearing it. The same rule applies to the emergency page code below.
            if (source.PageCode != null)
            {
                target.PageCode = this.copyPageCode.Copy(source.PageCode);
            }

            if (source.EmergencyPageCode != null)
            {
                target.EmergencyPageCode = this.copyEmergencyPageCode.Copy(source.EmergencyPageCode);
            }

            target.AGCDynamicsEnabled = source.AGCDynamicsEnabled;
            // AGCDynamics and Vox are passed to their copiers without a null check, unlike the
            // page codes. Each result replaces the target's object; CopyAudio later copies into
            // whatever object is assigned here.
            target.AGCDynamics = this.copyAGCDynamics.Copy(source.AGCDynamics);
            target.AGCDynamicsEnabled = source.AGCDynamicsEnabled;
            target.Vox = this.copyVox.Copy(source.Vox);
        }

        // Copy the VI channel audio parameters.
        public void CopyAudio(DeviceAudioInputChannel source, DeviceAudioInputChannel target)
        {
            target.PreambleGainTrim = source.PreambleGainTrim;
            target.InputGainTrim = source.InputGainTrim;
            target.FinalLevelTrim = source.FinalLevelTrim;

            target.CompLimiterAttack = source.CompLimiterAttack;
            target.CompLimiterRatio = source.CompLimiterRatio;
            target.CompLimiterRelease = source.CompLimiterRelease;
            target.CompLimiterEnabled = source.CompLimiterEnabled;
            target.CompLimiterThreshold = source.CompLimiterThreshold;
            target.CompLimiterSoftKnee = source.CompLimiterSoftKnee;

            target.PhantomPower = source.PhantomPower;

            // The target's EQ collection object is handed to the copier to fill. The property
            // itself is not reassigned, so the target keeps the same collection instance.
            this.copyDeviceBiquadEq.Copy(source.BiquadEqs, target.BiquadEqs);

            // This copies into the target's existing AGC and vox objects instead of replacing
            // them. When Copy runs, those are the objects CopyConfig has just assigned.
            this.copyAGCDynamics.Copy(source.AGCDynamics, target.AGCDynamics);
            target.AGCDynamicsEnabled = source.AGCDynamicsEnabled;

            this.copyVox.Copy(source.Vox, target.Vox);
        }

        // Copy the input channel configuration.
        public override void Copy(DeviceAudioInputChannel source, DeviceAudioInputChannel target, HardwareDevice hardwareDevice)
        {
            // The configuration pass must run first. It assigns the AGC and vox objects that the
            // audio pass then copies into.
            CopyConfig(source, target);
            CopyAudio(source, target);

            // The owner comes from the parameter, not from the source. A channel copied into
            // another device therefore points at its new device.
            target.HardwareDevice = hardwareDevice;
        }

        // Create a real or logical clone of the audio input channel.
        public DeviceAudioInputChannel Clone(DeviceAudioInputChannel source)
        {
            // Create an instance of the audio input channel.
            DeviceAudioInputChannel copy = new DeviceAudioInputChannel();

            // Deep copy the audio input channel data.
            Copy(source, copy, source.HardwareDevice);

            // Set the INumberedEntity from the source to the copy.
            copy.PageCode = source.PageCode;
            // These overwrite the page code copies made in CopyConfig with the source's own
            // objects. The clone and the source then share the same PageCode and EmergencyPageCode
            // instances, so a change made through either is seen by both.
            copy.EmergencyPageCode = source.EmergencyPageCode;

            // Return the fully cloned attribute.
            return copy;
        }

        /// <summary>
        /// Returns a new list with one clone per source item, in the same order. An empty source
        /// gives an empty list, and a null source throws when enumerated.
        /// </summary>
        public List<DeviceAudioInputChannel> Clone(List<DeviceAudioInputChannel> source)
        {
            List<DeviceAudioInputChannel> list = new List<DeviceAudioInputChannel>();

            foreach(var item in source)
            {
                var clone = Clone(item);

                list.Add(clone);
            }

            return list;
        }

        #endregion

    } // END class -----------------------------------------------------------------------------------

} // END namespace -------------------------------------------------------------------------------
