using Teltetia.BusinessLayer;
using System.Windows.Forms;
using System;
using System.Linq;
using Teltetia.Resource;
using Teltetia.Gui.Controls.DevicePanels;


namespace Teltetia.Gui.Controls.DevicePanels
{
	public partial class DeviceChannelSelectComboBoxPanel : UserControl
	{
		private int _SelectedIndex;

		#region Constructor(s)
		public DeviceChannelSelectComboBoxPanel()
		{
            InitializeComponent();
            // At this point _SelectedIndex still holds its default of zero, so this only selects
            // the first item if the designer supplied any.
            if (this.cbCurrentChannel.Items.Count > 0 && _SelectedIndex < cbCurrentChannel.Items.Count)
            {
                this.cbCurrentChannel.SelectedIndex = _SelectedIndex;
            }

			if (!DesignMode)
            {
                LayoutPanel();
            }		
		}
		#endregion

		#region Event Handlers

		/// <summary>
		/// Fires when index changes.
		/// </summary>
		public event EventHandler SelectedIndexChanged;

		#endregion

		#region Non-Event Methods
		private void LayoutPanel()
		{
		}

		private void label16_Resize(object sender, EventArgs e)
		{
		}
		#endregion

		#region Properties

		/// <summary>
		/// Reading the index copies the combo box's current selection into the backing field, so
		/// the field follows user changes; it is -1 when nothing is selected.
		/// </summary>
		public int SelectedIndex
		{
			get
            {
                if (cbCurrentChannel != null)
                {
                    _SelectedIndex = cbCurrentChannel.SelectedIndex;
                }
                return _SelectedIndex;
			}
			set
			{
                _SelectedIndex = value;
                if (cbCurrentChannel != null)
                {
                    // Setting SelectedIndex on the combo box raises its SelectedIndexChanged, so
                    // setting this property also fires this panel's SelectedIndexChanged.
                    cbCurrentChannel.SelectedIndex = _SelectedIndex;
                }
			}
        }

        public void Add(string channelDesc)
        {
            cbCurrentChannel.Items.Add(channelDesc);
        }

        /// <summary>
        /// Clearing the text as well as the items leaves nothing showing; afterwards SelectedIndex
        /// reads -1 until items are added and one is chosen.
        /// </summary>
        public void Clear()
        {
            cbCurrentChannel.Text = "";
            cbCurrentChannel.Items.Clear();
            cbCurrentChannel.Invalidate();
        }

        /// <summary>
        /// We are wrapping the combo box event so we can control when it fires.
        /// Since this is a selector (simple control, target object has no fancy linking), 
        /// and because we need to add the wrapping to handle selecttion changes from 
        /// both the word/devicemanager and the screen management events, we have to 
        /// roll our own events here.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbCurrentChannel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (SelectedIndexChanged != null)
               SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Pair each BeginUpdate with an EndUpdate, or the combo box stops repainting while many
        /// items are added.
        /// </summary>
        public void BeginUpdate()
        {
            cbCurrentChannel.BeginUpdate();
        }

        public void EndUpdate()
        {
            cbCurrentChannel.EndUpdate();
        }

        /// <summary>
        /// Exposes the inner combo box directly, so callers can change items or selection without
        /// going through Add, Clear or SelectedIndex.
        /// </summary>
        public ComboBox Combo
        {
            get
            {
                return cbCurrentChannel;
            }
        }
    }
    #endregion


} 
