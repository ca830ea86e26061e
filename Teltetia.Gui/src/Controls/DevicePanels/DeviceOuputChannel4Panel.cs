using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Core.Xml;
using Teltetia.Devices;
using Teltetia.Resource;
using DevExpress.XtraEditors.Controls;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Teltetia.Gui.Controls.DevicePanels
{
    /// <summary>
    /// Provides the user interface for configuring the four output channels on a device that has four or less
    /// output channels.  This panel displays and edits the name, description, and zone assignment of the output
    /// channel.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "This is a large user control.")]
    public partial class DeviceOuputChannel4Panel : UserControl
    {
        /// <summary>
        /// Event that reports when a property of this panel is modified.
        /// </summary>
        public event EventHandler AfterModified;

        /// <summary>
        /// Setting World also fills the zone and gain lists; until then the zone combo box is
        /// empty.
        /// </summary>
        private World world;

        // Data source for editing output channel zone assignments.
        // Note that we're not using XtraDataSource as it as some weerd issues when setting data source from
        // a non-strongly typed data source.
        private List<OutputChannelData> dataSource;

        /// <summary>
        /// Value that reports the change of a name on an output channel.
        /// </summary>
        public event Action<Int32, string> NameValueChanged;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceOuputChannel4Panel"/> class.
        /// </summary>
        public DeviceOuputChannel4Panel()
        {
            InitializeComponent();

            this.groupBox1.Text = Resources.IdOutputChannels;

            LayoutControl();
        }

        /// <summary>
        /// Gets or sets the world object that is associated with this panel.
        /// </summary>
        public World World
        {
            get
            {
                return world;
            }
            set
            {
                // The gain items and handlers are set up only when the world reference changes, so
                // assigning the same world again does nothing. Each change to a different world
                // leaves the gain handlers subscribed only once.
                if (!Object.ReferenceEquals(world, value))
                {
                    world = value;
                    PopulateZoneCombo();

                    gainComboBox.Items.Clear();
                    // The gain list holds EnumComboBoxItem wrappers, while the grid cell stores
                    // the bare OutputSensitivityType; the two gain handlers below convert between
                    // them.
                    gainComboBox.Items.AddRange (GenerateListOfValidGainLevels());
                    gainComboBox.EditValueChanging -= new ChangingEventHandler(OnGainComboBoxEditValueChanging);
                    gainComboBox.CustomDisplayText -= new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(OnGainComboBoxCustomDisplayText);
                    gainComboBox.EditValueChanging += new ChangingEventHandler(OnGainComboBoxEditValueChanging);
                    gainComboBox.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(OnGainComboBoxCustomDisplayText);
                }
            }
        }

        /// <summary>
        /// ObserverService events are static and hold a reference to this panel, so call this
        /// before the panel is discarded or zone events keep reaching it.
        /// </summary>
        public void RemoveStaticEventHandlers()
        {
            ObserverService.ZoneAdded -= new EventHandler<ZoneEventArgs>(ZoneAdded);
            ObserverService.ZoneUpdated -= new EventHandler<ZoneEventArgs>(ZoneUpdated);
            ObserverService.ZoneDeleted -= new EventHandler<ZoneEventArgs>(ZoneDeleted);
        }

        /// <summary>
        /// Sets the name of an output channel.
        /// </summary>
        /// <param name="index">Index of the output channel.</param>
        /// <param name="value">New name of the output channel.</param>
        public void SetChannelName(int index, string value)
        {
            // The index is the 0-based row in the four-entry list, 0 to 3, while Id runs 1 to 4;
            // an index outside 0..3 throws ArgumentOutOfRangeException.
            dataSource[index].Name = value;
            mainGridView.RefreshRow(index);
        }

        /// <summary>
        /// Sets a a zone on an output channel.
        /// </summary>
        /// <param name="index">Index of the output channel.</param>
        /// <param name="zone">Zone to assign to the output channel.</param>
        public void SetChannelZone(int index, Zone zone)
        {
            dataSource[index].Zone = zone;
            mainGridView.RefreshRow(index);
        }

        /// <summary>
        /// Sets the description of an output channel.
        /// </summary>
        /// <param name="index">Index of the output channel.</param>
        /// <param name="value">New Description of the output channel.</param>
        public void SetChannelDesc(int index, string value)
        {
            dataSource[index].Description = value;
            mainGridView.RefreshRow(index);
        }

        /// <summary>
        /// Sets output audio gain level for the selected output channel.
        /// </summary>
        /// <param name="index">The 0-based index of the selected output channel.</param>
        /// <param name="sensitivity">The gain to set the channel to.</param>
        public void SetChannelOutputSensitivity(int index, OutputSensitivityType sensitivity)
        {
            dataSource[index].OutputSensitivity = sensitivity;
            mainGridView.RefreshRow(index);
        }

        /// <summary>
        /// Gets the zone assigned to an output channel.
        /// </summary>
        /// <param name="index">Index of the output channel.</param>
        /// <returns>The output channel's assigned zone.</returns>
        public Zone GetChannelZone(int index)
        {
            return dataSource[index].Zone;
        }

        /// <summary>
        /// Gets the description of an output channel.
        /// </summary>
        /// <param name="index">Index of the output channel.</param>
        /// <returns>The output channel's description</returns>
        public string GetChannelDesc(int index)
        {
            return dataSource[index].Description;
        }

        /// <summary>
        /// Gets the name of an output channel.
        /// </summary>
        /// <param name="index">Index of the output channel.</param>
        /// <returns>The output channel's name.</returns>
        public string GetChannelName(int index)
        {
            return dataSource[index].Name;
        }

        /// <summary>
        /// Gets the gain value of an output channel.
        /// </summary>
        /// <param name="index">The 0-based index of the output channel.</param>
        /// <returns>The gain value of the output channel.</returns>
        public OutputSensitivityType GetChannelOutputSensitivity(int index)
        {
            return dataSource[index].OutputSensitivity;
        }

        /// <summary>
        /// Returns false only if all four channels have no zone.
        /// </summary>
        public bool IsAnyZoneAssigned()
        {
            foreach (OutputChannelData outputChannelData in dataSource)
            {
                if (outputChannelData.Zone != null)
                {
                    return true;
                }
            }
            return false;
        }
        
        private void LayoutControl()
        {
            CreateDataSource();

            zoneComboBox.EditValueChanging += new ChangingEventHandler(OnZoneComboBoxEditValueChanging);
            zoneComboBox.CustomDisplayText += new CustomDisplayTextEventHandler(OnZoneComboBoxCustomDisplayText);
            mainGridView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(OnMainGridViewCellValueChanging);
            
            // Subscribes to static zone events; RemoveStaticEventHandlers undoes this.
            AttachStaticEventHandlers();
        }

        private void AttachStaticEventHandlers()
        {
            ObserverService.ZoneAdded += new EventHandler<ZoneEventArgs>(ZoneAdded);
            ObserverService.ZoneUpdated += new EventHandler<ZoneEventArgs>(ZoneUpdated);
            ObserverService.ZoneDeleted += new EventHandler<ZoneEventArgs>(ZoneDeleted);
        }
        
        private void OnMainGridViewCellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            OnModified();

            if (Object.ReferenceEquals(e.Column, nameGridColumn))
            {
                if (NameValueChanged != null)
                {
                    // RowHandle is passed as the channel index; it matches the list index because
                    // sorting, grouping and filtering are turned off on the view. e.Value is taken
                    // as non-null here.
                    NameValueChanged (e.RowHandle, e.Value.ToString ());
                }
            }
        }

        private void OnZoneComboBoxCustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            // Any value that is not a Zone, including null or the "none" string item, displays as
            // the "none" text.
            if (!(e.Value is Zone))
            {
                e.DisplayText = Resources.IdNone;
            }
        }
        
        private void OnZoneComboBoxEditValueChanging(object sender, ChangingEventArgs e)
        {
            Zone zone = e.NewValue as Zone;

            // Turns any non-Zone choice, such as the "none" string, into null, so the cell never
            // stores that string.
            if (zone == null)
            {
                e.NewValue = zone;
            }
        }

        private void ZoneAdded(object sender, ZoneEventArgs e)
        {
            this.PopulateZoneCombo();
        }

        private void ZoneUpdated(object sender, ZoneEventArgs e)
        {
            // PostEditor commits any edit in progress first, so the scan below reads the value the
            // user is typing into instead of the old one.
            mainGridView.PostEditor();

            for (Int32 index = 0; index < mainGridView.RowCount; ++index)
            {
                Zone zone = mainGridView.GetRowCellValue(index, zoneGridColumn) as Zone;

                // Matches by reference, so only cells holding the same Zone instance are redrawn
                // with its updated name.
                if ((zone != null) && (Object.ReferenceEquals(zone, e.Zone)))
                {
                    mainGridView.RefreshRowCell(index, zoneGridColumn);
                }
            }
            // Rebuilds the list so the dropdown shows the updated zone as well.
            this.PopulateZoneCombo();
        }

        private void ZoneDeleted(object sender, ZoneEventArgs e)
        {
            mainGridView.PostEditor();

            for (Int32 index = 0; index < mainGridView.RowCount; ++index)
            {
                Zone zone = mainGridView.GetRowCellValue(index, zoneGridColumn) as Zone;

                if ((zone != null) && (Object.ReferenceEquals(zone, e.Zone)))
                {
                    // Channels that used the deleted zone are left with no zone. Writing through
                    // the view raises CellValueChanging, which reports the panel as modified.
                    mainGridView.SetRowCellValue(index, zoneGridColumn, null);
                }
            }

            // Here the deleted zone is removed from the existing list, where adding or updating a
            // zone rebuilds it.
            if (zoneComboBox.Items.Contains(e.Zone))
            {
                zoneComboBox.Items.Remove(e.Zone);
            }
        }

        private void PopulateZoneCombo()
        {
            zoneComboBox.Items.Clear();
            if (world != null)
            {
                // The "none" entry always comes first, ahead of the world's zones.
                zoneComboBox.Items.Add(Resources.IdNone);
                zoneComboBox.Items.AddRange(world.Zones.ToArray());
            }
        }

        private EnumComboBoxItem<OutputSensitivityType>[] GenerateListOfValidGainLevels()
        {
            return new EnumComboBoxItem<OutputSensitivityType>[] { 
                                    new EnumComboBoxItem<OutputSensitivityType>(OutputSensitivityType.Unity), 
                                    new EnumComboBoxItem<OutputSensitivityType>(OutputSensitivityType.Minus10), 
                                    new EnumComboBoxItem<OutputSensitivityType>(OutputSensitivityType.Minus6) };
        }
        
        private void OnGainComboBoxEditValueChanging(object sender, ChangingEventArgs e)
        {
            // Stores the bare enum value in the cell instead of the wrapper item. A value that is
            // not a wrapper becomes null here, and .Value then throws.
            e.NewValue = (e.NewValue as EnumComboBoxItem<OutputSensitivityType>).Value;
        }

        private void OnGainComboBoxCustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            // The cell holds the bare enum while the dropdown items are wrappers, so both forms
            // have to be turned into text.
            if (e.Value is OutputSensitivityType)
            {
                EnumComboBoxItem<OutputSensitivityType> item = new EnumComboBoxItem<OutputSensitivityType>((OutputSensitivityType) e.Value);
                e.DisplayText = item.Text;
            }
            else
            {
                e.DisplayText = (e.Value as EnumComboBoxItem<OutputSensitivityType>).Text;
            }
        }

        private void CreateDataSource()
        {
            dataSource = new List<OutputChannelData>();

            // Builds exactly four channels, with Ids 1 to 4 and list indexes 0 to 3. Sensitivity
            // is left at the enum's default value.
            for (byte index = 1; index < 5; ++index)
            {
                OutputChannelData outputChannelData = new OutputChannelData();
                outputChannelData.Id = index;
                outputChannelData.Name = String.Empty;
                outputChannelData.Description = String.Empty;
                outputChannelData.Zone = null;

                dataSource.Add(outputChannelData);
            }

            // The grid is bound to this same list, so the Set methods change the list directly and
            // then call RefreshRow to redraw.
            mainGridControl.DataSource = dataSource;
        }
        
        private void OnModified()
        {
            if (AfterModified != null)
            {
                AfterModified(this, new EventArgs());
            }
        }
    }
}
