using System;
using System.Windows.Forms;
using Teltetia.Gui.Base;
using DevExpress.XtraEditors;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls.DevicePanels
{
    /// <summary>
    /// CLASS
    /// DisabledPanel
    /// 
    /// A panel displayed with a diagonal gradient colouration to highlight
    /// to a user that a control is disabled. In this particular panel type, there
    /// is usually some text, but the panel can be used to block out any possible content
    /// that is enabled in more than one state.
    /// </summary>
    public partial class DisabledPanel : UserControl {

        #region Public Properties

        /// <summary>
        /// Gets or sets the text displayed in the label in this panel.
        /// </summary>
        /// <value>String containing display text.</value>
        public string DisabledText
        {
            // The label keeps its designer text until a caller sets this.
            get { return this.labelDisabled.Text; }
            set { labelDisabled.Text = value; }
        }
        /// <summary>
        /// Italic second line under DisabledText; empty text leaves only the heading shown.
        /// </summary>
        public string DisabledDescription
        {
            get { return this.labelDisabledDescription.Text; }
            set { labelDisabledDescription.Text = value; }
        }
        #endregion

        #region Construction

        /// <summary>
        /// Constructor
        /// 
        /// Creates a new instance of DisabledPanel.
        /// </summary>
        public DisabledPanel() {
            InitializeComponent();
        }
        
        #endregion
    }
}
