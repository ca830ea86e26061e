/*
 * A property dialog for a VA4030 amplifier, built on BaseAmplifierDialog, which it passes the same
 * device object. LayoutForm adapts the inherited form to this model. SetFormDetail copies the four
 * channel ground-fault alarm flags from the device into checkboxes, and SetEntityDetail writes
 * them back. Each override runs the base version first.
 */
using System.Drawing;
using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Gui.Controls;

namespace Teltetia.Gui.Dialogs
{
public class VA4030PropertyDialog : BaseAmplifierDialog
{
  /// <summary>
  /// Set only by the device constructor; with the designer constructor it stays null, so the
  /// overrides below need the device constructor.
  /// </summary>
  private VA4030 va4030;

  private System.ComponentModel.IContainer components;

  /// <summary>
  /// This constructor will assist designer to improve designing.
  /// </summary>
  public VA4030PropertyDialog() : base()
  {
    InitializeComponent();
  }

  /// <summary>
  /// Constructor
  /// </summary>
  /// <param name="va4030"></param>
  public VA4030PropertyDialog(VA4030 va4030) : base(va4030)
  {
    InitializeComponent();
    this.va4030 = va4030;
  }

  protected override void LayoutForm()
  {
    base.LayoutForm();

    helpProvider.SetHelpKeyword(this, "VA-4030");

    Text = va4030.Name + " - " + Teltetia.Resource.Resources.IdVA4030Properties;

    // Hide the gain knobs from the control panels.
    OutputLevelPanel.HideGainKnobs = true;
    OutputFailoverLevelPanel.HideGainKnobs = true;

    // These three alarm checkboxes appear only when the device reports itself as an E variant.
    aux1PowerFaultTriggersAlarmCheckBox.Visible = (va4030).IsAnEVariant;
    aux2PowerFaultTriggersAlarmCheckBox.Visible = (va4030).IsAnEVariant;
    psuFaultTriggersAlarmCheckBox.Visible = (va4030).IsAnEVariant;

    configPanel.LevelColumn.Visible = false;
  }

  public override void SetFormDetail()
  {
    base.SetFormDetail();

    // Re-layout the meter height to accommodate the hidden gain knobs.
    OutputLevelPanel.AdjustMeterHeight();
    OutputFailoverLevelPanel.AdjustMeterHeight();

    // Channels are addressed by 1-based numbers 1 to 4, one checkbox each.
    chan1GroundFaultTriggersAlarmCheckBox.Checked = va4030.GetChannelGroundFaultTriggersAlarm(1);
    chan2GroundFaultTriggersAlarmCheckBox.Checked = va4030.GetChannelGroundFaultTriggersAlarm(2);
    chan3GroundFaultTriggersAlarmCheckBox.Checked = va4030.GetChannelGroundFaultTriggersAlarm(3);
    chan4GroundFaultTriggersAlarmCheckBox.Checked = va4030.GetChannelGroundFaultTriggersAlarm(4);
  }


  public override void SetEntityDetail()
  {
    base.SetEntityDetail();

    // Mirrors SetFormDetail with the same channel-to-checkbox pairing, so the values round-trip.
    va4030.SetChannelGroundFaultTriggersAlarm(1, chan1GroundFaultTriggersAlarmCheckBox.Checked);
    va4030.SetChannelGroundFaultTriggersAlarm(2, chan2GroundFaultTriggersAlarmCheckBox.Checked);
    va4030.SetChannelGroundFaultTriggersAlarm(3, chan3GroundFaultTriggersAlarmCheckBox.Checked);
    va4030.SetChannelGroundFaultTriggersAlarm(4, chan4GroundFaultTriggersAlarmCheckBox.Checked);
  }

  /// <summary>
  /// Clean up any resources being used.
  /// </summary>
  /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
  protected override void Dispose(bool disposing)
  {
    // Disposes components only when called from Dispose and the container exists.
    if (disposing && (components != null))
    {
      components.Dispose();
    }
    base.Dispose(disposing);
  }

  /// <summary>
  /// Required method for Designer support.
  /// </summary>
  private void InitializeComponent()
  {
    this.tabLiveControl.SuspendLayout();
    this.liveControlPanel.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
    this.tabControl.SuspendLayout();
    this.SuspendLayout();
    //
    // eldAssignmentControl
    //
    this.eldAssignmentControl.Size = new Size(1062, 638);
    this.eldAssignmentControl.SupportELD = true;
    //
    // tabFailoverAlarmsAndLogging
    //
    this.tabFailoverAlarmsAndLogging.Size = new Size(1166, 634);
    //
    // tabAlarmsAndLogging
    //
    this.tabAlarmsAndLogging.Size = new Size(1166, 641);
    //
    // tabLiveControl
    //
    this.tabLiveControl.Size = new Size(1166, 641);
    //
    // propertyTabControl2
    //
    this.propertyTabControl2.Size = new Size(629, 556);
    //
    // gradientUserControl6
    //
    this.gradientUserControl6.Size = new Size(144, 635);
    //
    // liveControlPanel
    //
    this.liveControlPanel.Size = new Size(1166, 641);
    //
    // fillerPanel
    //
    this.fillerPanel.Size = new Size(4, 635);
    //
    // tabControl
    //
    this.tabControl.SelectedTabPage = this.tabFailoverAlarmsAndLogging;
    this.tabControl.Size = new Size(1174, 663);
    //
    // tabMain
    //
    this.tabMain.Size = new Size(1166, 634);
    //
    // propertyTabControl1
    //
    this.propertyTabControl1.Size = new Size(1160, 573);
    //
    // propertyTabPage1
    //
    this.propertyTabPage1.Size = new Size(1077, 571);
    //
    // propertyTabButton1
    //
    this.propertyTabButton1.FlatAppearance.BorderColor = Color.Navy;
    this.propertyTabButton1.FlatAppearance.BorderSize = 0;
    this.propertyTabButton1.FlatAppearance.CheckedBackColor = Color.NavajoWhite;
    this.propertyTabButton1.FlatAppearance.MouseDownBackColor = Color.Wheat;
    this.propertyTabButton1.FlatAppearance.MouseOverBackColor = Color.PapayaWhip;
    //
    // deviceDialogStateIndicator
    //
    this.deviceDialogStateIndicator.Location = new Point(4, 667);
    //
    // aux1PowerFaultTriggersAlarmCheckBox
    //
    this.aux1PowerFaultTriggersAlarmCheckBox.Location = new Point(306, 45);
    //
    // eldTriggersFailoverFaultCheckbox
    //
    this.eldTriggersFailoverFaultCheckbox.Location = new Point(15, 68);
    //
    // psuFaultTriggersAlarmCheckBox
    //
    this.psuFaultTriggersAlarmCheckBox.Location = new Point(306, 22);
    //
    // aux2PowerFaultTriggersAlarmCheckBox
    //
    this.aux2PowerFaultTriggersAlarmCheckBox.Location = new Point(306, 68);
    //
    // VA4030PropertyDialog
    //
    this.ClientSize = new Size(1182, 741);
    this.helpProvider.SetHelpKeyword(this, "Place Holder");
    this.helpProvider.SetHelpNavigator(this, HelpNavigator.KeywordIndex);
    this.Name = "VA4030PropertyDialog";
    this.PageActiveRelayTypeText = "IdParOutput";
    this.helpProvider.SetShowHelp(this, true);
    this.Text = "VA4030 Properties";
    this.tabLiveControl.ResumeLayout(false);
    this.liveControlPanel.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
    this.tabControl.ResumeLayout(false);
    this.ResumeLayout(false);
  }
}
}
