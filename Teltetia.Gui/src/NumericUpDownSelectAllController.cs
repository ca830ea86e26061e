/*
 * Select-all-on-entry for a NumericUpDown: the base class decides when to select, and this
 * override selects the whole text starting at position 0.
 */
namespace Teltetia.Gui
{
#region Using Directives
    using System.Windows.Forms;
#endregion

    public class NumericUpDownSelectAllController : SelectAllController<NumericUpDown>
    {
        #region Constructor
        public NumericUpDownSelectAllController(NumericUpDown numericUpDown) : base(numericUpDown)
        {

        }
        #endregion

        #region Protected Methods
        protected override void SelectAll()
        {
            // The base call records that selection has run, so later mouse clicks during the same
            // visit do not select again.
            base.SelectAll();
            Control.Select(0, Control.Text.Length);
        }
        #endregion

        #region Public Static Methods        
        public static void Create(NumericUpDown numericUpDown)
        {
            new NumericUpDownSelectAllController(numericUpDown);
        }
        #endregion
    }
}
