namespace Teltetia.BusinessLayer.Managers
{
    using Teltetia.BusinessLayer.Clipboard;
    using Teltetia.BusinessLayer.Factories;
    using Teltetia.BusinessLayer.Properties;
    using Teltetia.Core;
    using Teltetia.Devices;
    using Teltetia.Resource;

    /// <summary>
    /// Manages the paste special operation for items.
    /// </summary>
    public static class PasteManager
    {
        /// <summary>
        /// Whether pasting a world
        /// Since pasting a world is a multistep process with ui being updated, we need to suppress observer message
        /// until entire process is complete
        /// </summary>
        public static bool pastingWorld;

        /// <summary>
        /// Determines whether this instance can paste the specified target.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <returns>
        ///   <c>true</c> if this instance can paste the specified target; otherwise, <c>false</c>.
        /// </returns>
        public static bool CanPaste(UniverseEntity target)
        {
            if ((target != null) && (ClipboardManager.Copy != null))
            {
                // Paste a World to the universe
                if (target.IsUniverse)
                {
                    // Only a world can be pasted into the universe; a world target takes either a
                    // device or a world.
                    return ClipboardManager.Copy.IsWorld;
                }
                else
                {
                    // Paste a device or a world to a world
                    return ClipboardManager.Copy.IsHardware || ClipboardManager.Copy.IsWorld;
                }
            }

            return false;
        }

        /// <summary>
        /// Determines whether this instance [can paste special] the specified target.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <param name="pasteContext">A paste context</param>
        /// <returns>
        ///   <c>true</c> if this instance [can paste special] the specified target; otherwise, <c>false</c>.
        /// </returns>
        public static bool CanPasteSpecial(UniverseEntity target, PasteContexts pasteContext)
        {
            // Check for hardware target
            HardwareDevice targetHardwareDevice = target as HardwareDevice;
            if (targetHardwareDevice != null)
            {
                HardwareDevice copyHardwareDevice = ClipboardManager.Copy as HardwareDevice;
                if (copyHardwareDevice != null)
                {
                    // The paste handler chosen for the copied type decides whether the target
                    // fits.
                    return PasteFactory.Create(copyHardwareDevice.DeviceType).CanPaste(copyHardwareDevice, targetHardwareDevice, pasteContext);
                }
            }

            // Check for world target
            World targetWorld = target as World;
            if (targetWorld != null)
            {
                World copyWorld = ClipboardManager.Copy as World;
                if (copyWorld != null)
                {
                    return ((IPasteEntity<World>)new PasteWorld()).CanPaste(copyWorld, targetWorld, pasteContext);
                }
            }

            return false;
        }

        /// <summary>
        /// Determines whether this instance can paste special the specified target.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <param name="pasteContext">A paste context.</param>
        /// <param name="lineNumber">The line number.</param>
        /// <returns>
        ///   <c>true</c> if this instance [can paste special] the specified target; otherwise, <c>false</c>.
        /// </returns>
        public static bool CanPasteSpecial(UniverseEntity target, PasteContexts pasteContext, int lineNumber)
        {
            if (PasteManager.CanPasteSpecial(target, pasteContext))
            {
                // Validate the specific telco line
                TelcoDevice targetTelcoDevice = target as TelcoDevice;
                // When the target is not a telco device, the line is looked up on the copied
                // device, so the line number refers to the source.
                if (targetTelcoDevice == null)
                {
                    targetTelcoDevice = ClipboardManager.Copy as TelcoDevice;
                }

                if (targetTelcoDevice != null)
                {
                    for (int i = 0; i < targetTelcoDevice.Lines.Count; i++)
                    {
                        if (targetTelcoDevice.Lines[i].LineNumber == lineNumber)
                        {
                            // True only when a line with this number exists and is enabled; with
                            // no match the result is false.
                            return targetTelcoDevice.Lines[i].Enabled;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Copies the specified source.
        /// </summary>
        /// <param name="target">The target UniverseEntity.</param>
        /// <param name="pasteContext">A paste context.</param>
        /// <param name="lineNumber">The line number.</param>
        public static void PasteSpecial(UniverseEntity target, PasteContexts pasteContext, int lineNumber)
        {
            if (PasteManager.CanPasteSpecial(target, pasteContext))
            {
                // Check for hardware target.
                HardwareDevice targetHardwareDevice = target as HardwareDevice;
                if (targetHardwareDevice != null)
                {
                    HardwareDevice copyHardwareDevice = ClipboardManager.Copy as HardwareDevice;
                    if (copyHardwareDevice != null)
                    {
                        // Here the handler is chosen by the target's type, while CanPasteSpecial
                        // chooses it by the copy's type.
                        IPasteEntity<HardwareDevice> pasteEntity = PasteFactory.Create(targetHardwareDevice.DeviceType);
                        // A line number of 0 or below pastes the whole device; a positive number
                        // pastes only that line.
                        if (lineNumber > 0)
                        {
                            pasteEntity.PasteSpecialLine(ClipboardManager.PasteItems, copyHardwareDevice, targetHardwareDevice, pasteContext, lineNumber);
                        }
                        else
                        {
                            pasteEntity.PasteSpecial(ClipboardManager.PasteItems, copyHardwareDevice, targetHardwareDevice, pasteContext);
                        }
                    }

                    return;
                }

                // Check for world target.
                World targetWorld = target as World;
                if (targetWorld != null)
                {
                    World copyWorld = ClipboardManager.Copy as World;
                    if (copyWorld != null)
                    {
                        IPasteEntity<World> pasteEntitiy = new PasteWorld();
                        pasteEntitiy.PasteSpecial(ClipboardManager.PasteItems, copyWorld, targetWorld, pasteContext);
                    }

                    return;
                }
            }
        }

        /// <summary>
        /// Gets the new device for the copied device and adds it to the target world.
        /// </summary>
        /// <param name="targetWorld">The target world.</param>
        /// <returns>
        /// The world.
        /// </returns>
        public static HardwareDevice PasteDevice(World targetWorld)
        {
            HardwareDevice copy = ClipboardManager.Copy as HardwareDevice;
            if (copy != null)
            {
                IPasteEntity<HardwareDevice> pasteEntity = PasteFactory.Create(copy.DeviceType);
                return pasteEntity.Paste(copy, targetWorld);
            }

            return null;
        }

        /// <summary>
        /// Pastes the world.
        /// </summary>
        /// <returns>The pasted world.</returns>
        public static World PasteWorld()
        {
            // This flag holds back observer messages while the steps run. It is cleared on both
            // return paths but stays set if any step throws.
            pastingWorld = true;

            // Get copied world
            World copy = ClipboardManager.Copy as World;

            if (copy != null)
            {
                // Create world and add to the universe
                World newWorld = Manager.World.CreateAndAssignId();
                // The new world joins the universe before the content is pasted into it.
                Manager.World.AddExistingWorldToUniverse(newWorld);

                // Paste new world to the new world
                PasteWorld pasteEntity = new PasteWorld();
                newWorld = pasteEntity.Paste(copy, newWorld);
                foreach (Zone zone in newWorld.Zones)
                {
                    // Zone-added notices are sent after the whole world is pasted, while the flag
                    // is still set.
                    ObserverService.OnZoneAdded(null, zone);
                }
                pastingWorld = false;

                return newWorld;
            }

            pastingWorld = false;

            return null;
        }
    }
}
