using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Teltetia.Core;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Dialogs
{
    /// <summary>
    /// This controls holds all the non-Teltetia bundles.
    /// </summary>
    public partial class NonTeltetiaBundlesDialog : BaseWindowView
    {
        #region Construction

        /// <summary>
        /// Constructor.
        /// </summary>
        public NonTeltetiaBundlesDialog()
        {
            InitializeComponent();
        }

        #endregion

        #region Overrides of Form

        /// <summary>
        /// OnFormClosing
        /// </summary>
        /// <param name="e"></param>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);

            // The OK button does not close the dialog directly, so any result other than Cancel is
            // treated as a request to save.
            if (DialogResult != DialogResult.Cancel)
            {
                // Validate the form
                String validationMessage = bundlesPanel.PerformValidation();
                // An empty or null message means the panel found no problems.
                if (String.IsNullOrEmpty(validationMessage) == true)
                {
                    // All is fine.
                    bundlesPanel.ApplyChanges();
                }
                else
                {
                    // Show the validation error message window
                    FormValidationWindow validationError = new FormValidationWindow(new List<String>() {validationMessage});
                    // The validation window is modal, so closing stays pending until the user
                    // dismisses it.
                    validationError.ShowDialog();

                    // And cancel the closure
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// OnFormClosed
        /// </summary>
        /// <param name="e"></param>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);

            // Detaches the handler attached in OnFormShown so the panel no longer refers back to
            // this closed dialog.
            bundlesPanel.Changing -= OnBundlesPanelChanging;
        }

        #endregion

        #region Public Interface

        /// <summary>
        /// Interface used to pass the world to the bundles panel.
        /// </summary>
        /// <param name="world"></param>
        public void SetWorld(World world)
        {
            bundlesPanel.World = world;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Event handler for when the form is shown.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFormShown(object sender, EventArgs e)
        {
            bundlesPanel.FocusGridView();
            // OK starts disabled and is only enabled after the first change, so an unchanged
            // dialog can only be cancelled.
            dialogButtons.ButtonOk.Enabled = false;
            // Subscribing after OK is disabled means no change made during showing can leave OK
            // enabled by mistake.
            bundlesPanel.Changing += OnBundlesPanelChanging;
        }

        /// <summary>
        /// Event handler for when the contents of the bundles panel change, so that
        /// the OK button can be enabled.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBundlesPanelChanging(object sender, EventArgs e)
        {
            dialogButtons.ButtonOk.Enabled = true;
        }

        #endregion
    }
}
