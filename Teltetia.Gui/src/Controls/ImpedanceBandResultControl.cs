/*
 * A Windows Forms user control that shows one monitoring band's centre frequency, bandwidth,
 * nominal impedance, tolerance and enabled flag in read-only text boxes and a check box inside a
 * group box. A placeholder panel covers those fields while there is no valid result. The owner
 * assigns DataSource and IsValid, then calls UpdateControls to copy the values into the controls.
 * UpdateDataSource copies the text back into the same object. BandNumber only changes the group
 * box caption.
 */
#region Using Directives
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Resources = Teltetia.Resource.Resources;
using Teltetia.Core;
#endregion

namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// Displays the results of one impedance monitoring band.
    /// </summary>
    public class ImpedanceBandResultControl : UserControl
    {
        #region Private Members
        // One of the 4 bands
        private int bandNumber;

        /// <summary>
        /// UpdateControls reads this without a null check, so it must be non-null by then;
        /// UpdateDataSource skips a null value.
        /// </summary>
        private ImpedanceMonitoringBandData dataSource;
        /// <summary>
        /// Set only through IsValid and read only by UpdateControls, so a change shows nowhere
        /// until that method runs.
        /// </summary>
        private bool isValid;
        #endregion

        #region Designer Members
        private IContainer components;
        private GroupBox bandResultGroupBox;
        private CheckBox useSettingsCheckBox;
        private TextBox bandWidthTextBox;
        private TextBox toleranceTextBox;
        private TextBox nominalLevelTextBox;
        private TextBox centreFrequencyTextBox;
        private DevExpress.XtraEditors.LabelControl centreFrequencyLabel;
        private DevExpress.XtraEditors.LabelControl nominalImpedanceLabel;
        private DevExpress.XtraEditors.LabelControl percentageLabel;
        private DevExpress.XtraEditors.LabelControl toleranceLabel;
        private DevExpress.XtraEditors.LabelControl centerFrequencyHzLabel;
        private DevExpress.XtraEditors.LabelControl ohmLabel;
        private DevExpress.XtraEditors.LabelControl bandWidthHzLabel;
        private DevExpress.XtraEditors.LabelControl bandWidthLabel;
        private Panel noResultPanel;
        private Label noResultLabel;
        #endregion

        #region Constructor
        public ImpedanceBandResultControl()
            : base()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Show the initial band number, just needed to display.
            bandResultGroupBox.Text = string.Format(Resources.IdMonitoringBandN, bandNumber);

            // At run time the placeholder is stretched over the whole group box and raised above
            // the fields, so nothing but it shows until a valid result is applied.
            if (!this.DesignMode)
            {
                noResultPanel.Dock = DockStyle.Fill;
                noResultPanel.BringToFront();
                noResultPanel.Visible = true;
            }

            // Starts with an empty data object and an invalid state, so UpdateControls works
            // before any DataSource is assigned.
            dataSource = new ImpedanceMonitoringBandData();
            isValid = false;
        }
        #endregion

        #region Public Methods, Properties
        /// <summary>
        ///  Updates the UI with the data that the problem has
        /// </summary>
        public void UpdateControls()
        {
            // True means the placeholder is shown, which happens only when the result is invalid.
            bool isVisible = false;

            // Show or hide the no result panel
            if (isValid)
            {
                noResultPanel.SendToBack();
            }
            else
            {
                noResultPanel.BringToFront();
                isVisible =  true;
            }

            // Toggle visibility of all controls on the panel except for
            // the 'no result' ones.
            for (int i = 0; i < bandResultGroupBox.Controls.Count; i++)
            {
                // With isValid false, isVisible is true, so the placeholder becomes visible and
                // the other 13 children of the group box are hidden; a valid result reverses this.
                if (bandResultGroupBox.Controls[i] != noResultPanel)
                {
                    bandResultGroupBox.Controls[i].Visible = !isVisible;
                }
                else
                {
                    bandResultGroupBox.Controls[i].Visible = isVisible;
                }
            }

            // Values are copied even when the result is invalid, so the hidden fields still match
            // the data object.
            centreFrequencyTextBox.Text = dataSource.CentreFrequency.ToString();
            bandWidthTextBox.Text = dataSource.BandWidth.ToString();
            nominalLevelTextBox.Text = dataSource.NominalImpedance.ToString();
            toleranceTextBox.Text = dataSource.Tolerance.ToString();
            useSettingsCheckBox.Checked = dataSource.Enabled;
        }

        /// <summary>
        ///  Updates the data that the UI has into the problem DTO.
        /// </summary>
        public void UpdateDataSource()
        {
            // All conversions share one try block, so a failure stops the rest. For example,
            // bandwidth text "abc" leaves CentreFrequency updated while bandwidth, impedance,
            // tolerance and Enabled keep their old values.
            try
            {
                if (dataSource != null)
                {
                    dataSource.CentreFrequency = Convert.ToUInt32(centreFrequencyTextBox.Text);
                    dataSource.BandWidth = Convert.ToUInt32(bandWidthTextBox.Text);
                    // The impedance is parsed as a decimal number, so text such as "563.5" is
                    // kept.
                    dataSource.NominalImpedance = (float) Convert.ToSingle(nominalLevelTextBox.Text);
                    // Tolerance must parse to 0–255; "300" overflows and Enabled is then left
                    // unchanged.
                    dataSource.Tolerance = Convert.ToByte(toleranceTextBox.Text);
                    dataSource.Enabled = useSettingsCheckBox.Checked;
                }
            }
            catch (Exception)
            {
                // Invalid input is ignored.
            }
        }

        #region Public Properties

        /// <summary>
        /// Band number control represents.
        /// </summary>
        public int BandNumber
        {
            get
            {
                return bandNumber;
            }
            set
            {
                this.bandNumber = value;
                // The constructor sets the same caption using the default value 0, so setting this
                // property is what shows the real number.
                bandResultGroupBox.Text = string.Format(Resources.IdMonitoringBandN, bandNumber);
            }
        }

        /// <summary>
        /// The data source.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ImpedanceMonitoringBandData DataSource
        {
            get
            {
                return dataSource;
            }
            set
            {
                dataSource = value;
            }
        }

        /// <summary>
        /// Set to true if the result is valid.
        /// </summary>
        public bool IsValid
        {
            // Write-only; callers cannot read the flag back.
            set
            {
                isValid = value;
            }
        }

        /// <summary>
        /// Determines if the user has selected to use this band for result collection.
        /// </summary>
        public bool UseSettings
        {
            get
            {
                // Reads the check box directly rather than dataSource.Enabled, so it reflects the
                // user's click even before UpdateDataSource runs.
                return useSettingsCheckBox.Checked;
            }
        }
        #endregion
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The literal texts set here show only until UpdateControls overwrites the text boxes and
        /// check box; the labels keep theirs. The placeholder panel is small here and is resized to
        /// fill the group box by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.bandResultGroupBox = new GroupBox();
            this.noResultPanel = new Panel();
            this.noResultLabel = new Label();
            this.useSettingsCheckBox = new CheckBox();
            this.bandWidthTextBox = new TextBox();
            this.toleranceTextBox = new TextBox();
            this.nominalLevelTextBox = new TextBox();
            this.centreFrequencyTextBox = new TextBox();
            this.centreFrequencyLabel = new DevExpress.XtraEditors.LabelControl();
            this.nominalImpedanceLabel = new DevExpress.XtraEditors.LabelControl();
            this.percentageLabel = new DevExpress.XtraEditors.LabelControl();
            this.toleranceLabel = new DevExpress.XtraEditors.LabelControl();
            this.centerFrequencyHzLabel = new DevExpress.XtraEditors.LabelControl();
            this.ohmLabel = new DevExpress.XtraEditors.LabelControl();
            this.bandWidthHzLabel = new DevExpress.XtraEditors.LabelControl();
            this.bandWidthLabel = new DevExpress.XtraEditors.LabelControl();
            this.bandResultGroupBox.SuspendLayout();
            this.noResultPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // bandResultGroupBox
            // 
            this.bandResultGroupBox.Controls.Add(this.noResultPanel);
            this.bandResultGroupBox.Controls.Add(this.useSettingsCheckBox);
            this.bandResultGroupBox.Controls.Add(this.bandWidthTextBox);
            this.bandResultGroupBox.Controls.Add(this.toleranceTextBox);
            this.bandResultGroupBox.Controls.Add(this.nominalLevelTextBox);
            this.bandResultGroupBox.Controls.Add(this.centreFrequencyTextBox);
            this.bandResultGroupBox.Controls.Add(this.centreFrequencyLabel);
            this.bandResultGroupBox.Controls.Add(this.nominalImpedanceLabel);
            this.bandResultGroupBox.Controls.Add(this.percentageLabel);
            this.bandResultGroupBox.Controls.Add(this.toleranceLabel);
            this.bandResultGroupBox.Controls.Add(this.centerFrequencyHzLabel);
            this.bandResultGroupBox.Controls.Add(this.ohmLabel);
            this.bandResultGroupBox.Controls.Add(this.bandWidthHzLabel);
            this.bandResultGroupBox.Controls.Add(this.bandWidthLabel);
            this.bandResultGroupBox.Dock = DockStyle.Fill;
            this.bandResultGroupBox.Location = new System.Drawing.Point(0, 0);
            this.bandResultGroupBox.Name = "bandResultGroupBox";
            this.bandResultGroupBox.Size = new System.Drawing.Size(231, 154);
            this.bandResultGroupBox.TabIndex = 0;
            this.bandResultGroupBox.TabStop = false;
            this.bandResultGroupBox.Text = "Band N Results";
            // 
            // noResultPanel
            // 
            this.noResultPanel.Controls.Add(this.noResultLabel);
            this.noResultPanel.Location = new System.Drawing.Point(108, 19);
            this.noResultPanel.Margin = new Padding(0);
            this.noResultPanel.Name = "noResultPanel";
            this.noResultPanel.Size = new System.Drawing.Size(93, 20);
            this.noResultPanel.TabIndex = 37;
            // 
            // noResultLabel
            // 
            this.noResultLabel.Dock = DockStyle.Fill;
            this.noResultLabel.Location = new System.Drawing.Point(0, 0);
            this.noResultLabel.Name = "noResultLabel";
            this.noResultLabel.Size = new System.Drawing.Size(93, 20);
            this.noResultLabel.TabIndex = 0;
            this.noResultLabel.Text = "IdCouldntFindABand";
            this.noResultLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // useSettingsCheckBox
            // 
            this.useSettingsCheckBox.AutoSize = true;
            this.useSettingsCheckBox.Checked = true;
            this.useSettingsCheckBox.CheckState = CheckState.Checked;
            this.useSettingsCheckBox.Location = new System.Drawing.Point(8, 22);
            this.useSettingsCheckBox.Name = "useSettingsCheckBox";
            this.useSettingsCheckBox.Size = new System.Drawing.Size(92, 17);
            this.useSettingsCheckBox.TabIndex = 0;
            this.useSettingsCheckBox.Text = "IdUseSettings";
            this.useSettingsCheckBox.UseVisualStyleBackColor = true;
            // 
            // bandWidthTextBox
            // 
            this.bandWidthTextBox.Location = new System.Drawing.Point(110, 72);
            this.bandWidthTextBox.Name = "bandWidthTextBox";
            this.bandWidthTextBox.ReadOnly = true;
            this.bandWidthTextBox.Size = new System.Drawing.Size(75, 20);
            this.bandWidthTextBox.TabIndex = 5;
            this.bandWidthTextBox.Text = "46";
            // 
            // toleranceTextBox
            // 
            this.toleranceTextBox.Location = new System.Drawing.Point(110, 124);
            this.toleranceTextBox.Name = "toleranceTextBox";
            this.toleranceTextBox.ReadOnly = true;
            this.toleranceTextBox.Size = new System.Drawing.Size(75, 20);
            this.toleranceTextBox.TabIndex = 11;
            this.toleranceTextBox.Text = "5";
            // 
            // nominalLevelTextBox
            // 
            this.nominalLevelTextBox.Location = new System.Drawing.Point(110, 98);
            this.nominalLevelTextBox.Name = "nominalLevelTextBox";
            this.nominalLevelTextBox.ReadOnly = true;
            this.nominalLevelTextBox.Size = new System.Drawing.Size(75, 20);
            this.nominalLevelTextBox.TabIndex = 8;
            this.nominalLevelTextBox.Text = "563";
            // 
            // centreFrequencyTextBox
            // 
            this.centreFrequencyTextBox.Location = new System.Drawing.Point(110, 46);
            this.centreFrequencyTextBox.Name = "centreFrequencyTextBox";
            this.centreFrequencyTextBox.ReadOnly = true;
            this.centreFrequencyTextBox.Size = new System.Drawing.Size(75, 20);
            this.centreFrequencyTextBox.TabIndex = 2;
            this.centreFrequencyTextBox.Text = "210";
            // 
            // centreFrequencyLabel
            // 
            this.centreFrequencyLabel.Location = new System.Drawing.Point(8, 50);
            this.centreFrequencyLabel.Name = "centreFrequencyLabel";
            this.centreFrequencyLabel.Size = new System.Drawing.Size(94, 13);
            this.centreFrequencyLabel.TabIndex = 1;
            this.centreFrequencyLabel.Text = "IdCentreFrequency";
            // 
            // nominalImpedanceLabel
            // 
            this.nominalImpedanceLabel.Location = new System.Drawing.Point(8, 102);
            this.nominalImpedanceLabel.Name = "nominalImpedanceLabel";
            this.nominalImpedanceLabel.Size = new System.Drawing.Size(100, 13);
            this.nominalImpedanceLabel.TabIndex = 7;
            this.nominalImpedanceLabel.Text = "IdNominalImpedance";
            // 
            // percentageLabel
            // 
            this.percentageLabel.Location = new System.Drawing.Point(191, 127);
            this.percentageLabel.Name = "percentageLabel";
            this.percentageLabel.Size = new System.Drawing.Size(11, 13);
            this.percentageLabel.TabIndex = 12;
            this.percentageLabel.Text = "%";
            // 
            // toleranceLabel
            // 
            this.toleranceLabel.Location = new System.Drawing.Point(8, 128);
            this.toleranceLabel.Name = "toleranceLabel";
            this.toleranceLabel.Size = new System.Drawing.Size(57, 13);
            this.toleranceLabel.TabIndex = 10;
            this.toleranceLabel.Text = "IdTolerance";
            // 
            // centerFrequencyHzLabel
            // 
            this.centerFrequencyHzLabel.Location = new System.Drawing.Point(191, 49);
            this.centerFrequencyHzLabel.Name = "centerFrequencyHzLabel";
            this.centerFrequencyHzLabel.Size = new System.Drawing.Size(12, 13);
            this.centerFrequencyHzLabel.TabIndex = 3;
            this.centerFrequencyHzLabel.Text = "Hz";
            // 
            // ohmLabel
            // 
            this.ohmLabel.Location = new System.Drawing.Point(191, 101);
            this.ohmLabel.Name = "ohmLabel";
            this.ohmLabel.Size = new System.Drawing.Size(27, 13);
            this.ohmLabel.TabIndex = 9;
            this.ohmLabel.Text = "Ohms";
            // 
            // bandWidthHzLabel
            // 
            this.bandWidthHzLabel.Location = new System.Drawing.Point(191, 75);
            this.bandWidthHzLabel.Name = "bandWidthHzLabel";
            this.bandWidthHzLabel.Size = new System.Drawing.Size(12, 13);
            this.bandWidthHzLabel.TabIndex = 6;
            this.bandWidthHzLabel.Text = "Hz";
            // 
            // bandWidthLabel
            // 
            this.bandWidthLabel.Location = new System.Drawing.Point(8, 76);
            this.bandWidthLabel.Name = "bandWidthLabel";
            this.bandWidthLabel.Size = new System.Drawing.Size(60, 13);
            this.bandWidthLabel.TabIndex = 4;
            this.bandWidthLabel.Text = "IdBandwidth";
            // 
            // ImpedanceBandResultControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.bandResultGroupBox);
            this.Name = "ImpedanceBandResultControl";
            this.Size = new System.Drawing.Size(231, 154);
            this.bandResultGroupBox.ResumeLayout(false);
            this.bandResultGroupBox.PerformLayout();
            this.noResultPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
