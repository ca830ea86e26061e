namespace Teltetia.Gui
{
#region Using Directives
    using System.Windows.Forms;
#endregion

    /// <summary>
    /// Select-all behaviour for a plain TextBox, including the mask box inside a SpinEdit.
    /// </summary>
    public class TextBoxSelectAllController : SelectAllController<TextBox>
    {
        #region Constructor
        public TextBoxSelectAllController(TextBox textBox) : base(textBox)
        {
           
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Specify whether the text box should have all of its text selected on Focus Gain.
        /// </summary>
        protected override void SelectAll()
        {
            base.SelectAll();
            // An existing selection is left as it is; only an empty selection is widened to the
            // whole text.
            if (Control.SelectionLength == 0)
            {
                Control.SelectAll();
            }
            
        }
        #endregion

        #region Public Static Methods        
        public static void Create(TextBox textBox)
        {
            new TextBoxSelectAllController(textBox);
        }
        #endregion
    }
}
