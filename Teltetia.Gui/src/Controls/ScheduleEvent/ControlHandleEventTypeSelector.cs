/*
 * Shows the values of ControlHandleEventType in a drop-down list and passes each selection change
 * on as ValueChanged. The combo box is bound to EnumHelper's key/value list, showing each Value
 * and keying on the enum value, and the ControlHandleEventType property reads and sets the
 * selection through that key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.Gui.Controls.ScheduleEvent
{
    /// <summary>
    /// Chooses what a scheduled control handle event does to its handle (set it low or high, pulse
    /// it, or set a value).
    /// </summary>
    public class ControlHandleEventTypeSelector : UserControl
    {
        private ComboBox eventTypeComboBox;

        public event EventHandler ValueChanged;

        public ControlHandleEventTypeSelector()
        {
            InitializeComponent();
            eventTypeComboBox.DisplayMember = "Value";
            eventTypeComboBox.ValueMember = "Key";
            eventTypeComboBox.DataSource = EnumHelper.ToList(typeof(ControlHandleEventType));
            // Subscribed after the data is bound, so the first selection made by binding raises no
            // ValueChanged.
            eventTypeComboBox.SelectedIndexChanged += OnSelectedIndexChanged;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ControlHandleEventType ControlHandleEventType
        {
            get
            {
                if (eventTypeComboBox.SelectedItem == null)
                {
                    // With no selection, the enum's zero value is returned.
                    return default(ControlHandleEventType);
                }
                // The selected item is one of the bound key/value pairs, so its Key holds the enum
                // value.
                return (ControlHandleEventType)((KeyValuePair<Enum, string>)eventTypeComboBox.SelectedItem).Key;
            }
            set { eventTypeComboBox.SelectedValue = value; }
        }

        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, e);
            }
        }

        private void InitializeComponent()
        {
            this.eventTypeComboBox = new ComboBox();
            this.SuspendLayout();
            this.eventTypeComboBox.Dock = DockStyle.Top;
            this.eventTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.eventTypeComboBox.Name = "eventTypeComboBox";
            this.Controls.Add(this.eventTypeComboBox);
            this.Name = "ControlHandleEventTypeSelector";
            this.Size = new System.Drawing.Size(324, 64);
            this.ResumeLayout(false);
        }
    }
}
