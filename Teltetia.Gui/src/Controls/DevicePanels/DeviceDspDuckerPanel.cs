/*
 * A WinForms panel that shows up to eight ducker tables, one per amplifier output channel, and
 * copies ducker settings between them and a channel list. SetControlDetail binds a list: it hides
 * every table, then shows and fills one table per channel in list order and titles them from the
 * config panel. SetEntityDetail writes the edited values back into the same channel objects. Entry
 * i always maps to array slot i, so a bound list may hold at most eight channels. The live-control
 * methods pass the same setting to every table.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Teltetia.Devices;
using Teltetia.Network.Config;

using Teltetia.Gui.Controls.LiveControl;

namespace Teltetia.Gui.Controls.DevicePanels
{
    public class DeviceDspDuckerPanel : DevicePanelAmplifierBase
    {
        // general config values
        private List<AmplifierOutputChannel> dataSource;

        // control arrays
        LiveFloatingPointDuckerTable[] duckerTableControlArray;

        public DeviceDspDuckerPanel()
        {
            InitializeComponent();

            // Must run after InitializeComponent, because it reads the designer fields. Run
            // earlier, the array would hold only nulls.
            AddControlsToArray();
        }

        private void AddControlsToArray()
        {
            // Fixed at eight slots. The slot order sets the channel mapping, so slot 0 is
            // duckerTable1 and slot 7 is duckerTable8.
            duckerTableControlArray = new LiveFloatingPointDuckerTable[8];

            duckerTableControlArray[0] = duckerTable1;
            duckerTableControlArray[1] = duckerTable2;
            duckerTableControlArray[2] = duckerTable3;
            duckerTableControlArray[3] = duckerTable4;
            duckerTableControlArray[4] = duckerTable5;
            duckerTableControlArray[5] = duckerTable6;
            duckerTableControlArray[6] = duckerTable7;
            duckerTableControlArray[7] = duckerTable8;
        }

        /// <summary>
        /// Retitles only the tables for bound channels, using the config panel's text for channel
        /// index i. Tables past dataSource.Count keep whatever title they had before.
        /// </summary>
        private void SetCaptions()
        {
            for (int i = 0; i < dataSource.Count; i++)
            {
                string title = ConfigPanel.GetChannelText(i);
                duckerTableControlArray[i].Title = title;
            }
        }

        /// <summary>
        /// This handler and the two below all redo the full caption pass. The row index and name
        /// passed to the rename handler are not used.
        /// </summary>
        private void OnConfigPanelFailoverChannelChanged(object sender, EventArgs e)
        {
            SetCaptions();
        }

        private void OnConfigPanelChannelTypeChanged(object sender, EventArgs e)
        {
            SetCaptions();
        }

        private void OnConfigPanelNameValueChanged(int rowIndex, string name)
        {
            SetCaptions();
        }

        public LiveFloatingPointDuckerTable[] DuckerTables
        {
            get { return duckerTableControlArray; }
        }

        public List<AmplifierOutputChannel> DataSource
        {
            get { return dataSource; }
        }

        #region Event Handler

        /// <summary>
        /// Renames, type changes and failover changes on the config panel retitle the tables. An
        /// edit in any table is reported through the base OnModified.
        /// </summary>
        protected override void AttachEventHandlers()
        {
            ConfigPanel.NameValueChanged += OnConfigPanelNameValueChanged;
            ConfigPanel.ChannelTypeChanged += OnConfigPanelChannelTypeChanged;
            ConfigPanel.FailoverChannelChanged += OnConfigPanelFailoverChannelChanged;

            duckerTable1.DuckerChanged += OnModified;
            duckerTable2.DuckerChanged += OnModified;
            duckerTable3.DuckerChanged += OnModified;
            duckerTable4.DuckerChanged += OnModified;
            duckerTable5.DuckerChanged += OnModified;
            duckerTable6.DuckerChanged += OnModified;
            duckerTable7.DuckerChanged += OnModified;
            duckerTable8.DuckerChanged += OnModified;
        }

        /// <summary>
        /// These resource titles are defaults. SetCaptions replaces them once a channel list is
        /// bound.
        /// </summary>
        protected override void LayoutControl()
        {
            duckerTable1.Title = Teltetia.Resource.Resources.IdChannel1;
            duckerTable2.Title = Teltetia.Resource.Resources.IdChannel2;
            duckerTable3.Title = Teltetia.Resource.Resources.IdChannel3;
            duckerTable4.Title = Teltetia.Resource.Resources.IdChannel4;
            duckerTable5.Title = Teltetia.Resource.Resources.IdChannel5;
            duckerTable6.Title = Teltetia.Resource.Resources.IdChannel6;
            duckerTable7.Title = Teltetia.Resource.Resources.IdChannel7;
            duckerTable8.Title = Teltetia.Resource.Resources.IdChannel8;
        }

        #endregion

        #region Public Methods

        public void SetLiveControlTxEnabled(bool enabled)
        {
            for (int i = 0; i < duckerTableControlArray.Length; i++)
                duckerTableControlArray[i].LiveControlTxEnabled = enabled;
        }

        /// <summary>
        /// Channel numbers passed to the tables are one-based: array slot 0 gets 1 and slot 7 gets
        /// 8.
        /// </summary>
        public void SetControlDeviceTypeForLiveControl(byte worldId, DeviceTypeId devId)
        {
            for (int i = 0; i < duckerTableControlArray.Length; i++)
            {
                int j = i + 1;
                duckerTableControlArray[i].SetControlDeviceTypeForLiveControl(worldId, devId, j);
            }
        }

        /// <summary>
        /// An index outside 0 to 7, including a negative one, is dropped without effect by the
        /// empty catch.
        /// </summary>
        public void SetLiveControlBlock(int index, ConfigBlockLiveControl liveControlBlock)
        {
            try
            {
                duckerTableControlArray[index].SetLiveControl(liveControlBlock);
            }
            catch (IndexOutOfRangeException)
            {
            }
        }

        public void SetRedundantLiveControlDevice(DeviceTypeId devId)
        {
            for (int i = 0; i < duckerTableControlArray.Length; i++)
                duckerTableControlArray[i].SetRedundantLiveControlDevice(devId);

        }

        public void ClearRedundantLiveControlDevices()
        {
            for (int i = 0; i < duckerTableControlArray.Length; i++)
                duckerTableControlArray[i].ClearRedundantLiveControlDevices();
        }

        /// <summary>
        /// Display the ducker tables for the output channels present on the device
        /// and hide the ones not represented by the device.
        /// </summary>
        /// <param name="dataSource">Output channels of this device.</param>
        public void SetControlDetail(List<AmplifierOutputChannel> dataSource)
        {
            // Only the list reference is kept. SetEntityDetail later writes into these same
            // channel objects.
            this.dataSource = dataSource;

            // always hide all of the controls first
            HideAll();

            // For example, with four channels, tables 1 to 4 are shown and loaded, and tables 5 to
            // 8 stay hidden from the step above.
            for (int index = 0; index < dataSource.Count; index++)
            {
                duckerTableControlArray[index].Visible = true;
                duckerTableControlArray[index].Attack = dataSource[index].DuckerAttack;
                duckerTableControlArray[index].Release = dataSource[index].DuckerRelease;
                duckerTableControlArray[index].Depth = dataSource[index].DuckerDepth;
                duckerTableControlArray[index].DuckerEnabled = dataSource[index].DuckerEnabled;
            }
            
            SetCaptions();
        }

        /// <summary>
        /// The reverse of SetControlDetail: each bound channel takes the current attack, release,
        /// depth and enabled state from its table.
        /// </summary>
        public void SetEntityDetail()
        {
            for (int i = 0; i < dataSource.Count; i++)
            {
                dataSource[i].DuckerAttack = duckerTableControlArray[i].Attack;
                dataSource[i].DuckerRelease = duckerTableControlArray[i].Release;
                dataSource[i].DuckerDepth = duckerTableControlArray[i].Depth;
                dataSource[i].DuckerEnabled = duckerTableControlArray[i].DuckerEnabled;
            }
        }

        #endregion

        public void HideAll()
        {
            for (int i = 0; i < duckerTableControlArray.Length; i++)
                duckerTableControlArray[i].Visible = false;
        }

        public void ShowAll()
        {
            for (int i = 0; i < duckerTableControlArray.Length; i++)
                duckerTableControlArray[i].Visible = true;
        }

        /// <summary>
        /// An out-of-range index is ignored.
        /// </summary>
        public void HideDucker(int index)
        {
            try
            {
                duckerTableControlArray[index].Visible = false;
            }
            catch (IndexOutOfRangeException)
            {
            }
        }

        /// <summary>
        /// HideAll runs before the index is used, so at most one table ends up visible. With an
        /// out-of-range index, all tables stay hidden.
        /// </summary>
        public void ShowDucker(int index)
        {
            try
            {
                HideAll();
                duckerTableControlArray[index].Visible = true;
            }
            catch (IndexOutOfRangeException)
            {
            }
        }

        #region Component Designer variables

        private IContainer components = null;
        private FlowLayoutPanel duckerLayoutPanel;
        private LiveFloatingPointDuckerTable duckerTable1;
        private LiveFloatingPointDuckerTable duckerTable2;
        private LiveFloatingPointDuckerTable duckerTable3;
        private LiveFloatingPointDuckerTable duckerTable4;
        private LiveFloatingPointDuckerTable duckerTable5;
        private LiveFloatingPointDuckerTable duckerTable6;
        private LiveFloatingPointDuckerTable duckerTable7;
        private LiveFloatingPointDuckerTable duckerTable8;

        #endregion

        /// <summary>
        /// The designer container is disposed only on an explicit dispose, not when called from a
        /// finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer layout: eight 204 by 155 tables in a flow panel that fills the control. Their
        /// starting positions form a three-column grid, but the flow panel places them in the order
        /// they were added. Each table starts disabled, with attack 100, release 1000 and depth
        /// -60, until SetControlDetail loads real values.
        /// </summary>
        private void InitializeComponent()
        {
            this.duckerLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.duckerTable1 = new Teltetia.Gui.Controls.LiveControl.LiveFloatingPointDuckerTable();
            this.duckerTable2 = new Teltetia.Gui.Controls.LiveControl.LiveFloatingPointDuckerTable();
            this.duckerTable3 = new Teltetia.Gui.Controls.LiveControl.LiveFloatingPointDuckerTable();
            this.duckerTable4 = new Teltetia.Gui.Controls.LiveControl.LiveFloatingPointDuckerTable();
            this.duckerTable5 = new Teltetia.Gui.Controls.LiveControl.LiveFloatingPointDuckerTable();
            this.duckerTable6 = new Teltetia.Gui.Controls.LiveControl.LiveFloatingPointDuckerTable();
            this.duckerTable7 = new Teltetia.Gui.Controls.LiveControl.LiveFloatingPointDuckerTable();
            this.duckerTable8 = new Teltetia.Gui.Controls.LiveControl.LiveFloatingPointDuckerTable();
            this.duckerLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // duckerLayoutPanel
            // 
            this.duckerLayoutPanel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.duckerLayoutPanel.Controls.Add(this.duckerTable1);
            this.duckerLayoutPanel.Controls.Add(this.duckerTable2);
            this.duckerLayoutPanel.Controls.Add(this.duckerTable3);
            this.duckerLayoutPanel.Controls.Add(this.duckerTable4);
            this.duckerLayoutPanel.Controls.Add(this.duckerTable5);
            this.duckerLayoutPanel.Controls.Add(this.duckerTable6);
            this.duckerLayoutPanel.Controls.Add(this.duckerTable7);
            this.duckerLayoutPanel.Controls.Add(this.duckerTable8);
            this.duckerLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.duckerLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.duckerLayoutPanel.Name = "duckerLayoutPanel";
            this.duckerLayoutPanel.Size = new System.Drawing.Size(636, 484);
            this.duckerLayoutPanel.TabIndex = 11;
            // 
            // duckerTable1
            // 
            this.duckerTable1.Attack = 100;
            this.duckerTable1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.duckerTable1.Depth = -60;
            this.duckerTable1.DuckerEnabled = false;
            this.duckerTable1.LiveControlTxEnabled = false;
            this.duckerTable1.Location = new System.Drawing.Point(3, 3);
            this.duckerTable1.Name = "duckerTable1";
            this.duckerTable1.Release = 1000;
            this.duckerTable1.Size = new System.Drawing.Size(204, 155);
            this.duckerTable1.TabIndex = 1;
            this.duckerTable1.Title = "Ducker";
            this.duckerTable1.World = ((byte)(1));
            // 
            // duckerTable2
            // 
            this.duckerTable2.Attack = 100;
            this.duckerTable2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.duckerTable2.Depth = -60;
            this.duckerTable2.DuckerEnabled = false;
            this.duckerTable2.LiveControlTxEnabled = false;
            this.duckerTable2.Location = new System.Drawing.Point(213, 3);
            this.duckerTable2.Name = "duckerTable2";
            this.duckerTable2.Release = 1000;
            this.duckerTable2.Size = new System.Drawing.Size(204, 155);
            this.duckerTable2.TabIndex = 5;
            this.duckerTable2.Title = "Ducker";
            this.duckerTable2.World = ((byte)(1));
            // 
            // duckerTable3
            // 
            this.duckerTable3.Attack = 100;
            this.duckerTable3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.duckerTable3.Depth = -60;
            this.duckerTable3.DuckerEnabled = false;
            this.duckerTable3.LiveControlTxEnabled = false;
            this.duckerTable3.Location = new System.Drawing.Point(423, 3);
            this.duckerTable3.Name = "duckerTable3";
            this.duckerTable3.Release = 1000;
            this.duckerTable3.Size = new System.Drawing.Size(204, 155);
            this.duckerTable3.TabIndex = 4;
            this.duckerTable3.Title = "Ducker";
            this.duckerTable3.World = ((byte)(1));
            // 
            // duckerTable4
            // 
            this.duckerTable4.Attack = 100;
            this.duckerTable4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.duckerTable4.Depth = -60;
            this.duckerTable4.DuckerEnabled = false;
            this.duckerTable4.LiveControlTxEnabled = false;
            this.duckerTable4.Location = new System.Drawing.Point(3, 164);
            this.duckerTable4.Name = "duckerTable4";
            this.duckerTable4.Release = 1000;
            this.duckerTable4.Size = new System.Drawing.Size(204, 155);
            this.duckerTable4.TabIndex = 3;
            this.duckerTable4.Title = "Ducker";
            this.duckerTable4.World = ((byte)(1));
            // 
            // duckerTable5
            // 
            this.duckerTable5.Attack = 100;
            this.duckerTable5.BackColor = System.Drawing.Color.WhiteSmoke;
            this.duckerTable5.Depth = -60;
            this.duckerTable5.DuckerEnabled = false;
            this.duckerTable5.LiveControlTxEnabled = false;
            this.duckerTable5.Location = new System.Drawing.Point(213, 164);
            this.duckerTable5.Name = "duckerTable5";
            this.duckerTable5.Release = 1000;
            this.duckerTable5.Size = new System.Drawing.Size(204, 155);
            this.duckerTable5.TabIndex = 6;
            this.duckerTable5.Title = "Ducker";
            this.duckerTable5.World = ((byte)(1));
            // 
            // duckerTable6
            // 
            this.duckerTable6.Attack = 100;
            this.duckerTable6.BackColor = System.Drawing.Color.WhiteSmoke;
            this.duckerTable6.Depth = -60;
            this.duckerTable6.DuckerEnabled = false;
            this.duckerTable6.LiveControlTxEnabled = false;
            this.duckerTable6.Location = new System.Drawing.Point(423, 164);
            this.duckerTable6.Name = "duckerTable6";
            this.duckerTable6.Release = 1000;
            this.duckerTable6.Size = new System.Drawing.Size(204, 155);
            this.duckerTable6.TabIndex = 7;
            this.duckerTable6.Title = "Ducker";
            this.duckerTable6.World = ((byte)(1));
            // 
            // duckerTable7
            // 
            this.duckerTable7.Attack = 100;
            this.duckerTable7.BackColor = System.Drawing.Color.WhiteSmoke;
            this.duckerTable7.Depth = -60;
            this.duckerTable7.DuckerEnabled = false;
            this.duckerTable7.LiveControlTxEnabled = false;
            this.duckerTable7.Location = new System.Drawing.Point(3, 325);
            this.duckerTable7.Name = "duckerTable7";
            this.duckerTable7.Release = 1000;
            this.duckerTable7.Size = new System.Drawing.Size(204, 155);
            this.duckerTable7.TabIndex = 8;
            this.duckerTable7.Title = "Ducker";
            this.duckerTable7.World = ((byte)(1));
            // 
            // duckerTable8
            // 
            this.duckerTable8.Attack = 100;
            this.duckerTable8.BackColor = System.Drawing.Color.WhiteSmoke;
            this.duckerTable8.Depth = -60;
            this.duckerTable8.DuckerEnabled = false;
            this.duckerTable8.LiveControlTxEnabled = false;
            this.duckerTable8.Location = new System.Drawing.Point(213, 325);
            this.duckerTable8.Name = "duckerTable8";
            this.duckerTable8.Release = 1000;
            this.duckerTable8.Size = new System.Drawing.Size(204, 155);
            this.duckerTable8.TabIndex = 9;
            this.duckerTable8.Title = "Ducker";
            this.duckerTable8.World = ((byte)(1));
            // 
            // DeviceDspDuckerPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.duckerLayoutPanel);
            this.Name = "DeviceDspDuckerPanel";
            this.Size = new System.Drawing.Size(636, 484);
            this.duckerLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
