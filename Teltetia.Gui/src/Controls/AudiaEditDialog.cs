using System;
using System.ComponentModel;
using System.Windows.Forms;

using Teltetia.Gui.Commands;

namespace Teltetia.Gui.Controls
{
    public partial class AudiaEditDialog : BaseWindowView
    {
        #region Private Members

        /// <summary>
        /// This is the caller's instance, edited in place. It is changed only when the dialog
        /// closes with OK.
        /// </summary>
        private UpdatableCobraNetBackgroundInput audia;
        private bool                                isNew;

        #endregion

        #region Public Properties

        public UpdatableCobraNetBackgroundInput AudiaBackgroundInput
        {
           // Returns the same object passed to the constructor. After an OK close it holds the
           // edited name and description.
           get {                return this.audia; }
        }
  
        #endregion

        #region Construction
        /// <summary>
        /// Constructs a new instance of the editor.
        /// </summary>
        public AudiaEditDialog()
        {
            InitializeComponent();
        }

        // must maintain a default constructor so the designer can re-create the 
        // controls properly at design time.
        /// <summary>
        /// Constructs a new instance of the editor.
        /// </summary>
        /// <param name="audia">
        /// The instance to intially display in the editor.
        /// </param>
        /// <param name="isNew">
        /// Whether the displayed instance is new or existing.
        /// </param>
        public AudiaEditDialog(UpdatableCobraNetBackgroundInput audia, bool isNew) : this()
        {
            // audia must not be null, because SetFormDetail reads it straight away. The
            // parameterless constructor leaves it null.
            this.audia      = audia;
            this.isNew      = isNew;

            SetFormDetail();
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Sets the UI with the details of the instance.
        /// </summary>

        private void  SetFormDetail()
        {
            txtName.Text        = audia.Name;
            txtDescription.Text = audia.Description;
        }
        /// <summary>
        /// Verifies the UI data.
        /// </summary>
        private bool IsFormValid()
        {
               // Always accepts. An empty name is blocked only by disabling OK in
               // txtName_TextChanged.
               return true;
        }

        /// <summary>
        /// Validates and saves the edited data when the dialog is closed with OK.
        /// </summary>
        /// <param name="sender">     
        /// The control that triggered the event.
        /// </param>
        /// <param name="e">
        /// The arguments for the event.
        /// </param>
        ///<remarks>
        /// Form-level validation occurs here.
        /// If the editor passes validation and so contains valid data, then
        /// the instance Audia will be updated with those, valid changes.
        ///</remarks>
        private void AudiaEditDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing with any result other than OK leaves audia untouched.
            if (this.DialogResult == DialogResult.OK)
            {
                // Setting e.Cancel keeps the dialog open so the user can correct the input.
                e.Cancel = !IsFormValid();
                if (!e.Cancel)
                {
                    // A failed save also keeps the dialog open.
                    e.Cancel = !Save();
                }
            }
        }

        /// <summary>
        ///  Update AudiaNode, calling a separate method to do so.
        /// </summary>
        /// <returns>
        /// true.
        /// </returns>
        private bool Save()
        {
            UpdateAudia();
            return true;
        }

        private void UpdateAudia()
        {
            // Text is stored as typed, with no trimming.
            audia.Name           = txtName.Text;
            audia.Description    = txtDescription.Text;
        }

        /// <summary>
        /// text entered.
        /// </summary>
        /// <param name="sender">The control where the event originated.</param>
        /// <param name="e">The arguments for the event.</param>
        private void txtName_TextChanged(object sender, EventArgs e)
        {
            // OK stays disabled while the name is empty. A name of only spaces still enables it.
            dialogButtons1.ButtonOk.Enabled = !String.IsNullOrEmpty(txtName.Text); 
        }
        #endregion
    }
}
