/*
 * Hosts the emergency-message editor as the drop-down of a popup container edit. When the popup
 * opens, the cell's current event and the world's emergency zones are loaded into it. When it
 * closes, the editor's event is handed back as the new value.
 */
using System.Windows.Forms;
using System.ComponentModel;
using Teltetia.Core;


namespace Teltetia.Gui.Controls
{
    public class RepositoryItemEmergencyMessagePopupEdit : DialogRepositoryItemPopupContainerEdit
    {
        private EmergencyMessageControl emergencyMessageControl;

        private World world;
        private HardwareDevice device;


        public RepositoryItemEmergencyMessagePopupEdit()
            : base()
        {
            emergencyMessageControl = new EmergencyMessageControl();
            emergencyMessageControl.Dock = DockStyle.Fill;

            SetPopupControl(emergencyMessageControl, new System.Drawing.Size(290, 272));

            this.QueryPopUp += new CancelEventHandler(OnQueryPopUp);
            this.QueryResultValue += new DevExpress.XtraEditors.Controls.QueryResultValueEventHandler(OnQueryResultValue);
        }

        private void OnQueryResultValue(object sender, DevExpress.XtraEditors.Controls.QueryResultValueEventArgs e)
        {
            // If the user touched neither the zone nor any check box, this is the same event
            // object that was loaded. Otherwise the getter builds a new one from the selected zone
            // and the checked messages, with a null message list when nothing is checked.
            e.Value = emergencyMessageControl.LogicEvent;
        }

        private void OnQueryPopUp(object sender, CancelEventArgs e)
        {
            EmergencyMessageLogicEvent emergencyMessageLogicEvent = (EmergencyMessageLogicEvent)((DevExpress.XtraEditors.PopupContainerEdit)sender).EditValue;

            if (world != null)
            {
                // Setting the zone list reruns UpdateControls, which can fall back to the first
                // zone and so mark the control dirty. The LogicEvent assignment must come after it
                // so that it reselects the event's own zone and clears that flag.
                emergencyMessageControl.EmergencyZoneList = world.EmergencyZones.ToList();
            }

            emergencyMessageControl.LogicEvent = emergencyMessageLogicEvent;
        }

        #region Properties

        public EmergencyMessageControl EmergencyMessageControl
        {
            get { return emergencyMessageControl; }
        }

        public World World
        {
            get { return world; }

            set { world = value; }
        }

        public HardwareDevice Device
        {
            get { return device; }
            set { device = value; }
        }

        #endregion
    }
}
