/*
 * Lets the user pair each listed zone with a background audio input channel. Setting World fills
 * the combo box with that world's background input channels. Setting Zones rebuilds the list view
 * with one row per zone and puts back any channel a zone already had. The apply and clear buttons
 * change the channel on the selected rows. AssignedZones reads back only the rows that have a
 * channel, each wrapped with the world last set through World, and writing it matches rows to
 * entries by zone Id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Gui.Commands;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Wizards;
using Teltetia.Resource;

namespace Teltetia.Gui.ScheduleEventWizard
{
  //Subroutine Name: BackgroundSourcePage
  //Description:Allows the user to select the background sources, to which the zones will playback.
  public partial class BackgroundSourcePage : BaseWizardPage
  {
    /// <summary>
    /// World last given through the World setter; it fills the combo box and goes into every entry
    /// that AssignedZones returns.
    /// </summary>
    private World mWorld;

    //--------------------------------------------------------------------------------------------------
    #region Constructors and initialization

    //Subroutine Name: BackgroundSourcePage
    //Description:Constructor to initialize the page.
    public BackgroundSourcePage()
      : base(Resources.IdBackgroundSourcePageHeading,
             Resources.IdBackgroundSourcePageDescription)
    {
      InitializeComponent();
      SetHandlers();
      SetDefaults();
    }

    //Subroutine Name: SetDefaults
    //Description:Set the default settings for the panel.
    private void SetDefaults()
    {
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
    #endregion
    //--------------------------------------------------------------------------------------------------
    #region User interface event handlers

    [Browsable(false)]
    [ReadOnly(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public List<UpdatableBackgroundEventSourceZone> AssignedZones
    {
      get
      {
        // A new list is built on each read, so a caller can change it without touching the rows.
        List<UpdatableBackgroundEventSourceZone> zones = new List<UpdatableBackgroundEventSourceZone>();

        foreach (ListViewItem item in listView.Items)
        {
          ZoneBackgroundSourceListViewItem zone = item as ZoneBackgroundSourceListViewItem;
          // Rows with no channel are skipped, so cleared zones are left out. For example, three
          // rows with a channel on only one give a list of one.
          if ((zone != null) && (zone.BackgroundSourceChannel != null))
          {
            zones.Add(new UpdatableBackgroundEventSourceZone(mWorld, zone.Zone, zone.BackgroundSourceChannel));
          }
        }

        return zones;
      }
      set
      {
        // BeginUpdate and EndUpdate keep the list from repainting while many rows change.
        listView.BeginUpdate();
        foreach (ListViewItem item in listView.Items)
        {
          ZoneBackgroundSourceListViewItem zone = item as ZoneBackgroundSourceListViewItem;

          if (zone != null)
          {
            // The channel is reset first, so any zone with no entry in the value ends up cleared
            // and not left with an old channel.
            zone.BackgroundSourceChannel = null;

            foreach (UpdatableBackgroundEventSourceZone updatableZone in value)
            {
              if (zone.Zone.Id == updatableZone.Zone.Id) 
              {
                // The loop does not stop at the first match, so if the value holds two entries
                // with the same zone Id, the later one wins.
                zone.BackgroundSourceChannel = updatableZone.BackgroundSourceChannel;
              }
            }
          }
        }
        listView.EndUpdate();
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

    [Browsable(false)]
    [ReadOnly(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public World World
    {
      get
      {
        return mWorld;
      }
      set
      {
        mWorld = value;
        LoadAllWorldBackgroundSources();
      }
    }

    private void ApplySourceButtonClick(object sender, EventArgs e)
    {
      // When there are no channels, the combo box holds only the placeholder text, which is not a
      // channel, so the cast gives null and nothing is applied.
      var source = backgroundSourceComboBox.SelectedItem as IAudioInputChannel;

      if (source != null)
      {
        foreach (ListViewItem item in listView.SelectedItems)
        {
          ZoneBackgroundSourceListViewItem zone = item as ZoneBackgroundSourceListViewItem;

          if (zone != null)
          {
            zone.BackgroundSourceChannel = source;
          }
        }
      }
    }

    private void ClearSourceButtonClick(object sender, EventArgs e)
    {
      // Setting the channel to null removes these zones from what AssignedZones returns.
      foreach (ListViewItem item in listView.SelectedItems)
      {
        ZoneBackgroundSourceListViewItem zone = item as ZoneBackgroundSourceListViewItem;

        if (zone != null)
        {
          zone.BackgroundSourceChannel = null;
        }
      }
    }

    private void LoadAllWorldBackgroundSources()
    {
      // The current choice is kept so that setting World again leaves the same channel selected if
      // it is still offered; otherwise the first channel is chosen.
      var priorSource = backgroundSourceComboBox.SelectedItem;
      backgroundSourceComboBox.Items.Clear();

      foreach (IAudioInputChannel channel in mWorld.GetListOfBackgroundInputChannels())
      {
        backgroundSourceComboBox.Items.Add(channel);
      }

      if (backgroundSourceComboBox.Items.Count > 0)
      {
        if (priorSource != null && backgroundSourceComboBox.Items.Contains(priorSource))
        {
          backgroundSourceComboBox.SelectedItem = priorSource;
        }
        else
        {
          backgroundSourceComboBox.SelectedIndex = 0;
        }

        backgroundSourceComboBox.Enabled = true;
        applySourceButton.Enabled = true;
      }
      else
      {
        // The placeholder text lets the disabled box show a message; ApplySourceButtonClick
        // ignores it because it is not a channel.
        backgroundSourceComboBox.Items.Add(Resources.IdNoBackgroundSourcesAvailable);
        backgroundSourceComboBox.SelectedIndex = 0;
        backgroundSourceComboBox.Enabled = false;
        applySourceButton.Enabled = false;
      }
    }


    public List<UpdatableZone> Zones
    {
      set
      {
        // The assignments must be read before Items.Clear, which throws away the rows that hold
        // them.
        List<UpdatableBackgroundEventSourceZone> priorSelection = AssignedZones;

        listView.SuspendLayout();

        listView.Items.Clear();

        if (value != null)
        {
          foreach (UpdatableZone zone in value)
          {
            listView.Items.Add(new ZoneBackgroundSourceListViewItem(zone));
          }
        }

        // The saved assignments are matched by zone Id, so zones still in the new list keep their
        // channel and dropped zones are gone.
        AssignedZones = priorSelection;

        listView.ResumeLayout();
      }
    }

    #endregion
  }
}
