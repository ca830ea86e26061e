using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace Teltetia.Gui.Controls.ELDControl
{
    /// <summary>
    /// Grid repository item whose drop-down edits an output channel's end-of-line device settings
    /// through an ELDSettingsControl. The owner loads the control when the popup opens and reads
    /// it back when the popup closes, unless Cancelled says the user backed out.
    /// </summary>
    public class RepositoryItemELDPopupEdit : DialogRepositoryItemPopupContainerEdit
    {
        private readonly ELDSettingsControl eldSettingsControl;
        private bool cancelled;

        public RepositoryItemELDPopupEdit()
            : base()
        {
            eldSettingsControl = new ELDSettingsControl();
            eldSettingsControl.Dock = DockStyle.Fill;

            SetPopupControl(eldSettingsControl, new System.Drawing.Size(260, 150));

            this.QueryPopUp += delegate { cancelled = false; };
            this.Closed += new ClosedEventHandler(OnClosed);
        }

        private void OnClosed(object sender, ClosedEventArgs e)
        {
            cancelled = e.CloseMode == PopupCloseMode.Cancel;
        }

        public ELDSettingsControl ELDSettingsControl
        {
            get { return eldSettingsControl; }
        }

        /// <summary>
        /// True when the last popup was closed by cancelling it.
        /// </summary>
        public bool Cancelled
        {
            get { return cancelled; }
        }
    }
}
