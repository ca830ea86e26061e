/*
 * Binds up to eight amplifier output channels to the eight fader, gain knob, level meter and name
 * label slots built by the designer, and writes fader and knob values back to the channel list.
 * SetControlDetail loads a channel list and shows the used slots, and SetEntityDetail copies the
 * controls back into that same list. While a channel is adjusted, OnFaderValueChanged and
 * OnKnobValueChanged copy the new value to linked channels, chosen by ConfigPanel's failover mode
 * and output channel types. Those copies raise the flag ignoreRedundantKnobOrFaderAdjustment so
 * the handlers do not run again for values they set themselves; BeginUpdateData and EndUpdateData
 * let callers raise the same flag during bulk loads.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Teltetia.Devices;
using Teltetia.Gui.Controls.DspControls;
using Teltetia.Gui.Controls.LiveControl;
using Teltetia.Gui.Controls.Meters;
using Teltetia.Network.Config;
using Teltetia.Network.Metering;

namespace Teltetia.Gui.Controls.DevicePanels
{
    public partial class DeviceOutputLevelPanel : DevicePanelAmplifierBase
    {
        #region Member definition
        /// <summary>
        /// Set by SetControlDetail; the count of this list, not the eight control slots, bounds
        /// most per-channel loops, so methods that read it need SetControlDetail to have run first.
        /// </summary>
        private List<AmplifierOutputChannel> dataSource;
        /// <summary>
        /// The four arrays below share one index: slot i holds fader, label, meter and knob for
        /// output channel i + 1.
        /// </summary>
        private LiveCtrlHandleFader[] faderControlArray;
        private Label[] dspLabelArray;
        private Meter[] meterControlArray;
        private LiveCtrlHandleKnob[] knobControlArray;
        /// <summary>
        /// While true, both value-changed handlers return at once, so values written by the
        /// synchronising code or during a bulk update do not start another round of copying or mark
        /// the panel modified.
        /// </summary>
        private bool ignoreRedundantKnobOrFaderAdjustment;
        /// <summary>
        /// Reverse lookups from a control to its slot index, so a ValueChanged sender can be mapped
        /// back to its channel.
        /// </summary>
        private Dictionary<LiveCtrlHandleFader, int> faderDictionary;
        private Dictionary<LiveCtrlHandleKnob, int> knobDictionary;
        private bool hideGainKnobs;
        /// <summary>
        /// Passed to the metering data to turn raw channel values into decibels relative to
        /// nominal; 6 unless changed.
        /// </summary>
        private double outputMeterHeadroom;
        /// <summary>
        /// Used as the top tick of every meter scale when LayoutControl runs; changing it later
        /// does not rescale meters until LayoutControl runs again.
        /// </summary>
        private double outputMeterMaximum;
        #endregion

        #region Properties
        public double OutputMeterHeadroom
        {
            get { return outputMeterHeadroom; }
            set { outputMeterHeadroom = value; }
        }

        public double OutputMeterMaximum
        {
            get { return outputMeterMaximum; }
            set { outputMeterMaximum = value; }
        }

        public LiveCtrlHandleFader[] Faders
        {
            get { return faderControlArray; }
        }

        public LiveCtrlHandleKnob[] Knobs
        {
            get { return knobControlArray; }
        }

        public bool LevelControlUnavailableLabelVisible
        {
            get { return levelControlUnavailableLabel.Visible; }
            set { levelControlUnavailableLabel.Visible = value; }
        }

        public List<AmplifierOutputChannel> DataSource
        {
            get { return dataSource; }
        }

        /// <summary>
        /// Read by ShouldKnobBeVisisble; setting it does not change visible knobs until
        /// ShowAllKnobs, ShowMeterAndFader or the colour update next runs.
        /// </summary>
        public bool HideGainKnobs
        {
            get { return hideGainKnobs; }
            set { hideGainKnobs = value; }
        }

        /// <summary>
        /// Getter is true only while the label shows the resource text for the active tab; setting
        /// true shows that text, and false shows the failover tab text.
        /// </summary>
        public bool LevelLiveControlIsAvailableFromFailoverLevelLiveControlTab
        {
            get
            {
                return levelControlUnavailableLabel.Text == Teltetia.Resource.Resources.IdLevelControlIsOnlyAvailableFromActiveLevelControlTab;
            }
            set
            {
                if (value)
                {
                    levelControlUnavailableLabel.Text = Teltetia.Resource.Resources.IdLevelControlIsOnlyAvailableFromActiveLevelControlTab;
                }
                else
                {
                    levelControlUnavailableLabel.Text = Teltetia.Resource.Resources.IdLevelControlIsOnlyAvailableFromFailoverLevelControlTab;
                }
            }
        }
        #endregion

        #region Events
        public event KnobFaderChangedEventHandler FaderChanged;
        public event KnobFaderChangedEventHandler KnobChanged;
        public event EventHandler LevelControlUnavailableLabelClicked;
        #endregion

        #region Constructor
        /// <summary>
        /// Order matters: the arrays need the designer controls, and the dictionaries need the
        /// arrays.
        /// </summary>
        public DeviceOutputLevelPanel()
        {
            InitializeComponent();
            AddControlsToArray();
            BuildFaderKnobDictionarys();
            outputMeterHeadroom = 6d;
            outputMeterMaximum = 10d;
        }
        #endregion

        #region Private methods
        private void HideAll()
        {
            for (int index = 0; index < faderControlArray.Length; index++)
            {
                HideMeterAndFader(index);
            }
        }

        /// <summary>
        /// Hides all four controls of one slot; an index outside the eight slots throws
        /// IndexOutOfRangeException, which is caught, so such a call does nothing after any earlier
        /// assignments.
        /// </summary>
        private void HideMeterAndFader(int index)
        {
            try
            {
                faderControlArray[index].Visible = false;
                knobControlArray[index].Visible = false;
                meterControlArray[index].Visible = false;
                dspLabelArray[index].Visible = false;
            }
            catch (IndexOutOfRangeException)
            {
            }
        }

        /// <summary>
        /// Knob visibility is not forced on here but follows ShouldKnobBeVisisble, so hidden gain
        /// knobs and covered failover knobs stay hidden.
        /// </summary>
        private void ShowMeterAndFader(int index)
        {
            try
            {
                faderControlArray[index].Visible = true;
                knobControlArray[index].Visible = ShouldKnobBeVisisble(index);
                meterControlArray[index].Visible = true;
                dspLabelArray[index].Visible = true;
            }
            catch (IndexOutOfRangeException)
            {
            }
        }

        private void BuildFaderKnobDictionarys()
        {
            faderDictionary = new Dictionary<LiveCtrlHandleFader, int>();
            for (int index = 0; index < faderControlArray.Length; index++)
            {
                // Each control is a distinct key, so Add cannot meet a duplicate here.
                faderDictionary.Add(faderControlArray[index], index);
            }

            knobDictionary = new Dictionary<LiveCtrlHandleKnob, int>();
            for (int index = 0; index < knobControlArray.Length; index++)
            {
                knobDictionary.Add(knobControlArray[index], index);
            }
        }

        private void AddControlsToArray()
        {
            faderControlArray = new LiveCtrlHandleFader[] { fader1, fader2, fader3, fader4, fader5, fader6, fader7, fader8 };
            dspLabelArray = new Label[] { dspLevelLabel1, dspLevelLabel2, dspLevelLabel3, dspLevelLabel4, dspLevelLabel5, dspLevelLabel6, dspLevelLabel7, dspLevelLabel8 };
            meterControlArray = new Meter[] { meter1, meter2, meter3, meter4, meter5, meter6, meter7, meter8 };
            knobControlArray = new LiveCtrlHandleKnob[] { knob1, knob2, knob3, knob4, knob5, knob6, knob7, knob8 };
        }

        /// <summary>
        /// In Seven2One mode channel 8, and in Three2One mode channels 4 and 8, are set to 0, the
        /// same channels that SynchroniseGroupsAndMultiwaysForN21 never copies values into.
        /// </summary>
        private void EnsureN21FailoverChannelsAreSetToNominal()
        {
            if (ConfigPanel.FailoverMode == AmplifierFailoverMode.Seven2One)
            {
                fader8.Value = 0d;
            }
            else if (ConfigPanel.FailoverMode == AmplifierFailoverMode.Three2One)
            {
                fader4.Value = 0d;
                fader8.Value = 0d;
            }
        }

        /// <summary>
        /// Loops over the channel list, so with fewer than eight channels the unused slots keep
        /// their designer text. Names and type captions are read with the true flag, then colours
        /// and visibility are refreshed.
        /// </summary>
        private void SetCaptionsAndTooltips()
        {
            for (int index = 0; index < dataSource.Count; index++)
            {
                dspLabelArray[index].Text = ConfigPanel.GetNameCellValue(index, true);
                toolTip1.SetToolTip(dspLabelArray[index], dspLabelArray[index].Text);
                faderControlArray[index].TopString = ConfigPanel.GetOutputChannelType(index, true).ToString();
            }
            UpdateColorsAndDspLabels();
        }

        /// <summary>
        /// Gives each independent channel its own label colour and gives every channel of the same
        /// non-Channel type one shared colour. colourIndex is raised before use, so the first
        /// colour index is 1; for types Channel, GroupA, GroupA, Channel the labels get colours 1,
        /// 2, 2, 3. A failover row whose parent row is checked takes no new colour and hides its
        /// fader.
        /// </summary>
        private void UpdateColorsAndDspLabels()
        {
            Dictionary<string, Color> groupColours = new Dictionary<string, Color>();
            int colourIndex = 0;

            for (int index = 0; index < dataSource.Count; index++)
            {
                dspLabelArray[index].ForeColor = Color.Black;
                AudioOutputChannelTypes channelType = ConfigPanel.GetOutputChannelType(index);

                if (channelType == AudioOutputChannelTypes.Channel)
                {
                    // A covered Channel row reuses the current colour, which is the parent row's
                    // colour when the parent was a plain channel.
                    if (ConfigPanel.IsFailoverRow(index) && ConfigPanel.GetFailoverCheckBoxValue(index - 1))
                    {
                        dspLabelArray[index].BackColor = BiquadEqGraph.DragHandleBackColor(colourIndex);
                        faderControlArray[index].Visible = false;
                        // In the N-to-one failover modes the covered row's knob and label are
                        // hidden as well, not just its fader.
                        if (ConfigPanel.IsN2OneFailover())
                        {
                            knobControlArray[index].Visible = false;
                            dspLabelArray[index].Visible = false;
                        }
                    }
                    else
                    {
                        faderControlArray[index].Visible = true;
                        knobControlArray[index].Visible = ShouldKnobBeVisisble(index);
                        dspLabelArray[index].Visible = true;
                        colourIndex++;
                        dspLabelArray[index].BackColor = BiquadEqGraph.DragHandleBackColor(colourIndex);
                    }
                }
                else if (groupColours.ContainsKey(channelType.ToString()))
                {
                    dspLabelArray[index].BackColor = groupColours[channelType.ToString()];
                    faderControlArray[index].Visible = true;
                    CheckFailoverRowAgainstParentRow(groupColours, index);
                }
                else
                {
                    colourIndex++;
                    Color colour = BiquadEqGraph.DragHandleBackColor(colourIndex);
                    groupColours.Add(channelType.ToString(), colour);
                    faderControlArray[index].Visible = true;
                    dspLabelArray[index].BackColor = colour;
                    CheckFailoverRowAgainstParentRow(groupColours, index);
                }
            }
        }

        /// <summary>
        /// For a group or multiway row that covers the row above (failover row with the parent's
        /// box checked), hides the fader and matches the parent's label colour.
        /// </summary>
        private void CheckFailoverRowAgainstParentRow(Dictionary<string, Color> names, int index)
        {
            if (ConfigPanel.IsFailoverRow(index) && ConfigPanel.GetFailoverCheckBoxValue(index - 1))
            {
                faderControlArray[index].Visible = false;
                EnsureGroupMultiwayBackColorsAreTheSame(index, names);
            }
        }

        private void EnsureGroupMultiwayBackColorsAreTheSame(int index, Dictionary<string, Color> names)
        {
            string parentType = ConfigPanel.GetOutputChannelType(index - 1).ToString();
            // The parent's type may not be in the dictionary, for example when it is a plain
            // Channel, and then the row keeps the colour already set.
            if (names.ContainsKey(parentType))
            {
                dspLabelArray[index].BackColor = names[parentType];
            }
        }

        /// <summary>
        /// A knob is hidden when all gain knobs are hidden, or when it is a Channel row that is the
        /// checked failover partner of the row above in an N-to-one failover mode; otherwise it is
        /// shown.
        /// </summary>
        private bool ShouldKnobBeVisisble(int index)
        {
            bool visible = true;
            if (hideGainKnobs)
            {
                visible = false;
            }
            else if (ConfigPanel.GetOutputChannelType(index) == AudioOutputChannelTypes.Channel
                     && ConfigPanel.IsFailoverRow(index)
                     && ConfigPanel.GetFailoverCheckBoxValue(index - 1)
                     && ConfigPanel.IsN2OneFailover())
            {
                visible = false;
            }
            return visible;
        }

        private void ShowKnob(int index)
        {
            try
            {
                knobControlArray[index].Visible = ShouldKnobBeVisisble(index);
            }
            catch (IndexOutOfRangeException)
            {
            }
        }

        /// <summary>
        /// Turns each requested side flag into a line width of 1 or 0; with Top | Bottom, only the
        /// top and bottom edges are drawn, each one pixel wide.
        /// </summary>
        private void PaintBorder(Graphics graphics, Rectangle rectangle, Color color, ButtonBorderStyle style, Border3DSide sides)
        {
            int nWidth = (((sides & Border3DSide.Left) > 0) ? 1 : 0);
            int nTop = (((sides & Border3DSide.Top) > 0) ? 1 : 0);
            int nRight = (((sides & Border3DSide.Right) > 0) ? 1 : 0);
            int nBottom = (((sides & Border3DSide.Bottom) > 0) ? 1 : 0);
            ControlPaint.DrawBorder(
                graphics, rectangle, color, nWidth, style, color, nTop, style, color, nRight, style, color, nBottom, style);
        }

        /// <summary>
        /// Finds the other half of a checked one-to-one failover pair: a failover row pairs with
        /// the row above when that row's box is checked, and any other row pairs with the row below
        /// when its own box is checked. For index 2 with box 2 checked, fader 3 gets fader 2's
        /// value.
        /// </summary>
        private void SynchroniseChannelToChannelFailoverFaders(int index, LiveCtrlHandleFader fader)
        {
            int partnerIndex = -1;
            if (ConfigPanel.IsFailoverRow(index))
            {
                if (ConfigPanel.GetFailoverCheckBoxValue(index - 1))
                {
                    partnerIndex = index - 1;
                }
            }
            else if (ConfigPanel.GetFailoverCheckBoxValue(index))
            {
                partnerIndex = index + 1;
            }

            if (partnerIndex != -1)
            {
                // The flag stops the partner's own ValueChanged from copying the value back.
                ignoreRedundantKnobOrFaderAdjustment = true;
                faderControlArray[partnerIndex].Value = faderControlArray[index].Value;
                ignoreRedundantKnobOrFaderAdjustment = false;
            }
        }

        /// <summary>
        /// Copies the moved fader's value to every other channel whose output type matches, reading
        /// types with or without failover as checkFailover says.
        /// </summary>
        private void SynchroniseGroupsAndMultiways(int index, LiveCtrlHandleFader fader, AudioOutputChannelTypes channelType, bool checkFailover)
        {
            ignoreRedundantKnobOrFaderAdjustment = true;
            for (int other = 0; other < ConfigPanel.DataSource.Count; other++)
            {
                if (index == other)
                {
                    continue;
                }

                bool txEnabled = faderControlArray[other].LiveControlTxEnabled;
                // When the moved fader belongs to a group, live control transmit is turned off on
                // each other fader while its value is set and then restored, so the copies are not
                // sent on as their own live changes.
                if (fader.LowestChannelInGroup != null)
                {
                    faderControlArray[other].LiveControlTxEnabled = false;
                }
                if (ConfigPanel.GetOutputChannelType(other, checkFailover) == channelType)
                {
                    faderControlArray[other].Value = fader.Value;
                }
                if (fader.LowestChannelInGroup != null)
                {
                    faderControlArray[other].LiveControlTxEnabled = txEnabled;
                }
            }
            ignoreRedundantKnobOrFaderAdjustment = false;
        }

        /// <summary>
        /// Like SynchroniseGroupsAndMultiways, but never writes to the N-to-one reserve channels: 4
        /// and 8 in Three2One mode, 8 in Seven2One mode. With channels 1, 2 and 4 sharing a type in
        /// Three2One mode, moving fader 1 updates fader 2 only.
        /// </summary>
        private void SynchroniseGroupsAndMultiwaysForN21(int index, LiveCtrlHandleFader fader, AudioOutputChannelTypes channelType)
        {
            ignoreRedundantKnobOrFaderAdjustment = true;
            for (int other = 0; other < ConfigPanel.DataSource.Count; other++)
            {
                if (index == other)
                {
                    continue;
                }

                // One-based channel number, so it can be compared with the reserve channel
                // numbers.
                int channelNumber = other + 1;
                AudioOutputChannelTypes otherType = ConfigPanel.GetOutputChannelType(other, false);
                if (ConfigPanel.FailoverMode == AmplifierFailoverMode.Three2One)
                {
                    if (channelNumber == 4 || channelNumber == 8)
                    {
                        continue;
                    }
                    if (otherType == channelType)
                    {
                        faderControlArray[other].Value = fader.Value;
                    }
                }
                else if (ConfigPanel.FailoverMode == AmplifierFailoverMode.Seven2One && channelNumber != 8 && otherType == channelType)
                {
                    faderControlArray[other].Value = fader.Value;
                }
            }
            ignoreRedundantKnobOrFaderAdjustment = false;
        }
        #endregion

        #region Event handlers
        private void OnLevelControlUnavailableLabelClick(object sender, EventArgs e)
        {
            if (LevelControlUnavailableLabelClicked != null)
            {
                LevelControlUnavailableLabelClicked(this, e);
            }
        }

        /// <summary>
        /// Draws the dashed orange connector between the two columns of a pair only in One2One mode
        /// and only when the pair's first row (0, 2, 4 or 6) has its failover box checked. Both the
        /// knob and name connector panels of a pair use the same rule.
        /// </summary>
        private void OnKnobPanelPaint(object sender, PaintEventArgs e)
        {
            if (!this.DesignMode && ConfigPanel.FailoverMode == AmplifierFailoverMode.One2One)
            {
                bool borderVisible =
                    ((sender == knobPanel12 || sender == namePanel12) && ConfigPanel.GetFailoverCheckBoxValue(0))
                    || ((sender == knobPanel34 || sender == namePanel34) && ConfigPanel.GetFailoverCheckBoxValue(2))
                    || ((sender == knobPanel56 || sender == namePanel56) && ConfigPanel.GetFailoverCheckBoxValue(4))
                    || ((sender == knobPanel78 || sender == namePanel78) && ConfigPanel.GetFailoverCheckBoxValue(6));

                if (borderVisible)
                {
                    // The clip rectangle is used as the border rectangle, so a partial repaint
                    // draws the border around the clipped area.
                    PaintBorder(e.Graphics, e.ClipRectangle, Color.Orange, ButtonBorderStyle.Dashed, Border3DSide.Top | Border3DSide.Bottom);
                }
            }
        }

        /// <summary>
        /// Runs for every fader move unless suppressed, and picks the linking rule from the
        /// failover mode. Plain Channel types are only linked in One2One mode, through their
        /// failover partner.
        /// </summary>
        private void OnFaderValueChanged(object obj, EventSource src, double value)
        {
            if (ignoreRedundantKnobOrFaderAdjustment)
            {
                return;
            }

            LiveCtrlHandleFader fader = (LiveCtrlHandleFader)obj;
            int index = faderDictionary[fader];
            AudioOutputChannelTypes channelType = ConfigPanel.GetOutputChannelType(index, false);

            switch (ConfigPanel.FailoverMode)
            {
                case AmplifierFailoverMode.Standalone:
                    if (channelType != AudioOutputChannelTypes.Channel)
                    {
                        SynchroniseGroupsAndMultiways(index, fader, channelType, false);
                    }
                    break;
                case AmplifierFailoverMode.One2One:
                    // In One2One mode the type is read again with failover taken into account
                    // before deciding between pair and group linking.
                    channelType = ConfigPanel.GetOutputChannelType(index, true);
                    if (channelType == AudioOutputChannelTypes.Channel)
                    {
                        SynchroniseChannelToChannelFailoverFaders(index, fader);
                    }
                    else
                    {
                        SynchroniseGroupsAndMultiways(index, fader, channelType, true);
                    }
                    break;
                case AmplifierFailoverMode.Chassis:
                    // In Chassis mode the change is also passed to subscribers with the channel
                    // index and value, before any group copying.
                    if (FaderChanged != null)
                    {
                        FaderChanged(index, fader.Value);
                    }
                    if (channelType != AudioOutputChannelTypes.Channel)
                    {
                        SynchroniseGroupsAndMultiways(index, fader, channelType, false);
                    }
                    break;
                case AmplifierFailoverMode.Three2One:
                case AmplifierFailoverMode.Seven2One:
                    if (channelType != AudioOutputChannelTypes.Channel)
                    {
                        SynchroniseGroupsAndMultiwaysForN21(index, fader, channelType);
                    }
                    break;
            }

            // Reached for every mode, including any not listed above, so the panel is marked
            // modified whenever a fader changes by itself.
            OnModified(obj, EventArgs.Empty);
        }

        private void OnKnobValueChanged(object obj, EventSource src, double value)
        {
            if (ignoreRedundantKnobOrFaderAdjustment)
            {
                return;
            }

            LiveCtrlHandleKnob knob = (LiveCtrlHandleKnob)obj;
            int index = knobDictionary[knob];

            // Knobs never link by group: outside chassis failover only a One2One pair is mirrored,
            // and in chassis failover the change is only raised through KnobChanged.
            if (!ConfigPanel.IsChassisFailover)
            {
                if (ConfigPanel.FailoverMode == AmplifierFailoverMode.One2One)
                {
                    bool isFailoverRow = ConfigPanel.IsFailoverRow(index);
                    bool failoverChecked = ConfigPanel.GetFailoverCheckBoxValue(index);
                    if (isFailoverRow)
                    {
                        failoverChecked = ConfigPanel.GetFailoverCheckBoxValue(index - 1);
                    }

                    // The offset is -1 for a checked failover row and +1 for a row whose own box
                    // is checked; for index 5 as a failover row with box 4 checked, knob 4 gets
                    // knob 5's value.
                    int offset = 0;
                    if (failoverChecked)
                    {
                        offset = isFailoverRow ? -1 : 1;
                    }

                    if (offset != 0)
                    {
                        ignoreRedundantKnobOrFaderAdjustment = true;
                        knobControlArray[index + offset].Value = knobControlArray[index].Value;
                        ignoreRedundantKnobOrFaderAdjustment = false;
                    }
                }
            }
            else if (KnobChanged != null)
            {
                KnobChanged(index, knob.Value);
            }

            OnModified(obj, EventArgs.Empty);
        }

        /// <summary>
        /// Handles both channel type and failover channel changes; reserve faders are reset before
        /// captions and colours are rebuilt.
        /// </summary>
        private void OnConfigPanelChannelOutputTypeChanged(object sender, EventArgs e)
        {
            EnsureN21FailoverChannelsAreSetToNominal();
            SetCaptionsAndTooltips();
        }

        private void OnConfigPanelNameValueChanged(int rowIndex, string name)
        {
            SetCaptionsAndTooltips();
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Subscribes the panel to configuration changes and every fader and knob, so each
        /// control's changes reach the handlers above.
        /// </summary>
        protected override void AttachEventHandlers()
        {
            ConfigPanel.NameValueChanged += OnConfigPanelNameValueChanged;
            ConfigPanel.ChannelTypeChanged += OnConfigPanelChannelOutputTypeChanged;
            ConfigPanel.FailoverChannelChanged += OnConfigPanelChannelOutputTypeChanged;

            for (int index = 0; index < faderControlArray.Length; index++)
            {
                faderControlArray[index].ValueChanged += new FaderValueChanged(OnFaderValueChanged);
            }
            for (int index = 0; index < knobControlArray.Length; index++)
            {
                knobControlArray[index].ValueChanged += new ComboKnob.KnobValueChanged(OnKnobValueChanged);
            }

            levelControlUnavailableLabel.Click += OnLevelControlUnavailableLabelClick;
        }

        /// <summary>
        /// Restyles all eight slots regardless of the channel count: meters get ticks from
        /// outputMeterMaximum down to -60, and knobs get a -12 to 12 range without the infinity
        /// mark, replacing the designer's 0 to 100 range.
        /// </summary>
        protected override void LayoutControl()
        {
            levelControlUnavailableLabel.BackColor = TrafficLightColors.YellowColor;

            for (int index = 0; index < meterControlArray.Length; index++)
            {
                meterControlArray[index].TopString = (index + 1).ToString();
                meterControlArray[index].TickPoints = Meter.GenerateTickPoints(new int[] { (int)outputMeterMaximum, 0, -20, -40, -60 });
                knobControlArray[index].MinValue = -12d;
                knobControlArray[index].MaxValue = 12d;
                knobControlArray[index].ShowInfinity = false;
            }

            ResetMeters();
        }

        /// <summary>
        /// Only the fader and knob handlers are released here; the subscriptions made in
        /// AttachEventHandlers are not removed by this method.
        /// </summary>
        public override void ReleaseEventHandlers()
        {
            for (int index = 0; index < faderControlArray.Length; index++)
            {
                faderControlArray[index].ReleaseEventHandlers();
            }
            for (int index = 0; index < knobControlArray.Length; index++)
            {
                knobControlArray[index].ReleaseEventHandlers();
            }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Stretches each meter to the bottom of the group box; with a client height of 316, a
        /// meter Top of 19 and a bottom margin and padding of 3 each, a meter gets 316 - 19 - 3 - 3
        /// = 291 pixels.
        /// </summary>
        public void AdjustMeterHeight()
        {
            foreach (Meter meter in meterControlArray)
            {
                meter.Height = gbLevelGainTrim.ClientSize.Height - meter.Top - meter.Margin.Bottom - gbLevelGainTrim.Padding.Bottom;
            }
        }

        /// <summary>
        /// Pair with EndUpdateData around bulk value changes so the sync handlers and the modified
        /// notice stay quiet; the flag is not nested, so the first EndUpdateData clears it.
        /// </summary>
        public void BeginUpdateData()
        {
            ignoreRedundantKnobOrFaderAdjustment = true;
        }

        public void EndUpdateData()
        {
            ignoreRedundantKnobOrFaderAdjustment = false;
        }

        /// <summary>
        /// Fills all eight meters, asking for channels 1 to 8 of the metering data whatever the
        /// channel count.
        /// </summary>
        public void SetMeteringData(SimpleMeteringData data)
        {
            for (int index = 0; index < meterControlArray.Length; index++)
            {
                meterControlArray[index].Value = data.GetFloatingPointMeterChannelValueAsDecibelsRelativeToNominal(index + 1, outputMeterHeadroom);
            }
        }

        public void SetLiveControlTxEnabled(bool enabled)
        {
            for (int index = 0; index < faderControlArray.Length; index++)
            {
                faderControlArray[index].LiveControlTxEnabled = enabled;
                knobControlArray[index].LiveControlTxEnabled = enabled;
            }
        }

        /// <summary>
        /// Channels are passed one-based, and each knob's live mode is switched to AM600Gain,
        /// replacing the designer's LevelTrim mode.
        /// </summary>
        public void SetControlDeviceTypeForLiveControl(byte worldId, DeviceTypeId devId)
        {
            for (int index = 0; index < faderControlArray.Length; index++)
            {
                int channel = index + 1;
                faderControlArray[index].SetControlDeviceTypeForLiveControl(worldId, devId, channel);
                knobControlArray[index].SetControlDeviceTypeForLiveControl(worldId, devId, channel);
                knobControlArray[index].LiveControlMode = LiveCtrlHandleKnob.LiveTypes.AM600Gain;
            }
        }

        /// <summary>
        /// An index outside the eight slots is caught and ignored.
        /// </summary>
        public void SetGainLiveControlBlock(int index, ConfigBlockLiveControl liveControlBlock)
        {
            try
            {
                knobControlArray[index].SetLiveControl(liveControlBlock);
            }
            catch (IndexOutOfRangeException)
            {
            }
        }

        public void SetFaderLiveControlBlock(int index, ConfigBlockLiveControl liveControlBlock)
        {
            try
            {
                faderControlArray[index].SetLiveControl(liveControlBlock);
            }
            catch (IndexOutOfRangeException)
            {
            }
        }

        public void SetRedundantLiveControlDevice(DeviceTypeId devId)
        {
            for (int index = 0; index < faderControlArray.Length; index++)
            {
                faderControlArray[index].SetRedundantLiveControlDevice(devId);
                knobControlArray[index].SetRedundantLiveControlDevice(devId);
            }
        }

        public void ClearRedundantLiveControlDevices()
        {
            for (int index = 0; index < faderControlArray.Length; index++)
            {
                faderControlArray[index].ClearRedundantLiveControlDevices();
                knobControlArray[index].ClearRedundantLiveControlDevices();
            }
        }

        /// <summary>
        /// Stores the list, hides every slot, then links grouped faders, loads values and shows
        /// only the slots the list covers. Captions and colours are applied last, so rows covered
        /// by failover are hidden again after being shown.
        /// </summary>
        public void SetControlDetail(Teltetia.Core.World world, List<AmplifierOutputChannel> dataSource)
        {
            this.dataSource = dataSource;
            HideAll();

            Dictionary<AudioOutputChannelTypes, List<LiveCtrlHandleFader>> groups = new Dictionary<AudioOutputChannelTypes, List<LiveCtrlHandleFader>>();
            for (int index = 0; index < dataSource.Count; index++)
            {
                AmplifierOutputChannel channel = dataSource[index];
                // Only output types whose numeric value is 1 to 4 are treated as groups.
                if ((int)channel.OutputChannelType >= 1 && (int)channel.OutputChannelType <= 4)
                {
                    if (!groups.ContainsKey(channel.OutputChannelType))
                    {
                        groups.Add(channel.OutputChannelType, new List<LiveCtrlHandleFader>());
                    }
                    groups[channel.OutputChannelType].Add(faderControlArray[index]);
                }
            }

            for (int index = 0; index < dataSource.Count; index++)
            {
                if (groups.ContainsKey(dataSource[index].OutputChannelType))
                {
                    // Every fader of a group points at that group's lowest-index fader; for
                    // channels 2, 3 and 5 of one type, all three point at fader2.
                    faderControlArray[index].LowestChannelInGroup = groups[dataSource[index].OutputChannelType][0];
                }
            }

            for (int index = 0; index < dataSource.Count; index++)
            {
                faderControlArray[index].World = world;
                // Setting values here can reach the value-changed handlers once
                // AttachEventHandlers has run, unless the caller wrapped this in BeginUpdateData
                // and EndUpdateData.
                faderControlArray[index].Value = dataSource[index].FinalTrim;
                faderControlArray[index].ControlHandle = dataSource[index].FinalTrimControlHandle;
                knobControlArray[index].Value = dataSource[index].Gain;
                ShowMeterAndFader(index);
            }

            SetCaptionsAndTooltips();
        }

        /// <summary>
        /// Writes the controls back into the list given to SetControlDetail; faders that belong to
        /// a group first send their live control block.
        /// </summary>
        public void SetEntityDetail()
        {
            for (int index = 0; index < dataSource.Count; index++)
            {
                if (faderControlArray[index].LowestChannelInGroup != null)
                {
                    faderControlArray[index].SendLiveControlBlock(faderControlArray[index]);
                }
            }

            for (int index = 0; index < dataSource.Count; index++)
            {
                dataSource[index].FinalTrim = faderControlArray[index].Value;
                dataSource[index].FinalTrimControlHandle = faderControlArray[index].ControlHandle;
                // The cast to sbyte drops any fraction, so a knob at 3.75 is stored as 3.
                dataSource[index].Gain = (sbyte)knobControlArray[index].Value;
            }
        }

        public void ShowFaderGroupBox()
        {
            dspLevelGroupBox.Visible = true;
        }

        public void HideFaderGroupBox()
        {
            dspLevelGroupBox.Visible = false;
        }

        public void ResetMeters()
        {
            for (int index = 0; index < meterControlArray.Length; index++)
            {
                // -100 is below the lowest -60 tick, leaving meters at the bottom of their scale.
                meterControlArray[index].Value = -100d;
            }
        }

        public void HideAllKnobs()
        {
            for (int index = 0; index < knobControlArray.Length; index++)
            {
                knobControlArray[index].Visible = false;
            }
        }

        /// <summary>
        /// Clears all eight knobs first, so knobs past the channel count stay hidden, then shows
        /// each knob that ShouldKnobBeVisisble allows.
        /// </summary>
        public void ShowAllKnobs()
        {
            HideAllKnobs();
            for (int index = 0; index < dataSource.Count; index++)
            {
                if (ShouldKnobBeVisisble(index))
                {
                    ShowKnob(index);
                }
            }
        }
        #endregion
    }
}
