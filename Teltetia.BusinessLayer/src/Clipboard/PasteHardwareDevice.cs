/*
 * Implements copy and paste of hardware devices for a device type T, both as whole new devices in
 * a world and as paste special of chosen settings into an existing device. A device manager
 * creates the new device, then the subclass hooks PasteConfigurationSettings and
 * PasteAudioAndLiveControlSettings copy settings in that order, and NotifyChangeMade runs last.
 * CanPaste gates each paste context using the flag set held in supportedContexts. Paste special
 * routes to name, configuration, audio or a subclass PerformPasteSpecial by context, and every
 * path ends with a change notification.
 */
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.BusinessLayer.Managers;
namespace Teltetia.BusinessLayer.Clipboard
{
    public abstract class PasteHardwareDevice<T> : IPasteEntity<HardwareDevice>, IPasteContext where T : HardwareDevice
    {
        /// <summary>
        /// Creates the target device in the target world for every whole-device paste.
        /// </summary>
        private IDeviceManager<T> deviceManager;
        /// <summary>
        /// Flag set tested with bitwise AND in CanPaste; with the one-argument constructor it stays
        /// at its zero default, so checks that consult it return false.
        /// </summary>
        private PasteContexts supportedContexts;
        #region Virtual methods
        /// <summary>
        ///  Paste source into target HardwareDevice
        /// </summary>
        /// <param name="source">HardwareDevice to copy</param>
        /// <param name="target">HardwareDevice to paste into</param>
        /// <param name="isPasteSpecial">True when called from paste special, otherwise false</param>
        protected abstract void PasteConfigurationSettings(T source, T target, bool isPasteSpecial);
        protected abstract void PasteAudioAndLiveControlSettings(T source, T target);
        #endregion
        protected PasteHardwareDevice(IDeviceManager<T> deviceManager)
        {
            this.deviceManager = deviceManager;
        }

        protected PasteHardwareDevice(IDeviceManager<T> deviceManager, PasteContexts supportedContexts)
            : this(deviceManager)
        {
            this.supportedContexts = supportedContexts;
        }

        public IDeviceManager<T> DeviceManager
        {
            get { return this.deviceManager; }
        }

        #region IPasteEntity<HardwareDevice> Members

        public PasteContexts Contexts
        {
            get { return this.supportedContexts; }
        }

        /// <summary>
        /// Returns false whenever either device is null. Example for PasteVI6, whose set holds
        /// ConfigurationSettings, AudioAndLiveControl, Preambles, ControlInputs and ControlOutputs:
        /// ControlInputs falls to the default case and passes the AND test, while
        /// PagingStationAudio fails it, breaks, and reaches the final return false.
        /// </summary>
        public virtual bool CanPaste(HardwareDevice source, HardwareDevice target, PasteContexts pasteContext)
        {
            if (source != null && target != null)
            {
                switch (pasteContext)
                {
                    case PasteContexts.None:
                        return true;
                    case PasteContexts.PagingStationAudio:
                        // Paging station audio needs the flag in the supported set and both
                        // devices to be paging stations.
                        if ((this.supportedContexts & pasteContext) > 0)
                        {
                            return (source is PagingStation) && (target is PagingStation);
                        }
                        break;
                    case PasteContexts.ConfigurationSettings:
                    case PasteContexts.AudioAndLiveControl:
                        // These two contexts do not consult the supported set: a networked
                        // amplifier processor target that has a Primary is refused, two processors
                        // with different failover modes are refused, and otherwise only matching
                        // device types pass.
                        NetworkedAmplifierProcessor nap_target = target as NetworkedAmplifierProcessor;
                        if (nap_target != null && nap_target.Primary != null)
                        {
                            return false;
                        }
                        NetworkedAmplifierProcessor nap_source = source as NetworkedAmplifierProcessor;
                        if (nap_target != null && nap_source != null)
                        {
                            if (nap_target.FailoverMode != nap_source.FailoverMode)
                            { // mode must match.
                                return false;
                            }
                        }
                        return target.DeviceType == source.DeviceType;
                    case PasteContexts.Preambles:
                        // Non-telco targets always pass; a telco target passes only when at least
                        // one of its lines is enabled.
                        TelcoDevice target_telco = target as TelcoDevice;
                        if (target_telco != null)
                        {
                            for (int i = 0; i < target_telco.Lines.Count; i++)
                            {
                                if (target_telco.Lines[i].Enabled == true)
                                {
                                    return true;
                                }
                            }
                            return false;
                        }
                        return true;
                    default:
                        return (this.supportedContexts & pasteContext) > 0;
                }
            }
            return false;
        }
        /// <summary>
        /// Duplicate source into new object in target world
        /// Includes ids of the source object
        /// </summary>
        public HardwareDevice PasteWithId(HardwareDevice source, World targetWorld)
        {
            // The new device takes the source's Id, so both keep the same identity; the (T) casts
            // below throw if source is not a T.
            T target = this.deviceManager.Add(targetWorld);
            IdManager.ChangeId(this, target, source.Id);
            target.Name = source.Name;
            target.Description = source.Description;
            this.PasteConfigurationSettings((T)source, target, false);
            this.PasteAudioAndLiveControlSettings((T)source, target);
            // Both flags are true, so a whole-device paste always reports a configuration change
            // and a live control change.
            this.NotifyChangeMade(target, true, true);
            return target;
        }
        public HardwareDevice Paste(HardwareDevice source, World targetWorld)
        {
            T target = this.deviceManager.Add(targetWorld);
            target.Name = source.Name;
            target.Description = source.Description;
            this.PasteConfigurationSettings((T)source, target, false);
            this.PasteAudioAndLiveControlSettings((T)source, target);
            this.NotifyChangeMade(target, true, true);
            return target;
        }
        /// <summary>
        /// Each item goes through the single-device Paste, so every item becomes a new device and
        /// sends its own notification.
        /// </summary>
        public virtual void Paste(List<T> sourceItems, World world)
        {
            foreach (T deviceItem in sourceItems)
            {
                this.Paste(deviceItem, world);
            }
        }
        public void PasteWithId(List<T> sourceItems, World world)
        {
            foreach (T deviceItem in sourceItems)
            {
                this.PasteWithId(deviceItem, world);
            }
        }
        /// <summary>
        /// Paste source values into target device
        /// </summary>

