/*
 * Edits a TTS element's text and options: the input text, the read-only and list flags, a text
 * mode picked from a combo filled from TextInputMode, and a maximum text length. The parameterless
 * constructor caps both the length spinner and the text box at TTSElement.MaximumMaxTextLength.
 * The full constructor then fills the controls, clamps the length and binds the combo. Callers
 * read the results back through the properties after the dialog closes. The mode and length
 * controls are shown only while neither checkbox is checked.
 */
namespace Teltetia.Gui.Controls
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Teltetia.Core;
	using Teltetia.Resource;

	/// <summary>
	/// A class to show a generic inputbox for editting TTS elements.
	/// </summary>
	public class TTSElementInputBox : BaseWindowView
	{
		#region Instance Fields

		/// <summary>
		/// Component init and dispose
		/// </summary>
		private System.ComponentModel.IContainer components;
		
		#endregion

		#region Windows Form Designer Fields

		private System.Windows.Forms.CheckBox readOnlyCheckBox;
		private System.Windows.Forms.TextBox inputText;
		private System.Windows.Forms.CheckBox listCheckBox;
        private DialogButtons dialogButtons1;
        private NumericUpDown textLengthUpDown;
        private Label textLengthLabel;
        private ComboBox textModeCombo;
        private Label textModeLabel;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private Panel textPanel;
        private Panel optionsPanel;
		#endregion

		#region Initialization

		/// <summary>
		/// Constructor.
		/// </summary>
		public TTSElementInputBox()
		{
			// Required for Windows Form Designer support
			InitializeComponent();
			// The chained assignment sets the text box MaxLength first, replacing the designer's
			// 1000. It then gives the spinner the same Maximum, so the two limits agree.
			textLengthUpDown.Maximum = inputText.MaxLength = TTSElement.MaximumMaxTextLength;
		}

		/// <summary>
		/// Form constructor.
		/// </summary>
		///<param name="windowText">text of this window</param>
		///<param name="labelText">text on the label</param>
		///<param name="defaultValue">default input value</param>
		///<param name="readOnly">TTS read only mode</param>
		///<param name="textMode">text mode</param>
		///<param name="list">TTS list mode</param>
		///<param name="textLength">maximum length</param>
		public TTSElementInputBox(
			string windowText,
			string labelText,
			string defaultValue,
			bool readOnly,
			TextInputMode textMode,
			bool list,
			int textLength) : this()
		{
			// init field texts
			this.Text = windowText;
			this.groupBox2.Text = labelText;
			this.inputText.Text = defaultValue;
			this.readOnlyCheckBox.Checked = readOnly;
			this.listCheckBox.Checked = list;
            this.textLengthLabel.Text = Resources.IdMaxTextLength;

            // A length below the minimum of 1 becomes the maximum, not the minimum. A length above
            // the maximum is clamped to it. For example, with a maximum of 500, 0 becomes 500, 900
            // becomes 500, and 40 stays 40.
            if (textLength < (int) textLengthUpDown.Minimum)
            {
                textLength = (int)textLengthUpDown.Maximum;
            }
            if (textLength > (int)textLengthUpDown.Maximum)
            {
                textLength = (int)textLengthUpDown.Maximum;
            }
            textLengthUpDown.Value = textLength;

            // DisplayMember and ValueMember are set before DataSource, so each bound item shows
            // its Value and selects by its Key. SelectedValue then picks the entry whose Key
            // equals textMode.
            textModeCombo.DisplayMember = "Value";
            textModeCombo.ValueMember = "Key";
            textModeCombo.DataSource = EnumHelper.ToList(typeof(TextInputMode));
            textModeCombo.SelectedValue = textMode;
		}

		/// <summary>
		/// Performs tasks after form handle shown
		/// </summary>
		/// <param name="e">event args</param>
		protected override void OnShown(EventArgs e)
		{
			base.OnShown (e);
			// The base call runs first so Shown subscribers fire. Visibility is then reapplied
			// from the checkbox states in effect when the form appears.
			ShowHideControls();
		}

		/// <summary>
		/// Returns the new input text
		/// </summary>
		public string InputText
		{
			// Trims leading and trailing whitespace, including newlines the multiline box accepts,
			// so text made only of whitespace returns an empty string.
			get { return inputText.Text.Trim(); }
		}

		/// <summary>
		/// Returns the readonly mode
		/// </summary>
		public bool ReadOnly
		{
			get { return readOnlyCheckBox.Checked; }
		}

		/// <summary>
		/// Returns text mode
		/// </summary>
		public TextInputMode TextMode
		{
            // Unboxes SelectedValue, so the combo must have an item selected when this is read.
            get { return (TextInputMode)textModeCombo.SelectedValue; }
		}

		/// <summary>
		/// Returns the list mode
		/// </summary>
		public bool IsList
		{
			get { return listCheckBox.Checked; }
		}

        /// <summary>
        /// Returns the text capacity
        /// </summary>
        public int TextLength
        {
            // Value is always within the spinner's Minimum..Maximum, so the int cast cannot
            // overflow.
            get { return (int)textLengthUpDown.Value; }
        }
        #endregion

		#region Private Methods

		private void ShowHideControls()
		{
			// The mode and length row shows only when both checkboxes are clear. Each following
			// control copies the one before it, so all four controls toggle together.
			textModeLabel.Visible =  ! readOnlyCheckBox.Checked && ! listCheckBox.Checked;
            textLengthUpDown.Visible = textModeLabel.Visible;
			textModeCombo.Visible = textLengthUpDown.Visible;
			textLengthLabel.Visible = textLengthUpDown.Visible;
		}

		#endregion

		#region Event Handlers

        /// <summary>
        /// mode checked/unchecked
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event args</param>
        private void OnReadOnlyCheckedChanged(object sender, System.EventArgs e)
        {
            // Both the read-only and the list checkbox are wired to this handler, so either change
            // refreshes visibility.
            ShowHideControls();
        }

        #endregion

        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.readOnlyCheckBox = new System.Windows.Forms.CheckBox();
            this.inputText = new System.Windows.Forms.TextBox();
            this.listCheckBox = new System.Windows.Forms.CheckBox();
            this.dialogButtons1 = new Teltetia.Gui.Controls.DialogButtons();
            this.textLengthUpDown = new System.Windows.Forms.NumericUpDown();
            this.textLengthLabel = new System.Windows.Forms.Label();
            this.textModeCombo = new System.Windows.Forms.ComboBox();
            this.textModeLabel = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.textPanel = new System.Windows.Forms.Panel();
            this.optionsPanel = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.textLengthUpDown)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.textPanel.SuspendLayout();
            this.optionsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // readOnlyCheckBox
            // 
            this.readOnlyCheckBox.AutoSize = true;
            this.readOnlyCheckBox.Location = new System.Drawing.Point(17, 24);
            this.readOnlyCheckBox.Name = "readOnlyCheckBox";
            this.readOnlyCheckBox.Size = new System.Drawing.Size(82, 17);
            this.readOnlyCheckBox.TabIndex = 0;
            this.readOnlyCheckBox.Text = "IdReadOnly";
            this.readOnlyCheckBox.UseVisualStyleBackColor = true;
            this.readOnlyCheckBox.CheckedChanged += new System.EventHandler(this.OnReadOnlyCheckedChanged);
            // 
            // inputText
            // 
            this.inputText.AcceptsReturn = true;
            this.inputText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.inputText.Location = new System.Drawing.Point(8, 21);
            this.inputText.MaxLength = 1000;
            this.inputText.Multiline = true;
            this.inputText.Name = "inputText";
            this.inputText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.inputText.Size = new System.Drawing.Size(425, 96);
            this.inputText.TabIndex = 0;
            // 
            // listCheckBox
            // 
            this.listCheckBox.AutoSize = true;
            this.listCheckBox.Location = new System.Drawing.Point(105, 24);
            this.listCheckBox.Name = "listCheckBox";
            this.listCheckBox.Size = new System.Drawing.Size(102, 17);
            this.listCheckBox.TabIndex = 1;
            this.listCheckBox.Text = "IdDropDownList";
            this.listCheckBox.UseVisualStyleBackColor = true;
            this.listCheckBox.CheckedChanged += new System.EventHandler(this.OnReadOnlyCheckedChanged);
            // 
            // dialogButtons1
            // 
            this.dialogButtons1.ButtonWidth = 75;
            this.dialogButtons1.DialogController = true;
            this.dialogButtons1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dialogButtons1.Location = new System.Drawing.Point(0, 241);
            this.dialogButtons1.Name = "dialogButtons1";
            this.dialogButtons1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.dialogButtons1.Size = new System.Drawing.Size(457, 37);
            this.dialogButtons1.TabIndex = 2;
            this.dialogButtons1.VisibleButtons = Teltetia.Gui.Controls.StandardButtons.OkCancelApply;
            // 
            // textLengthUpDown
            // 
            this.textLengthUpDown.Location = new System.Drawing.Point(338, 55);
            this.textLengthUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.textLengthUpDown.Name = "textLengthUpDown";
            this.textLengthUpDown.Size = new System.Drawing.Size(87, 20);
            this.textLengthUpDown.TabIndex = 5;
            this.textLengthUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // textLengthLabel
            // 
            this.textLengthLabel.AutoSize = true;
            this.textLengthLabel.Location = new System.Drawing.Point(242, 59);
            this.textLengthLabel.Name = "textLengthLabel";
            this.textLengthLabel.Size = new System.Drawing.Size(90, 13);
            this.textLengthLabel.TabIndex = 4;
            this.textLengthLabel.Text = "IdMaxTextLength";
            // 
            // textModeCombo
            // 
            this.textModeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.textModeCombo.FormattingEnabled = true;
            this.textModeCombo.Location = new System.Drawing.Point(81, 55);
            this.textModeCombo.Name = "textModeCombo";
            this.textModeCombo.Size = new System.Drawing.Size(155, 21);
            this.textModeCombo.TabIndex = 3;
            // 
            // textModeLabel
            // 
            this.textModeLabel.AutoSize = true;
            this.textModeLabel.Location = new System.Drawing.Point(14, 59);
            this.textModeLabel.Name = "textModeLabel";
            this.textModeLabel.Size = new System.Drawing.Size(64, 13);
            this.textModeLabel.TabIndex = 2;
            this.textModeLabel.Text = "IdTextMode";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.textModeLabel);
            this.groupBox1.Controls.Add(this.textLengthLabel);
            this.groupBox1.Controls.Add(this.listCheckBox);
            this.groupBox1.Controls.Add(this.textModeCombo);
            this.groupBox1.Controls.Add(this.textLengthUpDown);
            this.groupBox1.Controls.Add(this.readOnlyCheckBox);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(8, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(441, 84);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "IdTextOptions";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.inputText);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(8, 8);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(8);
            this.groupBox2.Size = new System.Drawing.Size(441, 125);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "#";
            // 
            // textPanel
            // 
            this.textPanel.Controls.Add(this.groupBox2);
            this.textPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textPanel.Location = new System.Drawing.Point(0, 0);
            this.textPanel.Name = "textPanel";
            this.textPanel.Padding = new System.Windows.Forms.Padding(8);
            this.textPanel.Size = new System.Drawing.Size(457, 141);
            this.textPanel.TabIndex = 0;
            // 
            // optionsPanel
            // 
            this.optionsPanel.Controls.Add(this.groupBox1);
            this.optionsPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.optionsPanel.Location = new System.Drawing.Point(0, 141);
            this.optionsPanel.Name = "optionsPanel";
            this.optionsPanel.Padding = new System.Windows.Forms.Padding(8);
            this.optionsPanel.Size = new System.Drawing.Size(457, 100);
            this.optionsPanel.TabIndex = 1;
            // 
            // TTSElementInputBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(457, 278);
            this.Controls.Add(this.textPanel);
            this.Controls.Add(this.optionsPanel);
            this.Controls.Add(this.dialogButtons1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(473, 316);
            this.Name = "TTSElementInputBox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "#";
            ((System.ComponentModel.ISupportInitialize)(this.textLengthUpDown)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.textPanel.ResumeLayout(false);
            this.optionsPanel.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion
	}
}
