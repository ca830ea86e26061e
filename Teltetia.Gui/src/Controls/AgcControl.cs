/*
 * Holds a panel of numeric boxes and check boxes for AGC dynamics settings, plus four level meters
 * and two status boxes. Callers set ranges with LayoutControl, fill the editors with
 * SetAgcDynamics and read them back as a new AGCDynamics with GetAgcDynamics. Every editor's
 * change event goes through OnChanged, which forwards it as the public Changed event unless
 * ignoreEvents is set. The target-level box also caps the minimum-threshold box.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Controls.Meters;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// Provides the user interace for setting the AGC dynamics parameters.
    /// </summary>
    public partial class AgcControl : UserControl
    {
        #region Private Data Members
        /// <summary>
        /// Stays null until AGCDynamicsDefault is set; until then, Reset does nothing.
        /// </summary>
        private AGCDynamics defaultAGCDynamics;
        /// <summary>
        /// The status boxes' background as built by InitializeComponent, restored when a status is
        /// set inactive.
        /// </summary>
        private Color backColor;

        /// <summary>
        /// To know when to ignore or respect the Changed event.  When the control loads itself, we don't want to publish the  
        /// changed event, but we do want it to grey out controls that aren't applicable.
        /// </summary>
        private bool ignoreEvents;

        /// <summary>
        /// Settings that have no editor here. They are kept from the last SetAgcDynamics so that
        /// GetAgcDynamics hands them back unchanged.
        /// </summary>
        private float limiterThresholdLinear = Dsp.AGCDynamicsLimiterThresholdLinear;
        /// <summary>
        /// Starts at the Dsp defaults, so GetAgcDynamics returns these if SetAgcDynamics has never
        /// been given a non-null value.
        /// </summary>
        private float noiseFloorMinimumdBFullScale = Dsp.AGCDynamicsNoiseFloorMinimumdBFullScale;
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public AgcControl()
        {
            InitializeComponent();

            // Must run after InitializeComponent, or the inactive colour would not be the one the
            // status boxes were built with.
            backColor = limiterActiveTextBox.BackColor;
            snrMeter.TickPoints = Meter.GenerateTickPoints(new int[] { 50, 40, 30, 20, 10, 0 });
            gainMeter.TickPoints = Meter.GenerateTickPoints(new int[] { 35, 15, 0, -15, -35 });
            // Calling the setters fills both status boxes with the inactive text, so they are not
            // blank before the first update.
            this.LimiterActive = false;
            this.AGCActive = false;
            ignoreEvents = false;
        }

        /// <summary>
        /// Write-only. The stored object is what the Reset button passes to SetAgcDynamics.
        /// </summary>
        public AGCDynamics AGCDynamicsDefault
        {
            set { defaultAGCDynamics = value; }
        }

        public bool AGCDynamicsEnabled
        {
            get { return checkBoxAGCDynamicsEnabled.Checked; }
            // Setting this raises CheckedChanged, so it also raises Changed.
            set { checkBoxAGCDynamicsEnabled.Checked = value; }
        }

        public Meter NoiseFloorMeter
        {
            get { return noiseFloorMeter; }
        }

        public Meter GainMeter
        {
            get { return gainMeter; }
        }

        public Meter InputMeter
        {
            get { return inputMeter; }
        }

        public Meter SnrMeter
        {
            get { return snrMeter; }
        }

        /// <summary>
        /// Write-only. True shows the active text on light green; false shows the inactive text on
        /// the saved colour.
        /// </summary>
        public bool LimiterActive
        {
            set
            {
                limiterActiveTextBox.BackColor = (value ? Color.LightGreen : backColor);
                limiterActiveTextBox.Text = (value ? Resources.IdActive : Resources.IdInactive);
            }
        }

        public bool AGCActive
        {
            set
            {
                agcActiveTextBox.BackColor = (value ? Color.LightGreen : backColor);
                agcActiveTextBox.Text = (value ? Resources.IdActive : Resources.IdInactive);
            }
        }

        #region Events
        /// <summary>
        /// Occurs when the user changes some parameter on the control.
        /// </summary>
        public event EventHandler Changed;

        /// <summary>
        /// Shared handler for every check box and numeric box except target level and advanced
        /// settings. It forwards the original sender.
        /// </summary>
        private void OnChanged(object sender, EventArgs e)
        {
            if (!ignoreEvents)
            {
                if (Changed != null)
                    Changed(sender, e);
            }
        }

        private void OnAdvancedSettingsCheckedChanged(object sender, EventArgs e)
        {
            this.ShowAdvancedSettings(advancedSettingsCheckBox.Checked);
        }

        private void OnLoad(object sender, EventArgs e)
        {
            if (!DesignMode)
            {
                this.ShowAdvancedSettings(false);
            }
        }

        private void OnClickReset(object sender, EventArgs e)
        {
            this.SetAgcDynamics(defaultAGCDynamics);
        }

        private void OnTargetLevelChanged(object sender, EventArgs e)
        {
            // Lowering Maximum below the threshold's current Value makes NumericUpDown clamp that
            // Value and raise ValueChanged. With the flag set, that nested event is not published.
            // For example, with the threshold at -10 and the target dropped to -20, the threshold
            // becomes -20, and Changed fires only once, from the next call.
            this.ignoreEvents = true;
            decimal targetLevel = this.targetLevelNumericUpDown.Value;

            this.minThresholdNumericUpDown.Maximum = targetLevel;
            this.ignoreEvents = false;

            // The sender here is the control itself, not the numeric box.
            this.OnChanged(this, e);
        }
        #endregion

        /// <summary>
        /// Sets the controls with the given AGC dynamics settings
        /// </summary>
        /// <param name="value">The settings to apply to the controls</param>
        public void SetAgcDynamics(AGCDynamics value)
        {
            // A null value leaves every editor and stored field as it was.
            if (value != null)
            {
                // Target level must be set first. Its handler sets the threshold's Maximum to the
                // new target, so a threshold above the target throws ArgumentOutOfRangeException
                // on the next line. Any value outside an editor's range throws the same way. Each
                // value that differs raises Changed, because ignoreEvents is false here.
                this.targetLevelNumericUpDown.Value = (decimal)value.TargetLeveldBFullScale;
                this.minThresholdNumericUpDown.Value = (decimal)value.ThresholddBFullScale;
                this.holdTimeNumericUpDown.Value = (decimal)value.HoldTimeSamples;
                this.maxGainNumericUpDown.Value = (decimal)value.MaximumGainChangedB;
                this.maxAttenuationNumericUpDown.Value = (decimal)value.MaximumGainChangedBNegative;
                this.maxGainAdjustmentRateNumericUpDown.Value = (decimal)value.MaximumRateSamples;
                this.limiterEnabledCheckBox.Checked = value.LimiterEnable;
                this.speechEnabledCheckBox.Checked = value.VoicingSwitch;
                this.speechModeMinNumericUpDown.Value = (decimal)value.NoiseFloorSensitivitydB;
                // These two have no editor, so they are only stored for GetAgcDynamics.
                this.limiterThresholdLinear = value.LimiterThresholdLinear;
                this.noiseFloorMinimumdBFullScale = value.NoiseFloorMinimumdBFullScale;
            }
        }

        /// <summary>
        /// Gets the settings currently displayed in the controls
        /// </summary>
        /// <returns>The current settings</returns>
        public AGCDynamics GetAgcDynamics()
        {
            // A new object is built on each call. Hold time has no decimal places, so the int cast
            // drops nothing.
            AGCDynamics agcDyn = new AGCDynamics()
            {
                TargetLeveldBFullScale = (float)this.targetLevelNumericUpDown.Value,
                ThresholddBFullScale = (float)this.minThresholdNumericUpDown.Value,
                HoldTimeSamples = (int)this.holdTimeNumericUpDown.Value,
                MaximumGainChangedB = (float)this.maxGainNumericUpDown.Value,
                MaximumGainChangedBNegative = (float)this.maxAttenuationNumericUpDown.Value,
                MaximumRateSamples = (float)this.maxGainAdjustmentRateNumericUpDown.Value,
                LimiterEnable = limiterEnabledCheckBox.Checked,
                VoicingSwitch = speechEnabledCheckBox.Checked,
                NoiseFloorSensitivitydB = (float)this.speechModeMinNumericUpDown.Value,
                LimiterThresholdLinear = this.limiterThresholdLinear,
                NoiseFloorMinimumdBFullScale = this.noiseFloorMinimumdBFullScale
            };

            return (agcDyn);
        }

        /// <summary>
        /// This method is called to layout the control based on the limits of the parameters.
        /// </summary>
        /// <param name="limits"></param>
        public void LayoutControl(AGCDynamicsLimits limits)
        {
            //
            // Set up the control min max ranges.
            //
            this.targetLevelNumericUpDown.Minimum = (decimal)limits.MinTargetLevel;
            this.targetLevelNumericUpDown.Maximum = (decimal)limits.MaxTargetLevel;

            // This Maximum replaces the target-level cap set by OnTargetLevelChanged until the
            // target level changes again. Setting ranges can clamp current values, which raises
            // Changed.
            this.minThresholdNumericUpDown.Minimum = (decimal)limits.MinThresholdMinimum;
            this.minThresholdNumericUpDown.Maximum = (decimal)limits.MaxThresholdMinimum;

            this.holdTimeNumericUpDown.Minimum = (decimal)limits.MinHoldTime;
            this.holdTimeNumericUpDown.Maximum = (decimal)limits.MaxHoldTime;

            this.maxAttenuationNumericUpDown.Minimum = (decimal)limits.MinAttenuationMaximum;
            this.maxAttenuationNumericUpDown.Maximum = (decimal)limits.MaxAttenuationMaximum;

            this.maxGainNumericUpDown.Minimum = (decimal)limits.MinGainMaximum;
            this.maxGainNumericUpDown.Maximum = (decimal)limits.MaxGainMaximum;

            this.maxGainAdjustmentRateNumericUpDown.Minimum = (decimal)limits.MinGainRateAdjustmentMaximum;
            this.maxGainAdjustmentRateNumericUpDown.Maximum = (decimal)limits.MaxGainRateAdjustmentMaximum;

            this.speechModeMinNumericUpDown.Minimum = (decimal)limits.MinSpeechModeSNRMinimum;
            this.speechModeMinNumericUpDown.Maximum = (decimal)limits.MaxSpeechModeSNRMinimum;
        }

        /// <summary>
        /// Called with false on load outside the designer, matching the unchecked advanced box.
        /// After that, the box toggles these five controls.
        /// </summary>
        private void ShowAdvancedSettings(bool visible)
        {
            this.speechModeMinimumSNRLabel.Visible = visible;
            this.speechModeMinNumericUpDown.Visible = visible;
            this.speechModeMinimumSNRdBLabel.Visible = visible;
            this.noiseFloorMeter.Visible = visible;
            this.snrMeter.Visible = visible;
        }

    }
}
