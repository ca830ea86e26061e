using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Teltetia.Devices;
using Teltetia.Network.Config;
using Teltetia.Resource;
using Teltetia.Gui.Controls.LiveControl;

namespace Teltetia.Gui.Controls.DevicePanels
{
	public partial class DeviceDspDelayPanel : DevicePanelAmplifierBase
	{
		//--------------------------------------------------------------------------
		// Private variables

		private List<AmplifierOutputChannel> dataSource;
		private LiveCtrlDelayTable[] delayTableControlArray;

		//--------------------------------------------------------------------------
		// Public properties

		/// <summary>
		/// get list of delay table controls
		/// </summary>
		public LiveCtrlDelayTable[] DelayTables
		{
			get { return delayTableControlArray; }
		}

		/// <summary>
		/// Public property to get data source -- use with caution!
		/// </summary>
		public List<AmplifierOutputChannel> DataSource
		{
			get { return dataSource; }
		}

		//--------------------------------------------------------------------------
		#region Constructor and Event Methods

		/// <summary>
		/// Default constructor
		/// </summary>
		public DeviceDspDelayPanel()
		{
			InitializeComponent();
			// Must run right after InitializeComponent, because every later call reaches the
			// tables through this array.
			AddControlsToArray();

			// Must have minimum delay of 0
			postDelayTable1.MinDelayTime = Dsp.SharcDSPDelayTimeMin;
			postDelayTable2.MinDelayTime = Dsp.SharcDSPDelayTimeMin;
			postDelayTable3.MinDelayTime = Dsp.SharcDSPDelayTimeMin;
			postDelayTable4.MinDelayTime = Dsp.SharcDSPDelayTimeMin;
			postDelayTable5.MinDelayTime = Dsp.SharcDSPDelayTimeMin;
			postDelayTable6.MinDelayTime = Dsp.SharcDSPDelayTimeMin;
			postDelayTable7.MinDelayTime = Dsp.SharcDSPDelayTimeMin;
			postDelayTable8.MinDelayTime = Dsp.SharcDSPDelayTimeMin;

			// Max delay is the maximum user-selectable value
			postDelayTable1.MaxDelayTime = Dsp.SharcDSPDelayTimeMax;
			postDelayTable2.MaxDelayTime = Dsp.SharcDSPDelayTimeMax;
			postDelayTable3.MaxDelayTime = Dsp.SharcDSPDelayTimeMax;
			postDelayTable4.MaxDelayTime = Dsp.SharcDSPDelayTimeMax;
			postDelayTable5.MaxDelayTime = Dsp.SharcDSPDelayTimeMax;
			postDelayTable6.MaxDelayTime = Dsp.SharcDSPDelayTimeMax;
			postDelayTable7.MaxDelayTime = Dsp.SharcDSPDelayTimeMax;
			postDelayTable8.MaxDelayTime = Dsp.SharcDSPDelayTimeMax;
		}

		/// <summary>
		/// Fills the array in channel order, which every indexed method relies on: element i is
		/// always channel i + 1.
		/// </summary>
		private void AddControlsToArray()
		{
			// Array is created with fixed size for amplifier with 8 output channels
			delayTableControlArray = new LiveCtrlDelayTable[8];
			delayTableControlArray[0] = postDelayTable1;
			delayTableControlArray[1] = postDelayTable2;
			delayTableControlArray[2] = postDelayTable3;
			delayTableControlArray[3] = postDelayTable4;
			delayTableControlArray[4] = postDelayTable5;
			delayTableControlArray[5] = postDelayTable6;
			delayTableControlArray[6] = postDelayTable7;
			delayTableControlArray[7] = postDelayTable8;
		}

		/// <summary>
		/// Set the captions on the control from the master control
		/// </summary>
		private void SetCaptions()
		{
			// Runs over dataSource, not over the eight tables, so it needs SetControlDetail to
			// have run first; tables past dataSource.Count keep their earlier titles.
			for (int i = 0; i < dataSource.Count; i++)
			{
				string caption = ConfigPanel.GetChannelText(i);
				// A multiway channel is titled by its element text in place of the channel text,
				// so the tables of one group can be told apart.
				if (ConfigPanel.IsMultiwayChannel(dataSource[i].OutputChannelType))
					caption = ConfigPanel.GetChannelElement(i).ToString();
				delayTableControlArray[i].Title = caption;
			}
		}

