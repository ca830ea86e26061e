/*
 * A wizard page for choosing the zones an event broadcasts to, made up mostly of the embedded zone
 * selection panel. SetControlDetail hands the world and the world property dialog to that panel.
 * The three assigned-zone properties pass the panel's user audio input, recorded announcement and
 * digital signage lists straight through in both directions. ReleaseEventHandlers forwards to the
 * panel so its handlers are detached when this page releases its own.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Gui.Wizards;
using Teltetia.Gui.Commands;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Dialogs;
using Teltetia.Resource;

namespace Teltetia.Gui.ScheduleEventWizard
{
  //Subroutine Name: ZonePage
  //Description:Allows the user to select the zones
  //to which the event will broadcast.
  public partial class ZonePage : BaseWizardPage, IControlWithExternalEventHandlers
  {
    //--------------------------------------------------------------------------------------------------
    #region Constructors and initialization

    //Subroutine Name: ZonePage
    //Description:Constructor to initialize the page.
    public ZonePage()
      : base(Resources.IdZonePageHeading,
             Resources.IdZonePageDescription)
    {
      InitializeComponent();
    }

    /// <summary>
    /// The panel takes the world first and the dialog second, the reverse of this method's
    /// parameters, so keep that order if either signature changes.
    /// </summary>
    public void SetControlDetail(WorldPropertyDialog worldDialog, World world)
    {
      zoneSelectionPanel.SetControlDetail(world, worldDialog);
    }
    #endregion
    //--------------------------------------------------------------------------------------------------
    #region Methods
    #endregion
    //--------------------------------------------------------------------------------------------------
    #region Properties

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

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public World World
    {
      set
      {
      }
    }

    public List<UpdatableZone> Zones
    {
      set
      {
      }
    }

    public List<UpdatableZoneCategory> Categories
    {
      set
      {
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public List<UpdatableUserAudioInputEventZone> AssignedUserAudioInputZones
    {
      get
      {
        // The panel's list is returned as it is; this page makes no copy and does no filtering.
        return zoneSelectionPanel.AssignedUserAudioInputZones;
      }
      set
      {
        zoneSelectionPanel.AssignedUserAudioInputZones = value;
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public List<UpdatableRecordedAnnouncementEventZone> AssignedRecordedAnnouncementZones
    {
      get
      {
        return zoneSelectionPanel.AssignedRecordedAnnouncementZones;
      }
      set
      {
        zoneSelectionPanel.AssignedRecordedAnnouncementZones = value;
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public List<UpdatableDigitalSignageEventZone> AssignedDigitalSignageZones
    {
      get
      {
        return zoneSelectionPanel.AssignedDigitalSignageZones;
      }
      set
      {
        zoneSelectionPanel.AssignedDigitalSignageZones = value;
      }
    }
    #endregion
    #region Event handlers
    public void AttachEventHandlers()
    {
    }

    public void ReleaseEventHandlers()
    {
      // This call is forwarded so the embedded panel drops its handlers along with the page;
      // without it, the panel would stay subscribed after the page is released.
      zoneSelectionPanel.ReleaseEventHandlers();
    }
    #endregion
  }
}
