// ReSharper disable once CheckNamespace
namespace Teltetia.Gui.Controls.DspControls
{
    partial class CrossoverEqTable2
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._lpfFreqHeaderLabel = new System.Windows.Forms.Label();
            this._lpfTypeHeaderLabel = new System.Windows.Forms.Label();
            this._lpfEnabledHeaderLabel = new System.Windows.Forms.Label();
            this._lpfChanHeaderLabel = new System.Windows.Forms.Label();
            this._hpfFreqHeaderLabel = new System.Windows.Forms.Label();
            this._hpfTypeHeaderLabel = new System.Windows.Forms.Label();
            this._hpfEnabledHeaderLabel = new System.Windows.Forms.Label();
            this._phaseHeaderLabel = new System.Windows.Forms.Label();
            this._hpfChanHeaderLabel = new System.Windows.Forms.Label();
            this.headerPanel = new System.Windows.Forms.Panel();
            this.chan1LpfButton = new System.Windows.Forms.Button();
            this.chan1LpfCheckBox = new System.Windows.Forms.CheckBox();
            this.chan1LpfTypeComboBox = new System.Windows.Forms.ComboBox();
            this.chan1LpfNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.chan1HpfButton = new System.Windows.Forms.Button();
            this.chan1HpfCheckBox = new System.Windows.Forms.CheckBox();
            this.chan1PhaseCheckBox = new System.Windows.Forms.CheckBox();
            this.chan1HpfTypeComboBox = new System.Windows.Forms.ComboBox();
            this.chan1HpfNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.row1Panel = new System.Windows.Forms.Panel();
            this.row2Panel = new System.Windows.Forms.Panel();
            this.chan2LpfButton = new System.Windows.Forms.Button();
            this.chan2HpfNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.chan2LpfCheckBox = new System.Windows.Forms.CheckBox();
            this.chan2HpfTypeComboBox = new System.Windows.Forms.ComboBox();
            this.chan2PhaseCheckBox = new System.Windows.Forms.CheckBox();
            this.chan2LpfTypeComboBox = new System.Windows.Forms.ComboBox();
            this.chan2HpfCheckBox = new System.Windows.Forms.CheckBox();
            this.chan2LpfNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.chan2HpfButton = new System.Windows.Forms.Button();
            this.row3Panel = new System.Windows.Forms.Panel();
            this.chan3LpfButton = new System.Windows.Forms.Button();
            this.chan3HpfNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.chan3LpfCheckBox = new System.Windows.Forms.CheckBox();
            this.chan3HpfTypeComboBox = new System.Windows.Forms.ComboBox();
            this.chan3PhaseCheckBox = new System.Windows.Forms.CheckBox();
            this.chan3LpfTypeComboBox = new System.Windows.Forms.ComboBox();
            this.chan3HpfCheckBox = new System.Windows.Forms.CheckBox();
            this.chan3LpfNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.chan3HpfButton = new System.Windows.Forms.Button();
            this.row4Panel = new System.Windows.Forms.Panel();
            this.chan4LpfButton = new System.Windows.Forms.Button();
            this.chan4HpfNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.chan4LpfCheckBox = new System.Windows.Forms.CheckBox();
            this.chan4HpfTypeComboBox = new System.Windows.Forms.ComboBox();
            this.chan4PhaseCheckBox = new System.Windows.Forms.CheckBox();
            this.chan4LpfTypeComboBox = new System.Windows.Forms.ComboBox();
            this.chan4HpfCheckBox = new System.Windows.Forms.CheckBox();
            this.chan4LpfNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.chan4HpfButton = new System.Windows.Forms.Button();
            this.row5Panel = new System.Windows.Forms.Panel();
            this.chan5LpfButton = new System.Windows.Forms.Button();
            this.chan5HpfNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.chan5LpfCheckBox = new System.Windows.Forms.CheckBox();
            this.chan5HpfTypeComboBox = new System.Windows.Forms.ComboBox();
            this.chan5PhaseCheckBox = new System.Windows.Forms.CheckBox();
            this.chan5LpfTypeComboBox = new System.Windows.Forms.ComboBox();
            this.chan5HpfCheckBox = new System.Windows.Forms.CheckBox();
            this.chan5LpfNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.chan5HpfButton = new System.Windows.Forms.Button();
            this.row6Panel = new System.Windows.Forms.Panel();
            this.chan6LpfButton = new System.Windows.Forms.Button();
            this.chan6HpfNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.chan6LpfCheckBox = new System.Windows.Forms.CheckBox();
            this.chan6HpfTypeComboBox = new System.Windows.Forms.ComboBox();
            this.chan6PhaseCheckBox = new System.Windows.Forms.CheckBox();
            this.chan6LpfTypeComboBox = new System.Windows.Forms.ComboBox();
            this.chan6HpfCheckBox = new System.Windows.Forms.CheckBox();
            this.chan6LpfNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.chan6HpfButton = new System.Windows.Forms.Button();
            this.row7Panel = new System.Windows.Forms.Panel();
            this.chan7LpfButton = new System.Windows.Forms.Button();
            this.chan7HpfNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.chan7LpfCheckBox = new System.Windows.Forms.CheckBox();
            this.chan7HpfTypeComboBox = new System.Windows.Forms.ComboBox();
            this.chan7PhaseCheckBox = new System.Windows.Forms.CheckBox();
            this.chan7LpfTypeComboBox = new System.Windows.Forms.ComboBox();
            this.chan7HpfCheckBox = new System.Windows.Forms.CheckBox();
            this.chan7LpfNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.chan7HpfButton = new System.Windows.Forms.Button();
            this.row8Panel = new System.Windows.Forms.Panel();
            this.chan8LpfButton = new System.Windows.Forms.Button();
            this.chan8HpfNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.chan8LpfCheckBox = new System.Windows.Forms.CheckBox();
            this.chan8HpfTypeComboBox = new System.Windows.Forms.ComboBox();
            this.chan8PhaseCheckBox = new System.Windows.Forms.CheckBox();
            this.chan8LpfTypeComboBox = new System.Windows.Forms.ComboBox();
            this.chan8HpfCheckBox = new System.Windows.Forms.CheckBox();
            this.chan8LpfNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.chan8HpfButton = new System.Windows.Forms.Button();
            this.mainToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.headerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chan1LpfNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chan1HpfNumericUpDown)).BeginInit();
            this.row1Panel.SuspendLayout();
            this.row2Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chan2HpfNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chan2LpfNumericUpDown)).BeginInit();
            this.row3Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chan3HpfNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chan3LpfNumericUpDown)).BeginInit();
            this.row4Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chan4HpfNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chan4LpfNumericUpDown)).BeginInit();
            this.row5Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chan5HpfNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chan5LpfNumericUpDown)).BeginInit();
            this.row6Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chan6HpfNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chan6LpfNumericUpDown)).BeginInit();
            this.row7Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chan7HpfNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chan7LpfNumericUpDown)).BeginInit();
            this.row8Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chan8HpfNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chan8LpfNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // _lpfFreqHeaderLabel
            // 
            this._lpfFreqHeaderLabel.AutoSize = true;
            this._lpfFreqHeaderLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lpfFreqHeaderLabel.Location = new System.Drawing.Point(216, 8);
            this._lpfFreqHeaderLabel.Name = "_lpfFreqHeaderLabel";
            this._lpfFreqHeaderLabel.Size = new System.Drawing.Size(58, 13);
            this._lpfFreqHeaderLabel.TabIndex = 4;
            this._lpfFreqHeaderLabel.Text = "LPF Freq";
            // 
            // _lpfTypeHeaderLabel
            // 
            this._lpfTypeHeaderLabel.AutoSize = true;
            this._lpfTypeHeaderLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lpfTypeHeaderLabel.Location = new System.Drawing.Point(101, 8);
            this._lpfTypeHeaderLabel.Name = "_lpfTypeHeaderLabel";
            this._lpfTypeHeaderLabel.Size = new System.Drawing.Size(61, 13);
            this._lpfTypeHeaderLabel.TabIndex = 3;
            this._lpfTypeHeaderLabel.Text = "LPF Type";
            // 
            // _lpfEnabledHeaderLabel
            // 
            this._lpfEnabledHeaderLabel.AutoSize = true;
            this._lpfEnabledHeaderLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lpfEnabledHeaderLabel.Location = new System.Drawing.Point(63, 8);
            this._lpfEnabledHeaderLabel.Name = "_lpfEnabledHeaderLabel";
            this._lpfEnabledHeaderLabel.Size = new System.Drawing.Size(29, 13);
            this._lpfEnabledHeaderLabel.TabIndex = 1;
            this._lpfEnabledHeaderLabel.Text = "LPF";
            // 
            // _lpfChanHeaderLabel
            // 
            this._lpfChanHeaderLabel.AutoSize = true;
            this._lpfChanHeaderLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lpfChanHeaderLabel.Location = new System.Drawing.Point(8, 8);
            this._lpfChanHeaderLabel.Name = "_lpfChanHeaderLabel";
            this._lpfChanHeaderLabel.Size = new System.Drawing.Size(36, 13);
            this._lpfChanHeaderLabel.TabIndex = 0;
            this._lpfChanHeaderLabel.Text = "Chan";
            // 
            // _hpfFreqHeaderLabel
            // 
            this._hpfFreqHeaderLabel.AutoSize = true;
            this._hpfFreqHeaderLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._hpfFreqHeaderLabel.Location = new System.Drawing.Point(533, 8);
            this._hpfFreqHeaderLabel.Name = "_hpfFreqHeaderLabel";
            this._hpfFreqHeaderLabel.Size = new System.Drawing.Size(60, 13);
            this._hpfFreqHeaderLabel.TabIndex = 9;
            this._hpfFreqHeaderLabel.Text = "HPF Freq";
            // 
            // _hpfTypeHeaderLabel
            // 
            this._hpfTypeHeaderLabel.AutoSize = true;
            this._hpfTypeHeaderLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._hpfTypeHeaderLabel.Location = new System.Drawing.Point(411, 8);
            this._hpfTypeHeaderLabel.Name = "_hpfTypeHeaderLabel";
            this._hpfTypeHeaderLabel.Size = new System.Drawing.Size(63, 13);
            this._hpfTypeHeaderLabel.TabIndex = 8;
            this._hpfTypeHeaderLabel.Text = "HPF Type";
            // 
            // _hpfEnabledHeaderLabel
            // 
            this._hpfEnabledHeaderLabel.AutoSize = true;
            this._hpfEnabledHeaderLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._hpfEnabledHeaderLabel.Location = new System.Drawing.Point(370, 8);
            this._hpfEnabledHeaderLabel.Name = "_hpfEnabledHeaderLabel";
            this._hpfEnabledHeaderLabel.Size = new System.Drawing.Size(31, 13);
            this._hpfEnabledHeaderLabel.TabIndex = 6;
            this._hpfEnabledHeaderLabel.Text = "HPF";
            // 
            // _phaseHeaderLabel
            // 
            this._phaseHeaderLabel.AutoSize = true;
            this._phaseHeaderLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._phaseHeaderLabel.Location = new System.Drawing.Point(641, 8);
            this._phaseHeaderLabel.Name = "_hpfPhaseHeaderLabel";
            this._phaseHeaderLabel.Size = new System.Drawing.Size(40, 13);
            this._phaseHeaderLabel.TabIndex = 7;
            this._phaseHeaderLabel.Text = "180 #";
            // 
            // _hpfChanHeaderLabel
            // 
            this._hpfChanHeaderLabel.AutoSize = true;
            this._hpfChanHeaderLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._hpfChanHeaderLabel.Location = new System.Drawing.Point(315, 8);
            this._hpfChanHeaderLabel.Name = "_hpfChanHeaderLabel";
            this._hpfChanHeaderLabel.Size = new System.Drawing.Size(36, 13);
            this._hpfChanHeaderLabel.TabIndex = 5;
            this._hpfChanHeaderLabel.Tag = "";
            this._hpfChanHeaderLabel.Text = "Chan";
            // 
            // headerPanel
            // 
            this.headerPanel.BackColor = System.Drawing.Color.Silver;
            this.headerPanel.Controls.Add(this._lpfFreqHeaderLabel);
            this.headerPanel.Controls.Add(this._lpfChanHeaderLabel);
            this.headerPanel.Controls.Add(this._lpfTypeHeaderLabel);
            this.headerPanel.Controls.Add(this._lpfEnabledHeaderLabel);
            this.headerPanel.Controls.Add(this._hpfChanHeaderLabel);
            this.headerPanel.Controls.Add(this._hpfFreqHeaderLabel);
            this.headerPanel.Controls.Add(this._phaseHeaderLabel);
            this.headerPanel.Controls.Add(this._hpfTypeHeaderLabel);
            this.headerPanel.Controls.Add(this._hpfEnabledHeaderLabel);
            this.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerPanel.Location = new System.Drawing.Point(0, 0);
            this.headerPanel.Name = "headerPanel";
            this.headerPanel.Size = new System.Drawing.Size(734, 28);
            this.headerPanel.TabIndex = 0;
            // 
            // chan1LpfButton
            // 
            this.chan1LpfButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chan1LpfButton.Location = new System.Drawing.Point(2, 3);
            this.chan1LpfButton.Name = "chan1LpfButton";
            this.chan1LpfButton.Size = new System.Drawing.Size(48, 21);
            this.chan1LpfButton.TabIndex = 0;
            this.chan1LpfButton.Text = "1";
            this.chan1LpfButton.UseVisualStyleBackColor = true;
            this.chan1LpfButton.Click += new System.EventHandler(this.OnChannelButtonClick);
            // 
            // chan1LpfCheckBox
            // 
            this.chan1LpfCheckBox.AutoSize = true;
            this.chan1LpfCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chan1LpfCheckBox.Location = new System.Drawing.Point(70, 7);
            this.chan1LpfCheckBox.Name = "chan1LpfCheckBox";
            this.chan1LpfCheckBox.Size = new System.Drawing.Size(15, 14);
            this.chan1LpfCheckBox.TabIndex = 1;
            this.chan1LpfCheckBox.UseVisualStyleBackColor = true;
            this.chan1LpfCheckBox.CheckedChanged += new System.EventHandler(this.OnEnabledCheckedChanged);
            // 
            // chan1LpfTypeComboBox
            // 
            this.chan1LpfTypeComboBox.FormattingEnabled = true;
            this.chan1LpfTypeComboBox.Location = new System.Drawing.Point(104, 4);
            this.chan1LpfTypeComboBox.Name = "chan1LpfTypeComboBox";
            this.chan1LpfTypeComboBox.Size = new System.Drawing.Size(105, 21);
            this.chan1LpfTypeComboBox.TabIndex = 3;
            this.chan1LpfTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.OnTypeComboSelectedIndexChanged);
            // 
            // chan1LpfNumericUpDown
            // 
            this.chan1LpfNumericUpDown.DecimalPlaces = 1;
            this.chan1LpfNumericUpDown.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            this.chan1LpfNumericUpDown.Location = new System.Drawing.Point(216, 4);
            this.chan1LpfNumericUpDown.Name = "chan1LpfNumericUpDown";
            this.chan1LpfNumericUpDown.Size = new System.Drawing.Size(70, 20);
            this.chan1LpfNumericUpDown.TabIndex = 4;
            this.chan1LpfNumericUpDown.ValueChanged += new System.EventHandler(this.OnFreqUpDownValueChanged);
            // 
            // chan1HpfButton
            // 
            this.chan1HpfButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chan1HpfButton.Location = new System.Drawing.Point(309, 4);
            this.chan1HpfButton.Name = "chan1HpfButton";
            this.chan1HpfButton.Size = new System.Drawing.Size(48, 21);
            this.chan1HpfButton.TabIndex = 5;
            this.chan1HpfButton.Text = "1";
            this.chan1HpfButton.UseVisualStyleBackColor = true;
            this.chan1HpfButton.Click += new System.EventHandler(this.OnChannelButtonClick);
            // 
            // chan1HpfCheckBox
            // 
            this.chan1HpfCheckBox.AutoSize = true;
            this.chan1HpfCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chan1HpfCheckBox.Location = new System.Drawing.Point(378, 6);
            this.chan1HpfCheckBox.Name = "chan1HpfCheckBox";
            this.chan1HpfCheckBox.Size = new System.Drawing.Size(15, 14);
            this.chan1HpfCheckBox.TabIndex = 6;
            this.chan1HpfCheckBox.UseVisualStyleBackColor = true;
            this.chan1HpfCheckBox.CheckedChanged += new System.EventHandler(this.OnEnabledCheckedChanged);
            // 
            // chan1PhaseCheckBox
            // 
            this.chan1PhaseCheckBox.AutoSize = true;
            this.chan1PhaseCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chan1PhaseCheckBox.Location = new System.Drawing.Point(656, 6);
            this.chan1PhaseCheckBox.Name = "chan1HpfPhaseCheckBox";
            this.chan1PhaseCheckBox.Size = new System.Drawing.Size(15, 14);
            this.chan1PhaseCheckBox.TabIndex = 7;
            this.chan1PhaseCheckBox.UseVisualStyleBackColor = true;
            this.chan1PhaseCheckBox.CheckedChanged += new System.EventHandler(this.OnPhaseCheckedChanged);
            // 
            // chan1HpfTypeComboBox
            // 
            this.chan1HpfTypeComboBox.FormattingEnabled = true;
            this.chan1HpfTypeComboBox.Location = new System.Drawing.Point(414, 4);
            this.chan1HpfTypeComboBox.Name = "chan1HpfTypeComboBox";
            this.chan1HpfTypeComboBox.Size = new System.Drawing.Size(105, 21);
            this.chan1HpfTypeComboBox.TabIndex = 8;
            this.chan1HpfTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.OnTypeComboSelectedIndexChanged);
            // 
            // chan1HpfNumericUpDown
            // 
            this.chan1HpfNumericUpDown.DecimalPlaces = 1;
            this.chan1HpfNumericUpDown.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            this.chan1HpfNumericUpDown.Location = new System.Drawing.Point(536, 4);
            this.chan1HpfNumericUpDown.Name = "chan1HpfNumericUpDown";
            this.chan1HpfNumericUpDown.Size = new System.Drawing.Size(70, 20);
            this.chan1HpfNumericUpDown.TabIndex = 9;
            this.chan1HpfNumericUpDown.ValueChanged += new System.EventHandler(this.OnFreqUpDownValueChanged);
            // 
            // row1Panel
            // 
            this.row1Panel.BackColor = System.Drawing.Color.Gainsboro;
            this.row1Panel.Controls.Add(this.chan1LpfButton);
            this.row1Panel.Controls.Add(this.chan1HpfNumericUpDown);
            this.row1Panel.Controls.Add(this.chan1LpfCheckBox);
            this.row1Panel.Controls.Add(this.chan1HpfTypeComboBox);
            this.row1Panel.Controls.Add(this.chan1PhaseCheckBox);
            this.row1Panel.Controls.Add(this.chan1LpfTypeComboBox);
            this.row1Panel.Controls.Add(this.chan1HpfCheckBox);
            this.row1Panel.Controls.Add(this.chan1LpfNumericUpDown);
            this.row1Panel.Controls.Add(this.chan1HpfButton);
            this.row1Panel.Dock = System.Windows.Forms.DockStyle.Top;
            this.row1Panel.Location = new System.Drawing.Point(0, 28);
            this.row1Panel.Name = "row1Panel";
            this.row1Panel.Size = new System.Drawing.Size(734, 28);
            this.row1Panel.TabIndex = 1;
            // 
            // row2Panel
            // 
            this.row2Panel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.row2Panel.Controls.Add(this.chan2LpfButton);
            this.row2Panel.Controls.Add(this.chan2HpfNumericUpDown);
            this.row2Panel.Controls.Add(this.chan2LpfCheckBox);
            this.row2Panel.Controls.Add(this.chan2HpfTypeComboBox);
            this.row2Panel.Controls.Add(this.chan2PhaseCheckBox);
            this.row2Panel.Controls.Add(this.chan2LpfTypeComboBox);
            this.row2Panel.Controls.Add(this.chan2HpfCheckBox);
            this.row2Panel.Controls.Add(this.chan2LpfNumericUpDown);
            this.row2Panel.Controls.Add(this.chan2HpfButton);
            this.row2Panel.Dock = System.Windows.Forms.DockStyle.Top;
            this.row2Panel.Location = new System.Drawing.Point(0, 56);
            this.row2Panel.Name = "row2Panel";
            this.row2Panel.Size = new System.Drawing.Size(734, 28);
            this.row2Panel.TabIndex = 2;
            // 
            // chan2LpfButton
            // 
            this.chan2LpfButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chan2LpfButton.Location = new System.Drawing.Point(2, 4);
            this.chan2LpfButton.Name = "chan2LpfButton";
            this.chan2LpfButton.Size = new System.Drawing.Size(48, 21);
            this.chan2LpfButton.TabIndex = 0;
            this.chan2LpfButton.Text = "2";
            this.chan2LpfButton.UseVisualStyleBackColor = true;
            this.chan2LpfButton.Click += new System.EventHandler(this.OnChannelButtonClick);
            // 
            // chan2HpfNumericUpDown
            // 
            this.chan2HpfNumericUpDown.DecimalPlaces = 1;
            this.chan2HpfNumericUpDown.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            this.chan2HpfNumericUpDown.Location = new System.Drawing.Point(536, 3);
            this.chan2HpfNumericUpDown.Name = "chan2HpfNumericUpDown";
            this.chan2HpfNumericUpDown.Size = new System.Drawing.Size(70, 20);
            this.chan2HpfNumericUpDown.TabIndex = 9;
            this.chan2HpfNumericUpDown.ValueChanged += new System.EventHandler(this.OnFreqUpDownValueChanged);
            // 
            // chan2LpfCheckBox
            // 
            this.chan2LpfCheckBox.AutoSize = true;
            this.chan2LpfCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chan2LpfCheckBox.Location = new System.Drawing.Point(70, 7);
            this.chan2LpfCheckBox.Name = "chan2LpfCheckBox";
            this.chan2LpfCheckBox.Size = new System.Drawing.Size(15, 14);
            this.chan2LpfCheckBox.TabIndex = 1;
            this.chan2LpfCheckBox.UseVisualStyleBackColor = true;
            this.chan2LpfCheckBox.CheckedChanged += new System.EventHandler(this.OnEnabledCheckedChanged);
            // 
            // chan2HpfTypeComboBox
            // 
            this.chan2HpfTypeComboBox.FormattingEnabled = true;
            this.chan2HpfTypeComboBox.Location = new System.Drawing.Point(414, 3);
            this.chan2HpfTypeComboBox.Name = "chan2HpfTypeComboBox";
            this.chan2HpfTypeComboBox.Size = new System.Drawing.Size(105, 21);
            this.chan2HpfTypeComboBox.TabIndex = 8;
            this.chan2HpfTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.OnTypeComboSelectedIndexChanged);
            // 
            // chan2PhaseCheckBox
            // 
            this.chan2PhaseCheckBox.AutoSize = true;
            this.chan2PhaseCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chan2PhaseCheckBox.Location = new System.Drawing.Point(656, 6);
            this.chan2PhaseCheckBox.Name = "chan2HpfPhaseCheckBox";
            this.chan2PhaseCheckBox.Size = new System.Drawing.Size(15, 14);
            this.chan2PhaseCheckBox.TabIndex = 7;
            this.chan2PhaseCheckBox.UseVisualStyleBackColor = true;
            this.chan2PhaseCheckBox.CheckedChanged += new System.EventHandler(this.OnPhaseCheckedChanged);
            // 
            // chan2LpfTypeComboBox
            // 
            this.chan2LpfTypeComboBox.FormattingEnabled = true;
            this.chan2LpfTypeComboBox.Location = new System.Drawing.Point(104, 3);
            this.chan2LpfTypeComboBox.Name = "chan2LpfTypeComboBox";
            this.chan2LpfTypeComboBox.Size = new System.Drawing.Size(105, 21);
            this.chan2LpfTypeComboBox.TabIndex = 3;
            this.chan2LpfTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.OnTypeComboSelectedIndexChanged);
            // 
            // chan2HpfCheckBox
            // 
            this.chan2HpfCheckBox.AutoSize = true;
            this.chan2HpfCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chan2HpfCheckBox.Location = new System.Drawing.Point(378, 6);
            this.chan2HpfCheckBox.Name = "chan2HpfCheckBox";
            this.chan2HpfCheckBox.Size = new System.Drawing.Size(15, 14);
            this.chan2HpfCheckBox.TabIndex = 6;
            this.chan2HpfCheckBox.UseVisualStyleBackColor = true;
            this.chan2HpfCheckBox.CheckedChanged += new System.EventHandler(this.OnEnabledCheckedChanged);
            // 
            // chan2LpfNumericUpDown
            // 
            this.chan2LpfNumericUpDown.DecimalPlaces = 1;
            this.chan2LpfNumericUpDown.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            this.chan2LpfNumericUpDown.Location = new System.Drawing.Point(216, 3);
            this.chan2LpfNumericUpDown.Name = "chan2LpfNumericUpDown";
            this.chan2LpfNumericUpDown.Size = new System.Drawing.Size(70, 20);
            this.chan2LpfNumericUpDown.TabIndex = 4;
            this.chan2LpfNumericUpDown.ValueChanged += new System.EventHandler(this.OnFreqUpDownValueChanged);
            // 
            // chan2HpfButton
            // 
            this.chan2HpfButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chan2HpfButton.Location = new System.Drawing.Point(309, 3);
            this.chan2HpfButton.Name = "chan2HpfButton";
            this.chan2HpfButton.Size = new System.Drawing.Size(48, 21);
            this.chan2HpfButton.TabIndex = 5;
            this.chan2HpfButton.Text = "2";
            this.chan2HpfButton.UseVisualStyleBackColor = true;
            this.chan2HpfButton.Click += new System.EventHandler(this.OnChannelButtonClick);
            // 
            // row3Panel
            // 
            this.row3Panel.BackColor = System.Drawing.Color.Gainsboro;
            this.row3Panel.Controls.Add(this.chan3LpfButton);
            this.row3Panel.Controls.Add(this.chan3HpfNumericUpDown);
            this.row3Panel.Controls.Add(this.chan3LpfCheckBox);
            this.row3Panel.Controls.Add(this.chan3HpfTypeComboBox);
            this.row3Panel.Controls.Add(this.chan3PhaseCheckBox);
            this.row3Panel.Controls.Add(this.chan3LpfTypeComboBox);
            this.row3Panel.Controls.Add(this.chan3HpfCheckBox);
            this.row3Panel.Controls.Add(this.chan3LpfNumericUpDown);
            this.row3Panel.Controls.Add(this.chan3HpfButton);
            this.row3Panel.Dock = System.Windows.Forms.DockStyle.Top;
            this.row3Panel.Location = new System.Drawing.Point(0, 84);
            this.row3Panel.Name = "row3Panel";
            this.row3Panel.Size = new System.Drawing.Size(734, 28);
            this.row3Panel.TabIndex = 3;
            // 
            // chan3LpfButton
            // 
            this.chan3LpfButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chan3LpfButton.Location = new System.Drawing.Point(2, 4);
            this.chan3LpfButton.Name = "chan3LpfButton";
            this.chan3LpfButton.Size = new System.Drawing.Size(48, 21);
            this.chan3LpfButton.TabIndex = 0;
            this.chan3LpfButton.Text = "3";
            this.chan3LpfButton.UseVisualStyleBackColor = true;
            this.chan3LpfButton.Click += new System.EventHandler(this.OnChannelButtonClick);
            // 
            // chan3HpfNumericUpDown
            // 
            this.chan3HpfNumericUpDown.DecimalPlaces = 1;
            this.chan3HpfNumericUpDown.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            this.chan3HpfNumericUpDown.Location = new System.Drawing.Point(536, 3);
            this.chan3HpfNumericUpDown.Name = "chan3HpfNumericUpDown";
            this.chan3HpfNumericUpDown.Size = new System.Drawing.Size(70, 20);
            this.chan3HpfNumericUpDown.TabIndex = 9;
            this.chan3HpfNumericUpDown.ValueChanged += new System.EventHandler(this.OnFreqUpDownValueChanged);
            // 
            // chan3LpfCheckBox
            // 
            this.chan3LpfCheckBox.AutoSize = true;
            this.chan3LpfCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chan3LpfCheckBox.Location = new System.Drawing.Point(70, 7);
            this.chan3LpfCheckBox.Name = "chan3LpfCheckBox";
            this.chan3LpfCheckBox.Size = new System.Drawing.Size(15, 14);
            this.chan3LpfCheckBox.TabIndex = 1;
            this.chan3LpfCheckBox.UseVisualStyleBackColor = true;
            this.chan3LpfCheckBox.CheckedChanged += new System.EventHandler(this.OnEnabledCheckedChanged);
            // 
            // chan3HpfTypeComboBox
            // 
            this.chan3HpfTypeComboBox.FormattingEnabled = true;
            this.chan3HpfTypeComboBox.Location = new System.Drawing.Point(414, 3);
            this.chan3HpfTypeComboBox.Name = "chan3HpfTypeComboBox";
            this.chan3HpfTypeComboBox.Size = new System.Drawing.Size(105, 21);
            this.chan3HpfTypeComboBox.TabIndex = 8;
            this.chan3HpfTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.OnTypeComboSelectedIndexChanged);
            // 
            // chan3PhaseCheckBox
            // 
            this.chan3PhaseCheckBox.AutoSize = true;
            this.chan3PhaseCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chan3PhaseCheckBox.Location = new System.Drawing.Point(656, 6);
            this.chan3PhaseCheckBox.Name = "chan3HpfPhaseCheckBox";
            this.chan3PhaseCheckBox.Size = new System.Drawing.Size(15, 14);
            this.chan3PhaseCheckBox.TabIndex = 7;
            this.chan3PhaseCheckBox.UseVisualStyleBackColor = true;
            this.chan3PhaseCheckBox.CheckedChanged += new System.EventHandler(this.OnPhaseCheckedChanged);
            // 
            // chan3LpfTypeComboBox
            // 
            this.chan3LpfTypeComboBox.FormattingEnabled = true;
            this.chan3LpfTypeComboBox.Location = new System.Drawing.Point(104, 3);
            this.chan3LpfTypeComboBox.Name = "chan3LpfTypeComboBox";
            this.chan3LpfTypeComboBox.Size = new System.Drawing.Size(105, 21);
            this.chan3LpfTypeComboBox.TabIndex = 3;
            this.chan3LpfTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.OnTypeComboSelectedIndexChanged);
            // 
            // chan3HpfCheckBox
            // 
            this.chan3HpfCheckBox.AutoSize = true;
            this.chan3HpfCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chan3HpfCheckBox.Location = new System.Drawing.Point(378, 6);
            this.chan3HpfCheckBox.Name = "chan3HpfCheckBox";
            this.chan3HpfCheckBox.Size = new System.Drawing.Size(15, 14);
            this.chan3HpfCheckBox.TabIndex = 6;
            this.chan3HpfCheckBox.UseVisualStyleBackColor = true;
            this.chan3HpfCheckBox.CheckedChanged += new System.EventHandler(this.OnEnabledCheckedChanged);
            // 
            // chan3LpfNumericUpDown
            // 
            this.chan3LpfNumericUpDown.DecimalPlaces = 1;
            this.chan3LpfNumericUpDown.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            this.chan3LpfNumericUpDown.Location = new System.Drawing.Point(216, 3);
            this.chan3LpfNumericUpDown.Name = "chan3LpfNumericUpDown";
            this.chan3LpfNumericUpDown.Size = new System.Drawing.Size(70, 20);
            this.chan3LpfNumericUpDown.TabIndex = 4;
            this.chan3LpfNumericUpDown.ValueChanged += new System.EventHandler(this.OnFreqUpDownValueChanged);
            // 
            // chan3HpfButton
            // 
            this.chan3HpfButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chan3HpfButton.Location = new System.Drawing.Point(309, 3);
            this.chan3HpfButton.Name = "chan3HpfButton";
            this.chan3HpfButton.Size = new System.Drawing.Size(48, 21);
            this.chan3HpfButton.TabIndex = 5;
            this.chan3HpfButton.Text = "3";
            this.chan3HpfButton.UseVisualStyleBackColor = true;
            this.chan3HpfButton.Click += new System.EventHandler(this.OnChannelButtonClick);
            // 
            // row4Panel
            // 
            this.row4Panel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.row4Panel.Controls.Add(this.chan4LpfButton);
            this.row4Panel.Controls.Add(this.chan4HpfNumericUpDown);
            this.row4Panel.Controls.Add(this.chan4LpfCheckBox);
            this.row4Panel.Controls.Add(this.chan4HpfTypeComboBox);
            this.row4Panel.Controls.Add(this.chan4PhaseCheckBox);
            this.row4Panel.Controls.Add(this.chan4LpfTypeComboBox);
            this.row4Panel.Controls.Add(this.chan4HpfCheckBox);
            this.row4Panel.Controls.Add(this.chan4LpfNumericUpDown);
            this.row4Panel.Controls.Add(this.chan4HpfButton);
            this.row4Panel.Dock = System.Windows.Forms.DockStyle.Top;
            this.row4Panel.Location = new System.Drawing.Point(0, 112);
            this.row4Panel.Name = "row4Panel";
            this.row4Panel.Size = new System.Drawing.Size(734, 28);
            this.row4Panel.TabIndex = 4;
            // 
            // chan4LpfButton
            // 
            this.chan4LpfButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chan4LpfButton.Location = new System.Drawing.Point(2, 4);
            this.chan4LpfButton.Name = "chan4LpfButton";
            this.chan4LpfButton.Size = new System.Drawing.Size(48, 21);
            this.chan4LpfButton.TabIndex = 0;
            this.chan4LpfButton.Text = "4";
            this.chan4LpfButton.UseVisualStyleBackColor = true;
            this.chan4LpfButton.Click += new System.EventHandler(this.OnChannelButtonClick);
            // 
            // chan4HpfNumericUpDown
            // 
            this.chan4HpfNumericUpDown.DecimalPlaces = 1;
            this.chan4HpfNumericUpDown.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            this.chan4HpfNumericUpDown.Location = new System.Drawing.Point(536, 3);
            this.chan4HpfNumericUpDown.Name = "chan4HpfNumericUpDown";
            this.chan4HpfNumericUpDown.Size = new System.Drawing.Size(70, 20);
            this.chan4HpfNumericUpDown.TabIndex = 9;
            this.chan4HpfNumericUpDown.ValueChanged += new System.EventHandler(this.OnFreqUpDownValueChanged);
            // 
            // chan4LpfCheckBox
            // 
            this.chan4LpfCheckBox.AutoSize = true;
            this.chan4LpfCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chan4LpfCheckBox.Location = new System.Drawing.Point(70, 7);
            this.chan4LpfCheckBox.Name = "chan4LpfCheckBox";
            this.chan4LpfCheckBox.Size = new System.Drawing.Size(15, 14);
            this.chan4LpfCheckBox.TabIndex = 1;
            this.chan4LpfCheckBox.UseVisualStyleBackColor = true;
            this.chan4LpfCheckBox.CheckedChanged += new System.EventHandler(this.OnEnabledCheckedChanged);
            // 
            // chan4HpfTypeComboBox
            // 
            this.chan4HpfTypeComboBox.FormattingEnabled = true;
            this.chan4HpfTypeComboBox.Location = new System.Drawing.Point(414, 3);
            this.chan4HpfTypeComboBox.Name = "chan4HpfTypeComboBox";
            this.chan4HpfTypeComboBox.Size = new System.Drawing.Size(105, 21);
            this.chan4HpfTypeComboBox.TabIndex = 8;
            this.chan4HpfTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.OnTypeComboSelectedIndexChanged);
            // 
            // chan4PhaseCheckBox
            // 
            this.chan4PhaseCheckBox.AutoSize = true;
            this.chan4PhaseCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chan4PhaseCheckBox.Location = new System.Drawing.Point(656, 6);
            this.chan4PhaseCheckBox.Name = "chan4HpfPhaseCheckBox";
            this.chan4PhaseCheckBox.Size = new System.Drawing.Size(15, 14);
            this.chan4PhaseCheckBox.TabIndex = 7;
            this.chan4PhaseCheckBox.UseVisualStyleBackColor = true;
            this.chan4PhaseCheckBox.CheckedChanged += new System.EventHandler(this.OnPhaseCheckedChanged);
            // 
            // chan4LpfTypeComboBox
            // 
            this.chan4LpfTypeComboBox.FormattingEnabled = true;
            this.chan4LpfTypeComboBox.Location = new System.Drawing.Point(104, 3);
            this.chan4LpfTypeComboBox.Name = "chan4LpfTypeComboBox";
            this.chan4LpfTypeComboBox.Size = new System.Drawing.Size(105, 21);
            this.chan4LpfTypeComboBox.TabIndex = 3;
            this.chan4LpfTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.OnTypeComboSelectedIndexChanged);
            // 
            // chan4HpfCheckBox
            // 
            this.chan4HpfCheckBox.AutoSize = true;
            this.chan4HpfCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chan4HpfCheckBox.Location = new System.Drawing.Point(378, 6);
            this.chan4HpfCheckBox.Name = "chan4HpfCheckBox";
            this.chan4HpfCheckBox.Size = new System.Drawing.Size(15, 14);
            this.chan4HpfCheckBox.TabIndex = 6;
            this.chan4HpfCheckBox.UseVisualStyleBackColor = true;
            this.chan4HpfCheckBox.CheckedChanged += new System.EventHandler(this.OnEnabledCheckedChanged);
            // 
            // chan4LpfNumericUpDown
            // 
            this.chan4LpfNumericUpDown.DecimalPlaces = 1;
            this.chan4LpfNumericUpDown.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            this.chan4LpfNumericUpDown.Location = new System.Drawing.Point(216, 3);
            this.chan4LpfNumericUpDown.Name = "chan4LpfNumericUpDown";
            this.chan4LpfNumericUpDown.Size = new System.Drawing.Size(70, 20);
            this.chan4LpfNumericUpDown.TabIndex = 4;
            this.chan4LpfNumericUpDown.ValueChanged += new System.EventHandler(this.OnFreqUpDownValueChanged);
            // 
            // chan4HpfButton
            // 
            this.chan4HpfButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chan4HpfButton.Location = new System.Drawing.Point(309, 3);
            this.chan4HpfButton.Name = "chan4HpfButton";
            this.chan4HpfButton.Size = new System.Drawing.Size(48, 21);
            this.chan4HpfButton.TabIndex = 5;
            this.chan4HpfButton.Text = "4";
            this.chan4HpfButton.UseVisualStyleBackColor = true;
            this.chan4HpfButton.Click += new System.EventHandler(this.OnChannelButtonClick);
            // 
            // row5Panel
            // 
            this.row5Panel.BackColor = System.Drawing.Color.Gainsboro;
            this.row5Panel.Controls.Add(this.chan5LpfButton);
            this.row5Panel.Controls.Add(this.chan5HpfNumericUpDown);
            this.row5Panel.Controls.Add(this.chan5LpfCheckBox);
            this.row5Panel.Controls.Add(this.chan5HpfTypeComboBox);
            this.row5Panel.Controls.Add(this.chan5PhaseCheckBox);
            this.row5Panel.Controls.Add(this.chan5LpfTypeComboBox);
            this.row5Panel.Controls.Add(this.chan5HpfCheckBox);
            this.row5Panel.Controls.Add(this.chan5LpfNumericUpDown);
            this.row5Panel.Controls.Add(this.chan5HpfButton);
            this.row5Panel.Dock = System.Windows.Forms.DockStyle.Top;
            this.row5Panel.Location = new System.Drawing.Point(0, 140);
            this.row5Panel.Name = "row5Panel";
            this.row5Panel.Size = new System.Drawing.Size(734, 28);
            this.row5Panel.TabIndex = 5;
            // 
            // chan5LpfButton
            // 
            this.chan5LpfButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chan5LpfButton.Location = new System.Drawing.Point(2, 4);
            this.chan5LpfButton.Name = "chan5LpfButton";
            this.chan5LpfButton.Size = new System.Drawing.Size(48, 21);
            this.chan5LpfButton.TabIndex = 0;
            this.chan5LpfButton.Text = "5";
            this.chan5LpfButton.UseVisualStyleBackColor = true;
            this.chan5LpfButton.Click += new System.EventHandler(this.OnChannelButtonClick);
            // 
            // chan5HpfNumericUpDown
            // 
            this.chan5HpfNumericUpDown.DecimalPlaces = 1;
            this.chan5HpfNumericUpDown.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            this.chan5HpfNumericUpDown.Location = new System.Drawing.Point(536, 3);
            this.chan5HpfNumericUpDown.Name = "chan5HpfNumericUpDown";
            this.chan5HpfNumericUpDown.Size = new System.Drawing.Size(70, 20);
            this.chan5HpfNumericUpDown.TabIndex = 9;
            this.chan5HpfNumericUpDown.ValueChanged += new System.EventHandler(this.OnFreqUpDownValueChanged);
            // 
            // chan5LpfCheckBox
            // 
            this.chan5LpfCheckBox.AutoSize = true;
            this.chan5LpfCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chan5LpfCheckBox.Location = new System.Drawing.Point(70, 7);
            this.chan5LpfCheckBox.Name = "chan5LpfCheckBox";
            this.chan5LpfCheckBox.Size = new System.Drawing.Size(15, 14);
            this.chan5LpfCheckBox.TabIndex = 1;
            this.chan5LpfCheckBox.UseVisualStyleBackColor = true;
            this.chan5LpfCheckBox.CheckedChanged += new System.EventHandler(this.OnEnabledCheckedChanged);
            // 
            // chan5HpfTypeComboBox
            // 
            this.chan5HpfTypeComboBox.FormattingEnabled = true;
            this.chan5HpfTypeComboBox.Location = new System.Drawing.Point(414, 3);
            this.chan5HpfTypeComboBox.Name = "chan5HpfTypeComboBox";
            this.chan5HpfTypeComboBox.Size = new System.Drawing.Size(105, 21);
            this.chan5HpfTypeComboBox.TabIndex = 8;
            this.chan5HpfTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.OnTypeComboSelectedIndexChanged);
            // 
            // chan5PhaseCheckBox
            // 
            this.chan5PhaseCheckBox.AutoSize = true;
            this.chan5PhaseCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chan5PhaseCheckBox.Location = new System.Drawing.Point(656, 6);
            this.chan5PhaseCheckBox.Name = "chan5HpfPhaseCheckBox";
            this.chan5PhaseCheckBox.Size = new System.Drawing.Size(15, 14);
            this.chan5PhaseCheckBox.TabIndex = 7;
            this.chan5PhaseCheckBox.UseVisualStyleBackColor = true;
            this.chan5PhaseCheckBox.CheckedChanged += new System.EventHandler(this.OnPhaseCheckedChanged);
            // 
            // chan5LpfTypeComboBox
            // 
            this.chan5LpfTypeComboBox.FormattingEnabled = true;
            this.chan5LpfTypeComboBox.Location = new System.Drawing.Point(104, 3);
            this.chan5LpfTypeComboBox.Name = "chan5LpfTypeComboBox";
            this.chan5LpfTypeComboBox.Size = new System.Drawing.Size(105, 21);
            this.chan5LpfTypeComboBox.TabIndex = 3;
            this.chan5LpfTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.OnTypeComboSelectedIndexChanged);
            // 
            // chan5HpfCheckBox
            // 
            this.chan5HpfCheckBox.AutoSize = true;
            this.chan5HpfCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chan5HpfCheckBox.Location = new System.Drawing.Point(378, 6);
            this.chan5HpfCheckBox.Name = "chan5HpfCheckBox";
            this.chan5HpfCheckBox.Size = new System.Drawing.Size(15, 14);
            this.chan5HpfCheckBox.TabIndex = 6;
            this.chan5HpfCheckBox.UseVisualStyleBackColor = true;
            this.chan5HpfCheckBox.CheckedChanged += new System.EventHandler(this.OnEnabledCheckedChanged);
            // 
            // chan5LpfNumericUpDown
            // 
            this.chan5LpfNumericUpDown.DecimalPlaces = 1;
            this.chan5LpfNumericUpDown.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            this.chan5LpfNumericUpDown.Location = new System.Drawing.Point(216, 3);
            this.chan5LpfNumericUpDown.Name = "chan5LpfNumericUpDown";
            this.chan5LpfNumericUpDown.Size = new System.Drawing.Size(70, 20);
            this.chan5LpfNumericUpDown.TabIndex = 4;
            this.chan5LpfNumericUpDown.ValueChanged += new System.EventHandler(this.OnFreqUpDownValueChanged);
            // 
            // chan5HpfButton
            // 
            this.chan5HpfButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chan5HpfButton.Location = new System.Drawing.Point(309, 3);
            this.chan5HpfButton.Name = "chan5HpfButton";
            this.chan5HpfButton.Size = new System.Drawing.Size(48, 21);
            this.chan5HpfButton.TabIndex = 5;
            this.chan5HpfButton.Text = "5";
            this.chan5HpfButton.UseVisualStyleBackColor = true;
            this.chan5HpfButton.Click += new System.EventHandler(this.OnChannelButtonClick);
            // 
            // row6Panel
            // 
            this.row6Panel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.row6Panel.Controls.Add(this.chan6LpfButton);
            this.row6Panel.Controls.Add(this.chan6HpfNumericUpDown);
            this.row6Panel.Controls.Add(this.chan6LpfCheckBox);
            this.row6Panel.Controls.Add(this.chan6HpfTypeComboBox);
            this.row6Panel.Controls.Add(this.chan6PhaseCheckBox);
            this.row6Panel.Controls.Add(this.chan6LpfTypeComboBox);
            this.row6Panel.Controls.Add(this.chan6HpfCheckBox);
            this.row6Panel.Controls.Add(this.chan6LpfNumericUpDown);
            this.row6Panel.Controls.Add(this.chan6HpfButton);
            this.row6Panel.Dock = System.Windows.Forms.DockStyle.Top;
            this.row6Panel.Location = new System.Drawing.Point(0, 168);
            this.row6Panel.Name = "row6Panel";
            this.row6Panel.Size = new System.Drawing.Size(734, 28);
            this.row6Panel.TabIndex = 6;
            // 
            // chan6LpfButton
            // 
            this.chan6LpfButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chan6LpfButton.Location = new System.Drawing.Point(2, 4);
            this.chan6LpfButton.Name = "chan6LpfButton";
            this.chan6LpfButton.Size = new System.Drawing.Size(48, 21);
            this.chan6LpfButton.TabIndex = 0;
            this.chan6LpfButton.Text = "6";
            this.chan6LpfButton.UseVisualStyleBackColor = true;
            this.chan6LpfButton.Click += new System.EventHandler(this.OnChannelButtonClick);
            // 
            // chan6HpfNumericUpDown
            // 
            this.chan6HpfNumericUpDown.DecimalPlaces = 1;
            this.chan6HpfNumericUpDown.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            this.chan6HpfNumericUpDown.Location = new System.Drawing.Point(536, 3);
            this.chan6HpfNumericUpDown.Name = "chan6HpfNumericUpDown";
            this.chan6HpfNumericUpDown.Size = new System.Drawing.Size(70, 20);
            this.chan6HpfNumericUpDown.TabIndex = 9;
            this.chan6HpfNumericUpDown.ValueChanged += new System.EventHandler(this.OnFreqUpDownValueChanged);
            // 
            // chan6LpfCheckBox
            // 
            this.chan6LpfCheckBox.AutoSize = true;
            this.chan6LpfCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chan6LpfCheckBox.Location = new System.Drawing.Point(70, 7);
            this.chan6LpfCheckBox.Name = "chan6LpfCheckBox";
            this.chan6LpfCheckBox.Size = new System.Drawing.Size(15, 14);
            this.chan6LpfCheckBox.TabIndex = 1;
            this.chan6LpfCheckBox.UseVisualStyleBackColor = true;
            this.chan6LpfCheckBox.CheckedChanged += new System.EventHandler(this.OnEnabledCheckedChanged);
            // 
            // chan6HpfTypeComboBox
            // 
            this.chan6HpfTypeComboBox.FormattingEnabled = true;
            this.chan6HpfTypeComboBox.Location = new System.Drawing.Point(414, 3);
            this.chan6HpfTypeComboBox.Name = "chan6HpfTypeComboBox";
            this.chan6HpfTypeComboBox.Size = new System.Drawing.Size(105, 21);
            this.chan6HpfTypeComboBox.TabIndex = 8;
            this.chan6HpfTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.OnTypeComboSelectedIndexChanged);
            // 
            // chan6PhaseCheckBox
            // 
            this.chan6PhaseCheckBox.AutoSize = true;
            this.chan6PhaseCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chan6PhaseCheckBox.Location = new System.Drawing.Point(656, 6);
            this.chan6PhaseCheckBox.Name = "chan6HpfPhaseCheckBox";
            this.chan6PhaseCheckBox.Size = new System.Drawing.Size(15, 14);
            this.chan6PhaseCheckBox.TabIndex = 7;
            this.chan6PhaseCheckBox.UseVisualStyleBackColor = true;
            this.chan6PhaseCheckBox.CheckedChanged += new System.EventHandler(this.OnPhaseCheckedChanged);
            // 
            // chan6LpfTypeComboBox
            // 
            this.chan6LpfTypeComboBox.FormattingEnabled = true;
            this.chan6LpfTypeComboBox.Location = new System.Drawing.Point(104, 3);
            this.chan6LpfTypeComboBox.Name = "chan6LpfTypeComboBox";
            this.chan6LpfTypeComboBox.Size = new System.Drawing.Size(105, 21);
            this.chan6LpfTypeComboBox.TabIndex = 3;
            this.chan6LpfTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.OnTypeComboSelectedIndexChanged);
            // 
            // chan6HpfCheckBox
            // 
            this.chan6HpfCheckBox.AutoSize = true;
            this.chan6HpfCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chan6HpfCheckBox.Location = new System.Drawing.Point(378, 6);
            this.chan6HpfCheckBox.Name = "chan6HpfCheckBox";
            this.chan6HpfCheckBox.Size = new System.Drawing.Size(15, 14);
            this.chan6HpfCheckBox.TabIndex = 6;
            this.chan6HpfCheckBox.UseVisualStyleBackColor = true;
            this.chan6HpfCheckBox.CheckedChanged += new System.EventHandler(this.OnEnabledCheckedChanged);
            // 
            // chan6LpfNumericUpDown
            // 
            this.chan6LpfNumericUpDown.DecimalPlaces = 1;
            this.chan6LpfNumericUpDown.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            this.chan6LpfNumericUpDown.Location = new System.Drawing.Point(216, 3);
            this.chan6LpfNumericUpDown.Name = "chan6LpfNumericUpDown";
            this.chan6LpfNumericUpDown.Size = new System.Drawing.Size(70, 20);
            this.chan6LpfNumericUpDown.TabIndex = 4;
            this.chan6LpfNumericUpDown.ValueChanged += new System.EventHandler(this.OnFreqUpDownValueChanged);
            // 
            // chan6HpfButton
            // 
            this.chan6HpfButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chan6HpfButton.Location = new System.Drawing.Point(309, 3);
            this.chan6HpfButton.Name = "chan6HpfButton";
            this.chan6HpfButton.Size = new System.Drawing.Size(48, 21);
            this.chan6HpfButton.TabIndex = 5;
            this.chan6HpfButton.Text = "6";
            this.chan6HpfButton.UseVisualStyleBackColor = true;
            this.chan6HpfButton.Click += new System.EventHandler(this.OnChannelButtonClick);
            // 
            // row7Panel
            // 
            this.row7Panel.BackColor = System.Drawing.Color.Gainsboro;
            this.row7Panel.Controls.Add(this.chan7LpfButton);
            this.row7Panel.Controls.Add(this.chan7HpfNumericUpDown);
            this.row7Panel.Controls.Add(this.chan7LpfCheckBox);
            this.row7Panel.Controls.Add(this.chan7HpfTypeComboBox);
            this.row7Panel.Controls.Add(this.chan7PhaseCheckBox);
            this.row7Panel.Controls.Add(this.chan7LpfTypeComboBox);
            this.row7Panel.Controls.Add(this.chan7HpfCheckBox);
            this.row7Panel.Controls.Add(this.chan7LpfNumericUpDown);
            this.row7Panel.Controls.Add(this.chan7HpfButton);
            this.row7Panel.Dock = System.Windows.Forms.DockStyle.Top;
            this.row7Panel.Location = new System.Drawing.Point(0, 196);
            this.row7Panel.Name = "row7Panel";
            this.row7Panel.Size = new System.Drawing.Size(734, 28);
            this.row7Panel.TabIndex = 7;
            // 
            // chan7LpfButton
            // 
            this.chan7LpfButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chan7LpfButton.Location = new System.Drawing.Point(2, 4);
            this.chan7LpfButton.Name = "chan7LpfButton";
            this.chan7LpfButton.Size = new System.Drawing.Size(48, 21);
            this.chan7LpfButton.TabIndex = 0;
            this.chan7LpfButton.Text = "7";
            this.chan7LpfButton.UseVisualStyleBackColor = true;
            this.chan7LpfButton.Click += new System.EventHandler(this.OnChannelButtonClick);
            // 
            // chan7HpfNumericUpDown
            // 
            this.chan7HpfNumericUpDown.DecimalPlaces = 1;
            this.chan7HpfNumericUpDown.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            this.chan7HpfNumericUpDown.Location = new System.Drawing.Point(536, 3);
            this.chan7HpfNumericUpDown.Name = "chan7HpfNumericUpDown";
            this.chan7HpfNumericUpDown.Size = new System.Drawing.Size(70, 20);
            this.chan7HpfNumericUpDown.TabIndex = 9;
            this.chan7HpfNumericUpDown.ValueChanged += new System.EventHandler(this.OnFreqUpDownValueChanged);
            // 
            // chan7LpfCheckBox
            // 
            this.chan7LpfCheckBox.AutoSize = true;
            this.chan7LpfCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chan7LpfCheckBox.Location = new System.Drawing.Point(70, 7);
            this.chan7LpfCheckBox.Name = "chan7LpfCheckBox";
            this.chan7LpfCheckBox.Size = new System.Drawing.Size(15, 14);
            this.chan7LpfCheckBox.TabIndex = 1;
            this.chan7LpfCheckBox.UseVisualStyleBackColor = true;
            this.chan7LpfCheckBox.CheckedChanged += new System.EventHandler(this.OnEnabledCheckedChanged);
            // 
            // chan7HpfTypeComboBox
            // 
            this.chan7HpfTypeComboBox.FormattingEnabled = true;
            this.chan7HpfTypeComboBox.Location = new System.Drawing.Point(414, 3);
            this.chan7HpfTypeComboBox.Name = "chan7HpfTypeComboBox";
            this.chan7HpfTypeComboBox.Size = new System.Drawing.Size(105, 21);
            this.chan7HpfTypeComboBox.TabIndex = 8;
            this.chan7HpfTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.OnTypeComboSelectedIndexChanged);
            // 
            // chan7PhaseCheckBox
            // 
            this.chan7PhaseCheckBox.AutoSize = true;
            this.chan7PhaseCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chan7PhaseCheckBox.Location = new System.Drawing.Point(656, 6);
            this.chan7PhaseCheckBox.Name = "chan7HpfPhaseCheckBox";
            this.chan7PhaseCheckBox.Size = new System.Drawing.Size(15, 14);
            this.chan7PhaseCheckBox.TabIndex = 7;
            this.chan7PhaseCheckBox.UseVisualStyleBackColor = true;
            this.chan7PhaseCheckBox.CheckedChanged += new System.EventHandler(this.OnPhaseCheckedChanged);
            // 
            // chan7LpfTypeComboBox
            // 
            this.chan7LpfTypeComboBox.FormattingEnabled = true;
            this.chan7LpfTypeComboBox.Location = new System.Drawing.Point(104, 3);
            this.chan7LpfTypeComboBox.Name = "chan7LpfTypeComboBox";
            this.chan7LpfTypeComboBox.Size = new System.Drawing.Size(105, 21);
            this.chan7LpfTypeComboBox.TabIndex = 3;
            this.chan7LpfTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.OnTypeComboSelectedIndexChanged);
            // 
            // chan7HpfCheckBox
            // 
            this.chan7HpfCheckBox.AutoSize = true;
            this.chan7HpfCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chan7HpfCheckBox.Location = new System.Drawing.Point(378, 6);
            this.chan7HpfCheckBox.Name = "chan7HpfCheckBox";
            this.chan7HpfCheckBox.Size = new System.Drawing.Size(15, 14);
            this.chan7HpfCheckBox.TabIndex = 6;
            this.chan7HpfCheckBox.UseVisualStyleBackColor = true;
            this.chan7HpfCheckBox.CheckedChanged += new System.EventHandler(this.OnEnabledCheckedChanged);
            // 
            // chan7LpfNumericUpDown
            // 
            this.chan7LpfNumericUpDown.DecimalPlaces = 1;
            this.chan7LpfNumericUpDown.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            this.chan7LpfNumericUpDown.Location = new System.Drawing.Point(216, 3);
            this.chan7LpfNumericUpDown.Name = "chan7LpfNumericUpDown";
            this.chan7LpfNumericUpDown.Size = new System.Drawing.Size(70, 20);
            this.chan7LpfNumericUpDown.TabIndex = 4;
            this.chan7LpfNumericUpDown.ValueChanged += new System.EventHandler(this.OnFreqUpDownValueChanged);
            // 
            // chan7HpfButton
            // 
            this.chan7HpfButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chan7HpfButton.Location = new System.Drawing.Point(309, 3);
            this.chan7HpfButton.Name = "chan7HpfButton";
            this.chan7HpfButton.Size = new System.Drawing.Size(48, 21);
            this.chan7HpfButton.TabIndex = 5;
            this.chan7HpfButton.Text = "7";
            this.chan7HpfButton.UseVisualStyleBackColor = true;
            this.chan7HpfButton.Click += new System.EventHandler(this.OnChannelButtonClick);
            // 
            // row8Panel
            // 
            this.row8Panel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.row8Panel.Controls.Add(this.chan8LpfButton);
            this.row8Panel.Controls.Add(this.chan8HpfNumericUpDown);
            this.row8Panel.Controls.Add(this.chan8LpfCheckBox);
            this.row8Panel.Controls.Add(this.chan8HpfTypeComboBox);
            this.row8Panel.Controls.Add(this.chan8PhaseCheckBox);
            this.row8Panel.Controls.Add(this.chan8LpfTypeComboBox);
            this.row8Panel.Controls.Add(this.chan8HpfCheckBox);
            this.row8Panel.Controls.Add(this.chan8LpfNumericUpDown);
            this.row8Panel.Controls.Add(this.chan8HpfButton);
            this.row8Panel.Dock = System.Windows.Forms.DockStyle.Top;
            this.row8Panel.Location = new System.Drawing.Point(0, 224);
            this.row8Panel.Name = "row8Panel";
            this.row8Panel.Size = new System.Drawing.Size(734, 28);
            this.row8Panel.TabIndex = 8;
            // 
            // chan8LpfButton
            // 
            this.chan8LpfButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chan8LpfButton.Location = new System.Drawing.Point(2, 4);
            this.chan8LpfButton.Name = "chan8LpfButton";
            this.chan8LpfButton.Size = new System.Drawing.Size(48, 21);
            this.chan8LpfButton.TabIndex = 0;
            this.chan8LpfButton.Text = "8";
            this.chan8LpfButton.UseVisualStyleBackColor = true;
            this.chan8LpfButton.Click += new System.EventHandler(this.OnChannelButtonClick);
            // 
            // chan8HpfNumericUpDown
            // 
            this.chan8HpfNumericUpDown.DecimalPlaces = 1;
            this.chan8HpfNumericUpDown.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            this.chan8HpfNumericUpDown.Location = new System.Drawing.Point(536, 3);
            this.chan8HpfNumericUpDown.Name = "chan8HpfNumericUpDown";
            this.chan8HpfNumericUpDown.Size = new System.Drawing.Size(70, 20);
            this.chan8HpfNumericUpDown.TabIndex = 9;
            this.chan8HpfNumericUpDown.ValueChanged += new System.EventHandler(this.OnFreqUpDownValueChanged);
            // 
            // chan8LpfCheckBox
            // 
            this.chan8LpfCheckBox.AutoSize = true;
            this.chan8LpfCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chan8LpfCheckBox.Location = new System.Drawing.Point(70, 7);
            this.chan8LpfCheckBox.Name = "chan8LpfCheckBox";
            this.chan8LpfCheckBox.Size = new System.Drawing.Size(15, 14);
            this.chan8LpfCheckBox.TabIndex = 1;
            this.chan8LpfCheckBox.UseVisualStyleBackColor = true;
            this.chan8LpfCheckBox.CheckedChanged += new System.EventHandler(this.OnEnabledCheckedChanged);
            // 
            // chan8HpfTypeComboBox
            // 
            this.chan8HpfTypeComboBox.FormattingEnabled = true;
            this.chan8HpfTypeComboBox.Location = new System.Drawing.Point(414, 3);
            this.chan8HpfTypeComboBox.Name = "chan8HpfTypeComboBox";
            this.chan8HpfTypeComboBox.Size = new System.Drawing.Size(105, 21);
            this.chan8HpfTypeComboBox.TabIndex = 8;
            this.chan8HpfTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.OnTypeComboSelectedIndexChanged);
            // 
            // chan8PhaseCheckBox
            // 
            this.chan8PhaseCheckBox.AutoSize = true;
            this.chan8PhaseCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chan8PhaseCheckBox.Location = new System.Drawing.Point(656, 6);
            this.chan8PhaseCheckBox.Name = "chan8HpfPhaseCheckBox";
            this.chan8PhaseCheckBox.Size = new System.Drawing.Size(15, 14);
            this.chan8PhaseCheckBox.TabIndex = 7;
            this.chan8PhaseCheckBox.UseVisualStyleBackColor = true;
            this.chan8PhaseCheckBox.CheckedChanged += new System.EventHandler(this.OnPhaseCheckedChanged);
            // 
            // chan8LpfTypeComboBox
            // 
            this.chan8LpfTypeComboBox.FormattingEnabled = true;
            this.chan8LpfTypeComboBox.Location = new System.Drawing.Point(104, 3);
            this.chan8LpfTypeComboBox.Name = "chan8LpfTypeComboBox";
            this.chan8LpfTypeComboBox.Size = new System.Drawing.Size(105, 21);
            this.chan8LpfTypeComboBox.TabIndex = 3;
            this.chan8LpfTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.OnTypeComboSelectedIndexChanged);
            // 
            // chan8HpfCheckBox
            // 
            this.chan8HpfCheckBox.AutoSize = true;
            this.chan8HpfCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chan8HpfCheckBox.Location = new System.Drawing.Point(378, 6);
            this.chan8HpfCheckBox.Name = "chan8HpfCheckBox";
            this.chan8HpfCheckBox.Size = new System.Drawing.Size(15, 14);
            this.chan8HpfCheckBox.TabIndex = 6;
            this.chan8HpfCheckBox.UseVisualStyleBackColor = true;
            this.chan8HpfCheckBox.CheckedChanged += new System.EventHandler(this.OnEnabledCheckedChanged);
            // 
            // chan8LpfNumericUpDown
            // 
            this.chan8LpfNumericUpDown.DecimalPlaces = 1;
            this.chan8LpfNumericUpDown.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            this.chan8LpfNumericUpDown.Location = new System.Drawing.Point(216, 3);
            this.chan8LpfNumericUpDown.Name = "chan8LpfNumericUpDown";
            this.chan8LpfNumericUpDown.Size = new System.Drawing.Size(70, 20);
            this.chan8LpfNumericUpDown.TabIndex = 4;
            this.chan8LpfNumericUpDown.ValueChanged += new System.EventHandler(this.OnFreqUpDownValueChanged);
            // 
            // chan8HpfButton
            // 
            this.chan8HpfButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chan8HpfButton.Location = new System.Drawing.Point(309, 3);
            this.chan8HpfButton.Name = "chan8HpfButton";
            this.chan8HpfButton.Size = new System.Drawing.Size(48, 21);
            this.chan8HpfButton.TabIndex = 5;
            this.chan8HpfButton.Text = "8";
            this.chan8HpfButton.UseVisualStyleBackColor = true;
            this.chan8HpfButton.Click += new System.EventHandler(this.OnChannelButtonClick);
            // 
            // CrossoverEqTable2
            // 
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.row8Panel);
            this.Controls.Add(this.row7Panel);
            this.Controls.Add(this.row6Panel);
            this.Controls.Add(this.row5Panel);
            this.Controls.Add(this.row4Panel);
            this.Controls.Add(this.row3Panel);
            this.Controls.Add(this.row2Panel);
            this.Controls.Add(this.row1Panel);
            this.Controls.Add(this.headerPanel);
            this.Name = "CrossoverEqTable2";
            this.Size = new System.Drawing.Size(734, 252);
            this.headerPanel.ResumeLayout(false);
            this.headerPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chan1LpfNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chan1HpfNumericUpDown)).EndInit();
            this.row1Panel.ResumeLayout(false);
            this.row1Panel.PerformLayout();
            this.row2Panel.ResumeLayout(false);
            this.row2Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chan2HpfNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chan2LpfNumericUpDown)).EndInit();
            this.row3Panel.ResumeLayout(false);
            this.row3Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chan3HpfNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chan3LpfNumericUpDown)).EndInit();
            this.row4Panel.ResumeLayout(false);
            this.row4Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chan4HpfNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chan4LpfNumericUpDown)).EndInit();
            this.row5Panel.ResumeLayout(false);
            this.row5Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chan5HpfNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chan5LpfNumericUpDown)).EndInit();
            this.row6Panel.ResumeLayout(false);
            this.row6Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chan6HpfNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chan6LpfNumericUpDown)).EndInit();
            this.row7Panel.ResumeLayout(false);
            this.row7Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chan7HpfNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chan7LpfNumericUpDown)).EndInit();
            this.row8Panel.ResumeLayout(false);
            this.row8Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chan8HpfNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chan8LpfNumericUpDown)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label _lpfChanHeaderLabel;
        private System.Windows.Forms.Label _lpfEnabledHeaderLabel;
        private System.Windows.Forms.Label _lpfTypeHeaderLabel;
        private System.Windows.Forms.Label _lpfFreqHeaderLabel;
        private System.Windows.Forms.Label _hpfEnabledHeaderLabel;
        private System.Windows.Forms.Label _hpfTypeHeaderLabel;
        private System.Windows.Forms.Label _hpfFreqHeaderLabel;
        private System.Windows.Forms.Label _phaseHeaderLabel;
        private System.Windows.Forms.Label _hpfChanHeaderLabel;
        private System.Windows.Forms.Panel headerPanel;
        private System.Windows.Forms.Button chan1LpfButton;
        private System.Windows.Forms.CheckBox chan1LpfCheckBox;
        private System.Windows.Forms.ComboBox chan1LpfTypeComboBox;
        private System.Windows.Forms.NumericUpDown chan1LpfNumericUpDown;
        private System.Windows.Forms.Button chan1HpfButton;
        private System.Windows.Forms.CheckBox chan1HpfCheckBox;
        private System.Windows.Forms.CheckBox chan1PhaseCheckBox;
        private System.Windows.Forms.ComboBox chan1HpfTypeComboBox;
        private System.Windows.Forms.NumericUpDown chan1HpfNumericUpDown;
        private System.Windows.Forms.Panel row1Panel;
        private System.Windows.Forms.Panel row2Panel;
        private System.Windows.Forms.Button chan2LpfButton;
        private System.Windows.Forms.NumericUpDown chan2HpfNumericUpDown;
        private System.Windows.Forms.CheckBox chan2LpfCheckBox;
        private System.Windows.Forms.ComboBox chan2HpfTypeComboBox;
        private System.Windows.Forms.CheckBox chan2PhaseCheckBox;
        private System.Windows.Forms.ComboBox chan2LpfTypeComboBox;
        private System.Windows.Forms.CheckBox chan2HpfCheckBox;
        private System.Windows.Forms.NumericUpDown chan2LpfNumericUpDown;
        private System.Windows.Forms.Button chan2HpfButton;
        private System.Windows.Forms.Panel row3Panel;
        private System.Windows.Forms.Button chan3LpfButton;
        private System.Windows.Forms.NumericUpDown chan3HpfNumericUpDown;
        private System.Windows.Forms.CheckBox chan3LpfCheckBox;
        private System.Windows.Forms.ComboBox chan3HpfTypeComboBox;
        private System.Windows.Forms.CheckBox chan3PhaseCheckBox;
        private System.Windows.Forms.ComboBox chan3LpfTypeComboBox;
        private System.Windows.Forms.CheckBox chan3HpfCheckBox;
        private System.Windows.Forms.NumericUpDown chan3LpfNumericUpDown;
        private System.Windows.Forms.Button chan3HpfButton;
        private System.Windows.Forms.Panel row4Panel;
        private System.Windows.Forms.Button chan4LpfButton;
        private System.Windows.Forms.NumericUpDown chan4HpfNumericUpDown;
        private System.Windows.Forms.CheckBox chan4LpfCheckBox;
        private System.Windows.Forms.ComboBox chan4HpfTypeComboBox;
        private System.Windows.Forms.CheckBox chan4PhaseCheckBox;
        private System.Windows.Forms.ComboBox chan4LpfTypeComboBox;
        private System.Windows.Forms.CheckBox chan4HpfCheckBox;
        private System.Windows.Forms.NumericUpDown chan4LpfNumericUpDown;
        private System.Windows.Forms.Button chan4HpfButton;
        private System.Windows.Forms.Panel row5Panel;
        private System.Windows.Forms.Button chan5LpfButton;
        private System.Windows.Forms.NumericUpDown chan5HpfNumericUpDown;
        private System.Windows.Forms.CheckBox chan5LpfCheckBox;
        private System.Windows.Forms.ComboBox chan5HpfTypeComboBox;
        private System.Windows.Forms.CheckBox chan5PhaseCheckBox;
        private System.Windows.Forms.ComboBox chan5LpfTypeComboBox;
        private System.Windows.Forms.CheckBox chan5HpfCheckBox;
        private System.Windows.Forms.NumericUpDown chan5LpfNumericUpDown;
        private System.Windows.Forms.Button chan5HpfButton;
        private System.Windows.Forms.Panel row6Panel;
        private System.Windows.Forms.Button chan6LpfButton;
        private System.Windows.Forms.NumericUpDown chan6HpfNumericUpDown;
        private System.Windows.Forms.CheckBox chan6LpfCheckBox;
        private System.Windows.Forms.ComboBox chan6HpfTypeComboBox;
        private System.Windows.Forms.CheckBox chan6PhaseCheckBox;
        private System.Windows.Forms.ComboBox chan6LpfTypeComboBox;
        private System.Windows.Forms.CheckBox chan6HpfCheckBox;
        private System.Windows.Forms.NumericUpDown chan6LpfNumericUpDown;
        private System.Windows.Forms.Button chan6HpfButton;
        private System.Windows.Forms.Panel row7Panel;
        private System.Windows.Forms.Button chan7LpfButton;
        private System.Windows.Forms.NumericUpDown chan7HpfNumericUpDown;
        private System.Windows.Forms.CheckBox chan7LpfCheckBox;
        private System.Windows.Forms.ComboBox chan7HpfTypeComboBox;
        private System.Windows.Forms.CheckBox chan7PhaseCheckBox;
        private System.Windows.Forms.ComboBox chan7LpfTypeComboBox;
        private System.Windows.Forms.CheckBox chan7HpfCheckBox;
        private System.Windows.Forms.NumericUpDown chan7LpfNumericUpDown;
        private System.Windows.Forms.Button chan7HpfButton;
        private System.Windows.Forms.Panel row8Panel;
        private System.Windows.Forms.Button chan8LpfButton;
        private System.Windows.Forms.NumericUpDown chan8HpfNumericUpDown;
        private System.Windows.Forms.CheckBox chan8LpfCheckBox;
        private System.Windows.Forms.ComboBox chan8HpfTypeComboBox;
        private System.Windows.Forms.CheckBox chan8PhaseCheckBox;
        private System.Windows.Forms.ComboBox chan8LpfTypeComboBox;
        private System.Windows.Forms.CheckBox chan8HpfCheckBox;
        private System.Windows.Forms.NumericUpDown chan8LpfNumericUpDown;
        private System.Windows.Forms.Button chan8HpfButton;
        private System.Windows.Forms.ToolTip mainToolTip;
    }
}
