/*
 * A Windows Forms control for editing a Vox object's threshold and its two debouncer delays
 * through three spinners, with a read-only box that shows whether the signal is active. Callers
 * set the spinner ranges with LayoutControl, load values with SetVox, and read them back with
 * GetVox, which writes them into the Vox the control holds and returns that same object. A value
 * change in any spinner raises Changed, including changes made by SetVox.
 */
using System;
using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Resource;
using System.Drawing;

namespace Teltetia.Gui.Controls
{
    public class VoxControl : UserControl
    {
        #region Private Member Variables
        /// <summary>
        /// The text box's original background, restored whenever SignalOn is set to false.
        /// </summary>
        private Color backColor;       
        /// <summary>
        /// Starts as a new Vox and is replaced only by a non-null SetVox; GetVox mutates and
        /// returns this instance.
        /// </summary>
        private Vox dataSource;
        #endregion

        #region Constructors
        public VoxControl()
        {
            InitializeComponent();

            // Instantiate data source
            dataSource = new Vox();

            // Initialize string resources
            thresholdLabel.Text = Teltetia.Resource.Resources.IdThreshold;
            debouncerDelayOnLabel.Text = Teltetia.Resource.Resources.IdDebouncerDelayOn;
            debouncerDelayOffLabel.Text = Teltetia.Resource.Resources.IdDebouncerDelayOff;
            debouncerDelayOffMsLabel.Text = Teltetia.Resource.Resources.Idms;
            debouncerDelayOnMsLabel.Text = Teltetia.Resource.Resources.Idms;
            thresholdDBLabel.Text = Teltetia.Resource.Resources.IddB;

            signalLabel.Text = Resources.IdSignal;
            
            // Set the signal on at load to false
            SignalOn = false;

            // Save the control's current background color
            backColor = signalOnTextBox.BackColor;                       
        }
        #endregion


        private void OnChanged(object sender, EventArgs e)
        {
            // With no subscribers, a spinner change is dropped silently.
            if (Changed != null)
            {
                Changed(this, new EventArgs());
                return;
            }
        }

        #region Public Properties
        
        public bool SignalOn
        {
            set
            {
                // The property is write-only, so the control keeps no signal state of its own.
                signalOnTextBox.BackColor = value == true ? Color.LightGreen : backColor;
                signalOnTextBox.Text = value == true ? Resources.IdActive : Resources.IdInactive;
            }
        }
       
        /// <summary>
        /// Call this before SetVox, because NumericUpDown throws when Value is assigned outside
        /// Minimum and Maximum; a new range that excludes the current value clamps it, which can
        /// raise Changed.
        /// </summary>
        public void LayoutControl(VoxLimits limits)
        {
            thresholdNud.Minimum = (decimal)limits.MinThreshold;
            thresholdNud.Maximum = (decimal)limits.MaxThreshold;

            debouncerDelayOnNud.Minimum = (decimal)limits.MinDebouncerOnDelay;
            debouncerDelayOnNud.Maximum = (decimal)limits.MaxDebouncerOnDelay;

            debouncerDelayOffNud.Minimum = (decimal)limits.MinDebouncerOffDelay;
            debouncerDelayOffNud.Maximum = (decimal)limits.MaxDebouncerOffDelay;
        }
            
        // Allow caller to set/get firmware Vox object
        public void SetVox(Vox value)
        {
            // A null Vox is ignored, so the previous object and the shown values stay.
            if (value != null)
            {
                dataSource = value;

                // Update GUI Elements
                thresholdNud.Value = (decimal)dataSource.Threshold;
                debouncerDelayOnNud.Value = (decimal)dataSource.DebouncerDelayOn;
                debouncerDelayOffNud.Value = (decimal)dataSource.DebouncerDelayOff;
            }
        }

        public Vox GetVox()
        {
            // The delay spinners show whole numbers because DecimalPlaces stays at zero, so the
            // cast to uint drops nothing.
            dataSource.Threshold = (float)thresholdNud.Value;
            dataSource.DebouncerDelayOn = (uint)debouncerDelayOnNud.Value;
            dataSource.DebouncerDelayOff = (uint)debouncerDelayOffNud.Value;

            return dataSource;
        }
        #endregion

        #region Event Handlers
        public event EventHandler Changed;
        #endregion

