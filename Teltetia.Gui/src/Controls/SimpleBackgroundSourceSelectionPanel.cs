/*
 * Lets the user pick one background audio input channel and a set of zones, and returns that
 * pairing as a list of zone assignments. The combo box is filled from the world's VI6 background
 * channels and the active CobraNet input channels held by the world dialog. These are sorted, with
 * a placeholder string placed ahead of them, while the zone tree holds the checked zones. Checking
 * a zone or changing the source sets Modified, which raises AfterModified unless IgnoreChanges is
 * set. The VI6 subscriptions made in the constructor stay in place until ReleaseEventHandlers is
 * called.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Gui.Commands;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Dialogs;
using Teltetia.Resource;
using Teltetia.Gui.Security;


namespace Teltetia.Gui.Controls
{
    public partial class SimpleBackgroundSourceSelectionPanel : UserControl, IControlWithExternalEventHandlers, ISecuredControl
    {
        /// <summary>
        /// Set only through the World property, and LoadAllWorldBackgroundSources dereferences it
        /// without a null check.
        /// </summary>
        World mWorld;
        /// <summary>
        /// Null until SetControlDetail runs, and while it is null only VI6 channels are listed.
        /// </summary>
        WorldPropertyDialog mWorldDialog;
        /// <summary>
        /// While true, Modified still records changes but AfterModified is not raised.
        /// </summary>
        bool mIgnoreChanges;
        bool mModified;
        /// <summary>
        /// Mirrored by Restricted and also reapplied to the combo box whenever the source list is
        /// reloaded.
        /// </summary>
        bool restricted;

        public SimpleBackgroundSourceSelectionPanel()
        {
            InitializeComponent();
            // Subscribes to the VI6 add, update and delete events, and the publisher keeps a
            // reference to this panel until ReleaseEventHandlers is called.
            AttachEventHandlers();
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public World World
        {
            set
            {
                mWorld = value;
                // Setting the world reloads the source list at once, so a null value throws inside
                // the reload.
                LoadAllWorldBackgroundSources();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IgnoreChanges
        {
            get
            {
                return mIgnoreChanges;
            }
            set
            {
                mIgnoreChanges = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<UpdatableBackgroundEventSourceZone> AssignedZones
        {
            get
            {
                List<UpdatableBackgroundEventSourceZone> assignedZones = new List<UpdatableBackgroundEventSourceZone>();
                // When the selected item is a placeholder string rather than a channel, the result
                // is empty even if zones are checked. With 2 checked zones and channel C selected,
                // the result holds 2 entries, each pairing one zone with C.
                if (backgroundSourceComboBox.SelectedItem is IAudioInputChannel)
                {
                    foreach (IUpdatableZone zone in uxpZoneCheckTree.SelectedZones)
                    {
                        // The as cast yields a null zone in the entry for any checked zone that is
                        // not an UpdatableZone.
                        assignedZones.Add(new UpdatableBackgroundEventSourceZone(mWorld, zone as UpdatableZone, backgroundSourceComboBox.SelectedItem as IAudioInputChannel));
                    }
                }

                return assignedZones;
            }

            set
            {
                if (value != null)
                {
                    List<IUpdatableZone> zoneList = new List<IUpdatableZone>();
                    IAudioInputChannel backgroundSourceChannel = null;
                    // The channel is taken from each entry in turn, so if entries carry different
                    // channels the last one wins.
                    foreach (UpdatableBackgroundEventSourceZone updatableBackgroundZone in value)
                    {
                        zoneList.Add(updatableBackgroundZone.Zone);
                        backgroundSourceChannel = updatableBackgroundZone.BackgroundSourceChannel;
                    }
                    // Replacing the tree selection and the combo selection can fire the change
                    // handlers and so set Modified, so set IgnoreChanges first to load values
                    // without raising AfterModified.
                    uxpZoneCheckTree.SelectedZones = zoneList;

                    // An empty list leaves the current source selection unchanged.
                    if (backgroundSourceChannel != null)
                    {
                        backgroundSourceComboBox.SelectedItem = backgroundSourceChannel;
                    }
                }
                else
                {
                    // A null value clears the zone selection but leaves the source selection as it
                    // was.
                    uxpZoneCheckTree.SelectedZones = null;
                }
            }
        }

        #region Modified property

        public event EventHandler AfterModified;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Modified
        {
            get
            {
                return mModified;
            }

            set
            {
                mModified = value;

                if (!mIgnoreChanges)
                {
                    // Only a change to true raises AfterModified, and setting false is silent.
                    if (mModified)
                        OnModified();
                }
            }
        }
        #endregion

        public void SetControlDetail(World world, WorldPropertyDialog worldDialog)
        {
            // Stored before World is set because the reload it triggers reads mWorldDialog to add
            // the CobraNet channels.
            mWorldDialog = worldDialog;

            List<IUpdatableZone> zoneList = new List<IUpdatableZone>();
            foreach (UpdatableZone child in worldDialog.Zones[world])
            {

                zoneList.Add(child);
            }

            // The tree receives the dialog's own world, while the source list uses the world
            // passed in.
            uxpZoneCheckTree.SetControlDetail(worldDialog.UpdatableWorld.World, zoneList);
            World = world;
        }

        void LoadAllWorldBackgroundSources()
        {
            bool savedIgnoreChanges = mIgnoreChanges;
            // Clearing and refilling the items fires SelectedIndexChanged, so suppressing
            // notification keeps the reload from raising AfterModified, though mModified is still
            // set to true.
            mIgnoreChanges = true;

            // Kept so the previous channel stays selected if it is still listed after the reload.
            object savedItem = backgroundSourceComboBox.SelectedItem;

            backgroundSourceComboBox.Items.Clear();

            List<IAudioInputChannel> channels = mWorld.GetListOfVI6BackgroundInputChannels();
            
            if (mWorldDialog != null)
            {
                foreach (UpdatableCobraNetBackgroundInput backgroundInput in mWorldDialog.AudiaBackgroundInputs)
                {
                    foreach (IAudioInputChannel channel in backgroundInput.InputChannels.Values)
                    {
                        UpdatableCobraNetAudioInputBundleChannel inputChannel = channel as UpdatableCobraNetAudioInputBundleChannel;
                        // Only active CobraNet bundle channels are added, and other channel types
                        // in the inputs are skipped.
                        if (inputChannel != null && 
                            inputChannel.Active)
                        {
                            channels.Add(channel);
                        }
                    }
                }
            }

            channels.Sort(new IAudioInputChannelComparer());

            foreach (IAudioInputChannel channel in channels)
            {
                backgroundSourceComboBox.Items.Add(channel);
            }

            // With no channels the single item is an unavailable notice. Otherwise a no-selection
            // placeholder goes first, so three channels give four items with the placeholder at
            // index 0.
            if (backgroundSourceComboBox.Items.Count == 0)
            {
                backgroundSourceComboBox.Items.Add(Resources.IdNoSourcesAvailable);
            }
            else
            {
                backgroundSourceComboBox.Items.Insert(0, Resources.IdNoSourceSelected);
            }

            if (backgroundSourceComboBox.Items.Count > 0)
            {
                // A previously selected channel that is no longer listed falls back to index 0,
                // which is the placeholder.
                if (savedItem != null && backgroundSourceComboBox.Items.Contains(savedItem))
                {
                    backgroundSourceComboBox.SelectedItem = savedItem;
                }
                else
                {
                    backgroundSourceComboBox.SelectedIndex = 0;
                }
                // Keeps the combo box disabled after a reload while the panel is restricted.
                backgroundSourceComboBox.Enabled = !restricted;

            }
            else
            {
                backgroundSourceComboBox.Items.Add(Resources.IdNoBackgroundSourcesAvailable);
                backgroundSourceComboBox.SelectedIndex = 0;
                backgroundSourceComboBox.Enabled = false;
            }
            // Restores the caller's value rather than false, so a reload that happens inside an
            // IgnoreChanges block stays suppressed.
            mIgnoreChanges = savedIgnoreChanges;
        }
        void LoadListofZones(List<UpdatableZone> zoneList, List<UpdatableZoneCategory> zoneCategories)
        {
            List<UpdatableBackgroundEventSourceZone> assignedAVoIPZoneList = AssignedZones;

            // This forces the zones without current associations to be removed from the zone list thanks to the code inside the
            // getter.
            AssignedZones = assignedAVoIPZoneList;

        }

        public void AddZone(IUpdatableZone zone)
        {
            uxpZoneCheckTree.AddZone(zone);
        }
        public void UpdateZone(IUpdatableZone zone)
        {
            uxpZoneCheckTree.UpdateZone(zone);
        }
        public void DeleteZone(IUpdatableZone zone)
        {
            uxpZoneCheckTree.DeleteZone(zone);
        }

        public void UpdateWorld(World world)
        {
            uxpZoneCheckTree.UpdateWorld(world);
        }

        public void DeleteWorld(World world)
        {
            uxpZoneCheckTree.DeleteWorld(world);
        }

        public void UpdateWorldName(World world, string name)
        {
            uxpZoneCheckTree.UpdateWorldName(world, name);
        }

        #region Teltetia Event Methods (For VI6 specific updates only)
        public void OnAudioInputChannelsChanged(object sender, UniverseEntityEventArgs e)
        {
            // Ignored until a world has been set, because the reload dereferences it.
            if (mWorld != null)
                LoadAllWorldBackgroundSources();
        }
        #endregion

        void OnNodeChecked(object sender, NodeEventArgs e)
        {
            // Any check change, including unchecking a zone, counts as a modification.
            Modified = true;
        }
        void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            Modified = true;
        }
        void OnModified()
        {
            if (AfterModified != null)
            {
                AfterModified(this, EventArgs.Empty);
            }
        }

        #region ITeltetia Event Methods
        public void AttachEventHandlers()
        {
            ObserverService.VI6Added += new EventHandler<UniverseEntityEventArgs>(OnAudioInputChannelsChanged);
            ObserverService.VI6Updated += new EventHandler<UniverseEntityEventArgs>(OnAudioInputChannelsChanged);
            ObserverService.VI6Deleted += new EventHandler<UniverseEntityEventArgs>(OnAudioInputChannelsChanged);
        }

        public void ReleaseEventHandlers()
        {
            // New delegate instances compare equal to the ones added because their target and
            // method match, so these lines remove the subscriptions.
            ObserverService.VI6Added -= new EventHandler<UniverseEntityEventArgs>(OnAudioInputChannelsChanged);
            ObserverService.VI6Updated -= new EventHandler<UniverseEntityEventArgs>(OnAudioInputChannelsChanged);
            ObserverService.VI6Deleted -= new EventHandler<UniverseEntityEventArgs>(OnAudioInputChannelsChanged);
        }

        #endregion

        public bool Restricted
        {
            get
            {
                return restricted;
            }
            set
            {
                restricted = value;
                // Applies the restriction to both the combo box and the zone tree at once.
                UpdateStateOfControlToReflectSecurityLevel();
            }
        }

        private void UpdateStateOfControlToReflectSecurityLevel()
        {
            if (Restricted)
            {
                backgroundSourceComboBox.Enabled = false;
                uxpZoneCheckTree.Restricted = true;
            }
            else
            {
                backgroundSourceComboBox.Enabled = true;
                uxpZoneCheckTree.Restricted = false;
            }
        }
    }
}
