/*
 * Shows the time source, configuration id and a system identification for the local world, and
 * takes an unlock code whose format alone decides whether Unlock is enabled. On load the time-sync
 * service is asked once for the world's master; only when that succeeds are the read-only boxes
 * filled, the clock seeded and ConfigId kept. A 500 ms timer then advances the shown time locally
 * from that seed instead of asking again. Unlock closes the dialog with DialogResult.OK, after
 * which a caller reads SystemUnlockCode and ConfigId.
 */
using System;
using System.Windows.Forms;
using Teltetia.Devices;
using Teltetia.Network.Config;
using Teltetia.Network.Security;
using Teltetia.Network.Services;
using Teltetia.Network.Time;
using Teltetia.Resource;

namespace Teltetia.MS1.DeviceMaintenance
{
	public partial class ResetSystemPasswordDialog : Form
	{
        /// <summary>
        /// Starting at the epoch gives the clock label a defined value to count from when the
        /// load-time query fails.
        /// </summary>
        private DateTime _timeInWorld = KermitTime.TheEpoch;

		public ResetSystemPasswordDialog()
		{
			InitializeComponent();
            LocaliseForm();
		}

        private void LocaliseForm()
        {
            Text = Resources.IdResetSystemPassword;
            systemInformationGroupBox.Text = Resources.IdSystemInformation;
            currentConfigurationIdLabel.Text = Resources.IdCurrentConfigurationId;
            currentTimeSourceLabel.Text = Resources.IdCurrentTimeSource;
            systemIdentificationLabel.Text = Resources.IdSystemIdentificationNumber;
            systemPasswordResetGroupBox.Text = Resources.IdSystemPasswordReset;
            systemPasswordUnlockCodeLabel.Text = Resources.IdSystemPasswordUnlockCode;
            unlockButton.Text = Resources.IdUnlock;
        }

        private DateTime TimeInWorld
        {
            get { return _timeInWorld; }
            set { _timeInWorld = value; }
        }

        public string SystemUnlockCode
        {
            get { return unlockCodeTextBox.Text; }
        }

        public ConfigId ConfigId
        {
            get { return _configId; }
            private set { _configId = value; }
        }
        /// <summary>
        /// Stays null unless the load-time query succeeds, so callers must check it before use.
        /// </summary>
        private ConfigId _configId;

        private void OnTimerTicked(object sender, EventArgs e)
        {
            // Each tick adds the Interval rather than measured elapsed time: four ticks move the
            // clock 2 s, and ticks that arrive late make the shown time fall behind.
            TimeInWorld = TimeInWorld + TimeSpan.FromMilliseconds(timer.Interval);
            localTimeLabel.Text = Resources.IdTime + ": " + TimeInWorld.ToLongDateString() + " - " + TimeInWorld.ToLongTimeString();
        }

        private void OnFormLoaded(object sender, EventArgs e)
        {
            // Started before the query so the clock label updates whether or not the query
            // succeeds.
            timer.Start();

            DeviceTypeId timeSyncDeviceType = default(DeviceTypeId);
            DateTime timeInWorld = default(DateTime);
            ConfigId systemConfigId = null;

            // The ref arguments are filled by the service; their values are used only when it
            // returns true.
            if (TimesyncService.GetTimeSyncMasterInformationForWorld(NetworkService.LocalWorldID, ref timeSyncDeviceType,
                ref timeInWorld, ref systemConfigId))
            {
                TimeInWorld = timeInWorld;
                currentTimeSourceTextBox.Text = timeSyncDeviceType.ToString();
                currentConfigurationIdTextBox.Text = systemConfigId.ToString();
                // Derived from the same time and config id shown above, not from the locally
                // ticking clock.
                systemIdentificationNumberTextBox.Text = SystemPasswordUnlock.ComputeSystemIdentification(timeInWorld, systemConfigId);
                ConfigId = systemConfigId;
            }
        }

        private void OnSystemUnlockCodeTextChanged(object sender, EventArgs e)
        {
            if (SystemPasswordUnlock.ValidateBackdoorPasswordFormat(unlockCodeTextBox.Text))
            {
                unlockButton.Enabled = true;
            }
            else
            {
                unlockButton.Enabled = false;
            }
        }
    }
}
