/*
 * Edits the prefix text, range bounds and inverse flag of a NurseCallFieldMatch. The raw widget
 * values are exposed through read-only properties; nothing here writes them back into Match.
 * LoadControl fills the widgets from a match and then clears Modified. After that, every text or
 * checkbox change sets Modified. Typing ticks a "use" checkbox while its text is non-empty and
 * unticks it when the text is empty.
 */
using System;
using System.Windows.Forms;
using Teltetia.Core;

using Teltetia.Gui.Services;

namespace Teltetia.Gui.Controls
{
    public class NurseCallFieldMatchControl : UserControl
    {
        #region Class Variables

        /// <summary>
        /// The match passed to LoadControl, returned unchanged by Match so other code can write the
        /// edited values into it.
        /// </summary>
        private NurseCallFieldMatch match;
        /// <summary>
        /// Cleared by LoadControl, set by every change handler, and also settable from outside.
        /// </summary>
        private bool modified;

        private System.ComponentModel.IContainer components;
        private GroupBox uxpFixedTextGroup;
        private TextBox uxpFixedText;
        private Label label7;
        private CheckBox uxpUseFixedText;
        private GroupBox uxpRangeGroup;
        private TextBox uxpRangeUpper;
        private Label labelRangeUpper;
        private TextBox uxpRangeLower;
        private Label label10;
        private CheckBox uxpUseRangeText;
        private CheckBox uxpInverse;
        private DevExpress.XtraEditors.PanelControl panel;

        #endregion Class Variables

        #region Properties

        public NurseCallFieldMatch Match
        {
            get
            {
                return match;
            }
        }

        public bool Modified
        {
            get
            {
                return modified;
            }
            set
            {
                modified = value;
            }
        }

        public bool UsePrefix
        {
            get
            {
                return uxpUseFixedText.Checked;
            }
        }

        public string Prefix
        {
            get
            {
                return uxpFixedText.Text;
            }
        }

        public bool UseRange
        {
            get
            {
                return uxpUseRangeText.Checked;
            }
        }

        public string Lower
        {
            get
            {
                return uxpRangeLower.Text;
            }
        }

        public string Upper
        {
            get
            {
                return uxpRangeUpper.Text;
            }
        }

        public bool Inverse
        {
            get
            {
                return uxpInverse.Checked;
            }
        }

        #endregion Properties

        public NurseCallFieldMatchControl()
        {
            InitializeComponent();
            ResourceService.SetResourceStrings(this);
        }

        public void LoadControl(NurseCallFieldMatch match)
        {
            this.match = match;

            // For an empty match, every widget is reset to unticked or empty.
            if (!match.IsEmpty)
            {
                // Prefix
                this.uxpFixedText.Text = string.Empty;
                // The prefix checkbox is only ticked here; when the prefix is null or empty, it is
                // left to the TextChanged handler.
                if (!string.IsNullOrEmpty(match.Prefix))
                {
                    // Fixed text
                    this.uxpUseFixedText.Checked = true;
                    this.uxpFixedText.Text = match.Prefix;
                }

                // Range
                this.uxpRangeLower.Text = string.Empty;
                this.uxpRangeUpper.Text = string.Empty;
                // A range counts as present by its Count, not by whether the bound strings are
                // empty.
                if (match.Range.Count > 0)
                {
                    this.uxpUseRangeText.Checked = true;
                    this.uxpRangeLower.Text = match.Range.Lower;
                    this.uxpRangeUpper.Text = match.Range.Upper;
                }

                this.uxpInverse.Checked = match.Inverse;
            }
            else
            {
                this.uxpUseFixedText.Checked = false;
                this.uxpUseRangeText.Checked = false;
                this.uxpFixedText.Text = string.Empty;
                this.uxpRangeLower.Text = string.Empty;
                this.uxpRangeUpper.Text = string.Empty;
                this.uxpInverse.Checked = false;
            }
            // This has to come last, because the Text and Checked assignments above fire handlers
            // that set modified to true.
            this.modified = false;    
        }

