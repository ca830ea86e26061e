namespace Teltetia.Gui.ScheduleEventWizard
{
  partial class BackgroundSourcePage
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>

    private void InitializeComponent()
    {
      this.label3 = new System.Windows.Forms.Label();
      this.occurDescLabel = new System.Windows.Forms.Label();
      this.listView = new System.Windows.Forms.ListView();
      this.zoneColumnHeader = new System.Windows.Forms.ColumnHeader();
      this.backgroundSourceColumnHeader = new System.Windows.Forms.ColumnHeader();
      this.clearSourceButton = new System.Windows.Forms.Button();
      this.applySourceButton = new System.Windows.Forms.Button();
      this.backgroundSourceComboBox = new System.Windows.Forms.ComboBox();
      this.backgroundSourceLabel = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // label3
      // 
      this.label3.AutoEllipsis = true;
      this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label3.Location = new System.Drawing.Point(29, 23);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(613, 23);
      this.label3.TabIndex = 0;
      this.label3.Text = "IdChooseWhichSourcesToApply";
      // 
      // occurDescLabel
      // 
      this.occurDescLabel.AutoEllipsis = true;
      this.occurDescLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.occurDescLabel.Location = new System.Drawing.Point(42, 46);
      this.occurDescLabel.Name = "occurDescLabel";
      this.occurDescLabel.Size = new System.Drawing.Size(600, 41);
      this.occurDescLabel.TabIndex = 1;
      this.occurDescLabel.Text = "IdChooseWhichSourcesToApplyDescription";
      // 
      // listView
      // 
      this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.zoneColumnHeader,
            this.backgroundSourceColumnHeader});
      this.listView.FullRowSelect = true;
      this.listView.HideSelection = false;
      this.listView.Location = new System.Drawing.Point(45, 168);
      this.listView.Name = "listView";
      this.listView.Size = new System.Drawing.Size(597, 287);
      this.listView.TabIndex = 6;
      this.listView.UseCompatibleStateImageBehavior = false;
      this.listView.View = System.Windows.Forms.View.Details;
      // 
      // zoneColumnHeader
      // 
      this.zoneColumnHeader.Text = "IdZone";
      this.zoneColumnHeader.Width = 315;
      // 
      // backgroundSourceColumnHeader
      // 
      this.backgroundSourceColumnHeader.Text = "IdBackgroundSource";
      this.backgroundSourceColumnHeader.Width = 277;
      // 
      // clearSourceButton
      // 
      this.clearSourceButton.AutoSize = true;
      this.clearSourceButton.Location = new System.Drawing.Point(255, 139);
      this.clearSourceButton.Name = "clearSourceButton";
      this.clearSourceButton.Size = new System.Drawing.Size(165, 23);
      this.clearSourceButton.TabIndex = 4;
      this.clearSourceButton.Text = "IdClearSourceAssignment";
      this.clearSourceButton.UseVisualStyleBackColor = true;
      this.clearSourceButton.Click += new System.EventHandler(this.ClearSourceButtonClick);

      // 
      // applySourceButton
      // 
      this.applySourceButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.applySourceButton.AutoSize = true;
      this.applySourceButton.Enabled = false;
      this.applySourceButton.Location = new System.Drawing.Point(477, 139);
      this.applySourceButton.Name = "applySourceButton";
      this.applySourceButton.Size = new System.Drawing.Size(165, 23);
      this.applySourceButton.TabIndex = 5;
      this.applySourceButton.Text = "IdApplySourceToZone";
      this.applySourceButton.UseVisualStyleBackColor = true;
      this.applySourceButton.Click += new System.EventHandler(this.ApplySourceButtonClick);

      // 
      // backgroundSourceComboBox
      // 
      this.backgroundSourceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.backgroundSourceComboBox.Enabled = false;
      this.backgroundSourceComboBox.FormattingEnabled = true;
      this.backgroundSourceComboBox.Location = new System.Drawing.Point(255, 112);
      this.backgroundSourceComboBox.Name = "backgroundSourceComboBox";
      this.backgroundSourceComboBox.Size = new System.Drawing.Size(387, 21);
      this.backgroundSourceComboBox.TabIndex = 3;
      // 
      // backgroundSourceLabel
      // 
      this.backgroundSourceLabel.AutoSize = true;
      this.backgroundSourceLabel.Location = new System.Drawing.Point(141, 115);
      this.backgroundSourceLabel.Name = "backgroundSourceLabel";
      this.backgroundSourceLabel.Size = new System.Drawing.Size(108, 13);
      this.backgroundSourceLabel.TabIndex = 2;
      this.backgroundSourceLabel.Text = "IdBackgroundSource";
      // 
      // BackgroundSourcePage
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.clearSourceButton);
      this.Controls.Add(this.applySourceButton);
      this.Controls.Add(this.backgroundSourceComboBox);
      this.Controls.Add(this.backgroundSourceLabel);
      this.Controls.Add(this.listView);
      this.Controls.Add(this.occurDescLabel);
      this.Controls.Add(this.label3);
      this.Name = "BackgroundSourcePage";
      this.Size = new System.Drawing.Size(694, 458);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label occurDescLabel;
    private System.Windows.Forms.ListView listView;
    private System.Windows.Forms.ColumnHeader zoneColumnHeader;
    private System.Windows.Forms.ColumnHeader backgroundSourceColumnHeader;
    private System.Windows.Forms.Button clearSourceButton;
    private System.Windows.Forms.Button applySourceButton;
    private System.Windows.Forms.ComboBox backgroundSourceComboBox;
    private System.Windows.Forms.Label backgroundSourceLabel;
  }
}
