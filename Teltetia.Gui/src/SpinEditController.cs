/*
 * Adjusts a DevExpress SpinEdit: it aligns the text near, suppresses the minus key when MinValue
 * is above -1, and attaches select-all-on-entry to its inner MaskBox. Create builds the controller
 * and keeps no reference to it; the editor's event subscriptions keep it alive.
 */
namespace Teltetia.Gui
{
#region Using Directives
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
#endregion

    /// <summary>
    /// Controller that adds benefit of propert text alignment and for disabling negative key function.
    /// </summary>
    public class SpinEditController
    {
        #region Private Instance Variables

        private SpinEdit spinEdit;
        #endregion

        #region Constructor
        public SpinEditController(SpinEdit spinEdit)
        {
            this.spinEdit = spinEdit;
            this.spinEdit.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
            this.spinEdit.KeyDown += OnEditKeyDown;

            // Select-all is attached to the editor's MaskBox, which TextBoxSelectAllController
            // accepts as a TextBox.
            TextBoxSelectAllController.Create(this.spinEdit.MaskBox);
        }
#endregion

        #region Private Methods

        private void OnEditKeyDown(object sender, KeyEventArgs e)
        {
            // Same rule as in NumericUpDownController: MinValue 0 blocks the minus key, while
            // MinValue -1 allows it.
            if (e.KeyCode == Keys.Subtract || e.KeyCode == Keys.OemMinus)
            {
                if (spinEdit.Properties.MinValue > decimal.MinusOne)
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                }
            }
        }
        #endregion
        #region Public Static Methods

        public static void Create(SpinEdit spinEdit)
        {
            new SpinEditController(spinEdit);
        }
        #endregion
    }
}
