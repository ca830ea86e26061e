/*
 * Copies settings from one paging station without presets onto another of the same type. The
 * settings covered are configuration, preambles, page codes, emergency page codes, pin groups and
 * the audio input channel. CanPaste lets a page-code paste through only when both stations have
 * the same emergency flag, and passes every other context to the base class. PerformPasteSpecial
 * dispatches clipboard items by context, and PasteConfigurationSettings copies a whole station.
 * Each step copies into the target's collections with a copier and then runs the matching resolver
 * against the target's world. In button-based mode the button assignments and the flat code list
 * are updated together, so every assigned code also appears in the list.
 */
using System;
using System.Collections.Generic;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    /// <summary>
    /// The device manager comes from the derived class, and the constructor fixes the paste
    /// contexts this paster offers.
    /// </summary>
    public abstract class PastePagingStationNoPresets<T> : PasteHardwareDevice<T> where T : PagingStationNoPresets
    {
        #region Constructor

        /// <summary>
        /// Four contexts are registered: configuration settings, preambles, page codes and paging
        /// station audio. PerformPasteSpecial handles the last three, and the first goes through
        /// PasteConfigurationSettings.
        /// </summary>
        protected PastePagingStationNoPresets(IDeviceManager<T> deviceManager) : base(deviceManager, PasteContexts.ConfigurationSettings |
                                                                                       PasteContexts.Preambles |
                                                                                       PasteContexts.PageCodes |
                                                                                       PasteContexts.PagingStationAudio)
        {
            // Each copier and resolver is created once here and reused by every paste this
            // instance performs.
            copyPreamble = new CopyPreamble();
            copyPageCode = new CopyPageCode();
            copyEmergencyPageCode = new CopyEmergencyPageCode();
            copyPinGroup = new CopyPinGroup();
            copyDeviceAudioInputChannel = new CopyDeviceAudioInputChannel();
            pinGroupResolver = new PinGroupResolver();
            preambleResolver = new PreambleResolver();
            pageCodeResolver = new PageCodeResolver();
            emergencyPageCodeResolver = new EmergencyPageCodeResolver();
            inputChannelResolver = new InputChannelResolver();
            copyDevicePageCode = new CopyDevicePageCode();
            copyDeviceEmergencyPageCode = new CopyDeviceEmergencyPageCode();
        }

        #endregion Constructor

        #region IPasteHardwareDevice implementation

        public override bool CanPaste(HardwareDevice source, HardwareDevice target, PasteContexts pasteContext)
        {
            // A page-code paste is allowed only if source and target share the same emergency
            // flag, either emergency to emergency or normal to normal. Both casts require the
            // devices to be PagingStation instances.
            if (pasteContext == PasteContexts.PageCodes)
            {
                // Allow pasting from EPS station ==> non-Eps station, and vise versa 
                var epsStationSource = (PagingStation) source;
                var targetStation = (PagingStation) target;
                if (epsStationSource.IsEmergencyPagingStation)
                    return targetStation.IsEmergencyPagingStation;
                else
                    return !targetStation.IsEmergencyPagingStation;
            }
            // Every other context is decided by the base class.
            return base.CanPaste(source, target, pasteContext);
        }

        #endregion IPasteHardwareDevice implementation

        #region Abstract Paste Special and Configuration methods

        protected override void PerformPasteSpecial(List<PasteSpecialItem> pasteSpecialItems, T target, PasteContexts pasteContext)
        {
            // Only the three contexts below do anything here; any other context value falls
            // through without changing the target.
            switch (pasteContext)
            {
                case PasteContexts.Preambles:
                {
                    // If no item of the expected type is on the clipboard, the preambles and the
                    // preamble mode are left unchanged.
                    var pasteItem = GetPasteItem<PreamblePasteItem>(pasteSpecialItems);
                    if (pasteItem != null)
                    {
                        PastePreambles(pasteItem.Preambles, target);
                        target.PreambleMode = pasteItem.PreambleMode;
                    }
                    break;
                }

                case PasteContexts.PageCodes:
                {
                    var pasteItem = GetPasteItem<PageCodePasteItem>(pasteSpecialItems);
                    if (pasteItem != null)
                    {
                        // Passing false makes both helpers honour the target's assignment mode, so
                        // a button-based target has its buttons overwritten instead of its flat
                        // list copied.
                        PastePageCodes(pasteItem.PageCodes, target, false);
                        PasteEmergencyPageCodes(pasteItem.EmergencyPageCodes, target, false);
                    }
                    else
                    {
                        // copying from live 
                        var pasteItemLive = GetPasteItem<DevicePageCodePasteItem>(pasteSpecialItems);
                        if (pasteItemLive != null)
                        {
                            // The result of Copy is sorted, and its device page codes are applied
                            // instead of those in the clipboard item.
                            var item = pasteItemLive.Copy();
                            item.Sort();
                            PasteDevicePageCodes(item.DevicePageCodes, target);
                            PasteDeviceEmergencyPageCodes(item.DeviceEmergencyPageCodes, target);
                        }
                    }
                    break;
                }

                case PasteContexts.PagingStationAudio:
                {
                    // Only the audio part of the input channel is pasted in this context.
                    var pasteItem = GetPasteItem<DeviceAudioInputChannelPasteItem>(pasteSpecialItems);
                    if (pasteItem != null)
                        PasteAudioInputChannel(pasteItem.InputChannel, target);
                    break;
                }
            }
        }

        protected override void PasteConfigurationSettings(T source, T target, bool isPasteSpecial)
        {
            // A paste special keeps the target's own emergency flag. A full paste makes it match
            // the source, and the emergency branch below then reads the new value.
            if (!isPasteSpecial) // not copying from live; Ignore the flag
                target.IsEmergencyPagingStation = source.IsEmergencyPagingStation;

            target.StoreAndForwardPagingBundle = source.StoreAndForwardPagingBundle;
            target.PinCodeEnabled = source.PinCodeEnabled;
            target.AuxPortMode = source.AuxPortMode;
            target.PTTSource = source.PTTSource;
            target.AudioSource = source.AudioSource;
            target.VAM1PageCodeOption = source.VAM1PageCodeOption;
            target.SecurityLockingMethod = source.SecurityLockingMethod;
            target.RevertToRepeatScreenTimeout = source.RevertToRepeatScreenTimeout;
            target.PreambleMode = source.PreambleMode; // PreambleMode is configuration setting 
            target.PageCodeAssignmentMode = source.PageCodeAssignmentMode;
            // A null source VAM1PageCode leaves the target's value as it was; it is not cleared.
            if (source.VAM1PageCode != null)
            {
                target.VAM1PageCode          = copyPageCode.Copy(source.VAM1PageCode); // Copy and Paste  
                // Resolution against the target's world runs only when the copy is not null.
                if (target.VAM1PageCode != null)
                    target.VAM1PageCode      = pageCodeResolver.Resolve(target.VAM1PageCode, target.World);
            }
            
            // Only the configuration part of the input channel is copied here;
            // PasteAudioAndLiveControlSettings copies the audio part.
            copyDeviceAudioInputChannel.CopyConfig(source.InputChannel, target.InputChannel);
            inputChannelResolver.Resolve(target.InputChannel, target);
            copyPinGroup.Copy(source.PinGroups, target.PinGroups);
            pinGroupResolver.Resolve(target.PinGroups, true); // fix device references 

            // Page codes are pasted only when both stations sit on the same side of the emergency
            // flag. With mixed flags neither list is touched, and after a full paste the flags
            // always match because the target's flag was set from the source above.
            if (source.IsEmergencyPagingStation && target.IsEmergencyPagingStation)
            {
                // Passing true skips the button-based branch, so the whole list is copied; the
                // button assignments are then copied separately.
                PasteEmergencyPageCodes(source.EmergencyPageCodes, target, true);
                PasteButtonBasedEmergencyPageCodeAssignment(source.ButtonBasedEmergencyPageCodeAssignments, target);
            }
            else if (!source.IsEmergencyPagingStation && !target.IsEmergencyPagingStation)
            {
                PastePageCodes(source.PageCodes, target, true);
                PasteButtonBasedPageCodeAssignment(source.ButtonBasedPageCodeAssignments, target);
            }

            // Preambles are pasted for every combination of emergency flags.
            PastePreambles(source.Preambles, target);
        }

        protected override void PasteAudioAndLiveControlSettings(T source, T target)
        {
            // The audio settings of the input channel are the only audio or live-control data
            // pasted here.
            PasteAudioInputChannel(source.InputChannel, target);
        }

        private void PasteAudioInputChannel(DeviceAudioInputChannel source, T target)
        {
            copyDeviceAudioInputChannel.CopyAudio(source, target.InputChannel);
        }

        private void PastePreambles(SortedPreambleList sourcePreambles, PagingStationNoPresets target)
        {
            // Copying must come before resolving, because the resolver fixes references in the
            // target's list.
            copyPreamble.Copy(sourcePreambles, target.Preambles);
            preambleResolver.Resolve(target.Preambles, true); // fix WorldEntity references
        }

        private void PastePageCodes(List<PageCode> sourcePageCodes, PagingStationNoPresets target, bool ignoreTargetPageCodeAssignmentMode)
        {
            // In button-based mode the source codes are mapped onto the target's buttons by
            // position. With 5 buttons and 3 source codes, buttons 0 to 2 receive source codes 0
            // to 2, and buttons 3 and 4 keep their old codes.
            if (!ignoreTargetPageCodeAssignmentMode && target.PageCodeAssignmentMode == PageCodeAssignmentModes.ButtonBasedAssignment)
            {
                // Target is "Button based"; then Paste click should update the "Use Device" or "ButtonBased"
                // page code button assignment with the source station Paging or PageCode Tone Inputkey assignment. 

                // First update the Button based Paging Key collection...
                for (int index = 0; index < target.ButtonBasedPageCodeAssignments.Count; index++)
                {
                    if (index >= sourcePageCodes.Count)
                        break; // source may hold fewer page codes than the target has buttons
                    target.ButtonBasedPageCodeAssignments[index].PageCode = sourcePageCodes[index];
                }

                // Then add into "Flexible list" Paging Key collection and resolve the PageCode references for the ButtonBased collection...
                foreach (DevicePageCode devicePageCode in target.ButtonBasedPageCodeAssignments)
                {
                    // Each button's code is added to the flat list once. Codes that were replaced
                    // on the buttons are not removed, so they stay in the list.
                    if (devicePageCode.PageCode != null && !target.PageCodes.Contains(devicePageCode.PageCode))
                        target.PageCodes.Add(devicePageCode.PageCode);
                }

                // Fix device references 
                pageCodeResolver.Resolve(target.PageCodes, target.World, true);
                // The flat list and the button assignments are both resolved against the target's
                // world.
                pageCodeResolver.Resolve(target.ButtonBasedPageCodeAssignments, target.World);
            }
            else
            {
                // In page-code-based mode, or when the caller passes true, the source list goes
                // through copyPageCode into the target's list and is then resolved.
                copyPageCode.Copy(sourcePageCodes, target.PageCodes);
                pageCodeResolver.Resolve(target.PageCodes, target.World, true); // fix WorldEntity references
            }

        }

        private void PasteButtonBasedPageCodeAssignment(BaseList<DevicePageCode> sourceButtonBasedPageCodeAssignments, PagingStationNoPresets target)
        {
            // Button assignments are copied and resolved first. Their codes are then added to the
            // flat list, so the list holds every code a button uses.
            copyDevicePageCode.Copy(sourceButtonBasedPageCodeAssignments, target.ButtonBasedPageCodeAssignments);
            pageCodeResolver.Resolve(target.ButtonBasedPageCodeAssignments, target.World); // fix WorldEntity references

            // Now update the page code collection
            foreach (DevicePageCode devicePageCode in target.ButtonBasedPageCodeAssignments)
            {
                if (devicePageCode.PageCode != null && !target.PageCodes.Contains(devicePageCode.PageCode))
                    target.PageCodes.Add(devicePageCode.PageCode);
            }
        }

        private void PasteEmergencyPageCodes(List<EmergencyPageCode> sourceEmergencyPageCodes, PagingStationNoPresets target, bool ignoreTargetPageCodeAssignmentMode)
        {
            // Uses the same positional mapping and list update as PastePageCodes, applied to the
            // emergency page codes.
            if (!ignoreTargetPageCodeAssignmentMode && target.PageCodeAssignmentMode == PageCodeAssignmentModes.ButtonBasedAssignment)
            {
                // Target is "Button based"; then Paste click should update the "Use Device" or "ButtonBased"
                // page code button assignment with the source station Paging or PageCode Tone Inputkey assignment. 

                // First update the Button based EmergencyPageCode Key collection...
                for (int index = 0; index < target.ButtonBasedEmergencyPageCodeAssignments.Count; index++)
                {
                    if (index >= sourceEmergencyPageCodes.Count)
                        break; // source may hold fewer emergency page codes than the target has buttons

                    target.ButtonBasedEmergencyPageCodeAssignments[index].EmergencyPageCode = sourceEmergencyPageCodes[index];
                }

                // Then update the Flexible Paging Key collection and resolve the EmergencyPageCode references for the ButtonBased collection...
                foreach (DeviceEmergencyPageCode deviceEmergencyPageCode in target.ButtonBasedEmergencyPageCodeAssignments)
                {
                    if (deviceEmergencyPageCode.EmergencyPageCode != null && !target.EmergencyPageCodes.Contains(deviceEmergencyPageCode.EmergencyPageCode))
                        target.EmergencyPageCodes.Add(deviceEmergencyPageCode.EmergencyPageCode);
                }

                // Fix device references 
                emergencyPageCodeResolver.Resolve(target.EmergencyPageCodes, target.World, true);
                emergencyPageCodeResolver.Resolve(target.ButtonBasedEmergencyPageCodeAssignments, target.World);
            }
            else
            {
                // Otherwise the whole source list is copied and resolved.
                copyEmergencyPageCode.Copy(sourceEmergencyPageCodes, target.EmergencyPageCodes);
                emergencyPageCodeResolver.Resolve(target.EmergencyPageCodes, target.World, true); // fix WorldEntity references
            }
        }

        private void PasteButtonBasedEmergencyPageCodeAssignment(BaseList<DeviceEmergencyPageCode> sourceButtonBasedEmergencyPageCodeAssignments, PagingStationNoPresets target)
        {
            // Copy, then resolve, then add each assigned emergency code that is not yet in the
            // flat list.
            copyDeviceEmergencyPageCode.Copy(sourceButtonBasedEmergencyPageCodeAssignments, target.ButtonBasedEmergencyPageCodeAssignments);
            emergencyPageCodeResolver.Resolve(target.ButtonBasedEmergencyPageCodeAssignments, target.World); // fix WorldEntity references

            // Now update the emergency page code collection
            foreach (DeviceEmergencyPageCode deviceEmergencyPageCode in target.ButtonBasedEmergencyPageCodeAssignments)
            {
                if (deviceEmergencyPageCode.EmergencyPageCode != null && !target.EmergencyPageCodes.Contains(deviceEmergencyPageCode.EmergencyPageCode))
                    target.EmergencyPageCodes.Add(deviceEmergencyPageCode.EmergencyPageCode);
            }
        }

        /// <summary>
        /// Applies page codes taken from a live device. In page-code-based mode each non-null
        /// source code is appended if it is missing, and the list is resolved; nothing is removed.
        /// </summary>
        private void PasteDevicePageCodes(List<DevicePageCode> sourcePageCodes, PagingStationNoPresets target)
        {
            if (target.PageCodeAssignmentMode == PageCodeAssignmentModes.PageCodeBasedAssignment)
            {
                for (var index = 0; index < sourcePageCodes.Count; index++)
                {
                    var pageCode = sourcePageCodes[index].PageCode;
                    if (pageCode != null && !target.PageCodes.Contains(pageCode))
                        target.PageCodes.Add(pageCode);
                }
                pageCodeResolver.Resolve(target.PageCodes, target.World, true);
            }
            else
            {
                // In other modes codes are matched by InputKeyId, not by position. For each source
                // entry, the first target button with the same key gets the new code, and entries
                // with no match are ignored. Example: with source keys 2 and 7 and target keys 1,
                // 2 and 3, only the button with key 2 changes.
                for (var index = 0; index < sourcePageCodes.Count; index++)
                {
                    foreach (var devicePageCode in target.ButtonBasedPageCodeAssignments)
                    {
                        // Copy the non-empty page code to use device
                        if (devicePageCode.InputKeyId == sourcePageCodes[index].InputKeyId)
                        {
                            // The old code is dropped from the flat list before it is replaced.
                            // The loop below adds it back if another button still uses it.
                            target.PageCodes.Remove(devicePageCode.PageCode);
                            devicePageCode.PageCode = sourcePageCodes[index].PageCode;
                            break;
                        }
                    }
                }

                // Fix the references
                pageCodeResolver.Resolve(target.ButtonBasedPageCodeAssignments, target.World);
                // ... and add back into page codes collection
                foreach (var devicePageCode in target.ButtonBasedPageCodeAssignments)
                {
                    // Every button's code is added back once, including any code removed above
                    // that another button still holds.
                    if (devicePageCode.PageCode != null && !target.PageCodes.Contains(devicePageCode.PageCode))
                        target.PageCodes.Add(devicePageCode.PageCode);
                }
            }
        }

        /// <summary>
        /// Emergency counterpart of PasteDevicePageCodes, with the same two modes and the same
        /// matching by InputKeyId.
        /// </summary>
        private void PasteDeviceEmergencyPageCodes(List<DeviceEmergencyPageCode> sourceEmergencyPageCodes, PagingStationNoPresets target)
        {
            if (target.PageCodeAssignmentMode == PageCodeAssignmentModes.PageCodeBasedAssignment)
            {
                for (var index = 0; index < sourceEmergencyPageCodes.Count; index++)
                {
                    var pageCode = sourceEmergencyPageCodes[index].EmergencyPageCode;
                    if (pageCode != null && !target.EmergencyPageCodes.Contains(pageCode))
                        target.EmergencyPageCodes.Add(pageCode);
                }
                emergencyPageCodeResolver.Resolve(target.EmergencyPageCodes, target.World, true);
            }
            else
            {
                for (var index = 0; index < sourceEmergencyPageCodes.Count; index++)
                {
                    foreach (var devicePageCode in target.ButtonBasedEmergencyPageCodeAssignments)
                    {
                        // Copy the non-empty page code to use device
                        if (devicePageCode.InputKeyId == sourceEmergencyPageCodes[index].InputKeyId)
                        {
                            // The old emergency code is dropped before replacement and added back
                            // below only if a button still uses it.
                            target.EmergencyPageCodes.Remove(devicePageCode.EmergencyPageCode);
                            devicePageCode.EmergencyPageCode = sourceEmergencyPageCodes[index].EmergencyPageCode;
                            break;
                        }
                    }
                }

                // Fix the references
                emergencyPageCodeResolver.Resolve(target.ButtonBasedEmergencyPageCodeAssignments, target.World);
                // ... and add back into page codes collection
                foreach (var devicePageCode in target.ButtonBasedEmergencyPageCodeAssignments)
                {
                    if (devicePageCode.EmergencyPageCode != null && !target.EmergencyPageCodes.Contains(devicePageCode.EmergencyPageCode))
                        target.EmergencyPageCodes.Add(devicePageCode.EmergencyPageCode);
                }
            }
        }

        #endregion Abstract Paste Special and Configuration methods

        #region Private fields

        /// <summary>
        /// Each copier is paired with a resolver, and every paste step calls the resolver right
        /// after the copy so references point into the target's world.
        /// </summary>
        private readonly CopyPreamble copyPreamble;
        private readonly CopyPageCode copyPageCode;
        private readonly CopyEmergencyPageCode copyEmergencyPageCode;
        private readonly CopyPinGroup copyPinGroup;
        private readonly CopyDeviceAudioInputChannel copyDeviceAudioInputChannel;
        private readonly PinGroupResolver pinGroupResolver;
        private readonly PreambleResolver preambleResolver;
        private readonly PageCodeResolver pageCodeResolver;
        private readonly EmergencyPageCodeResolver emergencyPageCodeResolver;
        private readonly InputChannelResolver inputChannelResolver;
        private readonly CopyDevicePageCode copyDevicePageCode;
        private readonly CopyDeviceEmergencyPageCode copyDeviceEmergencyPageCode;

        #endregion Private fields

    }
}
