/*
 * Modal prompt that asks for one line of text plus a read-only flag. It returns the trimmed text
 * through InputText and the checkbox state through ReadOnly. OK and Cancel carry dialog results
 * and are the form's accept and cancel buttons, so Enter or Escape close it with the matching
 * result.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;

using Teltetia.Core;
using Teltetia.Resource;

#endregion

namespace Teltetia.Gui
{
    public class InputBox : BaseWindowView 
    {
        private System.ComponentModel.IContainer components;
        private TextBox _inputText;
        private Label _label;
        private Button _okButton;
        private Button _cancelButton;
        private CheckBox _readOnly;

        public InputBox()
        {
            InitializeComponent();
            // Input length is capped at TTSElement.MaximumMaxTextLength before any default text is
            // set.
            this._inputText.MaxLength = TTSElement .MaximumMaxTextLength;
        }

        /// <summary>
        /// Chaining to this() builds the controls and sets the length cap before the captions,
        /// default value and checkbox state are applied. MaxLength limits only typing, so a longer
        /// default value is still shown as given.
        /// </summary>
        public InputBox(string windowText, string labelText,
            string defaultValue, bool readOnly) : this()
        {
            this.Text = windowText;
            this._label.Text = labelText;
            this._inputText.Text = defaultValue;

            this._okButton.Text = Resources.IdOK;
            this._cancelButton.Text = Resources.IdCancel;

            this._readOnly.Checked = readOnly;
        }

        /// <summary>
        /// Property handles returning the text typed into the InputBox
        /// </summary>
        public string InputText
        {
            // Leading and trailing whitespace is dropped, so input made only of spaces comes back
            // as an empty string.
            get { return this._inputText .Text .Trim() ; }
        }

        /// <summary>
        /// Property handles returning the Checked value of the checkbox
        /// </summary>
        public bool  ReadOnly
        {
            get { return this._readOnly.Checked; }
        }
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
		
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this._inputText = new System.Windows.Forms.TextBox();
            this._label = new System.Windows.Forms.Label();
            this._okButton = new System.Windows.Forms.Button();
            this._cancelButton = new System.Windows.Forms.Button();
            this._readOnly = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // _inputText
            // 
            this._inputText.Location = new System.Drawing.Point(12, 33);
            this._inputText.Name = "_inputText";
            this._inputText.Size = new System.Drawing.Size(218, 22);
            this._inputText.TabIndex = 1;
            // 
            // _label
            // 
            this._label.AutoSize = true;
            this._label.Location = new System.Drawing.Point(12, 15);
            this._label.Name = "_label";
            this._label.Size = new System.Drawing.Size(14, 13);
            this._label.TabIndex = 0;
            this._label.Text = "#";
            // 
            // _okButton
            // 
            this._okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._okButton.Location = new System.Drawing.Point(243, 11);
            this._okButton.Name = "_okButton";
            this._okButton.Size = new System.Drawing.Size(80, 24);
            this._okButton.TabIndex = 2;
            this._okButton.Text = "#";
            // 
            // _cancelButton
            // 
            this._cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._cancelButton.Location = new System.Drawing.Point(243, 40);
            this._cancelButton.Name = "_cancelButton";
            this._cancelButton.Size = new System.Drawing.Size(80, 24);
            this._cancelButton.TabIndex = 3;
            this._cancelButton.Text = "#";
            // 
            // _readOnly
            // 
            this._readOnly.AutoSize = true;
            this._readOnly.Location = new System.Drawing.Point(15, 61);
            this._readOnly.Name = "_readOnly";
            this._readOnly.Size = new System.Drawing.Size(82, 17);
            this._readOnly.TabIndex = 4;
            this._readOnly.Text = "IdReadOnly";
            this._readOnly.UseVisualStyleBackColor = true;
            // 
            // InputBox
            // 
            this.AcceptButton = this._okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._cancelButton;
            this.ClientSize = new System.Drawing.Size(335, 85);
            this.Controls.Add(this._readOnly);
            this.Controls.Add(this._cancelButton);
            this.Controls.Add(this._okButton);
            this.Controls.Add(this._label);
            this.Controls.Add(this._inputText);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InputBox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "#";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
