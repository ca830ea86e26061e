/*
 * Edits a byte priority in a grid cell through a spin box bounded by 0 and the firmware's maximum
 * emergency paging priority. When the popup opens, the cell value is converted to decimal, with
 * null read as 0 and values above the maximum lowered to it. When it closes, the spin value is
 * cast back to byte.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Teltetia.Devices;

namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// Grid repository item whose drop-down chooses the paging priority that activates a
    /// channel's page active relay; 0 leaves the relay unused.
    /// </summary>
    public class RepositoryItemPageActiveRelayPriorityPopupEdit : DialogRepositoryItemPopupContainerEdit
    {
        private readonly NumericUpDown prioritySpinEdit;

        public RepositoryItemPageActiveRelayPriorityPopupEdit()
            : base()
        {
            prioritySpinEdit = new NumericUpDown();
            prioritySpinEdit.Minimum = 0;
            prioritySpinEdit.Maximum = FirmwareSystemLimits.MaximumEmergencyPagingPriority;
            prioritySpinEdit.Dock = DockStyle.Top;

            SetPopupControl(prioritySpinEdit, new System.Drawing.Size(120, 40));

            this.QueryPopUp += new CancelEventHandler(OnQueryPopUp);
            this.QueryResultValue += new DevExpress.XtraEditors.Controls.QueryResultValueEventHandler(OnQueryResultValue);
        }

        private void OnQueryResultValue(object sender, DevExpress.XtraEditors.Controls.QueryResultValueEventArgs e)
        {
            e.Value = (byte)prioritySpinEdit.Value;
        }

        private void OnQueryPopUp(object sender, CancelEventArgs e)
        {
            object value = ((DevExpress.XtraEditors.PopupContainerEdit)sender).EditValue;
            // Setting Value above Maximum throws, so the stored value is capped first; if the
            // maximum were 10, a stored 12 would open as 10.
            prioritySpinEdit.Value = Math.Min(prioritySpinEdit.Maximum, (value != null) ? Convert.ToDecimal(value) : 0m);
        }
    }
}
