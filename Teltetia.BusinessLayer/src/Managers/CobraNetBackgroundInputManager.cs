/*
 * Manages the CobraNet background inputs held by a World. A new input gets eight inactive bundle
 * channels and a name built from its bundle number. It is then checked against a system limit and
 * appended to the world's list. Add chains CreateAndAssignBundle and
 * AddExistingCobraNetBackgroundInputToWorld, so building an input never touches the world and only
 * the add path enforces the limit. The query methods read each channel's Active flag to report
 * which bundle channels are in use.
 */
using System;
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Resource;

namespace Teltetia.BusinessLayer.Managers
{
    public class CobraNetBackgroundInputManager
    {
        /// <summary>
        /// Strict less-than: once the count equals the limit, this returns false and the next add
        /// is refused.
        /// </summary>
        public bool CanAdd(World world)
        {
            return world.CobraNetBackgroundInputs.Count < SystemLimits.MaxCobraNetBackgroundInputs;
        }

        /// <summary>
        /// The input is fully built before the limit check, so on SystemLimitsExceededException the
        /// world is left unchanged.
        /// </summary>
        public CobraNetBackgroundInput Add(World world, ushort bundle)
        {
            CobraNetBackgroundInput cbgInput = CreateAndAssignBundle(bundle);
            AddExistingCobraNetBackgroundInputToWorld(world, cbgInput);

            return cbgInput;
        }

        public void AddExistingCobraNetBackgroundInputToWorld(World world, CobraNetBackgroundInput backgroundInput)
        {
            // The limit is checked before World is assigned, so a refused input keeps no
            // back-reference to this world.
            if (CanAdd(world) == false)
            {
                throw new SystemLimitsExceededException(String.Format(Resources.IdSystemLimitExceeded, Resources.IdTeltetiaCobraNetInputs, SystemLimits.MaxCobraNetBackgroundInputs));
            }

            backgroundInput.World = world;
            AddCobraNetBackgroundInputToWorld(world, backgroundInput);
        }

        /// <summary>
        /// Appends without a limit check and without setting World; the caller must have done both.
        /// </summary>
        protected void AddCobraNetBackgroundInputToWorld(World world, CobraNetBackgroundInput backgroundInput)
        {
            world.CobraNetBackgroundInputs.Add(backgroundInput);
        }

        private CobraNetBackgroundInput Create()
        {
            CobraNetBackgroundInput newCobraNetBackgroundInput = new CobraNetBackgroundInput();
            newCobraNetBackgroundInput.Description = Resources.IdCobraNetAudioSource;
            // Bundle channels are numbered 1 to 8, and each one refers back to its parent input.
            for (byte x = 1; x <= 8; x++)
            {
                CobraNetAudioInputBundleChannel inputChannel = new CobraNetAudioInputBundleChannel();
                inputChannel.Active = false;
                inputChannel.Name = string.Empty;
                inputChannel.BundleChannel = x;
                inputChannel.CobraNetBackgroundInput = newCobraNetBackgroundInput;
                newCobraNetBackgroundInput.InputChannels.Add(inputChannel);
            }
            return newCobraNetBackgroundInput;
        }

        public CobraNetBackgroundInput CreateAndAssignBundle(ushort bundle)
        {
            CobraNetBackgroundInput newCobraNetBackgroundInput = Create();
            newCobraNetBackgroundInput.Bundle = bundle;
            // The bundle number is appended to the resource text, so bundle 300 gives "<text>
            // (300)".
            newCobraNetBackgroundInput.Name = String.Format("{0} ({1})", Resources.IdTeltetiaCobraNetInput, newCobraNetBackgroundInput.Bundle.ToString());

            return newCobraNetBackgroundInput;
        }

        public bool Delete(CobraNetBackgroundInput backgroundInput)
        {
            // Needs backgroundInput.World to be set; returns false when the input is not in that
            // world's list.
            bool success = backgroundInput.World.CobraNetBackgroundInputs.Remove(backgroundInput);
            if (success)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// A null input yields an empty list; numbers follow InputChannels order, so with channels
        /// 2 and 5 active the result is [2, 5].
        /// </summary>
        public List<byte> GetBundleActiveChannelNumbers(CobraNetBackgroundInput backgroundInput)
        {
            List<byte> activeChannels = new List<byte>();

            if (backgroundInput != null)
            {
                foreach (CobraNetAudioInputBundleChannel inputChannel in backgroundInput.InputChannels)
                {
                    if (inputChannel.Active == true)
                    {
                        activeChannels.Add(inputChannel.BundleChannel);
                    }
                }
            }

            return activeChannels;
        }

        public List<CobraNetAudioInputBundleChannel> GetBundleActiveChannels(CobraNetBackgroundInput backgroundInput)
        {
            List<CobraNetAudioInputBundleChannel> activeChannels = new List<CobraNetAudioInputBundleChannel>();

            if (backgroundInput != null)
            {
                foreach (CobraNetAudioInputBundleChannel inputChannel in backgroundInput.InputChannels)
                {
                    if (inputChannel.Active == true)
                    {
                        activeChannels.Add(inputChannel);
                    }
                }
            }

            return activeChannels;
        }

        /// <summary>
        /// Yields the highest active bundle channel number, not a tally: with channels 2 and 5
        /// active the result is 5, and with none active it is 0.
        /// </summary>
        public int GetNumberOfActiveChannelsInCobraNetBackground(CobraNetBackgroundInput cobraNetBackground)
        {
            int numberOfActiveChannels = 0;
            foreach (CobraNetAudioInputBundleChannel inputChannel in cobraNetBackground.InputChannels)
            {
                if (inputChannel.Active == true && inputChannel.BundleChannel > numberOfActiveChannels)
                {
                    numberOfActiveChannels = inputChannel.BundleChannel;
                }
            }

            return numberOfActiveChannels;
        }
    }
}
