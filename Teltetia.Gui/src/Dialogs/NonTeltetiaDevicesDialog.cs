using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Teltetia.Core;
using Teltetia.Gui.Controls;
using Teltetia.Resource;
using Teltetia.Gui.Services;

namespace Teltetia.Gui.Dialogs
{
    /// <summary>
    /// This controls holds all the non-Teltetia devices.
    /// </summary>
    public partial class NonTeltetiaDevicesDialog : BaseWindowView
    {
        #region Construction

        /// <summary>
        /// Constructor.
        /// </summary>
        public NonTeltetiaDevicesDialog()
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
                List<String> validationMessages = devicesPanel.PerformValidation();
                // The devices panel returns a list of messages, and an empty list means everything
                // passed validation.
                if (validationMessages.Count == 0)
                {
                    // All is fine.
                    devicesPanel.ApplyChanges();
                }
                else
                {
                    // Show the validation error message window
                    FormValidationWindow validationError = new FormValidationWindow(validationMessages);
                    // Modal, so the dialog stays open until the user has read the errors.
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
            devicesPanel.Changing -= OnDevicesPanelChanging;
        }

        #endregion

        #region Public Interface

        /// <summary>
        /// Interface used to pass the world to the devices panel.
        /// </summary>
        /// <param name="world"></param>
        public void SetWorld(World world)
        {
            devicesPanel.World = world;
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
            // Done on Shown rather than in the constructor because World is set through SetWorld
            // after construction, and it must be set before the dialog is shown.
            this.Text = String.Format("{0} ({1})", Resources.IdNonTeltetiaCobraNetDevices, devicesPanel.World.Name);
            
            devicesPanel.FocusDeviceGridView();
            // OK starts disabled and is only enabled after the first change, so an unchanged
            // dialog can only be cancelled.
            dialogButtons.ButtonOk.Enabled = false;
            devicesPanel.Changing += OnDevicesPanelChanging;
        }

        /// <summary>
        /// Event handler for when the contents of the devices panel change, so that
        /// the OK button can be enabled.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDevicesPanelChanging(object sender, EventArgs e)
        {
            dialogButtons.ButtonOk.Enabled = true;
        }

        #endregion
    }
}
