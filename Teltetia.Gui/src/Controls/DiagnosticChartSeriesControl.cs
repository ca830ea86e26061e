/*
 * Collects the designer's eight channel check boxes and four data check boxes into lookup
 * collections and hands them out to callers. Channel boxes are keyed by channel numbers 1 to 8 and
 * carry that number in Tag. Data boxes sit in a zero-based list, and each starts with
 * DiagnosticType.ChannelTemperature in Tag. Both getters return null instead of throwing when the
 * channel or index is unknown.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using Teltetia.Devices;

using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Designer;


namespace Teltetia.Gui.Controls
{
    public partial class DiagnosticChartSeriesControl : UserControl
    {
        private Dictionary<int, CheckBox> channelCheckBoxes;
        private List<CheckBox> dataCheckBoxes;

        public DiagnosticChartSeriesControl()
        {
            // InitializeComponent must run first, because it creates the check boxes that the
            // mappings below store.
            InitializeComponent();
            
            // Init one to one mapping of chart series to checkboxes
            channelCheckBoxes = new Dictionary<int, CheckBox>();
            channelCheckBoxes.Add(1, channelCheckBox1);
            channelCheckBoxes.Add(2, channelCheckBox2);
            channelCheckBoxes.Add(3, channelCheckBox3);
            channelCheckBoxes.Add(4, channelCheckBox4);
            channelCheckBoxes.Add(5, channelCheckBox5);
            channelCheckBoxes.Add(6, channelCheckBox6);
            channelCheckBoxes.Add(7, channelCheckBox7);
            channelCheckBoxes.Add(8, channelCheckBox8);

            foreach (KeyValuePair<int, CheckBox> entry in channelCheckBoxes)
            {
                // Each box keeps its channel number in Tag, so a handler given only the box can
                // find its channel without the dictionary.
                entry.Value.Tag = entry.Key;
            }

            // Init data buttons
            dataCheckBoxes = new List<CheckBox>();
            dataCheckBoxes.Add(dataCheckBox1);
            dataCheckBoxes.Add(dataCheckBox2);
            dataCheckBoxes.Add(dataCheckBox3);
            dataCheckBoxes.Add(dataCheckBox4);

            for (int i = 0; i < dataCheckBoxes.Count; ++i)
            {
                dataCheckBoxes[i].Tag = DiagnosticType.ChannelTemperature; // default state.
            }
        }

        /// <summary>
        /// Returns the check box for the specified channel.
        /// </summary>
        /// <param name="channel"></param>
        /// <returns>The check box for the specified channel.</returns>
        public CheckBox GetChannelCheckBox(int channel)
        {
            // Keys run from 1 to 8, so channel 0 or 9 returns null.
            if (channelCheckBoxes.ContainsKey(channel))
                return channelCheckBoxes[channel];
            else
                return null;
        }

        /// <summary>
        /// Returns the data check box specified.
        /// </summary>
        /// <param name="index"></param>
        /// <returns>The data check box specified.</returns>
        public CheckBox GetDataCheckBox(int index)
        {
            // The index is zero-based: index 4 fails the Count check (4 > 4 is false) and returns
            // null.
            if (dataCheckBoxes.Count > index && index >= 0)
                return dataCheckBoxes[index];
            else
                return null;
        }

        public List<CheckBox> ChannelCheckBoxList
        {
            get
            {
                // A new list is built on each call, so a caller that changes it leaves the channel
                // mapping untouched.
                List<CheckBox> list = new List<CheckBox>();
                foreach (KeyValuePair<int, CheckBox> entry in channelCheckBoxes)
                    list.Add(entry.Value);
                return list;
            }
        }

        public List<CheckBox> DataCheckBoxList
        {
            get
            {
                // This is the internal list itself, so a caller's changes also change what
                // GetDataCheckBox returns.
                return dataCheckBoxes;
            }
        }
    }
}
