/*
 * Hosts a ZoneCheckTree that fills the control and holds the checked zones, and converts those
 * checks to and from lists of recorded announcement, user audio input or digital signage event
 * zones. Zone and world add, update and delete calls are passed straight to the tree. The tree's
 * ZoneCheckChanged event is hooked once, in InitializeComponent, and sets Modified. That in turn
 * raises AfterModified unless IgnoreChanges is true. ReleaseEventHandlers removes that hook, and
 * AttachEventHandlers does not add it back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using Teltetia.Core;
using Teltetia.Gui.Commands;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Security;

namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// The zones a scheduled event plays in, checked in a tree of the world's zones. The same
    /// checks are read back as the zone list of a recorded announcement, user audio input or
    /// digital signage event. Checking a zone sets Modified and raises AfterModified, unless
    /// IgnoreChanges is set.
    /// </summary>
    public class ZoneSelectionPanel : UserControl, IControlWithExternalEventHandlers, ISecuredControl
    {
        /// <summary>
        /// While true, Modified is still stored when set, but AfterModified is not raised.
        /// </summary>
        private bool ignoreChanges;
        private bool modified;
        private bool restricted;

        private ZoneCheckTree uxpZoneCheckTree;

        public event EventHandler AfterModified;

        public ZoneSelectionPanel()
        {
            InitializeComponent();
        }

        #region Properties

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IgnoreChanges
        {
            get { return ignoreChanges; }
            set { ignoreChanges = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Modified
        {
            get { return modified; }
            set
            {
                modified = value;
                // Setting Modified to true raises AfterModified on every assignment, even if it
                // was already true. Setting it to false never raises the event.
                if (!ignoreChanges && modified && AfterModified != null)
                {
                    AfterModified(this, EventArgs.Empty);
                }
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<UpdatableRecordedAnnouncementEventZone> AssignedRecordedAnnouncementZones
        {
            get
            {
                // Each read builds a new list and wraps each checked zone anew. The as cast hands
                // null to the wrapper for a checked zone that is not an UpdatableZone.
                List<UpdatableRecordedAnnouncementEventZone> zones = new List<UpdatableRecordedAnnouncementEventZone>();
                foreach (IUpdatableZone zone in CheckedZones)
                {
                    zones.Add(new UpdatableRecordedAnnouncementEventZone(zone as UpdatableZone));
                }
                return zones;
            }
            set
            {
                // A null value reaches the tree as null, not as an empty list. Any other value
                // replaces the whole set of checks with the zones it wraps.
                List<IUpdatableZone> zones = null;
                if (value != null)
                {
                    zones = new List<IUpdatableZone>();
                    foreach (UpdatableRecordedAnnouncementEventZone eventZone in value)
                    {
                        zones.Add(eventZone.Zone);
                    }
                }
                uxpZoneCheckTree.SelectedZones = zones;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<UpdatableUserAudioInputEventZone> AssignedUserAudioInputZones
        {
            get
            {
                List<UpdatableUserAudioInputEventZone> zones = new List<UpdatableUserAudioInputEventZone>();
                foreach (IUpdatableZone zone in CheckedZones)
                {
                    zones.Add(new UpdatableUserAudioInputEventZone(zone as UpdatableZone));
                }
                return zones;
            }
            set
            {
                // Handled the same way as AssignedRecordedAnnouncementZones: null is passed on as
                // null, otherwise the unwrapped zones replace all checks.
                List<IUpdatableZone> zones = null;
                if (value != null)
                {
                    zones = new List<IUpdatableZone>();
                    foreach (UpdatableUserAudioInputEventZone eventZone in value)
                    {
                        zones.Add(eventZone.Zone);
                    }
                }
                uxpZoneCheckTree.SelectedZones = zones;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<UpdatableDigitalSignageEventZone> AssignedDigitalSignageZones
        {
            get
            {
                List<UpdatableDigitalSignageEventZone> zones = new List<UpdatableDigitalSignageEventZone>();
                foreach (IUpdatableZone zone in CheckedZones)
                {
                    zones.Add(new UpdatableDigitalSignageEventZone(zone as UpdatableZone));
                }
                return zones;
            }
            set
            {
                // Handled the same way as the other two setters. All three write to the one
                // SelectedZones, so the last one set decides the checks.
                List<IUpdatableZone> zones = null;
                if (value != null)
                {
                    zones = new List<IUpdatableZone>();
                    foreach (UpdatableDigitalSignageEventZone eventZone in value)
                    {
                        zones.Add(eventZone.Zone);
                    }
                }
                uxpZoneCheckTree.SelectedZones = zones;
            }
        }

        private List<IUpdatableZone> CheckedZones
        {
            // A null selection from the tree is read as an empty list, so the three Assigned
            // getters return an empty list rather than null.
            get { return uxpZoneCheckTree.SelectedZones ?? new List<IUpdatableZone>(); }
        }

        public bool Restricted
        {
            get { return restricted; }
            set
            {
                // The panel keeps its own copy for the getter and also pushes the value into the
                // tree.
                restricted = value;
                uxpZoneCheckTree.Restricted = value;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Shows the zones of the world being edited in the world dialog.
        /// </summary>
        public void SetControlDetail(World world, WorldPropertyDialog worldDialog)
        {
            List<IUpdatableZone> zoneList = new List<IUpdatableZone>();
            // The world argument is used only as the key into worldDialog.Zones. The tree is given
            // worldDialog.UpdatableWorld.World instead. The typed foreach casts each entry, so an
            // entry that is not an UpdatableZone throws InvalidCastException.
            foreach (UpdatableZone zone in worldDialog.Zones[world])
            {
                zoneList.Add(zone);
            }
            uxpZoneCheckTree.SetControlDetail(worldDialog.UpdatableWorld.World, zoneList);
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

        public void AttachEventHandlers()
        {
        }

        public void ReleaseEventHandlers()
        {
            // This undoes the subscription made in InitializeComponent. Once it has run, checking
            // zones no longer sets Modified.
            uxpZoneCheckTree.ZoneCheckChanged -= new NodeEventHandler(OnNodeChecked);
        }

        private void OnNodeChecked(object sender, NodeEventArgs e)
        {
            // Every check or uncheck marks the panel modified. Nothing in the panel sets Modified
            // back to false, so only callers reset it.
            Modified = true;
        }

        #endregion

        private void InitializeComponent()
        {
            this.uxpZoneCheckTree = new ZoneCheckTree();
            this.SuspendLayout();
            this.uxpZoneCheckTree.DebugName = "Scheduler: Zone Selection";
            this.uxpZoneCheckTree.Dock = DockStyle.Fill;
            this.uxpZoneCheckTree.Name = "uxpZoneCheckTree";
            this.uxpZoneCheckTree.ZoneCheckChanged += new NodeEventHandler(this.OnNodeChecked);
            this.Controls.Add(this.uxpZoneCheckTree);
            this.Name = "ZoneSelectionPanel";
            this.Size = new System.Drawing.Size(379, 448);
            this.ResumeLayout(false);
        }
    }
}
