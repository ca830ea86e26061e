/*
 * Asks whether the network is secured and, if so, for its password; OK is enabled only when the
 * unsecured option is chosen or the password has more than three characters. The check reruns on
 * each text change, on each change of the secured radio button and once during construction.
 */
using System;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Teltetia.Gui.Controls;
using Teltetia.Resource;

namespace Teltetia.MS1.DeviceMaintenance
{
	public partial class SystemPasswordDialog : Form
	{
		public SystemPasswordDialog()
		{
			InitializeComponent();

			this.Icon = Properties.Resources.Secured;

			systemIsSecuredRadioButton.Checked = true;
			// The designer sets Checked before attaching CheckedChanged and this line sets the
			// same value again, so no event fires; the direct call shows the password box and
			// label.
			OnSpecifySystemPasswordCheckedChanged(null, EventArgs.Empty);
			ValidateSystemPasswordLength();
            LocaliseForm();
		}

        private void LocaliseForm()
        {
            Text = Resources.IdSpecifyCurrentNetworkSecuritySettings;
            systemIsSecuredRadioButton.Text = Resources.IdSystemIsSecured;
            systemIsUnsecuredRadioButton.Text = Resources.IdSystemIsUnsecured;
            systemPasswordLabel.Text = Resources.IdPleaseEnterSystemPassword;
        }

		public string SystemPassword
		{
			get { return systemPasswordTextBox.Text; }
			set { systemPasswordTextBox.Text = value; }
		}

		/// <summary>
		/// Only the secured button has this handler, but choosing the unsecured button unchecks it,
		/// so both choices arrive here.
		/// </summary>
		private void OnSpecifySystemPasswordCheckedChanged(object sender, EventArgs e)
		{
			systemPasswordTextBox.Visible = systemIsSecuredRadioButton.Checked;
			systemPasswordLabel.Visible = systemIsSecuredRadioButton.Checked;
			systemPasswordTextBox.Select();
			ValidateSystemPasswordLength();
		}

		private void OnSystemPasswordTextBoxTextChanged(object sender, EventArgs e)
		{
			ValidateSystemPasswordLength();
		}

		private void ValidateSystemPasswordLength()
		{
			// A three-character password such as "abc" keeps OK disabled and "abcd" enables it;
			// when unsecured is chosen, even an empty box leaves OK enabled.
			if (systemIsSecuredRadioButton.Checked && systemPasswordTextBox.Text.Length <= 3)
			{
				dialogButtons.ButtonOk.Enabled = false;
			}
			else
			{
				dialogButtons.ButtonOk.Enabled = true;
			}
		}
	}
}
