/*
 * A checkbox that a click can check but never uncheck, since clicks on an already checked box are
 * ignored.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Teltetia.Gui.Controls
{
    public class ToggleChoiceBox : CheckBox
    {
        private IContainer components;

        public ToggleChoiceBox()
        {
        }

        protected override void OnClick(EventArgs e)
        {
            // Skipping base.OnClick while checked suppresses both the toggle and the Click event;
            // code can still clear Checked directly.
            if (!Checked)
            {
               base.OnClick(e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
