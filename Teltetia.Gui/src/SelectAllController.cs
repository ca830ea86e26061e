/*
 * Selects a control's text once per visit: on focus gained with no mouse button down, or on the
 * first mouse press after entering, and then not again until the control is left. Subclasses do
 * the actual selecting and must call base.SelectAll to set the flag.
 */
namespace Teltetia.Gui
{
#region Using Directives
    using System;
    using System.Windows.Forms;
#endregion

    public class SelectAllController<T> where T : Control
    {
        #region Private Instance Variables

        private T control;
        private bool hasExecuted;
        #endregion

        #region Constructor

        protected SelectAllController(T control)
        {
            this.control = control;

            control.GotFocus += OnControlGotFocus;            
            control.Leave += OnControlLeave;
            control.MouseDown += OnControlMouseDown;
        }
        #endregion   

        #region Properties
        public T Control
        {
            get { return control; }
        }
        #endregion

        #region Private Methods
        private void OnControlGotFocus(object sender, EventArgs e)
        {
            // A held button means focus came from a click, so selection is left to
            // OnControlMouseDown.
            if(System.Windows.Forms.Control.MouseButtons == MouseButtons.None)
            {
                SelectAll();
            }
        }

        private void OnControlLeave(object sender, EventArgs e)
        {
            // Resetting the flag makes the next entry select again.
            hasExecuted = false;
        }

        private void OnControlMouseDown(object sender, MouseEventArgs e)
        {
            if(!hasExecuted)
            {
                SelectAll();
            }
        }
        #endregion

        #region Protected Methods

        protected virtual void SelectAll()
        {
            hasExecuted = true;
        }
        #endregion
    }
}
