using System;
using System.ComponentModel;
using System.Windows.Forms;

using Teltetia.Resource;

namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// Possible buttons which can be displayed on <see cref="DialogButtons"/>.
    ///  The buttons are defined as a bit-field. Any combination may be displayed.
    /// </summary>
    [Flags]
    public enum StandardButtons
    {
        /// <summary>
        /// Show the OK button.
        /// </summary>
        Ok = 0x01,
       

        /// <summary>
        /// Show the Cancel button.
        /// </summary>
        Cancel = 0x02,
      

        /// <summary>
        /// Show the Apply button.
        /// </summary>
        Apply = 0x04,


        /// <summary>
        /// Show the Help button.
        /// </summary>
        Help = 0x08,
     

        /// <summary>
        /// Show the OK and Cancel buttons.
        /// </summary>
        OkCancel = Ok | Cancel,
      

        /// <summary>
        /// Show the OK, Cancel and Apply buttons.
        /// </summary>
        OkCancelApply = Ok | Cancel | Apply,


        /// <summary>
        /// Show the OK, Cancel and Help buttons.
        /// </summary>
        OkCancelHelp = Ok | Cancel | Help,
       

        /// <summary>
        /// Show the OK, Cancel, Apply and Help buttons.
        /// </summary>
        OkCancelnApplyHelp = Ok | Cancel | Apply | Help
    }


    /// <summary>
    /// A user control which implements standard OK, Cancel, Help and Apply buttons.
    /// The buttons may be arranged either vertically or horizontally. See <see cref="StandardButtons"/>
    /// for the complete set of which buttons are visible.
    /// </summary>
    public partial class DialogButtons : UserControl
    {
        #region Private Fields

        private StandardButtons buttons;
        private Orientation orientation;
        private int buttonWidth;
        private bool dialogController;

        #endregion Private Fields


        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DialogButtons"/> class.
        /// </summary>
        public DialogButtons()
        {
            InitializeComponent();
            InitialiseControl();
        }

        #endregion Constructor


        #region Private Methods

        /// <summary>
        /// Initialises this instance.
        /// </summary>
        private void InitialiseControl()
        {
            Reset();

            Load           += new EventHandler(DialogButtonControlLoad);
            DockChanged    += new EventHandler(DialogButtonControlDockChanged);

            btnOk.Click    += new EventHandler(OkClicked);
            btnApply.Click += new EventHandler(ApplyClicked);
            btnHelp.Click  += new EventHandler(HelpClicked);
        }

        /// <summary>
        /// Performs processing when the dock position has changed. Depending on the dock position, the
        /// buttons are arranged vertically or horizontally and the control's thickness is adjusted.
        /// </summary>
        /// <param name="pSender">The sender.</param>
        /// <param name="eventArgs">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void DialogButtonControlDockChanged(object pSender, EventArgs eventArgs)
        {

            switch (Dock)
            {
                case DockStyle.Left:
                    {
                        // Docked at a side, the buttons stack vertically and the control is 16
                        // pixels wider than one button, for example 75 + 16 = 91.
                        Orientation = Orientation.Vertical;
                        Width       = ButtonWidth + 16;
                        break;
                    }

                case DockStyle.Right:
                    {
                        Orientation = Orientation.Vertical;
                        Width       = ButtonWidth + 16;
                        break;
                    }

                case DockStyle.Top:
                    {
                        // Docked at top or bottom, the control keeps the 37-pixel height of the
                        // designer layout.
                        Height      = 37;
                        Orientation = Orientation.Horizontal;
                        break;
                    }

                case DockStyle.Bottom:
                    {
                        Orientation = Orientation.Horizontal;
                        Height      = 37;
                        break;
                    }
            }
        }

        /// <summary>
        /// Initialises the standard buttons when this control is loaded.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void DialogButtonControlLoad(object sender, EventArgs e)
        {
            btnOk.Text     = Resources.IdOK;
            btnCancel.Text = Resources.IdCancel;
            btnApply.Text  = Resources.IdApply;
            btnHelp.Text   = Resources.IdHelp;

            // ParentForm can still be null while the constructor runs, so the accept and cancel
            // buttons are assigned again here, once the control sits on a form.
            SetController();
        }

        /// <summary>
        /// Defines which buttons will be visible.
        /// </summary>
        private void SetVisibleButtons()
        {
            // Each button is shown only when its bit is set, so a combined value such as
            // OkCancelHelp shows several buttons at once.
            btnOk.Visible    = (buttons & StandardButtons.Ok)    != 0;
            btnCancel.Visible = (buttons & StandardButtons.Cancel) != 0;
            btnApply.Visible  = (buttons & StandardButtons.Apply)  != 0;
            btnHelp.Visible   = (buttons & StandardButtons.Help)   != 0;
        }

        /// <summary>
        /// Sets width of all buttons to a predefined value
        /// </summary>
        private void SetButtonWidth()
        {
            btnOk.Width     = buttonWidth;
            btnCancel.Width = buttonWidth;
            btnApply.Width  = buttonWidth;
            btnHelp.Width   = buttonWidth;
        }

        /// <summary>
        /// By setting <see cref="DialogController"/> to <b>true</b>, the parent <see cref="Form"/> OK and Cancel
        /// buttons may activated or de-activated by pressing the ENTER key from any control or the ESCAPE key
        /// respectively.
        /// </summary>
        private void SetController()
        {
            // Without a parent form nothing is changed, and the setting is applied later by the
            // Load handler.
            var parentForm = ParentForm;

            if (parentForm != null)
            {
                if (dialogController)
                {
                    // Enter then clicks OK and Escape clicks Cancel, and both buttons already
                    // carry their DialogResult from the designer.
                    parentForm.AcceptButton = btnOk;
                    parentForm.CancelButton = btnCancel;
                }
                else
                {
                    // Clearing both leaves Enter and Escape to the form's own handling.
                    parentForm.AcceptButton = null;
                    parentForm.CancelButton = null;
                }
            }
        }

        /// <summary>
        /// Aligns the dialog controls depending on the current value of <see cref="Orientation"/>.
        /// </summary>
        private void SetAlignment()
        {
            switch (orientation)
            {
                case Orientation.Horizontal:
                    {
                        // A right-to-left flow lays out the last child first, so the reversed
                        // child order still shows OK, Cancel, Apply, Help from left to right.
                        paLayout.FlowDirection = FlowDirection.RightToLeft;
                        ReOrderButtons(false);
                        break;
                    }

                case Orientation.Vertical:
                    {
                        // A top-down flow shows children in index order, so OK must come first in
                        // the list.
                        paLayout.FlowDirection = FlowDirection.TopDown;
                        ReOrderButtons(true);
                        break;
                    }
            }
        }

        /// <summary>
        /// Reorders the buttons into the correct visual order.
        /// </summary>
        /// <param name="reverse">
        /// if set to <c>true</c>, the order being applied will be reversed.
        /// One of "OK, Cancel, Apply, Help" or "Help, Apply, Cancel, OK".
        /// </param>
        private void ReOrderButtons(bool reverse)
        {
            if (reverse)
            {
                // Each SetChildIndex call moves one button, so the four calls must run in this
                // order to reach the full index sequence.
                paLayout.Controls.SetChildIndex(btnOk, 0);
                paLayout.Controls.SetChildIndex(btnCancel, 1);
                paLayout.Controls.SetChildIndex(btnApply, 2);
                paLayout.Controls.SetChildIndex(btnHelp, 3);
            }
            else
            {
                paLayout.Controls.SetChildIndex(btnHelp, 0);
                paLayout.Controls.SetChildIndex(btnApply, 1);
                paLayout.Controls.SetChildIndex(btnCancel, 2);
                paLayout.Controls.SetChildIndex(btnOk, 3);
            }
        }



        /// <summary>
        /// Called when OK is pressed.
        /// Performs processing for the OkClick event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OkClicked(object sender, EventArgs e)
        {
            // Cancel gets no event of its own; its DialogResult closes a modal form without any
            // handler.
            if (OkClick != null)
            {
                OkClick(sender, e);
            }
        }

        /// <summary>
        /// Called when Apply is pressed.
        /// Performs processing for the ApplyClick event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void ApplyClicked(object sender, EventArgs e)
        {
            if (ApplyClick != null)
            {
                ApplyClick(sender, e);
            }
        }

        /// <summary>
        /// Called when Help is pressed.
        /// Performs processing for the HelpClick event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void HelpClicked(object sender, EventArgs e)
        {
            if (HelpClick != null)
            {
                HelpClick(sender, e);
            }
        }

        #endregion Private Methods


        #region Public Methods

        /// <summary>
        /// Resets the default values to a visually acceptable state.
        /// </summary>
        public void Reset()
        {
            // Setting Dock raises DockChanged, which can change Orientation and the control's size
            // before the later lines set their own values.
            Dock = DockStyle.Bottom;
            VisibleButtons = StandardButtons.OkCancel;
            ButtonWidth = 75;
            // Setting DialogController calls SetController, which does nothing while there is no
            // parent form.
            DialogController = true;
            Orientation = Orientation.Horizontal;
        }

        #endregion Public Methods


        #region Properties

        /// <summary>
        /// Defines whether the buttons are horizontally or vertically aligned.
        /// </summary>
        [Category("Buttons")]
        [Description("Sets the alignment of the buttons on the control")]
        public Orientation Orientation
        {
            get
            {
                return orientation;
            }

            set
            {
                orientation = value;
                // Changing the orientation at once changes the flow direction and the order of the
                // buttons.
                SetAlignment();
            }
        }

        /// <summary>
        /// Defines the buttons which will be visible.
        /// </summary>
        [Category("Buttons")]
        [Description("Sets which buttons are visible on the control")]
        public StandardButtons VisibleButtons
        {
            get
            {
                return buttons;
            }

            set
            {
                buttons = value;
                // Bits above Help are ignored, and a value of zero hides all four buttons.
                SetVisibleButtons();
            }
        }

        /// <summary>
        /// Defines the width of the buttons.
        /// </summary>
        [Category("Buttons")]
        [Description("Sets the button width for all buttons")]
        public int ButtonWidth
        {
            get
            {
                return buttonWidth;
            }

            set
            {
                buttonWidth = value;
                // The width is not checked, and the side-dock width of ButtonWidth + 16 is only
                // worked out again on the next DockChanged.
                SetButtonWidth();
            }
        }

        /// <summary>
        /// Defines whether the parent <see cref="Form"/>'s OK and Cancel dialog buttons should be activated or de-activated.
        /// </summary>
        [Category("Buttons")]
        [Description("Sets the AcceptButton and CancelButton on the parent form")]
        public bool DialogController
        {
            get
            {
                return dialogController ;
            }

            set
            {
                dialogController = value;
                // The parent form is updated at once when there is one; otherwise the Load handler
                // applies the value later.
                SetController();
            }
        }

        /// <summary>
        /// The control allows the client to access the <b>OK</b> button behaviour.
        /// </summary>
        [Category("Buttons")]
        public Button ButtonOk
        {
            // The buttons are exposed directly, so callers can change their text or visibility
            // outside the VisibleButtons flags.
            get
            {
                return btnOk;
            }
        }

        /// <summary>
        /// The control allows the client to access the <b>Cancel</b> button behaviour.
        /// </summary>
        [Category("Buttons")]
        public Button ButtonCancel
        {
            get
            {
                return btnCancel;
            }
        }

        /// <summary>
        /// The control allows the client to access the <b>Apply</b> button behaviour.
        /// </summary>
        [Category("Buttons")]
        public Button ButtonApply
        {
            get
            {
                return btnApply;
            }
        }

        /// <summary>
        /// The control allows the client to access the <b>Help</b> button behaviour.
        /// </summary>
        [Category("Buttons")]
        public Button ButtonHelp
        {
            get
            {
                return btnHelp;
            }
        }

        /// <summary>
        /// Raised when OK is clicked.
        /// </summary>
        public event EventHandler<EventArgs> OkClick;

        /// <summary>
        /// Raised when Apply is clicked.
        /// </summary>
        [Description("Raised when the apply button is clicked")]
        public event EventHandler<EventArgs> ApplyClick;

        /// <summary>
        /// Raised when Help is clicked.
        /// </summary>
        [Description("Raised when the help button is clicked")]
        public event EventHandler<EventArgs> HelpClick;

        #endregion Properties

    }
}