        private void uxpFixedText_TextChanged(object sender, EventArgs e)
        {
            // Assigning Checked also fires uxpUseFixedText_CheckedChanged when the state actually
            // flips.
            uxpUseFixedText.Checked = (uxpFixedText.Text.Length > 0);
            this.modified = true;
        }
        
        private void uxpRangeLower_TextChanged(object sender, EventArgs e)
        {
            // Wired to both the lower and upper boxes, so the range is ticked while either bound
            // has text, e.g. lower "" and upper "5" ticks it.
            uxpUseRangeText.Checked = ((uxpRangeLower.Text.Length > 0) || (uxpRangeUpper.Text.Length > 0));
            this.modified = true;
        }

        private void uxpUseFixedText_CheckedChanged(object sender, EventArgs e)
        {
            this.modified = true;
        }

        private void uxpUseRangeText_CheckedChanged(object sender, EventArgs e)
        {
            this.modified = true;
        }

        private void uxpInverse_CheckedChanged(object sender, EventArgs e)
        {
            this.modified = true;
        }

        protected override void Dispose(bool disposing)
        {
            // components is only disposed when it was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.uxpFixedTextGroup = new GroupBox();
            this.uxpFixedText = new TextBox();
            this.label7 = new Label();
            this.uxpUseFixedText = new CheckBox();
            this.uxpRangeGroup = new GroupBox();
            this.uxpRangeUpper = new TextBox();
            this.labelRangeUpper = new Label();
            this.uxpRangeLower = new TextBox();
            this.label10 = new Label();
            this.uxpUseRangeText = new CheckBox();
            this.uxpInverse = new CheckBox();
            this.panel = new DevExpress.XtraEditors.PanelControl();
            this.uxpFixedTextGroup.SuspendLayout();
            this.uxpRangeGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel)).BeginInit();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // uxpFixedTextGroup
            // 
            this.uxpFixedTextGroup.Controls.Add(this.uxpFixedText);
            this.uxpFixedTextGroup.Controls.Add(this.label7);
            this.uxpFixedTextGroup.Controls.Add(this.uxpUseFixedText);
            this.uxpFixedTextGroup.Dock = DockStyle.Top;
            this.uxpFixedTextGroup.Location = new System.Drawing.Point(10, 4);
            this.uxpFixedTextGroup.Name = "uxpFixedTextGroup";
            this.uxpFixedTextGroup.Size = new System.Drawing.Size(160, 71);
            this.uxpFixedTextGroup.TabIndex = 5;
            this.uxpFixedTextGroup.TabStop = false;
            this.uxpFixedTextGroup.Text = "IdFixedText";
            // 
            // uxpFixedText
            // 
            this.uxpFixedText.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.uxpFixedText.Location = new System.Drawing.Point(30, 33);
            this.uxpFixedText.MaxLength = 250;
            this.uxpFixedText.Name = "uxpFixedText";
            this.uxpFixedText.Size = new System.Drawing.Size(124, 20);
            this.uxpFixedText.TabIndex = 2;
            this.uxpFixedText.TextChanged += new EventHandler(this.uxpFixedText_TextChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(27, 16);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(37, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "IdText";
            // 
            // uxpUseFixedText
            // 
            this.uxpUseFixedText.AutoSize = true;
            this.uxpUseFixedText.Location = new System.Drawing.Point(9, 36);
            this.uxpUseFixedText.Name = "uxpUseFixedText";
            this.uxpUseFixedText.Size = new System.Drawing.Size(15, 14);
            this.uxpUseFixedText.TabIndex = 1;
            this.uxpUseFixedText.UseVisualStyleBackColor = true;
            this.uxpUseFixedText.CheckedChanged += new EventHandler(this.uxpUseFixedText_CheckedChanged);
            // 
            // uxpRangeGroup
            // 
            this.uxpRangeGroup.Controls.Add(this.uxpRangeUpper);
            this.uxpRangeGroup.Controls.Add(this.labelRangeUpper);
            this.uxpRangeGroup.Controls.Add(this.uxpRangeLower);
            this.uxpRangeGroup.Controls.Add(this.label10);
            this.uxpRangeGroup.Controls.Add(this.uxpUseRangeText);
            this.uxpRangeGroup.Dock = DockStyle.Top;
            this.uxpRangeGroup.Location = new System.Drawing.Point(10, 75);
            this.uxpRangeGroup.Name = "uxpRangeGroup";
            this.uxpRangeGroup.Size = new System.Drawing.Size(160, 109);
            this.uxpRangeGroup.TabIndex = 6;
            this.uxpRangeGroup.TabStop = false;
            this.uxpRangeGroup.Text = "IdRange";
            // 
            // uxpRangeUpper
            // 
            this.uxpRangeUpper.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.uxpRangeUpper.Location = new System.Drawing.Point(30, 72);
            this.uxpRangeUpper.MaxLength = 9;
            this.uxpRangeUpper.Name = "uxpRangeUpper";
            this.uxpRangeUpper.Size = new System.Drawing.Size(124, 20);
            this.uxpRangeUpper.TabIndex = 4;
            this.uxpRangeUpper.TextChanged += new EventHandler(this.uxpRangeLower_TextChanged);
            // 
            // labelRangeUpper
            // 
            this.labelRangeUpper.AutoSize = true;
            this.labelRangeUpper.Location = new System.Drawing.Point(27, 56);
            this.labelRangeUpper.Name = "labelRangeUpper";
            this.labelRangeUpper.Size = new System.Drawing.Size(45, 13);
            this.labelRangeUpper.TabIndex = 3;
            this.labelRangeUpper.Text = "IdUpper";
            // 
            // uxpRangeLower
            // 
            this.uxpRangeLower.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.uxpRangeLower.Location = new System.Drawing.Point(30, 33);
            this.uxpRangeLower.MaxLength = 9;
            this.uxpRangeLower.Name = "uxpRangeLower";
            this.uxpRangeLower.Size = new System.Drawing.Size(124, 20);
            this.uxpRangeLower.TabIndex = 2;
            this.uxpRangeLower.TextChanged += new EventHandler(this.uxpRangeLower_TextChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(27, 16);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(45, 13);
            this.label10.TabIndex = 0;
            this.label10.Text = "IdLower";
            // 
            // uxpUseRangeText
            // 
            this.uxpUseRangeText.AutoSize = true;
            this.uxpUseRangeText.Location = new System.Drawing.Point(9, 36);
            this.uxpUseRangeText.Name = "uxpUseRangeText";
            this.uxpUseRangeText.Size = new System.Drawing.Size(15, 14);
            this.uxpUseRangeText.TabIndex = 1;
            this.uxpUseRangeText.UseVisualStyleBackColor = true;
            this.uxpUseRangeText.CheckedChanged += new EventHandler(this.uxpUseRangeText_CheckedChanged);
            // 
            // uxpInverse
            // 
            this.uxpInverse.AutoSize = true;
            this.uxpInverse.Location = new System.Drawing.Point(10, 190);
            this.uxpInverse.Name = "uxpInverse";
            this.uxpInverse.Size = new System.Drawing.Size(70, 17);
            this.uxpInverse.TabIndex = 7;
            this.uxpInverse.Text = "IdInverse";
            this.uxpInverse.UseVisualStyleBackColor = true;
            this.uxpInverse.CheckedChanged += new EventHandler(this.uxpInverse_CheckedChanged);
            // 
            // panel
            // 
            this.panel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel.Controls.Add(this.uxpInverse);
            this.panel.Controls.Add(this.uxpRangeGroup);
            this.panel.Controls.Add(this.uxpFixedTextGroup);
            this.panel.Dock = DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Name = "panel";
            this.panel.Padding = new Padding(10, 4, 10, 4);
            this.panel.Size = new System.Drawing.Size(180, 215);
            this.panel.TabIndex = 10;
            // 
            // NurseCallFieldMatchControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panel);
            this.Name = "NurseCallFieldMatchControl";
            this.Size = new System.Drawing.Size(180, 215);
            this.uxpFixedTextGroup.ResumeLayout(false);
            this.uxpFixedTextGroup.PerformLayout();
            this.uxpRangeGroup.ResumeLayout(false);
            this.uxpRangeGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel)).EndInit();
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion Component Designer generated code
    }
}
