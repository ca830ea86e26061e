/*
 * Sends the project configuration to the system. Execute passes a series of gates in order: the
 * base alert check, compile permission, a second CanExecuteAlert check on a fresh instance, no
 * property windows open, and no world in emergency. Only then does it mark the configuration
 * window as open and start ConfigurationUpgradeDialog. DialogController.OpenConfigurationWindow is
 * shared state, and while it is set this command's Enabled is false.
 */
using System.Windows.Forms;

using Teltetia.BusinessLayer;
using Teltetia.Gui.Config;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Main;
using Teltetia.Gui.Services;
using Teltetia.Network.Services;
using Teltetia.Resource;


namespace Teltetia.Gui.Commands
{
    public class SendProjectConfigurationCommand : SecureCommand
    {
        #region Constructors

        public SendProjectConfigurationCommand()
        {
            Name = Resources.IdSendConfigToSystem;
            ShortcutKeys = Keys.F7;
            Description = Resources.IdSendConfigToSystemDesc;
            Category = Resources.IdCommandsNetwork;
            Image = ImageService.GetBitmap("upgrade.bmp");
        }

        #endregion

        #region Overrides

        public override bool Enabled
        {
            get { return base.Enabled && Project.Universe != null && NetworkService.IsSecurityVerified && DialogController.OpenConfigurationWindow == false; }
        }

        public override void Execute()
        {
            base.Execute();

            if (CanExecuteAlert == false)
                return;

            // Without compile permission the user gets an error message and nothing is sent.
            if (Project.HasCompilePermission == false)
            {
                MessageService.ShowError(Resources.IdConfigurationSendPermissionDenied);
                return;
            }

            // Verify configuration options.
            SendProjectConfigurationCommand configurationValidation = new SendProjectConfigurationCommand();
            // The alert check runs again on a new, default-constructed instance, and a false
            // result ends Execute.
            if (configurationValidation.CanExecuteAlert == false)
                return;

            // Property windows must be closed first; otherwise a warning asks the user to close
            // all windows.
            if (CheckOpenForms())
            {
                if (EmergencyService.AreAnyWorldsInUniverseInEmergency() == false)
                {
                    // Set before the dialog is created, which makes Enabled return false for as
                    // long as it stays set.
                    DialogController.OpenConfigurationWindow = true;
                    ConfigurationUpgradeDialog configurationDialog = new ConfigurationUpgradeDialog();
                    configurationDialog.BeginUpgrade();

                    // BeginUpgrade runs before the dialog is shown, and the window appears only if
                    // validation passed.
                    if (configurationDialog.IsValidationValid)
                    {
                        configurationDialog.ShowDialog(MainWindowView.MainWindow);
                    }
                }
                else
                {
                    // The system is currently in emergency.  The user is not allowed to proceed.
                    MessageBox.Show(Resources.IdSystemInEmergencyCompileConfigWindowWarning, Resources.IdSystemIsInEmergency);
                }
            }
            else
            {
                MessageBox.Show(Resources.IdUpdateConfigWindowWarning, Resources.IdCloseAllWindows);
            }
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Returns false as soon as any window owned by the main window is a BasePropertyView. With
        /// no owned forms it returns true.
        /// </summary>
        internal static bool CheckOpenForms()
        {
            bool result = true;
            foreach (var form in MainWindowView.MainWindow.OwnedForms)
            {
                if (form is Teltetia.Gui.Base.BasePropertyView)
                {
                    result = false;
                    break;
                }
            }
            return result;
        }

        #endregion
    }
}
