/*
 * Builds a page with three groups: a priority spin box from 1 to 255, a background-mode drop-down
 * with a duck-level spin box from -100 to -3, and a duration spin box in seconds from 1 to 86400.
 * The constructor sets defaults through the properties: priority 1, Duck mode, duck level -3 and
 * 60 seconds. Each setter clamps its value into its control's range before assigning it. Choosing
 * a mode enables the duck-level box only for Duck.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Teltetia.Devices;
using Teltetia.Gui.Wizards;
using Teltetia.Resource;

namespace Teltetia.Gui.ScheduleEventWizard
{
    /// <summary>
    /// Priority, background effect (mute, duck with its level, or vox) and duration of a user
    /// audio input event.
    /// </summary>
    public class UserAudioInputPage : BaseWizardPage
    {
        private const decimal MinimumDuckLevel = -100;
        private const decimal MaximumDuckLevel = -3;

        private NumericUpDown priorityUpDown;
        private ComboBox bgmModeComboBox;
        private NumericUpDown duckLevelUpDown;
        private NumericUpDown durationUpDown;

        public UserAudioInputPage()
            : base(Resources.IdUserAudioInputPageHeading, Resources.IdUserAudioInputPageDescription)
        {
            AddControl(new Label(), "IdSelectThePriorityOfTheUserAudioInputDescription", 42, 10, 600, 30);
            AddControl(new Label(), "IdPriority", 42, 45, 150, 20);
            priorityUpDown = AddControl(new NumericUpDown(), string.Empty, 200, 43, 80, 20);
            priorityUpDown.Minimum = 1;
            priorityUpDown.Maximum = byte.MaxValue;

            AddControl(new Label(), "IdSelectUserAudioInputBackgroundEffectDescription", 42, 90, 600, 30);
            AddControl(new Label(), "IdBgmMode", 42, 125, 150, 20);
            bgmModeComboBox = AddControl(new ComboBox(), string.Empty, 200, 123, 120, 20);
            bgmModeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            bgmModeComboBox.Items.AddRange(new object[] { BackGroundMode.Mute, BackGroundMode.Duck, BackGroundMode.Vox });
            // The handler is attached before the BGMMode default is set below, so that first
            // selection already runs it and enables the duck-level box.
            bgmModeComboBox.SelectedIndexChanged += OnBgmModeChanged;
            AddControl(new Label(), "IdDuckLevel", 42, 155, 150, 20);
            duckLevelUpDown = AddControl(new NumericUpDown(), string.Empty, 200, 153, 80, 20);
            duckLevelUpDown.Minimum = MinimumDuckLevel;
            duckLevelUpDown.Maximum = MaximumDuckLevel;

            AddControl(new Label(), "IdSelectTheDurationOfTheUserAudioInputDescription", 42, 200, 600, 30);
            AddControl(new Label(), "IdSeconds", 42, 235, 150, 20);
            durationUpDown = AddControl(new NumericUpDown(), string.Empty, 200, 233, 80, 20);
            durationUpDown.Minimum = 1;
            // 24 * 60 * 60 = 86400 seconds, so the longest duration is one day.
            durationUpDown.Maximum = 24 * 60 * 60;

            Priority = 1;
            BGMMode = BackGroundMode.Duck;
            // The -3 limit is cast to float because the property takes a float. It converts back
            // to a decimal of -3 inside the setter.
            DuckLevel = (float)MaximumDuckLevel;
            Duration = 60;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public byte Priority
        {
            get { return (byte)priorityUpDown.Value; }
            // Math.Max raises 0 to 1. A byte cannot go above 255, so only the lower bound needs
            // clamping.
            set { priorityUpDown.Value = Math.Max(priorityUpDown.Minimum, value); }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BackGroundMode BGMMode
        {
            get { return (BackGroundMode)bgmModeComboBox.SelectedItem; }
            set { bgmModeComboBox.SelectedItem = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public float DuckLevel
        {
            get { return (float)duckLevelUpDown.Value; }
            // The value is converted to decimal, then held between the two limits. For example,
            // -150 becomes -100, 0 becomes -3 and -20 stays -20.
            set { duckLevelUpDown.Value = Math.Min(MaximumDuckLevel, Math.Max(MinimumDuckLevel, (decimal)value)); }
        }

        /// <summary>
        /// In seconds.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Duration
        {
            get { return (int)durationUpDown.Value; }
            // For example, 0 becomes 1 and 100000 becomes 86400.
            set { durationUpDown.Value = Math.Min(durationUpDown.Maximum, Math.Max(durationUpDown.Minimum, value)); }
        }

        /// <summary>
        /// The duck level is disabled rather than cleared, so its last value is kept if Duck is
        /// chosen again.
        /// </summary>
        private void OnBgmModeChanged(object sender, EventArgs e)
        {
            // The duck level only applies while ducking.
            duckLevelUpDown.Enabled = BGMMode == BackGroundMode.Duck;
        }
    }
}
