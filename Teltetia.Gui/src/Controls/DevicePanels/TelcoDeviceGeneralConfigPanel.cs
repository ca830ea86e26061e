/*
 * Edits a TelcoDevice's general options (country, interface card quantity, secondary network port,
 * second power supply alarm) and its per-line enable, name and description through a grid.
 * LayoutControl must run first, after CountryCodeEnumType is set, because it fills both combo
 * boxes. SetControlDetail then loads a device into the controls and wraps each line in an editable
 * TelcoLineViewData copy, and SetEntityDetail writes the edits back. Lines beyond twice the
 * selected card count are greyed out, cannot be edited, and are disabled when the quantity
 * changes. The ignoreEvents flag keeps notifications quiet while a device is being loaded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Clipboard;
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.Gui.Controls.DevicePanels
{
    public partial class TelcoDeviceGeneralConfigPanel : UserControl
    {
        /// <summary>
        /// True for the whole of SetControlDetail, so selections made by code do not raise Changing
        /// or InterfaceCardQtyChanged and do not reset the lines' Enabled flags.
        /// </summary>
        private bool ignoreEvents;

        private TelcoDevice device;
        public event EventHandler LineEnableOptionChanged;
        public event EventHandler InterfaceCardQtyChanged;
        public event EventHandler Changing;
        /// <summary>
        /// Rebuilt on each property get, and the same instance is returned every time, so a list a
        /// caller kept from an earlier get is overwritten by the next one.
        /// </summary>
        private List<bool> lineEnableList;
        private List<string> lineNameList;
        /// <summary>
        /// Rows are bound in device.Lines order, and the designer disables sorting, filtering and
        /// grouping, so row handle i is dataSource[i]. The allowed-line checks below rely on this.
        /// </summary>
        private List<TelcoLineViewData> dataSource;
        /// <summary>
        /// VoIP1CountryCode selects the VoIP enum; any other value, including null, is treated as
        /// POTS1CountryCode.
        /// </summary>
        private Type enumCountryCodeType;

        public TelcoDeviceGeneralConfigPanel()
        {
            InitializeComponent();

            lineEnableList = new List<bool>();
            lineNameList = new List<string>();

            dataSource = new List<TelcoLineViewData>();
            telcoLineGridControl.DataSource = dataSource;
        }

        /// <summary>
        /// Must be set before LayoutControl, because PopulateCountryComboBox reads it to build the
        /// country list.
        /// </summary>
        public Type CountryCodeEnumType { set { enumCountryCodeType = value; } }

        public List<bool> LineEnableList 
        { 
            get 
            {
                lineEnableList.Clear();

                foreach (TelcoLineViewData line in dataSource)
                {
                    lineEnableList.Add(line.Enabled);
                }

                return lineEnableList;
            } 
        }

        public List<string> LineNameList 
        { 
            get 
            { 
                lineNameList.Clear();

                foreach (TelcoLineViewData line in dataSource)
                {
                    lineNameList.Add(line.Name);
                }

                return lineNameList;
            } 
        }

        /// <summary>
        /// Two lines per card, so a selected 2 allows 4 lines. The boxed int is unboxed directly,
        /// so a combo box item must be selected.
        /// </summary>
        public int NumberOfAllowedTelcoLines { get { return ((int)cardQtyComboBox.SelectedItem * 2); } }
        public int NumberOfInterfaceCards { get { return ((int)cardQtyComboBox.SelectedItem); } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Label InterfaceCardQtyLabel { get { return this.cardQtyLabel; } }

        /// <summary>
        /// Places both combo boxes 6 px to the right of the card label's right edge. For example, a
        /// label at X 8 with width 114 puts them at X 128.
        /// </summary>
        public void LayoutControl()
        {
            int xLocation = cardQtyLabel.Location.X + cardQtyLabel.Size.Width + 6;

            cardQtyComboBox.Location = new Point(xLocation, cardQtyComboBox.Location.Y);
            countryComboBox.Location = new Point(xLocation, countryComboBox.Location.Y);

            this.nameTextEdit.MaxLength = 30;
            this.descriptionTextEdit.MaxLength = 99;

            PopulateCountryComboBox();

            // b + 1 is promoted to int, so the items are boxed ints 1 and 2. This matches the
            // (int) unboxing in the properties and the (int)device.CardQty selection.
            for (byte b = 0; b < 2; b++)
            {
                cardQtyComboBox.Items.Add(b + 1);
            }
        }

        /// <summary>
        /// Appends one copy per device line to dataSource without clearing it first.
        /// </summary>
        public void SetControlDetail(TelcoDevice device)
        {
            ignoreEvents = true;

            this.device = device;

            // The stored country is cast to the enum so that SelectedValue matches the enum keys
            // bound in PopulateCountryComboBox.
            if (enumCountryCodeType == typeof(VoIP1CountryCode))
            {
                countryComboBox.SelectedValue = (VoIP1CountryCode)device.Country;
            }
            else
            {
                countryComboBox.SelectedValue = (POTS1CountryCode)device.Country;
            }
            // This raises SelectedIndexChanged, but the handler skips its work while ignoreEvents
            // is set, so the lines keep the Enabled values they were loaded with.
            cardQtyComboBox.SelectedItem = (int)device.CardQty;
            secondaryNetworkPortCheckBox.Checked = device.SecondaryNetworkPortEnabled;
            power2FaultCheckBox.Checked = device.PowerSupply2FaultTriggersAlarms;

            foreach (TelcoLine line in device.Lines)
            {
                dataSource.Add(new TelcoLineViewData(line));
            }

            telcoLineGridControl.RefreshDataSource();

            ignoreEvents = false;
        }

        /// <summary>
        /// Writes to the device given to SetControlDetail, and each line copy writes to the
        /// TelcoLine it was built from.
        /// </summary>
        public void SetEntityDetail()
        {
            device.Country = (uint)countryComboBox.SelectedValue;
            device.CardQty = (byte)((int)cardQtyComboBox.SelectedItem);
            device.SecondaryNetworkPortEnabled = secondaryNetworkPortCheckBox.Checked;
            device.PowerSupply2FaultTriggersAlarms = power2FaultCheckBox.Checked;

            foreach (TelcoLineViewData line in dataSource)
            {
                line.ApplyChanges();
            }
        }

        /// <summary>
        /// Lines are matched by index, so device.Lines must not have more entries than dataSource.
        /// </summary>
        public void SetEntityDetail(TelcoDevice device)
        {
            device.Country = (uint)countryComboBox.SelectedValue;
            device.CardQty = (byte)((int)cardQtyComboBox.SelectedItem);
            device.SecondaryNetworkPortEnabled = secondaryNetworkPortCheckBox.Checked;
            device.PowerSupply2FaultTriggersAlarms = power2FaultCheckBox.Checked;
          
            for (int i = 0; i < device.Lines.Count; i++)
            {
                TelcoLine line = device.Lines[i];

                dataSource[i].ApplyChanges(line);
            }
        }

        /// <summary>
        /// PostEditor commits the cell being edited into its TelcoLineViewData before listeners are
        /// told, so they read current values.
        /// </summary>
        private void OnGeneralOptionValueChanged(object sender, EventArgs e)
        {
            telcoLineGridView.PostEditor();
            this.OnChanging();
        }
        
        private void OnLineEnableCheckEditCheckedChanged(object sender, EventArgs e)
        {
            telcoLineGridView.PostEditor();
            this.OnLineEnableOptionChanged();
        }

        private void OnInterfaceCardQuantityChanged(object sender, EventArgs e)
        {
            if (!ignoreEvents)
            {
                for (int i = 0; i < dataSource.Count; i++)
                {
                    dataSource[i].Enabled = (i < this.NumberOfAllowedTelcoLines);
                }

                telcoLineGridControl.RefreshDataSource();
                this.OnInterfaceCardQtyChanged();
            }
        }

        /// <summary>
        /// Changes only how the enable check box is drawn for rows beyond the allowed count.
        /// OnGridViewShowingEditor is what actually blocks editing.
        /// </summary>
        private void OnGridViewCustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            if (!ignoreEvents && (e.Column == lineEnableColumn))
            {
                DevExpress.XtraEditors.ViewInfo.CheckEditViewInfo editorInfo = ((DevExpress.XtraGrid.Views.Grid.ViewInfo.GridCellInfo)e.Cell).ViewInfo as DevExpress.XtraEditors.ViewInfo.CheckEditViewInfo;

                if ((editorInfo != null) && (e.RowHandle >= NumberOfAllowedTelcoLines))
                {
                    editorInfo.CheckInfo.State = DevExpress.Utils.Drawing.ObjectState.Disabled;
                }
            }
        }

        /// <summary>
        /// Greys the name and description text of rows beyond the allowed count. Selected rows keep
        /// the selection colours.
        /// </summary>
        private void OnGridViewRowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (!ignoreEvents)
            {
                if (!telcoLineGridView.IsRowSelected(e.RowHandle))
                {
                    if ((e.Column == lineNameColumn) || (e.Column == lineDescriptionColumn))
                    {
                        if (e.RowHandle >= NumberOfAllowedTelcoLines)
                        {
                            // Grey out color
                            DevExpress.Skins.Skin skin = DevExpress.Skins.CommonSkins.GetSkin(telcoLineGridControl.LookAndFeel);
                            e.Appearance.ForeColor = skin.Colors.GetColor(DevExpress.Skins.CommonColors.DisabledText);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Blocks editing of every column in a focused row beyond the allowed count.
        /// </summary>
        private void OnGridViewShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (telcoLineGridView.FocusedRowHandle >= this.NumberOfAllowedTelcoLines)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Binds the enum's key/value pairs, with the enum value as the key and the text as the
        /// shown value, after dropping the invalid and agency-dependent entries.
        /// </summary>
        private void PopulateCountryComboBox()
        {
            System.Collections.IList enumList = Teltetia.Core.EnumHelper.ToList(enumCountryCodeType);

            // Remove AgencyDependent and Undefined value
            for (int i = enumList.Count - 1; i >= 0; i--)
            {
                // The loop runs backwards so that RemoveAt does not shift entries that have not
                // been visited yet.
                KeyValuePair<Enum, string> keyValuePair = (KeyValuePair<Enum, string>)enumList[i];
                if (enumCountryCodeType == typeof(VoIP1CountryCode))
                {
                    VoIP1CountryCode countryCode = (VoIP1CountryCode)keyValuePair.Key;

                    if (countryCode == VoIP1CountryCode.Invalid_CountryCode || countryCode == VoIP1CountryCode.AgencyDependent)
                    {
                        enumList.RemoveAt(i);
                    }
                }
                else
                {
                    POTS1CountryCode countryCode = (POTS1CountryCode)keyValuePair.Key;

                    if (countryCode == POTS1CountryCode.Invalid_CountryCode || countryCode == POTS1CountryCode.AgencyDependent)
                    {
                        enumList.RemoveAt(i);
                    }
                }
            }

            countryComboBox.DisplayMember = "Value";
            countryComboBox.ValueMember = "Key";
            countryComboBox.DataSource = enumList;
        }

        /// <summary>
        /// Nothing is raised while loading or when there are no subscribers. The same applies to
        /// the two helpers below.
        /// </summary>
        private void OnLineEnableOptionChanged()
        {
            if (!ignoreEvents && LineEnableOptionChanged != null)
            {
                LineEnableOptionChanged.Invoke(this, new EventArgs());
            }
        }

        private void OnInterfaceCardQtyChanged()
        {
            if (!ignoreEvents && InterfaceCardQtyChanged != null)
            {
                InterfaceCardQtyChanged.Invoke(this, new EventArgs());
            }
        }

        private void OnChanging()
        {
            if (!ignoreEvents && Changing != null)
            {
                Changing.Invoke(this, new EventArgs());
            }
        }
    }

    #region Class: TelcoLineViewData
    /// <summary>
    /// Derives from TelcoLine so the grid binds straight to its Enabled, Name and Description. The
    /// constructor copies the source line's state into this object, and edits stay on the copy
    /// until ApplyChanges. ApplyChanges pushes back only those three fields, either to the source
    /// line or to a line the caller gives.
    /// </summary>
    public class TelcoLineViewData : TelcoLine
    {
        private TelcoLine line;
        private CopyTelcoLine copyTelcoLine;

        public TelcoLineViewData(TelcoLine line)
        {
            this.line = line;

            copyTelcoLine = new CopyTelcoLine();
            copyTelcoLine.Copy(line, this, line.HardwareDevice);
        }

        public void ApplyChanges()
        {
            ApplyChanges(this.line);
        }

        public void ApplyChanges(TelcoLine line)
        {
            line.Enabled = this.Enabled;
            line.Name = this.Name;
            line.Description = this.Description;
        }
    }
    #endregion
}
