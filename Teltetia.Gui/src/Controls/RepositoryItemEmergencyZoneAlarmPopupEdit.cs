/*
 * Edits a cell's EmergencyZoneAlarmLogicEvent through an EmergencyZoneAlarmControl hosted in the
 * popup. When the popup opens, the control gets the cell's event and copies of the world's
 * emergency messages and zones. When it closes, whatever the control's LogicEvent then holds
 * becomes the cell value.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Teltetia.Core;

namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// Grid repository item whose drop-down edits an EmergencyZoneAlarmLogicEvent (an emergency
    /// zone and the message played there) through an EmergencyZoneAlarmControl; World must be set
    /// before the popup opens for the lists to be filled.
    /// </summary>
    public class RepositoryItemEmergencyZoneAlarmPopupEdit : DialogRepositoryItemPopupContainerEdit
    {
        private EmergencyZoneAlarmControl emergencyZoneAlarmControl;

        private World world;
        private HardwareDevice device;

        public RepositoryItemEmergencyZoneAlarmPopupEdit()
            : base()
        {
            emergencyZoneAlarmControl = new EmergencyZoneAlarmControl();
            emergencyZoneAlarmControl.Dock = DockStyle.Fill;

            SetPopupControl(emergencyZoneAlarmControl, new System.Drawing.Size(290, 120));

            this.QueryPopUp += new CancelEventHandler(OnQueryPopUp);
            this.QueryResultValue += new DevExpress.XtraEditors.Controls.QueryResultValueEventHandler(OnQueryResultValue);
        }

        private void OnQueryResultValue(object sender, DevExpress.XtraEditors.Controls.QueryResultValueEventArgs e)
        {
            // No change check is made here, so the control alone decides which event comes back.
            e.Value = emergencyZoneAlarmControl.LogicEvent;
        }

        private void OnQueryPopUp(object sender, CancelEventArgs e)
        {
            // A cell without such an event gives null, which is still handed to the control.
            EmergencyZoneAlarmLogicEvent logicEvent = ((DevExpress.XtraEditors.PopupContainerEdit)sender).EditValue as EmergencyZoneAlarmLogicEvent;

            // With no world set, the control keeps whatever lists it was given before.
            if (world != null)
            {
                // ToList copies the world's collections at this moment, so later changes to the
                // world do not appear while the popup is open.
                emergencyZoneAlarmControl.EmergencyMessageList = world.EmergencyMessages.ToList();
                emergencyZoneAlarmControl.EmergencyZoneList = world.EmergencyZones.ToList();
            }

            emergencyZoneAlarmControl.LogicEvent = logicEvent;
        }

        #region Properties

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