        public void PasteSpecial(List<PasteSpecialItem> pasteItems, HardwareDevice source, HardwareDevice target, PasteContexts pasteContext)
        {
            switch (pasteContext)
            {
                // Only the configuration context also copies name and description, and it passes
                // true to PasteConfigurationSettings to mark a paste special.
                case PasteContexts.ConfigurationSettings:
                    target.Name = source.Name;
                    target.Description = source.Description;
                    this.PasteConfigurationSettings((T)source, (T)target, true);
                    break;
                case PasteContexts.AudioAndLiveControl:
                    this.PasteAudioAndLiveControlSettings((T)source, (T)target);
                    break;
                default:
                    // Any other context, including ones the subclass does not handle, goes to
                    // PerformPasteSpecial, which does nothing unless overridden.
                    this.PerformPasteSpecial(pasteItems, (T)target, pasteContext);
                    break;
            }
            // The live control flag is set only when the context includes the AudioAndLiveControl
            // bit; the configuration flag is always true.
            this.NotifyChangeMade((T)target, ((pasteContext & PasteContexts.AudioAndLiveControl) > 0), true);
        }

        /// <summary>
        /// This is a special function and only used when Pasting into a line!
        /// </summary>

        public virtual void PasteSpecialLine(List<PasteSpecialItem> pasteItems, HardwareDevice source, HardwareDevice target, PasteContexts pasteContext, int lineNumber)
        {
            // Only the Preambles context changes the target here, but the notification below runs
            // for every context.
            if (pasteContext == PasteContexts.Preambles)
            {
                this.PerformPasteSpecialFromLine(pasteItems, (T)target, pasteContext, lineNumber);
            }
            this.NotifyChangeMade((T)target, ((pasteContext & PasteContexts.AudioAndLiveControl) > 0), true);
        }

        private void PerformPasteSpecialFromLine(List<PasteSpecialItem> pasteSpecialItems, T target, PasteContexts pasteContext, int lineNumber)
        {
            // Only the first TelcoLinePasteItem in the list is used; without one nothing is
            // pasted.
            TelcoLinePasteItem pasteItem = this.GetPasteItem<TelcoLinePasteItem>(pasteSpecialItems);
            if (pasteItem != null)
            {
                if (pasteContext == PasteContexts.Preambles)
                {
                    this.PerformPasteSpecialFromLine(pasteItem, target, lineNumber);
                }
            }
        }

        private void PerformPasteSpecialFromLine(TelcoLinePasteItem pasteItem, T target, int lineNumber)
        {
            if (pasteItem != null)
            {
                for (int index = 0; index < pasteItem.TelcoLines.Count; index++)
                {
                    // Stops at the first copied line whose number matches; a disabled match leaves
                    // the target's preambles unchanged.
                    if (pasteItem.TelcoLines[index].LineNumber == lineNumber)
                    {
                        if (pasteItem.TelcoLines[index].Enabled == false)
                        {
                            break; // get out.
                        }
                        // Applies that line's preamble mode and preambles to the target through
                        // PreambleManager.
                        PreambleManager.SetPreambles(pasteItem.TelcoLines[index].PreambleMode, target, pasteItem.TelcoLines[index].Preambles, 0);
                        break;
                    }
                }
            }
        }


        protected virtual void PerformPasteSpecial(List<PasteSpecialItem> pasteSpecialItems, T target, PasteContexts pasteContext)
        {
        }

        protected virtual void PerformPasteSpecialIntoLine(List<PasteSpecialItem> pasteSpecialItems, T target, PasteContexts pasteContext, int lineNumber)
        {
        }

        /// <summary>
        /// Returns the first item of type U in list order, or null when none matches; a null list
        /// throws in the foreach.
        /// </summary>
        protected U GetPasteItem<U>(List<PasteSpecialItem> pasteItems) where U : PasteSpecialItem
        {
            foreach (PasteSpecialItem item in pasteItems)
            {
                U pasteItem = item as U;
                if (pasteItem != null)
                {
                    return pasteItem;
                }
            }
            return null;
        }

        protected void NotifyChangeMade(T target, bool liveControlChangeMade, bool configChangeMade)
        {
            // The core update command always runs; the network notifications below are skipped
            // when no Project.Universe exists.
            Teltetia.BusinessLayer.Commands.UpdateCoreCommand.Execute(target, configChangeMade);
            if (Project.Universe != null)
            {
                if (configChangeMade == true)
                {
                    Teltetia.Network.Services.ConfigServerService.ConfigChangeMade();
                }
                if (liveControlChangeMade == true)
                {
                    // Sets the universe's live control flag before notifying the config server.
                    Project.Universe.LiveControlChangeMade = true;
                    Teltetia.Network.Services.ConfigServerService.LiveControlChangeMade();
                }
            }
        }
        #endregion
    }
}
