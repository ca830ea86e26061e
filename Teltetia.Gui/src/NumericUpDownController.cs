/*
 * Adds keyboard and focus behaviour to a WinForms NumericUpDown: minus keys are swallowed when the
 * minimum is above -1, blank text is refilled from Value on leave, and select-all-on-entry is
 * attached. Create builds the controller and keeps no reference to it; the control's event
 * subscriptions keep it alive.
 */
namespace Teltetia.Gui
{
#region Using Directives
    using System.Windows.Forms;

#endregion

    public class NumericUpDownController
    {
        #region Private Instance Variables

        private NumericUpDown numericUpDown;
        #endregion

        #region Constructor
        public NumericUpDownController(NumericUpDown numericUpDown)
        {
            this.numericUpDown = numericUpDown;
            numericUpDown.KeyDown += OnEditKeyDown;
            numericUpDown.Leave += OnLeave;

            NumericUpDownSelectAllController.Create(numericUpDown);
        }
        #endregion

        #region Properties
        public NumericUpDown NumericUpDown
        {
            get { return numericUpDown; }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Text the user has cleared is put back from Value, so the box never stays blank.
        /// </summary>
        private void OnLeave(object sender, System.EventArgs e)
        {
            Control control = (Control) sender;

            if (string.IsNullOrWhiteSpace(control.Text))
            {
                NumericUpDown numericUpDown = (NumericUpDown) sender;
                control.Text = numericUpDown.Value.ToString();
            }
        }


        private void OnEditKeyDown(object sender, KeyEventArgs e)
        {
            // Example: with Minimum 0 the minus key is suppressed; with Minimum -1 it is allowed,
            // because -1 is not greater than -1.
            if (e.KeyCode == Keys.Subtract || e.KeyCode == Keys.OemMinus)
            {
                if (numericUpDown.Minimum > decimal.MinusOne)
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                }
            }
        }
        #endregion

        #region Public Static Methods

        public static void Create(NumericUpDown numericUpDown)
        {
            new NumericUpDownController(numericUpDown);
        }
        #endregion
    }
}
