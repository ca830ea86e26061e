/*
 * Hosts a zone-state editor as the drop-down of a popup container edit. Each time the popup opens,
 * it refills the zone list from the world and loads the cell's current event. On close, the
 * editor's event becomes the cell value.
 */
using System.Windows.Forms;
using System.ComponentModel;
using Teltetia.Core;


namespace Teltetia.Gui.Controls
{
    public class RepositoryItemZoneStatePopupEdit : DialogRepositoryItemPopupContainerEdit
    {
        private ZoneStateControl zoneStateControl;

        private World world;
        private UniverseEntity entity;


        public RepositoryItemZoneStatePopupEdit()
            : base()
        {
            zoneStateControl = new ZoneStateControl();
            zoneStateControl.Dock = DockStyle.Fill;

            SetPopupControl(zoneStateControl, new System.Drawing.Size(348, 365));

            this.QueryPopUp += new CancelEventHandler(OnQueryPopUp);
            this.QueryResultValue += new DevExpress.XtraEditors.Controls.QueryResultValueEventHandler(OnQueryResultValue);
        }

        private void OnQueryResultValue(object sender, DevExpress.XtraEditors.Controls.QueryResultValueEventArgs e)
        {
            e.Value = zoneStateControl.LogicEvent;
        }

        private void OnQueryPopUp(object sender, CancelEventArgs e)
        {
            ZoneStateLogicEvent zoneStateLogicEvent = (ZoneStateLogicEvent)((DevExpress.XtraEditors.PopupContainerEdit)sender).EditValue;

            if (world != null)
            {
                // A fresh SortedZoneList is built from the world's zones on each open, so zones
                // changed since the last popup appear.
                zoneStateControl.ZoneList = new SortedZoneList(world.Zones);
            }

            // Assigned after the zone list so the event is shown against the current zones.
            zoneStateControl.LogicEvent = zoneStateLogicEvent;
        }

        #region Properties

        public ZoneStateControl ZoneStateControl
        {
            get { return zoneStateControl; }
        }

        public World World
        {
            get { return world; }
            set
            {
                world = value;
                // The world is passed on to the editor as soon as it is set, not only when the
                // popup opens.
                zoneStateControl.World = world;
            }
        }
        public UniverseEntity Entity
        {
            get { return entity; }
            set { entity = value; }
        }

        #endregion
    }
}