		/// <summary>
		/// Show delay tables for MULTIWAY, or a normal channel otherwise
		/// </summary>
		/// <param name="index"></param>
		private void ShowDelayTables(int index)
		{
			// Everything is hidden first, so showing a grouped channel leaves only that group's
			// tables visible, for example channels 1 and 2 for a two-way group.
			HideAll();

			if (ConfigPanel.IsMultiwayChannel(dataSource[index].OutputChannelType))
			{
				List<int> channelNumberList = ConfigPanel.GetChannelNumbersForGroupOrMultiway(dataSource[index].OutputChannelType);
				for (int i = 0; i < channelNumberList.Count; i++)
				{
					// Channel numbers from the config panel are 1-based, so channel 3 maps to
					// table index 2; a number of 0 or above 8 throws IndexOutOfRangeException,
					// which ShowDelay swallows.
					int channelArrayNumber = channelNumberList[i] - 1;
					delayTableControlArray[channelArrayNumber].Visible = true;
				}
			}
			else
			{
				delayTableControlArray[index].Visible = true;
			}
		}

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

		protected override void AttachEventHandlers()
		{
			// All three config changes can rename or regroup channels, so each one rebuilds every
			// title.
			ConfigPanel.NameValueChanged += new Action<int, string>(OnConfigPanelNameValueChanged);
			ConfigPanel.ChannelTypeChanged += new EventHandler(OnConfigPanelChannelTypeChanged);
			ConfigPanel.FailoverChannelChanged += new EventHandler(OnConfigPanelFailoverChannelChanged);

			// Any delay edit on any table marks the panel as modified.
			postDelayTable1.DelayChanged += new EventHandler(OnModified);
			postDelayTable2.DelayChanged += new EventHandler(OnModified);
			postDelayTable3.DelayChanged += new EventHandler(OnModified);
			postDelayTable4.DelayChanged += new EventHandler(OnModified);
			postDelayTable5.DelayChanged += new EventHandler(OnModified);
			postDelayTable6.DelayChanged += new EventHandler(OnModified);
			postDelayTable7.DelayChanged += new EventHandler(OnModified);
			postDelayTable8.DelayChanged += new EventHandler(OnModified);

		}

		protected override void LayoutControl()
		{
			// These default titles are replaced by SetCaptions once data is bound.
			postDelayTable1.Title = Resources.IdChannel1;
			postDelayTable2.Title = Resources.IdChannel2;
			postDelayTable3.Title = Resources.IdChannel3;
			postDelayTable4.Title = Resources.IdChannel4;
			postDelayTable5.Title = Resources.IdChannel5;
			postDelayTable6.Title = Resources.IdChannel6;
			postDelayTable7.Title = Resources.IdChannel7;
			postDelayTable8.Title = Resources.IdChannel8;
		}

		#endregion


		//--------------------------------------------------------------------------
		#region Public Methods for Data Binding

		/// <summary>
		/// Tell the controls whether live control Tx is enabled
		/// </summary>
		public void SetLiveControlTxEnabled(bool enabled)
		{
			// This applies to all eight tables, including hidden ones, so any table shown later
			// already has the setting.
			for (int i = 0; i < delayTableControlArray.Length; i++)
				delayTableControlArray[i].LiveControlTxEnabled = enabled;
		}

		/// <summary>
		/// Set to which device we are associated for purposes of live control
		/// </summary>
		/// <param name="devId"></param>
		public void SetControlDeviceTypeForLiveControl(byte worldId, DeviceTypeId devId)
		{
			for (int i = 0; i < delayTableControlArray.Length; i++)
			{
				// Live control numbers the channels from 1, so table 0 is sent as channel 1.
				int index = i + 1;
				delayTableControlArray[i].SetControlDeviceTypeForLiveControl(worldId, devId, index);
			}
		}

