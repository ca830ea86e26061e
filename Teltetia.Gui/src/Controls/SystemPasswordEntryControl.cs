using System;
using System.Linq;
using System.Windows.Forms;
using Teltetia.Resource;


namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// Represents the control used within the set system password dialog to provide
    /// a user with the ability to add or remove a system password.
    /// </summary>
    public partial class SystemPasswordEntryControl : UserControl
    {
        #region Member Variables

        /// <summary>
        /// True if passwords are identical and valid.
        /// </summary>
        private bool _passwordsMatch;

        #endregion


        #region Constructors

        /// <summary>
        /// Instantiates an instance of this class.
        /// </summary>
        public SystemPasswordEntryControl()
        {
            InitializeComponent();
        }

        #endregion


        #region Events

        /// <summary>
        /// Occurs when the value of the control has changed, when one of the
        /// component controls has changed its value.
        /// </summary>
        public event EventHandler ControlValueChanged;

        #endregion


        #region Public Properties

        /// <summary>
        /// Gets the system password radio button.
        /// </summary>
        public RadioButton UseSystemPasswordRadioButton
        {
            // Exposed so a hosting dialog can read or set the secured or unsecured choice
            // directly.
            get
            {
                return useSystemPasswordRadioButton;
            }
        }

        /// <summary>
        /// Gets the value of the password if it is valid, or null if none is set.
        /// </summary>
        public string SystemPassword
        {
            get
            {
                // Three outcomes: a matching password, an empty string when secured but unmatched,
                // and null when the unsecured option is chosen.
                if( useSystemPasswordRadioButton.Checked) 
                {
                    if (_passwordsMatch)
                    {
                        return passwordEntryTextBox.Text;
                    }
                    // Empty strings are returned instead of the null valued strings.
                    return string.Empty;
                }
                else
                {
                    return null;
                }
            }
        }

        #endregion


        #region Public Methods

        /// <summary>
        /// Validates the password according to the current state of the control.
        /// </summary>
        /// <param name="showMismatchDialog">True to show the mismatch dialog inside
        /// of this method.</param>
        /// <returns>True if the password is valid according to the state of this control,
        /// false otherwise.</returns>
        public bool ValidatePassword( bool showMismatchDialog )
        {
            bool status = true;
            if( useSystemPasswordRadioButton.Checked && !_passwordsMatch)
            {
                if (showMismatchDialog)
                {
                    // The resource text carries literal backslash escapes, so they are turned into
                    // real line breaks. The 3 fills the format placeholder with the length a
                    // password must exceed.
                    DialogResult result = MessageBox.Show( string.Format( Resources.IdInvalidSystemPasswordMessage, 3 ).Replace("\\r", "\r").Replace("\\n","\n") ,
                                                           Resources.IdSystemPasswordInvalid,
                                                           MessageBoxButtons.YesNoCancel );
                    // With Yes or Cancel the secured choice stays in place. No switches the
                    // control to the unsecured option.
                    switch (result)
                    {
                        case DialogResult.Cancel:
                        case DialogResult.Yes:
                            // Just return ...
                            status = true;
                            break;
                        case DialogResult.No:
                            useSystemPasswordRadioButton.Checked = false;
                            break;
                    }
                }
                // A mismatch always yields false, whatever the user answers, so the caller stops
                // and the user can correct the entry or retry with the new radio state.
                status = false;
            }
            return status;
        }

        #endregion


        #region Event Handlers

        /// <summary>
        /// Called when user selection state changes between system passwords and
        /// unsecured systems.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUseSystemPasswordRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            // Both entry boxes and their labels are shown only while the secured option is
            // checked.
            pleaseEnterSystemPasswordLabel.Visible = useSystemPasswordRadioButton.Checked;
            pleaseReenterSystemPasswordLabel.Visible = useSystemPasswordRadioButton.Checked;
            passwordEntryTextBox.Visible = useSystemPasswordRadioButton.Checked;
            passwordReentryTextBox.Visible = useSystemPasswordRadioButton.Checked;
            if (useSystemPasswordRadioButton.Checked)
            {
                // Focus moves to the first box so the user can type at once.
                passwordEntryTextBox.Select();
            }
            OnControlValueChanged();
        }

        /// <summary>
        /// Called when the password entry text box has its text changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPasswordEntryTextBoxTextChanged(object sender, EventArgs e)
        {
            CheckIfPasswordsMatch();
            OnControlValueChanged();
        }

        /// <summary>
        /// Called when the password re-entry text box has its text changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPasswordReentryTextBoxTextChanged(object sender, EventArgs e)
        {
            CheckIfPasswordsMatch();
            OnControlValueChanged();
        }

        #endregion


        #region Helper Methods

        /// <summary>
        /// Validates the two passwords at hand so that they both meet the minimum criteria for
        /// length and are identical. The result of this method set the flag used by the 
        /// ValidatePassword method to indicate if all passwords are values.
        /// </summary>
        private void CheckIfPasswordsMatch()
        {
            // Matching needs equal text and more than 3 characters, so a 4-character password
            // passes and "abc" does not. Two empty boxes never match.
            if (passwordEntryTextBox.Text == passwordReentryTextBox.Text && passwordEntryTextBox.Text.Length > 3)
            {
                _passwordsMatch = true;
            }
            else
            {
                _passwordsMatch = false;
            }
        }


        /// <summary>
        /// Called when the control value has been changed (in response to changes in 
        /// composite control structures).
        /// </summary>
        private void OnControlValueChanged()
        {
            // Raised after every component change, including the radio toggle, so listeners can
            // re-read SystemPassword.
            if (ControlValueChanged != null)
            {
                ControlValueChanged(this, EventArgs.Empty);
            }
        }

        #endregion
    }
}
