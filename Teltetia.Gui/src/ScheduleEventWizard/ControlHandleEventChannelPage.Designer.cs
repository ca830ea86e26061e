namespace Teltetia.Gui.ScheduleEventWizard
{
  partial class ControlHandleEventChannelPage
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
      this.deviceControlHandleSelectionPanel = new Teltetia.Gui.Controls.ControlHandleSelectionPanel();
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
      this.label3.Text = "IdSelectWhichChannelsTheDigitalOutputWillOccurOn";
      // 
      // occurDescLabel
      // 
      this.occurDescLabel.AutoEllipsis = true;
      this.occurDescLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.occurDescLabel.Location = new System.Drawing.Point(42, 46);
      this.occurDescLabel.Name = "occurDescLabel";
      this.occurDescLabel.Size = new System.Drawing.Size(600, 41);
      this.occurDescLabel.TabIndex = 1;
      this.occurDescLabel.Text = "IdSelectWhichChannelsTheDigitalOutputWillOccurOnDescription";
      // 
      // deviceControlHandleSelectionPanel
      // 
      this.deviceControlHandleSelectionPanel.ControlHandleType = Teltetia.Devices.ControlHandleInputSource.ControlInput;
      this.deviceControlHandleSelectionPanel.Location = new System.Drawing.Point(45, 90);
      this.deviceControlHandleSelectionPanel.Name = "deviceControlHandleSelectionPanel";
      this.deviceControlHandleSelectionPanel.OptionsView.ShowCheckBoxes = true;
      this.deviceControlHandleSelectionPanel.Size = new System.Drawing.Size(431, 365);
      this.deviceControlHandleSelectionPanel.TabIndex = 2;
      // 
      // ControlHandleEventChannelPage
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.occurDescLabel);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.deviceControlHandleSelectionPanel);
      this.Name = "ControlHandleEventChannelPage";
      this.Size = new System.Drawing.Size(694, 458);
      this.ResumeLayout(false);

    }
    #endregion

    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label occurDescLabel;
    private Gui.Controls.ControlHandleSelectionPanel deviceControlHandleSelectionPanel;
  }
}
