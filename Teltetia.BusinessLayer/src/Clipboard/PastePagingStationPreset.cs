/*
 * Pastes settings from one preset-capable paging station onto another of the same type, covering
 * configuration, preambles, page codes and audio input. Each step copies values with a Copy helper
 * and then runs a resolver, so the copied references point at entities of the target's world. A
 * full configuration paste goes through PasteConfigurationSettings. Paste special instead receives
 * clipboard items and picks the one whose type fits the requested context. Page codes only move
 * between two emergency stations or two regular ones: CanPaste enforces this for the page-code
 * context, and the configuration paste skips page codes when the two kinds differ.
 */
using System;
using System.Collections.Generic;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class PastePagingStationPreset<T> : PasteHardwareDevice<T> where T : PagingStationPreset
    {
        #region Private Attributes

        /// <summary>
        /// Copy helpers, created once per instance and reused by every paste this instance
        /// performs.
        /// </summary>
        private readonly CopyPreamble copyPreamble;
        private readonly CopyDevicePageCode copyDevicePageCode;
        private readonly CopyDeviceEmergencyPageCode copyDeviceEmergencyPageCode;
        private readonly CopyPinGroup copyPinGroup;
        private readonly CopyDeviceAudioInputChannel copyDeviceAudioInputChannel;
        private readonly CopyPageCode copyPageCode;

        /// <summary>
        /// Resolvers that rebind copied references to the target; every copy step in this class is
        /// followed by the matching resolver.
        /// </summary>
        private readonly PinGroupResolver pinGroupResolver;
        private readonly PreambleResolver preambleResolver;
        private readonly PageCodeResolver pageCodeResolver;
        private readonly EmergencyPageCodeResolver emergencyPageCodeResolver;
        private readonly InputChannelResolver inputChannelResolver;

        #endregion

        #region Constructors

        /// <summary>
        /// Tells the base class which four paste contexts this type handles.
        /// </summary>
        public PastePagingStationPreset(IDeviceManager<T> deviceManager) : base(deviceManager, PasteContexts.ConfigurationSettings | PasteContexts.Preambles | PasteContexts.PageCodes | PasteContexts.PagingStationAudio)
        {
            this.copyPreamble = new CopyPreamble();
            this.copyDevicePageCode = new CopyDevicePageCode();
            this.copyDeviceEmergencyPageCode = new CopyDeviceEmergencyPageCode();
            this.copyPinGroup = new CopyPinGroup();
            this.copyDeviceAudioInputChannel = new CopyDeviceAudioInputChannel();
            this.copyPageCode = new CopyPageCode();

            this.pinGroupResolver = new PinGroupResolver();
            this.preambleResolver = new PreambleResolver();
            this.pageCodeResolver = new PageCodeResolver();
            this.emergencyPageCodeResolver = new EmergencyPageCodeResolver();
            this.inputChannelResolver = new InputChannelResolver();
        }

        #endregion

        #region Pasting

        public override bool CanPaste(HardwareDevice source, HardwareDevice target, PasteContexts pasteContext)
        {
            if (pasteContext == PasteContexts.PageCodes)
            {
                // Both casts assume the devices are paging stations; any other HardwareDevice
                // throws InvalidCastException here.
                PagingStation sourcePagingStation = (PagingStation)source;
                PagingStation targetPagingStation = (PagingStation)target;

                // A regular PS cannot copy paste with respect to page codes to/from an EPS and vice versa. Only EPS <=> EPS or PS <=> PS.
                if (sourcePagingStation.IsEmergencyPagingStation)
                    return targetPagingStation.IsEmergencyPagingStation;
                else
                    return !targetPagingStation.IsEmergencyPagingStation;
            }
            else
                return base.CanPaste(source, target, pasteContext);
        }

        /// <summary>
        /// Each context reads only the clipboard item of its own type; when no such item is
        /// present, that context does nothing.
        /// </summary>
        protected override void PerformPasteSpecial(List<PasteSpecialItem> pasteSpecialItems, T target, PasteContexts pasteContext)
        {
            switch (pasteContext)
            {
                #region Preambles

                case PasteContexts.Preambles:

                    PreamblePasteItem preambles = this.GetPasteItem<PreamblePasteItem>(pasteSpecialItems);
                    
                    if (preambles != null)
                    {
                        this.PastePreambles(preambles.Preambles, target);
                        // The preamble mode is set only after the preambles themselves have been
                        // pasted and resolved.
                        target.PreambleMode = preambles.PreambleMode;
                    }
                    break;

                #endregion

                #region Page Codes

                case PasteContexts.PageCodes:
                    {
                        // Device page codes take priority: when that item is present they are
                        // matched onto the target by input key, and the plain page-code item is
                        // never looked at.
                        DevicePageCodePasteItem devicePageCodes = this.GetPasteItem<DevicePageCodePasteItem>(pasteSpecialItems);

                        if (devicePageCodes != null)
                        {
                            this.PasteDevicePageCodes(devicePageCodes.DevicePageCodes, target);
                            this.PasteDeviceEmergencyPageCodes(devicePageCodes.DeviceEmergencyPageCodes, target);
                            break;
                        }
                        else
                        {
                            PageCodePasteItem pageCodes = this.GetPasteItem<PageCodePasteItem>(pasteSpecialItems);

                            if (pageCodes != null)
                            {
                                // Sorting a copy leaves the clipboard item's own lists in their
                                // original order, so the same item can be pasted again. After
                                // sorting, codes fill the target slots in ascending PageNo order.
                                PageCodePasteItem clone = pageCodes.Copy();
                                clone.Sort();
                                this.PastePageCodes(clone.PageCodes, target);
                                this.PasteEmergencyPageCodes(clone.EmergencyPageCodes, target);
                            }
                        }
                    }
                    break;

                #endregion

                #region Audio/Live Control

                case PasteContexts.PagingStationAudio:

                    DeviceAudioInputChannelPasteItem paging = this.GetPasteItem<DeviceAudioInputChannelPasteItem>(pasteSpecialItems);

                    if (paging != null)
                        this.PasteAudioInputChannel(paging.InputChannel, target);
                    break;

                #endregion

            }
        }

        /// <summary>
        /// IsEmergencyPagingStation is copied only on a full paste. Paste special keeps the
        /// target's own flag, and that flag decides the page-code branch further down.
        /// </summary>
        protected override void PasteConfigurationSettings(T source, T target, bool isPasteSpecial)
        {
            if (!isPasteSpecial)
                target.IsEmergencyPagingStation = source.IsEmergencyPagingStation;
            target.StoreAndForwardPagingBundle = source.StoreAndForwardPagingBundle;
            target.PinCodeEnabled = source.PinCodeEnabled;
            target.AuxPortMode = source.AuxPortMode;
            target.PTTSource = source.PTTSource;
            target.AudioSource = source.AudioSource;
            target.VAM1PageCodeOption = source.VAM1PageCodeOption;
            target.SecurityLockingMethod = source.SecurityLockingMethod;
            target.RevertToRepeatScreenTimeout = source.RevertToRepeatScreenTimeout;
            target.PreambleMode = source.PreambleMode;

            // A null source VAM1 page code leaves the target's current value in place rather than
            // clearing it.
            if (source.VAM1PageCode != null)
            {
                target.VAM1PageCode = this.copyPageCode.Copy(source.VAM1PageCode);

                // The copy may come back null; only a non-null copy is resolved against the
                // target's world.
                if (target.VAM1PageCode != null)
                    target.VAM1PageCode = this.pageCodeResolver.Resolve(target.VAM1PageCode, target.World);
            }

            this.copyDeviceAudioInputChannel.CopyConfig(source.InputChannel, target.InputChannel);
            // The channel settings are copied first, and the resolver then rebinds the copied
            // channel to the target device.
            this.inputChannelResolver.Resolve(target.InputChannel, target);

            this.copyPinGroup.Copy(source.PinGroups, target.PinGroups);
            // Passing true removes pin group entries that resolve to null.
            this.pinGroupResolver.Resolve(target.PinGroups, true);

            // On a full paste the flag was copied above, so one of these two branches always runs.
            // On paste special, a mixed pair of emergency and regular stations gets no page codes
            // at all.
            if (source.IsEmergencyPagingStation && target.IsEmergencyPagingStation)
                this.PasteDeviceEmergencyPageCodes(source.EmergencyPageCodes, target);
            else if (!source.IsEmergencyPagingStation && !target.IsEmergencyPagingStation)
                this.PasteDevicePageCodes(source.PageCodes, target);

            this.PastePreambles(source.Preambles, target);
        }

        /// <summary>
        /// Only the audio part of the input channel is copied, through CopyAudio, and no resolver
        /// runs afterwards.
        /// </summary>
        protected override void PasteAudioAndLiveControlSettings(T source, T target)
        {
            this.PasteAudioInputChannel(source.InputChannel, target);
        }

        /// <summary>
        /// Assigns source codes to target slots by position. With 5 target slots and 3 source
        /// codes, slots 0 to 2 get the new codes and slots 3 and 4 keep their old ones. Source
        /// codes beyond the target count are ignored. The resolver then swaps in the target world's
        /// codes.
        /// </summary>
        protected void PastePageCodes(List<PageCode> sourcePageCodes, PagingStationPreset target)
        {
            for (int i = 0; i < target.PageCodes.Count; i++)
            {
                if (i >= sourcePageCodes.Count)
                    break;

                PageCode sourcePageCode = sourcePageCodes[i];
                target.PageCodes[i].PageCode = sourcePageCode;
            }

            this.pageCodeResolver.Resolve(target.PageCodes, target.World);
        }

        /// <summary>
        /// Same positional rule as PastePageCodes, applied to the emergency slots, followed by the
        /// emergency resolver.
        /// </summary>
        protected void PasteEmergencyPageCodes(List<EmergencyPageCode> sourceEmergencyPageCodes, PagingStationPreset target)
        {
            for (int i = 0; i < target.EmergencyPageCodes.Count; i++)
            {
                if (i >= sourceEmergencyPageCodes.Count)
                    break;

                EmergencyPageCode sourcePageCode = sourceEmergencyPageCodes[i];
                DeviceEmergencyPageCode deviceEmergencyPageCode = target.EmergencyPageCodes[i];
                deviceEmergencyPageCode.EmergencyPageCode = sourcePageCode;
            }

            this.emergencyPageCodeResolver.Resolve(target.EmergencyPageCodes, target.World);
        }

        #endregion

        #region Audio/Live Control

        private void PasteAudioInputChannel(DeviceAudioInputChannel source, T target)
        {
            this.copyDeviceAudioInputChannel.CopyAudio(source, target.InputChannel);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Copies the source preambles into the target's list, then resolves the copies so they
        /// belong to the target.
        /// </summary>
        private void PastePreambles(SortedPreambleList sourcePreambles, PagingStationPreset target)
        {
            this.copyPreamble.Copy(sourcePreambles, target.Preambles);
            this.preambleResolver.Resolve(target.Preambles);
        }

        /// <summary>
        /// Matches by InputKeyId, not by position: each source code is copied onto the first target
        /// code with the same key, and a source key with no match is skipped. For example, source
        /// keys 1 and 4 against target keys 1 to 3 update only key 1.
        /// </summary>
        private void PasteDevicePageCodes(List<DevicePageCode> sourcePageCodes, PagingStationPreset target)
        {
            for (int i = 0; i < sourcePageCodes.Count; i++)
            {
                foreach (DevicePageCode destinationPageCode in target.PageCodes)
                {
                    if (destinationPageCode.InputKeyId != sourcePageCodes[i].InputKeyId)
                        continue;

                    this.copyDevicePageCode.Copy(sourcePageCodes[i], destinationPageCode);
                    break;
                }
            }

            this.pageCodeResolver.Resolve(target.PageCodes, target.World);
        }

        /// <summary>
        /// Same key-matching rule as PasteDevicePageCodes, applied to emergency page codes and
        /// followed by the emergency resolver.
        /// </summary>
        private void PasteDeviceEmergencyPageCodes(List<DeviceEmergencyPageCode> sourceEmergencyPageCodes, PagingStationPreset target)
        {
            for (int i = 0; i < sourceEmergencyPageCodes.Count; i++)
            {
                foreach (DeviceEmergencyPageCode destinationEmergencyPageCode in target.EmergencyPageCodes)
                {
                    if (destinationEmergencyPageCode.InputKeyId != sourceEmergencyPageCodes[i].InputKeyId)
                        continue;

                    this.copyDeviceEmergencyPageCode.Copy(sourceEmergencyPageCodes[i], destinationEmergencyPageCode);
                    break;
                }
            }

            this.emergencyPageCodeResolver.Resolve(target.EmergencyPageCodes, target.World);
        }

        #endregion
    }
}
