using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Wizards;
using Teltetia.Resource;

namespace Teltetia.Gui.ScheduleEventWizard
{
  //Subroutine Name: ControlHandleEventChannelPage
  //Description:Allows the user to select the channels upon which the control handle will occur.
  public partial class ControlHandleEventChannelPage : BaseWizardPage
  {
    //--------------------------------------------------------------------------------------------------
    #region Constructors and initialization

    //Subroutine Name: ControlHandleEventChannelPage
    //Description:Constructor to initialize the page.
    public ControlHandleEventChannelPage()
      : base(Resources.IdDigitalOutputChannelPageHeading,
             Resources.IdDigitalOutputChannelPageDescription)
    {
      // InitializeComponent must run first, because SetDefaults works on the selection panel,
      // which exists only after the designer code has created it.
      InitializeComponent();
      SetHandlers();
      SetDefaults();
    }

    //Subroutine Name: SetDefaults
    //Description:Set the default settings for the panel.
    private void SetDefaults()
    {
      // Undocking lets the explicit size below take effect; a docked panel would take its size
      // from the page instead.
      deviceControlHandleSelectionPanel.Dock = DockStyle.None;
      // This replaces the designer's 431x365 with the 597x364 used by the zone selection panel on
      // the zone page.
      deviceControlHandleSelectionPanel.Size = new Size(597, 364);
    }

    //Subroutine Name: SetHandlers
    //Description:Set the event handlers for the controls on the form.
    private void SetHandlers()
    { }
    #endregion
    //--------------------------------------------------------------------------------------------------
    #region Methods
    #endregion
    //--------------------------------------------------------------------------------------------------
    #region Properties

    //Subroutine Name: World
    //Description:Passes the world to the device selection panel.
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public World World
    {
      // Write-only: the page keeps no copy of the world, only the selection panel holds it.
      set
      {
        deviceControlHandleSelectionPanel.World = value;
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public List<ControlHandleEventControlHandle> SelectedControlHandles
    {
      get
      {
        // A new list is built on every read, with one wrapper per selected handle, so editing the
        // returned list never changes the panel's selection.
        List<ControlHandleEventControlHandle> controlHandleList = new List<ControlHandleEventControlHandle>();

        foreach (ControlHandle hostControlHandle in deviceControlHandleSelectionPanel.SelectedControlHandles)
        {
          controlHandleList.Add(new ControlHandleEventControlHandle(hostControlHandle));
        }

        return controlHandleList;
      }
      set
      {

      }
    }

    //Subroutine Name: CanMoveNext
    //Description:Allows this page to control the "Next" button.
    public override bool CanMoveNext
    {
      get
      {
        return true;
      }
    }

    //Subroutine Name: CanMovePrevious
    //Description:Allows this page to control the "Back" button.
    public override bool CanMovePrevious
    {
      get
      {
        return true;
      }
    }
    #endregion
  }
}
