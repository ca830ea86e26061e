/*
 * Popup editor settings that host a PageCodeEmergencyPageCodeControl. When the popup closes, the
 * edit value becomes the selected combo item for whichever radio button is checked, or null when
 * "none" is chosen.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace Teltetia.Gui.Controls
{
    public class RepositoryItemPageCodeEmergencyPageCodePopupEdit : DialogRepositoryItemPopupContainerEdit
    {
        private PageCodeEmergencyPageCodeControl userControl;

        public RepositoryItemPageCodeEmergencyPageCodePopupEdit() : base()
        {
            // Each settings object creates its own user control in the constructor. The control
            // fills the popup container.
            userControl = new PageCodeEmergencyPageCodeControl();
            userControl.Dock = DockStyle.Fill;

            // 40 pixels extra space is to allow "none" radio button to be displayed above the page code drop-down list,
            // but also space for the OK button.
            SetPopupControl(userControl, new System.Drawing.Size(userControl.Width, userControl.Height + 40));

            // Subscribed once, in the constructor, so the popup's result is always taken from the
            // user control.
            QueryResultValue += new QueryResultValueEventHandler(OnQueryResultValue);
        }

        /// <summary>
        /// If the emergency radio is checked and its combo's SelectedItem is X, the value is X. If
        /// the page code radio is checked, that combo's SelectedItem is used even when it is null.
        /// </summary>
        private void OnQueryResultValue(object sender, QueryResultValueEventArgs e)
        {
            if (userControl.PageCodeRadioButton.Checked)
            {
                e.Value = userControl.PageCodeComboBox.SelectedItem;
            }
            else if (userControl.EmergencyPageCodeRadioButton.Checked)
            {
                e.Value = userControl.EmergencyPageCodeComboBox.SelectedItem;
            }
            else
            {
                e.Value = null;
            }
        }

        public PageCodeEmergencyPageCodeControl UserControl
        {
            get { return userControl; }
        }
    }
}
