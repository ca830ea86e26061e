using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Wizards;
using Teltetia.Resource;

namespace Teltetia.Gui.ScheduleEventWizard
{
  //Subroutine Name: WaveListCreationPage
  //Description:Allows the user to build the list of wave files
  //the event will play.
  public partial class WaveListCreationPage : BaseWizardPage
  {
    //--------------------------------------------------------------------------------------------------
    #region Constructors and initialization

    //Subroutine Name: WaveListCreationPage
    //Description:Constructor to initialize the page.
    public WaveListCreationPage()
      : base(Resources.IdWaveListCreationPageHeading,
             Resources.IdWaveListCreationPageDescription)
    {
      // InitializeComponent must run first, because SetDefaults reaches the panel through the
      // ScheduleAudioListCreationPanel property, and that property returns null until the designer
      // code has created the panel.
      InitializeComponent();
      SetHandlers();
      SetDefaults();
    }

    //Subroutine Name: SetDefaults
    //Description:Set the default settings for the panel.
    private void SetDefaults()
    {
      ScheduleAudioListCreationPanel.MaxAudioFileListLength = 1800;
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

    /// <summary>
    /// This exposes the inner panel so the wizard can configure it directly; the attributes keep
    /// the designer from serializing it.
    /// </summary>
    [Browsable(false)]
    [ReadOnly(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ScheduleAudioListCreationPanel ScheduleAudioListCreationPanel
    {
      get
      {
        return scheduleWaveListCreationPanel;
      }
    }

    [Browsable(false)]
    [ReadOnly(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public List<RecordedAnnouncementAudioFile> AudioFiles
    {
      get
      {
        // This is a pass-through; the page stores no list of its own, so reads and writes go
        // straight to the panel.
        return scheduleWaveListCreationPanel.AudioFiles;
      }
      set
      {
        scheduleWaveListCreationPanel.AudioFiles = value;
      }
    }

    #endregion
  }
}
