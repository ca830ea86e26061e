/*
 * Groups four channels' fault settings, three check boxes per channel, inside one group box and
 * reports any change as one ConfigChanged event. Every check box's CheckedChanged goes through
 * OnVO4eConfigChanged, so the event says nothing about which box changed or to what value.
 * Subscribers must read the boxes again through the read-only properties. Hosts load and save
 * settings by reading and writing Checked on those exposed boxes.
 */
using System;
using System.Windows.Forms;

namespace Teltetia.Gui.Controls
{
    public partial class VO4ePanelChannelFaultOptions : UserControl
    {
        #region Constructors & Destructors

        public VO4ePanelChannelFaultOptions()
        {
            InitializeComponent();
        }

        #endregion

        #region Controls Event Handlers

        /// <summary>
        /// Shared by all twelve check boxes. Setting Checked from code also raises CheckedChanged
        /// when the value differs, so loading a configuration fires ConfigChanged once for each box
        /// that changes.
        /// </summary>
        private void OnVO4eConfigChanged(object sender, EventArgs e)
        {
            if (ConfigChanged != null)
                ConfigChanged(this, EventArgs.Empty);
        }

        #endregion
        #region Properties

        /// <summary>
        /// The getters return the live controls, not a copy of their state, so callers can change
        /// text, visibility or checked state directly.
        /// </summary>
        public GroupBox GroupBoxChannelFaultOptions
        {
            get { return this.groupBoxChannelFaultOptions; }
        }

        public CheckBox Chan1ActiveWhenFaultInputClears
        {
            get { return this.chan1ActiveWhenFaultInputClears; }
        }

        public CheckBox Chan2ActiveWhenFaultInputClears
        {
            get { return this.chan2ActiveWhenFaultInputClears; }
        }

        public CheckBox Chan3ActiveWhenFaultInputClears
        {
            get { return this.chan3ActiveWhenFaultInputClears; }
        }

        public CheckBox Chan4ActiveWhenFaultInputClears
        {
            get { return this.chan4ActiveWhenFaultInputClears; }
        }

        public CheckBox Chan1MuteWhileFaultActive
        {
            get { return this.chan1MuteWhileFaultActive; }
        }

        public CheckBox Chan2MuteWhileFaultActive
        {
            get { return this.chan2MuteWhileFaultActive; }
        }

        public CheckBox Chan3MuteWhileFaultActive
        {
            get { return this.chan3MuteWhileFaultActive; }
        }

        public CheckBox Chan4MuteWhileFaultActive
        {
            get { return this.chan4MuteWhileFaultActive; }
        }

        public CheckBox Chan1FaultInputActiveHigh
        {
            get { return this.chan1FaultInputActiveHigh; }
        }

        public CheckBox Chan2FaultInputActiveHigh
        {
            get { return this.chan2FaultInputActiveHigh; }
        }

        public CheckBox Chan3FaultInputActiveHigh
        {
            get { return this.chan3FaultInputActiveHigh; }
        }

        public CheckBox Chan4FaultInputActiveHigh
        {
            get { return this.chan4FaultInputActiveHigh; }
        }

        #endregion
        #region Events

        public event EventHandler ConfigChanged;

        #endregion
    }
}
