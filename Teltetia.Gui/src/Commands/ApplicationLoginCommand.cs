using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Gui.Security;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// Create a user interface to login to the application
    /// </summary>
    public class ApplicationLoginCommand : BaseCommand
    {
        private bool _loginSuccessfull;

        /// <summary>
        /// Initialize the comamnd
        /// </summary>
        public ApplicationLoginCommand()
        {
            Name = Resources.IdLogin;
            Description = Resources.IdLoginDesc;
            Category = Resources.IdCommandsFile;
            Image = ImageService.GetBitmap("user.bmp");
            ShortcutKeys = Keys.L | Keys.Control;
        }

        /// <summary>
        /// Indicates whether the login process was successfull.
        /// </summary>
        public bool LoginSuccessfull
        {
            get { return _loginSuccessfull; }
        }

        /// <summary>
        /// Execute the command to create the login user interface
        /// </summary>
        public override void Execute()
        {
            base.Execute();

            // Reset first so a failed or cancelled attempt never reports the outcome of an earlier
            // login.
            _loginSuccessfull = false;

            // A user name given on the command line skips the dialog entirely; the result is read
            // back through LoginSuccessfull.
            if (!string.IsNullOrEmpty(Program.CommandLineArguments.UserName))
            {
                OnDialogValidationCallbackHandler(Program.CommandLineArguments.UserName,
                                                  Program.CommandLineArguments.Password);
                return;
            }
            var loginDialog = new LoginDialog();

            //Validate the credentials
            loginDialog.ValidationCallbackHandler += OnDialogValidationCallbackHandler;

            // Modal; the dialog calls the handler for each attempt until it closes.
            loginDialog.ShowDialog();
            loginDialog.Close();
        }

        /// <summary>
        /// Authenticate user provded by user
        /// </summary>
        /// <param name="username">username provided by the user</param>
        /// <param name="password">password provided by the user</param>
        /// <returns>Returns a boolean. True if credentials are correct else False</returns>
        private bool OnDialogValidationCallbackHandler(string username, string password)
        {
            //Authenticate against the credentials
            if (!SecurityService.AuthenticateUserCredentials(username, password))
            {
                MessageService.ShowError(Resources.IdLoginFailed);
            }
            //Authenticated so save user and role to project
            else
            {
                _loginSuccessfull = true;
                // Only the first role of the authenticated user is stored; this assumes the user
                // has at least one role.
                Project.SetCurrentUserAndRole(username, (SecurityRole) SecurityService.CurrentUser.Roles[0].PrimaryKey);
                // Remembered so the next session can offer the same user name.
                SettingsService.ApplicationSettings.Environment.LastUser = username;
            }
            return _loginSuccessfull;
        }

        /// <summary>
        /// Execute the command to create the login user interface
        /// </summary>
        public void Execute(ref LoginDialog dialog)
        {
            base.Execute();

            _loginSuccessfull = false;

            if (!string.IsNullOrEmpty(Program.CommandLineArguments.UserName))
            {
                OnDialogValidationCallbackHandler(Program.CommandLineArguments.UserName,
                                                  Program.CommandLineArguments.Password);
                return;
            }
            dialog = new LoginDialog();

            //Validate the credentials
            dialog.ValidationCallbackHandler += OnDialogValidationCallbackHandler;

            dialog.ShowDialog();
            dialog.Dispose();
            dialog = null;
        }
    }
}