        #region Vs Generated

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

       
        private void InitializeComponent()
        {
            thresholdLabel = new System.Windows.Forms.Label();
            debouncerDelayOnLabel = new System.Windows.Forms.Label();
            debouncerDelayOffLabel = new System.Windows.Forms.Label();
            signalLabel = new System.Windows.Forms.Label();
            debouncerDelayOffNud = new System.Windows.Forms.NumericUpDown();
            debouncerDelayOnNud = new System.Windows.Forms.NumericUpDown();
            thresholdNud = new System.Windows.Forms.NumericUpDown();
            parametersGroupBox = new System.Windows.Forms.GroupBox();
            thresholdDBLabel = new System.Windows.Forms.Label();
            debouncerDelayOffMsLabel = new System.Windows.Forms.Label();
            debouncerDelayOnMsLabel = new System.Windows.Forms.Label();
            signalOnTextBox = new System.Windows.Forms.TextBox();
            statusGroupBox = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(debouncerDelayOffNud)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(debouncerDelayOnNud)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(thresholdNud)).BeginInit();
            parametersGroupBox.SuspendLayout();
            statusGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // thresholdLabel
            // 
            thresholdLabel.AutoSize = true;
            thresholdLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            thresholdLabel.Location = new System.Drawing.Point(8, 24);
            thresholdLabel.Name = "thresholdLabel";
            thresholdLabel.Size = new System.Drawing.Size(63, 13);
            thresholdLabel.TabIndex = 1;
            thresholdLabel.Text = "IdThreshold";
            // 
            // debouncerDelayOnLabel
            // 
            debouncerDelayOnLabel.AutoSize = true;
            debouncerDelayOnLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            debouncerDelayOnLabel.Location = new System.Drawing.Point(8, 51);
            debouncerDelayOnLabel.Name = "debouncerDelayOnLabel";
            debouncerDelayOnLabel.Size = new System.Drawing.Size(110, 13);
            debouncerDelayOnLabel.TabIndex = 4;
            debouncerDelayOnLabel.Text = "IdDebouncerDelayOn";
            // 
            // debouncerDelayOffLabel
            // 
            debouncerDelayOffLabel.AutoSize = true;
            debouncerDelayOffLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            debouncerDelayOffLabel.Location = new System.Drawing.Point(8, 78);
            debouncerDelayOffLabel.Name = "debouncerDelayOffLabel";
            debouncerDelayOffLabel.Size = new System.Drawing.Size(110, 13);
            debouncerDelayOffLabel.TabIndex = 7;
            debouncerDelayOffLabel.Text = "IdDebouncerDelayOff";
            // 
            // signalLabel
            // 
            signalLabel.AutoSize = true;
            signalLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            signalLabel.Location = new System.Drawing.Point(8, 24);
            signalLabel.Name = "signalLabel";
            signalLabel.Size = new System.Drawing.Size(45, 13);
            signalLabel.TabIndex = 10;
            signalLabel.Text = "IdSignal";
            // 
            // debouncerDelayOffNud
            // 
            debouncerDelayOffNud.Location = new System.Drawing.Point(122, 74);
            debouncerDelayOffNud.Maximum = new decimal(new int[] {
            60000,
            0,
            0,
            0});
            debouncerDelayOffNud.Name = "debouncerDelayOffNud";
            debouncerDelayOffNud.Size = new System.Drawing.Size(60, 20);
            debouncerDelayOffNud.TabIndex = 8;
            debouncerDelayOffNud.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
            debouncerDelayOffNud.ValueChanged += new System.EventHandler(OnChanged);
            // 
            // debouncerDelayOnNud
            // 
            debouncerDelayOnNud.Location = new System.Drawing.Point(122, 47);
            debouncerDelayOnNud.Maximum = new decimal(new int[] {
            60000,
            0,
            0,
            0});
            debouncerDelayOnNud.Name = "debouncerDelayOnNud";
            debouncerDelayOnNud.Size = new System.Drawing.Size(60, 20);
            debouncerDelayOnNud.TabIndex = 5;
            debouncerDelayOnNud.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
            debouncerDelayOnNud.ValueChanged += new System.EventHandler(OnChanged);
            // 
            // thresholdNud
            // 
            thresholdNud.DecimalPlaces = 1;
            thresholdNud.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            thresholdNud.Location = new System.Drawing.Point(122, 20);
            thresholdNud.Maximum = new decimal(new int[] {
            18,
            0,
            0,
            0});
            thresholdNud.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            thresholdNud.Name = "thresholdNud";
            thresholdNud.Size = new System.Drawing.Size(60, 20);
            thresholdNud.TabIndex = 2;
            thresholdNud.Value = new decimal(new int[] {
            30,
            0,
            0,
            -2147483648});
            thresholdNud.ValueChanged += new System.EventHandler(OnChanged);
            // 
            // parametersGroupBox
            // 
            parametersGroupBox.BackColor = System.Drawing.Color.Transparent;
            parametersGroupBox.Controls.Add(thresholdDBLabel);
            parametersGroupBox.Controls.Add(debouncerDelayOffMsLabel);
            parametersGroupBox.Controls.Add(debouncerDelayOnMsLabel);
            parametersGroupBox.Controls.Add(thresholdLabel);
            parametersGroupBox.Controls.Add(debouncerDelayOffNud);
            parametersGroupBox.Controls.Add(thresholdNud);
            parametersGroupBox.Controls.Add(debouncerDelayOnNud);
            parametersGroupBox.Controls.Add(debouncerDelayOffLabel);
            parametersGroupBox.Controls.Add(debouncerDelayOnLabel);
            parametersGroupBox.Location = new System.Drawing.Point(0, 0);
            parametersGroupBox.Name = "parametersGroupBox";
            parametersGroupBox.Padding = new System.Windows.Forms.Padding(8, 4, 8, 8);
            parametersGroupBox.Size = new System.Drawing.Size(217, 103);
            parametersGroupBox.TabIndex = 0;
            parametersGroupBox.TabStop = false;
            parametersGroupBox.Text = "IdParameters";
            // 
            // thresholdDBLabel
            // 
            thresholdDBLabel.AutoSize = true;
            thresholdDBLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            thresholdDBLabel.Location = new System.Drawing.Point(188, 24);
            thresholdDBLabel.Name = "thresholdDBLabel";
            thresholdDBLabel.Size = new System.Drawing.Size(29, 13);
            thresholdDBLabel.TabIndex = 3;
            thresholdDBLabel.Text = "Idms";
            // 
            // debouncerDelayOffMsLabel
            // 
            debouncerDelayOffMsLabel.AutoSize = true;
            debouncerDelayOffMsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            debouncerDelayOffMsLabel.Location = new System.Drawing.Point(188, 78);
            debouncerDelayOffMsLabel.Name = "debouncerDelayOffMsLabel";
            debouncerDelayOffMsLabel.Size = new System.Drawing.Size(29, 13);
            debouncerDelayOffMsLabel.TabIndex = 9;
            debouncerDelayOffMsLabel.Text = "Idms";
            // 
            // debouncerDelayOnMsLabel
            // 
            debouncerDelayOnMsLabel.AutoSize = true;
            debouncerDelayOnMsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            debouncerDelayOnMsLabel.Location = new System.Drawing.Point(188, 51);
            debouncerDelayOnMsLabel.Name = "debouncerDelayOnMsLabel";
            debouncerDelayOnMsLabel.Size = new System.Drawing.Size(29, 13);
            debouncerDelayOnMsLabel.TabIndex = 6;
            debouncerDelayOnMsLabel.Text = "Idms";
            // 
            // signalOnTextBox
            // 
            signalOnTextBox.Enabled = false;
            signalOnTextBox.Location = new System.Drawing.Point(125, 20);
            signalOnTextBox.Name = "signalOnTextBox";
            signalOnTextBox.Size = new System.Drawing.Size(60, 20);
            signalOnTextBox.TabIndex = 11;
            signalOnTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // statusGroupBox
            // 
            statusGroupBox.Controls.Add(signalOnTextBox);
            statusGroupBox.Controls.Add(signalLabel);
            statusGroupBox.Location = new System.Drawing.Point(0, 109);
            statusGroupBox.Name = "statusGroupBox";
            statusGroupBox.Padding = new System.Windows.Forms.Padding(8, 4, 8, 8);
            statusGroupBox.Size = new System.Drawing.Size(217, 49);
            statusGroupBox.TabIndex = 1;
            statusGroupBox.TabStop = false;
            statusGroupBox.Text = "IdStatus";
            // 
            // VoxControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(statusGroupBox);
            this.Controls.Add(parametersGroupBox);
            this.Name = "VoxControl";
            this.Size = new System.Drawing.Size(218, 158);
            ((System.ComponentModel.ISupportInitialize)(debouncerDelayOffNud)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(debouncerDelayOnNud)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(thresholdNud)).EndInit();
            parametersGroupBox.ResumeLayout(false);
            parametersGroupBox.PerformLayout();
            statusGroupBox.ResumeLayout(false);
            statusGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        #region Member Objects
        private System.ComponentModel.IContainer components;
        private Label thresholdLabel;
        private Label debouncerDelayOnLabel;
        private Label debouncerDelayOffLabel;
        private Label signalLabel;
        private NumericUpDown thresholdNud;
        private NumericUpDown debouncerDelayOnNud;
        private NumericUpDown debouncerDelayOffNud;
        private GroupBox parametersGroupBox;
        private Label debouncerDelayOnMsLabel;
        private Label debouncerDelayOffMsLabel;
        private Label thresholdDBLabel;
        private TextBox signalOnTextBox;
        private GroupBox statusGroupBox;
        #endregion
    }
}
