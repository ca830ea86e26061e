namespace Teltetia.BusinessLayer.Managers
{
    using System;
    using System.Collections.Generic;
    using Teltetia.BusinessLayer.Clipboard;
    using Teltetia.Core;
    using Teltetia.Devices;

    /// <summary>
    /// Manager for preambles
    /// </summary>
    public static class PreambleManager
    {
        /// <summary>
        /// The maximum number of preambles allowed on a single device.
        /// </summary>
        public static int SystemLimit => SystemLimits.MaxPreambleAssignment;

        /// <summary>
        /// Default message length length allocated when preamble length type is set to TelteTia CUSTOM.
        /// </summary>
        public static int DefaultMaximumLengthOfPreamblesInMilliseconds => 20000;

        #region Paging Station Preamble Functions

        /// <summary>
        /// Gets the list of page codes priority list that have preambles enabled.
        /// </summary>
        /// <param name="pagingStation">The paging station to evaluate.</param>
        /// <returns>A list of paging priorities.</returns>
        public static List<byte> GetPreamblePageCodePriorities(PagingStationPreset pagingStation)
        {
            var pagingPriorityList = new List<byte>();

            foreach (var pageCode in pagingStation.PageCodes)
            {
                // A preset slot may have no page code assigned, so the null check must come before
                // PlayPreamble is read.
                if (pageCode.PageCode != null && pageCode.PageCode.PlayPreamble)
                {
                    // List.Contains is a linear scan. This is fine because a byte priority has at
                    // most 256 distinct values.
                    if (!pagingPriorityList.Contains(pageCode.PageCode.PagingPriority))
                    {
                        pagingPriorityList.Add(pageCode.PageCode.PagingPriority);
                    }
                }
            }

            return pagingPriorityList;
        }

        /// <summary>
        /// Gets the list of page codes priority list that have preambles enabled.
        /// </summary>
        /// <param name="pagingStation">The paging station to evaluate.</param>
        /// <returns>A list of paging priorities.</returns>
        public static List<byte> GetPreamblePageCodePriorities(PagingStationNoPresets pagingStation)
        {
            var pagingPriorityList = new List<byte>();

            foreach (var pageCode in pagingStation.PageCodes)
            {
                // This list may hold null entries, so they are filtered out before PlayPreamble is
                // read.
                if (pageCode != null && pageCode.PlayPreamble)
                {
                    if (!pagingPriorityList.Contains(pageCode.PagingPriority))
                    {
                        pagingPriorityList.Add(pageCode.PagingPriority);
                    }
                }
            }

            return pagingPriorityList;
        }
        #endregion

        #region MS1 Preamble Functions

        /// <summary>
        /// Returns paging priorities that preambles should be played with.
        /// </summary>
        /// <param name="deviceAudioInputChannels">A list device audio channels to evaluate.</param>
        /// <returns>A list of paging priorities.</returns>
        public static List<byte> GetPreamblePageCodePriorities(List<DeviceAudioInputChannel> deviceAudioInputChannels)
        {
            var pagingPriorityList = new List<byte>();

            foreach (var inputChannel in deviceAudioInputChannels)
            {
                if ((inputChannel.InputChannelType == InputChannelType.Paging) &&
                    (inputChannel.PageCode != null) &&
                    inputChannel.PageCode.PlayPreamble)
                {
                    if (!pagingPriorityList.Contains(inputChannel.PageCode.PagingPriority))
                    {
                        pagingPriorityList.Add(inputChannel.PageCode.PagingPriority);
                    }
                }
            }

            return pagingPriorityList;
        }
        #endregion

        /// <summary>
        /// Finds the preamble whose priority range contains the given priority.
        /// </summary>
        /// <param name="preambles">The list of preambles on the device.</param>
        /// <param name="priority">The page code priority to evaluate.</param>
        /// <returns>The preamble if found, null otherwise.</returns>
        public static Preamble FindPreambleByPriority(SortedPreambleList preambles, byte priority)
        {
            foreach (var preamble in preambles)
            {
                if ((priority >= preamble.MinPriority) && (priority <= preamble.MaxPriority))
                {
                    return preamble;
                }
            }

            return null;
        }

        #region Preamble Functions for Specific Devices

        /// <summary>
        /// Gets the preambles for the telco line.
        /// </summary>
        /// <param name="line">The telco line.</param>
        /// <returns>The preambles.</returns>
        public static SortedPreambleList GetTelcoLinePreambles(TelcoLine line)
        {
            var preambles = Project.Universe.Preambles;

            // Mode is compared with Equals, so any mode other than Unique or World falls through
            // to the universe preambles.
            if (line.PreambleMode.Equals(PreambleMode.Custom))
            {
                preambles = line.Preambles;
            }
            else if (line.PreambleMode.Equals(PreambleMode.World) && line.HardwareDevice.World.CustomPreambles)
            {
                preambles = line.HardwareDevice.World.Preambles;
            }

            return preambles;
        }

        /// <summary>
        /// Gets the preambles for the MS1.
        /// </summary>
        /// <param name="ms1">The MS1 device.</param>
        /// <returns>The preambles.</returns>
        public static SortedPreambleList GetAssignedPreambles(MS1 ms1)
        {
            var preambles = Project.Universe.Preambles;
            if (ms1.PreambleMode.Equals(PreambleMode.Custom))
            {
                preambles = ms1.Preambles;
            }
            else if (ms1.PreambleMode.Equals(PreambleMode.World) && ms1.World.CustomPreambles)
            {
                preambles = ms1.World.Preambles;
            }

            return preambles;
        }

        /// <summary>
        /// Gets the preambles for the VI6.
        /// </summary>
        /// <param name="vi6">The VI6 device.</param>
        /// <returns>The preambles.</returns>
        public static SortedPreambleList GetAssignedPreambles(VI6 vi6)
        {
            var preambles = Project.Universe.Preambles;
            if (vi6.PreambleMode.Equals(PreambleMode.Custom))
            {
                preambles = vi6.Preambles;
            }
            else if (vi6.PreambleMode.Equals(PreambleMode.World) && vi6.World.CustomPreambles)
            {
                preambles = vi6.World.Preambles;
            }

            return preambles;
        }

        /// <summary>
        /// Gets the preambles for the paging station.
        /// </summary>
        /// <param name="pagingStation">The paging station.</param>
        /// <returns>The preambles.</returns>
        public static SortedPreambleList GetAssignedPreambles(PagingStation pagingStation)
        {
            var preambles = Project.Universe.Preambles;
            if (pagingStation.PreambleMode.Equals(PreambleMode.Custom))
            {
                preambles = pagingStation.Preambles;
            }
            else if (pagingStation.PreambleMode.Equals(PreambleMode.World) && pagingStation.World.CustomPreambles)
            {
                preambles = pagingStation.World.Preambles;
            }

            return preambles;
        }

        /// <summary>
        /// Sets the mode and copies the given preambles into the device's own list, then resolves
        /// that list. The device's DeviceType must match its runtime class, because the `as` casts
        /// below give null otherwise. telcoLineNumber is only read for POTS1 and VOIP1. Unlisted
        /// device types are left unchanged.
        /// </summary>
        public static void SetPreambles(PreambleMode mode, HardwareDevice device, SortedPreambleList preambles, int telcoLineNumber = 0)
        {
            CopyPreamble copyPreambleFunctions = new CopyPreamble();
            PreambleResolver preambleResolver = new PreambleResolver();

            switch (device.DeviceType)
            {
                case DeviceType.MS1:
                    Core.MS1 ms1 = device as Core.MS1;
                    ms1.PreambleMode = mode;
                    // The copy must finish before Resolve runs, because Resolve works on the
                    // device's list, not on the list passed in.
                    copyPreambleFunctions.Copy(preambles, ms1.Preambles);
                    preambleResolver.Resolve(ms1.Preambles, true);
                    break;
                case DeviceType.WS4:
                case DeviceType.DS4:
                case DeviceType.DS10:
                case DeviceType.WS10:
                    Core.PagingStation pagingStation = device as Core.PagingStation;
                    pagingStation.PreambleMode = mode;
                    copyPreambleFunctions.Copy(preambles, pagingStation.Preambles);
                    preambleResolver.Resolve(pagingStation.Preambles, true);
                    break;
                case DeviceType.VI6:
                    Core.VI6 vi6 = device as Core.VI6;
                    vi6.PreambleMode = mode;
                    copyPreambleFunctions.Copy(preambles, vi6.Preambles);
                    preambleResolver.Resolve(vi6.Preambles, true);
                    break;
                case DeviceType.POTS1:
                case DeviceType.VoIP1:
                    Core.TelcoDevice telcoDevice = device as Core.TelcoDevice;
                    // Every line whose LineNumber matches is updated. If no line matches, the
                    // device is left unchanged.
                    for (int index = 0; index < telcoDevice.Lines.Count; ++index)
                    {
                        if (telcoDevice.Lines[index].LineNumber == telcoLineNumber)
                        {
                            telcoDevice.Lines[index].PreambleMode = mode;
                            copyPreambleFunctions.Copy(preambles, telcoDevice.Lines[index].Preambles);
                            preambleResolver.Resolve(telcoDevice.Lines[index].Preambles, true);
                        }
                    }

                    break;
                default:
                    break;
            }
        }

        #endregion Preamble Functions for Specific Devices

        /// <summary>
        /// Validates that there are no ranges that overlap.
        /// </summary>
        /// <param name="preambles">A list of preambles.</param>
        /// <returns>True if valid, false otherwise.</returns>
        public static bool ValidatePreambleRanges(SortedPreambleList preambles)
        {
            var valid = true;

            var observedValues = new List<byte>();
            foreach (var preamble in preambles)
            {
                if (preamble.MaxPriority < preamble.MinPriority || preamble.MinPriority > preamble.MaxPriority)
                {
                    valid = false;
                    break;
                }

                for (var i = preamble.MinPriority; i <= preamble.MaxPriority; ++i)
                {
                    if (!observedValues.Contains(i))
                    {
                        observedValues.Add(i);
                    }
                    else
                    {
                        valid = false;
                        // This only leaves the inner loop. Later preambles are still scanned, but
                        // the result stays false.
                        break;
                    }

                    // The loop variable is a byte, so ++ at 255 would wrap to 0 and never pass
                    // MaxPriority. Stopping at 0xFF ends ranges that reach the top value.
                    if (i == 0xFF)
                    {
                        break;
                    }
                }
            }

            return valid;
        }

        /// <summary>
        /// Creates an instance of a preamble.
        /// </summary>
        /// <returns>A new preamble instance.</returns>
        public static Preamble Create()
        {
            // A new preamble covers only priority 1.
            Preamble s = new Preamble();
            s.MinPriority = (byte)1;
            s.MaxPriority = (byte)1;
            return s;
        }

        /// <summary>
        /// Create a copy of the preamble based on the preamble's values.
        /// </summary>
        /// <param name="template">Preamble that is the basis for the copy.</param>
        /// <returns>A copy of the preamble.</returns>
        public static Preamble Create(Preamble template)
        {
            // The copy takes the range just above the template with the same span. For example, a
            // template of 10-14 gives 15-19.
            Preamble preamble = new Preamble();

            try
            {
                // Convert.ToByte throws OverflowException when a value passes 255. For example, a
                // template Max of 255 gives 256 here.
                preamble.MinPriority = Convert.ToByte(template.MaxPriority + 1);

                byte span = Convert.ToByte(template.MaxPriority - template.MinPriority);

                // For example, a template of 250-254 gives Min 255 with span 4, so Max would be
                // 259 and overflows.
                byte maxPriority = Convert.ToByte(preamble.MinPriority + span);

                preamble.MaxPriority = maxPriority;
            }
            catch (OverflowException)
            {
                // On overflow, both bounds are reset to the template's values, including a Min
                // already set above. The copy then duplicates the template range instead of
                // following it.
                preamble.MaxPriority = template.MaxPriority;
                preamble.MinPriority = template.MinPriority;
            }

            return preamble;
        }
    }
}
