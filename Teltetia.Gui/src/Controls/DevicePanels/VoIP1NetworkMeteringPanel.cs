/*
 * Shows the network values a VoIP1 device reports in a read-only, two-column grid. Each
 * SetMeteringData call carries one data type and is routed to the text box registered for that
 * type in InitializeComponent. The MAC address is the exception: its two halves arrive separately
 * and are kept in fields, so that either one can redraw the full address. SetControlDetail
 * switches the shown line and clears everything through ResetMeteringData.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Network.Metering;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls.DevicePanels
{
    /// <summary>
    /// Shows the network state a VoIP 1 reports for the selected line: MAC and IP settings, the
    /// Ethernet link and its frame counts, and the device times. Values arrive as metering data
    /// for the channel the owner's multi-channel controller has selected.
    /// </summary>
    public class VoIP1NetworkMeteringPanel : UserControl, IMeteringControl
    {
        /// <summary>
        /// Maps each data type to its value box. Every type handled by the IP, Ethernet and time
        /// cases of SetMeteringData has an entry, so the indexer there always finds one.
        /// </summary>
        private readonly Dictionary<MeteringDataTypes, TextBox> valueBoxes = new Dictionary<MeteringDataTypes, TextBox>();
        /// <summary>
        /// The last halves received. Either half redraws the whole address using the stored value
        /// of the other, which is 0 until it arrives.
        /// </summary>
        private uint macAddressUpper;
        private uint macAddressLower;
        /// <summary>
        /// Starts at 0, so SetControlDetail(0) on a fresh panel clears nothing.
        /// </summary>
        private int lineIndex;

        private TableLayoutPanel layoutPanel;
        private TextBox macAddressTextBox;

        public VoIP1NetworkMeteringPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Selects the line whose values are shown; the values of the previous line are cleared
        /// until metering data for the new one arrives.
        /// </summary>
        public void SetControlDetail(int lineIndex)
        {
            // Passing the same index again clears nothing, so values already shown stay.
            if (this.lineIndex != lineIndex)
            {
                this.lineIndex = lineIndex;
                ResetMeteringData();
            }
        }

        #region IMeteringControl

        /// <summary>
        /// Returns true when the data was shown. It returns false for data that is not
        /// SimpleMeteringData and for types without a row. Values are read for the channel
        /// argument.
        /// </summary>
        public bool SetMeteringData(BaseMeteringData data, int channel)
        {
            SimpleMeteringData meterData = data as SimpleMeteringData;
            if (meterData == null)
            {
                return false;
            }

            switch (data.DataType)
            {
                case MeteringDataTypes.MacAddressUpper:
                    macAddressUpper = meterData.Get32BitChannelValue(channel);
                    macAddressTextBox.Text = FormatMacAddress(macAddressUpper, macAddressLower);
                    return true;
                case MeteringDataTypes.MacAddressLower:
                    macAddressLower = meterData.Get32BitChannelValue(channel);
                    macAddressTextBox.Text = FormatMacAddress(macAddressUpper, macAddressLower);
                    return true;
                case MeteringDataTypes.DhcpServerAddress:
                case MeteringDataTypes.IPAddress:
                case MeteringDataTypes.Subnetmask:
                case MeteringDataTypes.Gateway:
                case MeteringDataTypes.PrimaryDns:
                case MeteringDataTypes.SecondaryDns:
                    valueBoxes[data.DataType].Text = meterData.GetChannelIPAddress(channel).ToString();
                    return true;
                case MeteringDataTypes.EthernetSpeed:
                    valueBoxes[data.DataType].Text = FormatEnumValue(typeof(EthernetSpeed), meterData.Get32BitChannelValue(channel));
                    return true;
                case MeteringDataTypes.EthernetDuplex:
                    valueBoxes[data.DataType].Text = FormatEnumValue(typeof(EthernetDuplex), meterData.Get32BitChannelValue(channel));
                    return true;
                case MeteringDataTypes.EthernetFramesReceived:
                case MeteringDataTypes.EthernetFramesSent:
                    valueBoxes[data.DataType].Text = meterData.Get32BitChannelValue(channel).ToString();
                    return true;
                case MeteringDataTypes.ElapsedTime:
                    // The value counts seconds, so 90061 shows as 1.01:01:01.
                    valueBoxes[data.DataType].Text = TimeSpan.FromSeconds(meterData.Get32BitChannelValue(channel)).ToString();
                    return true;
                case MeteringDataTypes.CurrentTime:
                    // The value counts seconds from 1970-01-01. It is shown in the current
                    // culture's general format with no time zone conversion, so 86400 gives
                    // 1970-01-02 at midnight.
                    valueBoxes[data.DataType].Text = new DateTime(1970, 1, 1).AddSeconds(meterData.Get32BitChannelValue(channel)).ToString("G");
                    return true;
                default:
                    return false;
            }
        }

        public void ResetMeteringData()
        {
            // Clearing the halves keeps a MAC half of the new line from being joined to a half
            // left over from the old one.
            macAddressUpper = 0;
            macAddressLower = 0;
            macAddressTextBox.Text = String.Empty;
            foreach (TextBox textBox in valueBoxes.Values)
            {
                textBox.Text = String.Empty;
            }
        }

        #endregion

        #region Implementation

        /// <summary>
        /// The 48-bit address is split over two words: the upper word holds its first two bytes
        /// in its low half, the lower word the last four.
        /// </summary>
        private static string FormatMacAddress(uint upper, uint lower)
        {
            // For example, upper 0x00001A2B and lower 0x3C4D5E6F give 1A:2B:3C:4D:5E:6F. Any bits
            // of upper above its low 16 are dropped.
            return String.Format("{0:X2}:{1:X2}:{2:X2}:{3:X2}:{4:X2}:{5:X2}",
                (upper >> 8) & 0xFF, upper & 0xFF,
                (lower >> 24) & 0xFF, (lower >> 16) & 0xFF, (lower >> 8) & 0xFF, lower & 0xFF);
        }

        private static string FormatEnumValue(Type enumType, uint value)
        {
            // Values are tested as bytes. 256 or more, or a byte with no matching enum member,
            // leaves the box empty.
            if (value <= Byte.MaxValue && Enum.IsDefined(enumType, (byte)value))
            {
                return EnumHelper.GetDescription((Enum)Enum.ToObject(enumType, (byte)value));
            }
            return String.Empty;
        }

        private TextBox AddRow(string label)
        {
            Label caption = new Label();
            caption.AutoSize = true;
            caption.Anchor = AnchorStyles.Left;
            caption.Text = label;

            TextBox textBox = new TextBox();
            textBox.ReadOnly = true;
            textBox.Width = 200;

            layoutPanel.Controls.Add(caption, 0, layoutPanel.RowCount);
            layoutPanel.Controls.Add(textBox, 1, layoutPanel.RowCount);
            layoutPanel.RowCount++;
            return textBox;
        }

        private void AddRow(string label, MeteringDataTypes dataType)
        {
            // Registers the box under its data type; Dictionary.Add throws if a second row is
            // added for the same type.
            valueBoxes.Add(dataType, AddRow(label));
        }

        private void InitializeComponent()
        {
            this.layoutPanel = new TableLayoutPanel();
            this.layoutPanel.SuspendLayout();
            this.SuspendLayout();
            this.layoutPanel.AutoScroll = true;
            this.layoutPanel.ColumnCount = 2;
            this.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.layoutPanel.Dock = DockStyle.Fill;
            this.layoutPanel.Name = "layoutPanel";
            this.layoutPanel.Padding = new Padding(4);
            this.layoutPanel.RowCount = 0;

            this.macAddressTextBox = AddRow(Resources.IdMACAddress);
            AddRow(Resources.IdDHCPServer, MeteringDataTypes.DhcpServerAddress);
            AddRow(Resources.IdCurrentIPAddress, MeteringDataTypes.IPAddress);
            AddRow(Resources.IdSubnetMask, MeteringDataTypes.Subnetmask);
            AddRow(Resources.IdGateway, MeteringDataTypes.Gateway);
            AddRow(Resources.IdPrimaryDNS, MeteringDataTypes.PrimaryDns);
            AddRow(Resources.IdSecondaryDNS, MeteringDataTypes.SecondaryDns);
            AddRow(Resources.IdEthernetSpeed, MeteringDataTypes.EthernetSpeed);
            AddRow(Resources.IdDuplex, MeteringDataTypes.EthernetDuplex);
            AddRow(Resources.IdReceivedFrames, MeteringDataTypes.EthernetFramesReceived);
            AddRow(Resources.IdSentFrames, MeteringDataTypes.EthernetFramesSent);
            AddRow(Resources.IdElapsedTime, MeteringDataTypes.ElapsedTime);
            AddRow(Resources.IdCurrentTime, MeteringDataTypes.CurrentTime);

            this.Controls.Add(this.layoutPanel);
            this.Name = "VoIP1NetworkMeteringPanel";
            this.Size = new Size(600, 400);
            this.layoutPanel.ResumeLayout(false);
            this.layoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
