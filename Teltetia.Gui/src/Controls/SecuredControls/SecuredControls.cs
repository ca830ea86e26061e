/*
 * Gives six standard Windows Forms controls a Restricted flag that blocks changes to Enabled. Each
 * class stores the flag and replaces Enabled so that a set made while restricted is dropped, while
 * reading Enabled still returns the base value. The check box, button, list box, text box and
 * group box hide Enabled with new, so the block holds only when the control is reached through its
 * own class; a set through a Control reference goes straight to the base property. The toolstrip
 * button overrides the virtual Enabled instead, so its block holds through any reference.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Teltetia.Gui.Security;

namespace Teltetia.Gui.Controls.SecuredControls
{
    /// <summary>
    /// Standard controls that take part in user security. While Restricted is set, the control
    /// keeps its enabled state: callers disable it first and then restrict it, and lift the
    /// restriction before enabling it again.
    /// </summary>
    public class SecuredCheckBox : CheckBox, ISecuredControl
    {
        /// <summary>
        /// Starts unrestricted, so Enabled acts like the base property until Restricted is set.
        /// </summary>
        private bool restricted = false;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Restricted
        {
            get { return restricted; }
            // Setting the flag leaves Enabled as it is.
            set { restricted = value; }
        }

        public new bool Enabled
        {
            get { return base.Enabled; }
            // The value is dropped, not kept: lifting the restriction later does not apply a value
            // set while it was on.
            set { if (!restricted) base.Enabled = value; }
        }
    }

    public class SecuredButton : Button, ISecuredControl
    {
        private bool restricted = false;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Restricted
        {
            get { return restricted; }
            set { restricted = value; }
        }

        public new bool Enabled
        {
            get { return base.Enabled; }
            set { if (!restricted) base.Enabled = value; }
        }
    }

    public class SecuredListBox : ListBox, ISecuredControl
    {
        private bool restricted = false;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Restricted
        {
            get { return restricted; }
            set { restricted = value; }
        }

        public new bool Enabled
        {
            get { return base.Enabled; }
            set { if (!restricted) base.Enabled = value; }
        }
    }

    public class SecuredTextBox : TextBox, ISecuredControl
    {
        private bool restricted = false;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Restricted
        {
            get { return restricted; }
            set { restricted = value; }
        }

        public new bool Enabled
        {
            get { return base.Enabled; }
            set { if (!restricted) base.Enabled = value; }
        }
    }

    public class SecuredGroupBox : GroupBox, ISecuredControl
    {
        private bool restricted = false;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Restricted
        {
            get { return restricted; }
            set { restricted = value; }
        }

        public new bool Enabled
        {
            get { return base.Enabled; }
            set { if (!restricted) base.Enabled = value; }
        }
    }

    public class SecuredToolstripButton : ToolStripButton, ISecuredControl
    {
        private bool restricted = false;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Restricted
        {
            get { return restricted; }
            set { restricted = value; }
        }

        public override bool Enabled
        {
            get { return base.Enabled; }
            // Being an override, the block also applies when Enabled is set through a
            // ToolStripItem reference.
            set { if (!restricted) base.Enabled = value; }
        }
    }
}
