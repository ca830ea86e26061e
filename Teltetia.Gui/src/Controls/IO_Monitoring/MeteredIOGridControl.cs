/*
 * Displays a device's logic I/O channels as list rows and updates their state column from metering
 * data. The channel collection rebuilds every row on each insert, replace, remove or clear,
 * tagging each row with its channel. Metering data may arrive on another thread;
 * NotifyMeteringDataArrived marshals it to the UI thread. There each simple data section writes
 * new states into the channels of its type, and a single refresh then rewrites the state texts
 * that changed. Device must be set before the metering service asks for the target device.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Network.Metering;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls.IO_Monitoring
{
    /// <summary>
    /// Shows the live state of a device's logic I/O channels, one row per channel (name, type,
    /// state). It is itself the metering sink: the owner sets Device, adds the channels, then flags
    /// RegisteredForMetering and registers the control with the metering service.
    /// </summary>
    public class MeteredIOGridControl : UserControl, IMeteringSink
    {
        #region Channel collection

        /// <summary>
        /// Keeps the rows in step with the channels added or removed by the owner.
        /// </summary>
        public class ChannelCollection : Collection<MeteredLogicIOChannel>
        {
            /// <summary>
            /// The grid whose rows follow this collection.
            /// </summary>
            private readonly MeteredIOGridControl owner;

            internal ChannelCollection(MeteredIOGridControl owner)
            {
                this.owner = owner;
            }

            protected override void InsertItem(int index, MeteredLogicIOChannel item)
            {
                // The base change comes first so RebuildRows sees the collection as it now stands;
                // adding n channels one at a time rebuilds the rows n times.
                base.InsertItem(index, item);
                owner.RebuildRows();
            }

            protected override void SetItem(int index, MeteredLogicIOChannel item)
            {
                base.SetItem(index, item);
                owner.RebuildRows();
            }

            protected override void RemoveItem(int index)
            {
                base.RemoveItem(index);
                owner.RebuildRows();
            }

            protected override void ClearItems()
            {
                base.ClearItems();
                owner.RebuildRows();
            }
        }

        #endregion

        private readonly ChannelCollection channels;
        /// <summary>
        /// Source of the world id and of the target device reported to metering.
        /// </summary>
        private HardwareDevice device;
        private bool registeredForMetering;
        /// <summary>
        /// True matches the column's default left alignment.
        /// </summary>
        private bool channelColumnLeftAligned = true;

        private ListView listView;
        private ColumnHeader channelColumn;
        private ColumnHeader typeColumn;
        private ColumnHeader stateColumn;

        public MeteredIOGridControl()
        {
            // Created before the list view exists; no channel can be added, and so no rebuild can
            // run, until the constructor has returned.
            channels = new ChannelCollection(this);
            InitializeComponent();
        }

        #region Properties

        public HardwareDevice Device
        {
            get { return device; }
            set { device = value; }
        }

        public ChannelCollection Channels
        {
            get { return channels; }
        }

        /// <summary>
        /// Set while the control is registered with the metering service; the service stops
        /// feeding the control once this is cleared.
        /// </summary>
        public bool RegisteredForMetering
        {
            get { return registeredForMetering; }
            set { registeredForMetering = value; }
        }

        public bool ChannelColumnLeftAligned
        {
            get { return channelColumnLeftAligned; }
            set
            {
                channelColumnLeftAligned = value;
                // Right alignment is not offered: false means centered.
                channelColumn.TextAlign = value ? HorizontalAlignment.Left : HorizontalAlignment.Center;
            }
        }

        /// <summary>
        /// Title of the channel column, given as a resource id or as plain text.
        /// </summary>
        public string SetChannelColumnTitle
        {
            set
            {
                // ResourceManager.GetString returns null for a name it does not know, so plain
                // text falls through and is used as given.
                string text = (value != null) ? Resources.ResourceManager.GetString(value, Resources.Culture) : null;
                channelColumn.Text = text ?? value;
            }
        }

        #endregion

        #region Metering

        /// <summary>
        /// Clears every channel back to its initial (no issue) state.
        /// </summary>
        public void ResetMeters()
        {
            foreach (MeteredLogicIOChannel channel in channels)
            {
                channel.ResetCurrentState();
            }
            // Only state texts are rewritten; the rows are not rebuilt.
            RefreshRows();
        }

        /// <summary>
        /// Takes the values of one metering section into the channels of the matching type.
        /// Returns true when at least one channel was updated.
        /// </summary>
        public bool SetMeteringData(SimpleMeteringData data)
        {
            LogicIOChannelTypes channelType;
            // Sections of any other data type update nothing.
            if (!TryGetChannelType(data.DataType, out channelType))
            {
                return false;
            }

            bool updated = false;
            foreach (MeteredLogicIOChannel channel in channels)
            {
                if (channel.ChannelType != channelType)
                {
                    continue;
                }
                // The bit-field check comes first, so a bit-field channel reads its bit as 1 or 0
                // whatever its type. Analog channels read analog values and the rest read 32-bit
                // values, each by channel number.
                if (channel.StoredAsBitField)
                {
                    channel.CurrentState = data.GetDigitalChannelValueForABitField(channel.ChannelNumber) ? 1u : 0u;
                }
                else if (channelType == LogicIOChannelTypes.AnalogInput || channelType == LogicIOChannelTypes.AnalogOutput)
                {
                    channel.CurrentState = data.GetAnalogChannelValue(channel.ChannelNumber);
                }
                else
                {
                    channel.CurrentState = data.Get32BitChannelValue(channel.ChannelNumber);
                }
                // Counts as an update whenever a channel of the type exists, even if its value did
                // not change.
                updated = true;
            }
            return updated;
        }

        private static bool TryGetChannelType(MeteringDataTypes dataType, out LogicIOChannelTypes channelType)
        {
            switch (dataType)
            {
                case MeteringDataTypes.AnalogInput:
                    channelType = LogicIOChannelTypes.AnalogInput;
                    return true;
                case MeteringDataTypes.AnalogOutput:
                    channelType = LogicIOChannelTypes.AnalogOutput;
                    return true;
                case MeteringDataTypes.DigitalInput:
                    channelType = LogicIOChannelTypes.DigitalInput;
                    return true;
                case MeteringDataTypes.DigitalOutput:
                    channelType = LogicIOChannelTypes.DigitalOutput;
                    return true;
                case MeteringDataTypes.IM16DigitalInput:
                    channelType = LogicIOChannelTypes.IM16DigitalInput;
                    return true;
                case MeteringDataTypes.VirtualDigitalInput:
                    channelType = LogicIOChannelTypes.VirtualDigitalInput;
                    return true;
                // IM16 digital output data feeds the IM16 LED output channels.
                case MeteringDataTypes.IM16DigitalOutput:
                    channelType = LogicIOChannelTypes.IM16LEDOutput;
                    return true;
                default:
                    // Unmapped types return false; the out value must still be assigned, and the
                    // caller does not use it.
                    channelType = LogicIOChannelTypes.DigitalInput;
                    return false;
            }
        }

        #endregion

        #region IMeteringSink

        public byte WorldId
        {
            // 0 when no device or no world is set.
            get { return (device != null && device.World != null) ? device.World.Id : (byte)0; }
        }

        public DeviceTypeId GetMeteringTargetDevice()
        {
            // Requires Device to be set; with a null device this throws.
            return device.GetDeviceTypeId();
        }

        /// <summary>
        /// Logic I/O states come with the device's standard metering, so no extra meter types are
        /// asked for.
        /// </summary>
        public uint GetMeteringMask()
        {
            return 0;
        }

        public void NotifyMeteringDataArrived(List<BaseMeteringData> meterData)
        {
            if (InvokeRequired)
            {
                // Queued on the UI thread without waiting; the handler runs later and checks for
                // disposal again.
                BeginInvoke(new MeteringDataArrivedHandler(OnMeteringDataArrived), new object[] { this, meterData });
                return;
            }
            OnMeteringDataArrived(this, meterData);
        }

        public bool IsMeteringSinkStillShowingMetering()
        {
            // Disposal counts as well as the flag.
            return registeredForMetering && !IsDisposed;
        }

        private void OnMeteringDataArrived(IMeteringSink sink, List<BaseMeteringData> meterData)
        {
            // Disposal is checked again because a queued call may run after the control was
            // disposed.
            if (meterData == null || IsDisposed)
            {
                return;
            }
            bool updated = false;
            foreach (BaseMeteringData data in meterData)
            {
                // Other kinds of metering data are skipped.
                SimpleMeteringData simpleData = data as SimpleMeteringData;
                if (simpleData != null && SetMeteringData(simpleData))
                {
                    updated = true;
                }
            }
            // One refresh after all sections, not one per section.
            if (updated)
            {
                RefreshRows();
            }
        }

        #endregion

        #region View

        private void RebuildRows()
        {
            listView.BeginUpdate();
            listView.Items.Clear();
            foreach (MeteredLogicIOChannel channel in channels)
            {
                // Columns are name, type and state; RefreshRows relies on the state being subitem
                // 2 and on the Tag holding the channel.
                ListViewItem item = new ListViewItem(new string[] { channel.ChannelName, channel.ChannelTypeAsString, channel.CurrentStateAsAString });
                item.Tag = channel;
                listView.Items.Add(item);
            }
            listView.EndUpdate();
        }

        private void RefreshRows()
        {
            listView.BeginUpdate();
            foreach (ListViewItem item in listView.Items)
            {
                MeteredLogicIOChannel channel = (MeteredLogicIOChannel)item.Tag;
                string state = channel.CurrentStateAsAString;
                // Only texts that changed are written.
                if (item.SubItems[2].Text != state)
                {
                    item.SubItems[2].Text = state;
                }
            }
            listView.EndUpdate();
        }

        /// <summary>
        /// Three fixed-width columns in the order RebuildRows fills them; with MultiSelect off, at
        /// most one row can be selected.
        /// </summary>
        private void InitializeComponent()
        {
            this.listView = new ListView();
            this.channelColumn = new ColumnHeader();
            this.typeColumn = new ColumnHeader();
            this.stateColumn = new ColumnHeader();
            this.SuspendLayout();
            // 
            // listView
            // 
            this.listView.Columns.AddRange(new ColumnHeader[] { this.channelColumn, this.typeColumn, this.stateColumn });
            this.listView.Dock = DockStyle.Fill;
            this.listView.FullRowSelect = true;
            this.listView.GridLines = true;
            this.listView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.listView.MultiSelect = false;
            this.listView.Name = "listView";
            this.listView.View = View.Details;
            // 
            // columns
            // 
            this.channelColumn.Text = Resources.IdChannel;
            this.channelColumn.Width = 160;
            this.typeColumn.Text = Resources.IdType;
            this.typeColumn.Width = 160;
            this.stateColumn.Text = Resources.IdState;
            this.stateColumn.Width = 160;
            // 
            // MeteredIOGridControl
            // 
            this.Controls.Add(this.listView);
            this.Name = "MeteredIOGridControl";
            this.Size = new System.Drawing.Size(500, 300);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