		/// <summary>
		/// Sets the live control block into each of the delay panels in order
		/// </summary>
		/// <param name="index"></param>
		/// <param name="liveControlBlock"></param>
		public void SetLiveControlBlock(int index, ConfigBlockLiveControl liveControlBlock)
		{
			try
			{
				// An index outside 0 to 7 is ignored, so the block is simply not applied.
				delayTableControlArray[index].SetLiveControl(liveControlBlock);
			}
			catch (IndexOutOfRangeException)
			{
				// Don't do anything if setting an invalid array element
			}
		}

		/// <summary>
		/// Set the redundant live control device ID from the container
		/// </summary>
		/// <param name="devId"></param>
		public void SetRedundantLiveControlDevice(DeviceTypeId devId)
		{
			for (int i = 0; i < delayTableControlArray.Length; i++)
				delayTableControlArray[i].SetRedundantLiveControlDevice(devId);
		}

		/// <summary>
		/// Clear out any redundant device IDs
		/// </summary>
		public void ClearRedundantLiveControlDevices()
		{
			for (int i = 0; i < delayTableControlArray.Length; i++)
				delayTableControlArray[i].ClearRedundantLiveControlDevices();
		}

		/// <summary>
		/// data-bind the control to the specified object
		/// </summary>
		public void SetControlDetail(List<AmplifierOutputChannel> dataSource)
		{
			this.dataSource = dataSource;

			// Hide all controls first; then show only the number we need
			HideAll();
			// More than 8 entries in dataSource throws IndexOutOfRangeException here, since the
			// table array is fixed at 8.
			for (int i = 0; i < dataSource.Count; i++)
			{
				delayTableControlArray[i].Visible = true;
				// The unit is set before the time, which may matter if the table reads the time in
				// the current unit.
				delayTableControlArray[i].DelayUnit = dataSource[i].PostDelayUnit;
				delayTableControlArray[i].DelayTime = dataSource[i].PostDelay;
				delayTableControlArray[i].DelayEnabled = dataSource[i].PostDelayEnabled;
			}

			// Titles are set last, because SetCaptions indexes dataSource and needs the new list
			// assigned.
			SetCaptions();

		}

		/// <summary>
		/// push the data back into the entity
		/// </summary>
		public void SetEntityDetail()
		{
			// Reads every entry in dataSource back from its table, so dataSource must already be
			// set by SetControlDetail and hold at most 8 entries, or the array index throws.
			for (int i = 0; i < dataSource.Count; i++)
			{
				// Show is necessary to make sure we get the values.  The sub-controls
				// (spin edits) are only created by DevExpress when the containter is visible.
				delayTableControlArray[i].Visible = true;
				dataSource[i].PostDelay = delayTableControlArray[i].DelayTime;
				dataSource[i].PostDelayEnabled = delayTableControlArray[i].DelayEnabled;
				dataSource[i].PostDelayUnit = delayTableControlArray[i].DelayUnit;
			}
		}

		/// <summary>
		/// Hide all the controls; individual controls will be unhidden later
		/// </summary>
		public void HideAll()
		{
			for (int i = 0; i < delayTableControlArray.Length; i++)
			{
				delayTableControlArray[i].Visible = false;
			}
		}

		/// <summary>
		/// Show all controls
		/// </summary>
		public void ShowAll()
		{
			for (int i = 0; i < delayTableControlArray.Length; i++)
			{
				delayTableControlArray[i].Visible = true;
			}
		}

		/// <summary>
		/// Hides the delay channel
		/// </summary>
		/// <param name="index"></param>
		public void HideDelay(int index)
		{
			try
			{
				// An index outside 0 to 7 is ignored.
				delayTableControlArray[index].Visible = false;
			}
			catch (IndexOutOfRangeException)
			{
				// Don't do anything if hiding an invalid array element
			}
		}

		/// <summary>
		/// Shows the delay channel or channels
		/// </summary>
		/// <param name="index"></param>
		public void ShowDelay(int index)
		{
			try
			{
				// For a non-multiway channel, the index also reads dataSource, so an index past
				// its count is ignored as well.
				ShowDelayTables(index);
			}
			catch (IndexOutOfRangeException)
			{
				// Don't do anything if showing an invalid array element
			}
			catch (ArgumentOutOfRangeException)
			{
				// Don't do anything if showing an invalid list element
			}
		}


		#endregion
		//--------------------------------------------------------------------------
	}
}
