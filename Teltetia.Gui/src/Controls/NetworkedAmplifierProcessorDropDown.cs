/*
 * Drop-down of networked amplifier processors from a World, showing only those with at least one
 * output channel that performs ambient noise compensation. ShowFailoverAmps chooses between the
 * world's primary processors and all of its processors. Any processor added, deleted or updated
 * notification rebuilds the list from the current world. The three subscriptions made in the
 * constructor stay until ReleaseEventHandlers removes them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls
{
    public class NetworkedAmplifierProcessorDropDown : ItemSelectionDropDown<NetworkedAmplifierProcessor>
    {
        public NetworkedAmplifierProcessorDropDown()
        {
            RegisterEventHandlers();
        }

        /// <summary>
        /// Used by the base class when the filtered list is empty, which includes a world whose
        /// processors have no channel with ambient noise compensation.
        /// </summary>
        protected override string NoItemsAvailableString => Resources.IdNoOutputDevicesAvailable;

        protected override string NoItemSelectedString => Resources.IdNoOutputDevicesSelected;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public World World
        {
            get => world;

            set
            {
                world = value;
                // Rebuilds the filtered list for the new world, including when it is null.
                PopulateComboItems();
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public NetworkedAmplifierProcessor SelectedNetworkedAmplifierProcessor
        {
            // Returns null while a placeholder is selected; setting null selects index 0.
            get => SelectedUniverseEntity;
            set => SelectedUniverseEntity = value;
        }

        public bool ShowFailoverAmps
        {
            get => showFailoverDevices;
            set
            {
                // Rebuilds only on a real change, so assigning the same value does no reload.
                if (showFailoverDevices != value)
                {
                    showFailoverDevices = value;
                    PopulateComboItems();
                }
            }
        }

        private int CompareNap(NetworkedAmplifierProcessor x, NetworkedAmplifierProcessor y)
        {            
            // Compares the full display strings with string.CompareTo, which is culture-sensitive,
            // so processors sort by type, then hex id, then name.
            return GetUniverseEntityDisplayName(x).CompareTo(GetUniverseEntityDisplayName(y));
        }

        #region Private Methods

        private void PopulateComboItems()
        {
            // No world means an empty list, which the base class shows as the no-items entry.
            if (world == null)
            {
                ItemsToShowInDropDown = null;
                return;
            }

            List<NetworkedAmplifierProcessor> naps = new List<NetworkedAmplifierProcessor>();

            // Without failover processors only the primary ones are listed; otherwise every
            // processor the world returns.
            if (!showFailoverDevices)
            {
                naps.AddRange(world.GetPrimaryNetworkedAmplifierProcessors());
            }
            else
            {
                naps.AddRange(world.GetNetworkedAmplifierProcessors());
            }

            // remove the amps that don't have Ambient Noise Compensation enabled
            for (int i = 0; i < naps.Count; )
            {
                // The index only advances when a processor is kept, because removing shifts the
                // next one into slot i. Example: [A without compensation, B with it]: A is removed
                // at i = 0, B moves to 0, is kept, i becomes 1 and the loop ends.
                bool foundOne = false;
                foreach (DeviceAudioOutputChannel chan in naps[i].OutputChannels)
                {
                    if (chan.PerformANC)
                    {
                        foundOne = true;
                        break;
                    }
                }

                if (!foundOne)
                {
                    naps.Remove(naps[i]);
                }
                else
                {
                    i++;
                }
            }

            // The base setter copies the list, so naps is not kept by the control.
            ItemsToShowInDropDown = naps;
        }

        private void RegisterEventHandlers()
        {
            ObserverService.NetworkedAmplifierProcessorDeleted += OnNetworkedAmplifierProcessorsChanged;
            ObserverService.NetworkedAmplifierProcessorAdded += OnNetworkedAmplifierProcessorsChanged;
            ObserverService.NetworkedAmplifierProcessorUpdated += OnNetworkedAmplifierProcessorsChanged;
        }

        public void ReleaseEventHandlers()
        {
            ObserverService.NetworkedAmplifierProcessorDeleted -= OnNetworkedAmplifierProcessorsChanged;
            ObserverService.NetworkedAmplifierProcessorAdded -= OnNetworkedAmplifierProcessorsChanged;
            ObserverService.NetworkedAmplifierProcessorUpdated -= OnNetworkedAmplifierProcessorsChanged;
        }

        /// <summary>
        /// Only reached from the base AddItem; lists loaded through PopulateComboItems keep the
        /// world's order.
        /// </summary>
        protected override void Sort(List<NetworkedAmplifierProcessor> dataSource)
        {
            dataSource.Sort(CompareNap);
        }

        protected override string GetUniverseEntityDisplayName(NetworkedAmplifierProcessor networkedAmplifierProcessor)
        {
            // Builds "[type:id] name" from the device type string, the device id as hex and the
            // processor name.
            return string.Format("[{0}:{1}] {2}", networkedAmplifierProcessor.GetDeviceTypeString(),
                networkedAmplifierProcessor.GetDeviceTypeId().DeviceIdToHexString(), networkedAmplifierProcessor.Name);
        }

        private void OnNetworkedAmplifierProcessorsChanged(object sender, UniverseEntityEventArgs e)
        {
            // Ignores which processor changed and which world it belongs to and rebuilds the whole
            // list from this control's world.
            PopulateComboItems();
        }

        #endregion
        #region Member Vars

        private World world;
        private bool showFailoverDevices;

        #endregion
    }
}
