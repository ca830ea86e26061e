/*
 * Asks whether to use this computer's clock or a date and time typed in here. The constructor
 * builds the controls, seeds both pickers with the current time, then runs OnTimeSourceChanged
 * once so the pickers start disabled. Callers read UseLocalComputerTime, and when it is false read
 * Date, which joins the two pickers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Teltetia.Gui.Dialogs
{
    /// <summary>
    /// Asks for the time to set in a world (SetWorldTimeCommand): this computer's clock, or a date
    /// and time given here.
    /// </summary>
    public class WorldTimeDialog : BaseWindowView
    {
        private RadioButton localTimeRadioButton;
        private RadioButton customTimeRadioButton;
        private DateTimePicker datePicker;
        private DateTimePicker timePicker;
        private Button okButton;
        private Button cancelButton;

        public WorldTimeDialog()
        {
            InitializeComponent();
            datePicker.Value = DateTime.Now;
            timePicker.Value = DateTime.Now;
            // This call is needed because the local radio button is checked before its handler is
            // attached. Without it the pickers would start enabled.
            OnTimeSourceChanged(this, EventArgs.Empty);
        }

        public bool UseLocalComputerTime
        {
            get { return localTimeRadioButton.Checked; }
        }

        /// <summary>
        /// The date and time given, to the second.
        /// </summary>
        public DateTime Date
        {
            get
            {
                DateTime date = datePicker.Value;
                DateTime time = timePicker.Value;
                // Takes the day from datePicker and the hours, minutes and seconds from
                // timePicker, dropping milliseconds and the time picker's own date.
                return new DateTime(date.Year, date.Month, date.Day, time.Hour, time.Minute, time.Second);
            }
        }

        /// <summary>
        /// Only the local radio button is wired to this handler. Checking the custom button
        /// unchecks the local one in the same container, which raises the event too.
        /// </summary>
        private void OnTimeSourceChanged(object sender, EventArgs e)
        {
            datePicker.Enabled = customTimeRadioButton.Checked;
            timePicker.Enabled = customTimeRadioButton.Checked;
        }

        private void InitializeComponent()
        {
            this.localTimeRadioButton = new RadioButton();
            this.customTimeRadioButton = new RadioButton();
            this.datePicker = new DateTimePicker();
            this.timePicker = new DateTimePicker();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();
            this.localTimeRadioButton.Checked = true;
            this.localTimeRadioButton.SetBounds(12, 12, 300, 20);
            this.localTimeRadioButton.Text = "IdWorldTimeDialogUseLocalTime";
            this.localTimeRadioButton.CheckedChanged += new EventHandler(this.OnTimeSourceChanged);
            this.customTimeRadioButton.SetBounds(12, 38, 300, 20);
            this.customTimeRadioButton.Text = "IdWorldTimeDialogUseCustomTime";
            this.datePicker.Format = DateTimePickerFormat.Short;
            this.datePicker.SetBounds(30, 64, 130, 20);
            this.timePicker.Format = DateTimePickerFormat.Time;
            this.timePicker.ShowUpDown = true;
            this.timePicker.SetBounds(170, 64, 110, 20);
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.SetBounds(156, 100, 75, 23);
            this.okButton.Text = "IdOK";
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.SetBounds(237, 100, 75, 23);
            this.cancelButton.Text = "IdCancel";
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(324, 135);
            this.Controls.AddRange(new Control[] { this.localTimeRadioButton, this.customTimeRadioButton, this.datePicker, this.timePicker, this.okButton, this.cancelButton });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "IdWorldTimeDialog";
            this.ResumeLayout(false);
        }
    }
}
