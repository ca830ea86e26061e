/*
 * A user control that shows a crossover table of eight channel rows. Each row holds a low-pass
 * editor, a high-pass editor and one phase checkbox. The constructor gathers the designer controls
 * into index-aligned arrays, tags each control with its array index and fills _eqList with sixteen
 * CrossoverEq objects: rows 0-7 are low-pass for channels 1-8 and rows 8-15 are high-pass. Each
 * handler reads its sender's Tag to find the row, writes the new value onto that CrossoverEq and
 * passes it to FireEqChanged, while a channel-button click raises EqIdHit. Callers push state in
 * through UpdateEqPair or UpdateEqCollection, which rewrite controls with _blockUpdateEvents set
 * so no EqChanged echoes back, and SetVisibleChannels hides rows, restripes them and resizes the
 * control.
 */
using System.Collections.Generic;
using System;
using System.Windows.Forms;
using Teltetia.Devices;
using System.Drawing;
using Teltetia.Devices.DspStructures;

// ReSharper disable once CheckNamespace
namespace Teltetia.Gui.Controls.DspControls
{
    public partial class CrossoverEqTable2 : UserControl
    {
        /// <summary>
        /// While true, the button, combo and frequency handlers return at once; it covers the combo
        /// refill and the row refresh inside the combo handler. The two checkbox handlers do not
        /// read it.
        /// </summary>
        private bool _disableLocalEvents;
        /// <summary>
        /// While true, every handler and FireEqChanged return early, so control writes made from
        /// code in BuildControl, UpdateEq and UpdateChannelText are not reported as user edits.
        /// UpdateEq leaves it false on exit, whatever it was before the call.
        /// </summary>
        private bool _blockUpdateEvents;

        private bool _showBesselFilterTypes;

        /// <summary>
        /// Keyed by channel number 1-8, not by row index. It starts all false even though the
        /// designer panels start visible, so GetVisibleChannels reports no visible rows until
        /// SetVisibleChannels runs.
        /// </summary>
        private Dictionary<int, bool> _visibleRows;

        /// <summary>
        /// Keyed by row index 0-15. Key n is channel n+1 low-pass for n &lt; 8, and channel n-7
        /// high-pass otherwise; for example, key 10 is channel 3 high-pass.
        /// </summary>
        private Dictionary<int, CrossoverEq> _eqList;

        /// <summary>
        /// The button, combo, enabled-checkbox and up-down arrays hold 16 entries in the same row
        /// order as _eqList. The phase and panel arrays hold 8 entries, one per channel.
        /// </summary>
        private Button[] _buttons;
        private ComboBox[] _combos;
        private CheckBox[] _enabledCheckBoxes;
        private CheckBox[] _phaseCheckBoxes;
        private NumericUpDown[] _numericUpDowns;
        private Panel[] _panels;

        public CrossoverEqTable2()
        {
            InitializeComponent();

            // ControlStyles.Opaque stops the control painting its own background; the docked
            // panels cover the client area once CalcHeight fits the height to the visible rows.
            SetStyle(ControlStyles.Opaque, true);

            // The arrays must exist before BuildControl runs, because its setup steps loop over
            // them and assign each control's Tag.
            InitControlArrays();
            InitVisibleRows();
            BuildControl();
        }

        public event CrossoverEqEventHandler EqChanged;
        public event CrossoverEqEventHandler EqIdHit;

        /// <summary>
        /// All rows dock to the top, and WinForms docks from the back of the z-order forward.
        /// Bringing row 1 through row 8 to the front in turn leaves headerPanel docked first and
        /// the rows below it in channel order.
        /// </summary>
        private void SetRowPanelZOrder()
        {
            row1Panel.BringToFront();
            row2Panel.BringToFront();
            row3Panel.BringToFront();
            row4Panel.BringToFront();
            row5Panel.BringToFront();
            row6Panel.BringToFront();
            row7Panel.BringToFront();
            row8Panel.BringToFront();
        }

        private void InitControlArrays()
        {
            _buttons = GetButtonArray();
            _enabledCheckBoxes = GetCheckBoxArray();
            _phaseCheckBoxes = GetPhaseCheckBoxArray();
            _combos = GetComboBoxArray();
            _numericUpDowns = GetNumericUpDownArray();
            _panels = GetPanelArray();
        }

        private void InitVisibleRows()
        {
            _visibleRows = new Dictionary<int, bool>();
            _visibleRows.Add(1, false);
            _visibleRows.Add(2, false);
            _visibleRows.Add(3, false);
            _visibleRows.Add(4, false);
            _visibleRows.Add(5, false);
            _visibleRows.Add(6, false);
            _visibleRows.Add(7, false);
            _visibleRows.Add(8, false);
        }

        /// <summary>
        /// Resets the table to defaults: fresh CrossoverEq objects, refilled combos, unchecked
        /// boxes and 1000 in every frequency box. _blockUpdateEvents is held throughout so none of
        /// these writes fires EqChanged. Button text and row visibility are left as they were.
        /// </summary>
        private void BuildControl()
        {
            _blockUpdateEvents = true;

            PopulateEqList();
            SetHeaderLabelText();
            PopulateCombos();
            SetButtonProperties();
            SetCheckBoxProperties();
            SetPhaseCheckBoxProperites();
            SetNumericUpDownProperties();

            _blockUpdateEvents = false;
        }

        private void AddEqToList(int row, CrossoverEqSubTypes subTypeValue)
        {
            var eq = new CrossoverEq();
            eq.SubType = subTypeValue;
            _eqList.Add(row, eq);
        }

        /// <summary>
        /// Row keys must match the control array indices, since every handler looks up _eqList by
        /// the sender's Tag.
        /// </summary>
        private void PopulateEqList()
        {
            _eqList = new Dictionary<int, CrossoverEq>();

            AddEqToList(0, CrossoverEqSubTypes.LowPass);
            AddEqToList(1, CrossoverEqSubTypes.LowPass);
            AddEqToList(2, CrossoverEqSubTypes.LowPass);
            AddEqToList(3, CrossoverEqSubTypes.LowPass);
            AddEqToList(4, CrossoverEqSubTypes.LowPass);
            AddEqToList(5, CrossoverEqSubTypes.LowPass);
            AddEqToList(6, CrossoverEqSubTypes.LowPass);
            AddEqToList(7, CrossoverEqSubTypes.LowPass);
            AddEqToList(8, CrossoverEqSubTypes.HighPass);
            AddEqToList(9, CrossoverEqSubTypes.HighPass);
            AddEqToList(10, CrossoverEqSubTypes.HighPass);
            AddEqToList(11, CrossoverEqSubTypes.HighPass);
            AddEqToList(12, CrossoverEqSubTypes.HighPass);
            AddEqToList(13, CrossoverEqSubTypes.HighPass);
            AddEqToList(14, CrossoverEqSubTypes.HighPass);
            AddEqToList(15, CrossoverEqSubTypes.HighPass);
        }

        private void SetHeaderLabelText()
        {
            _lpfChanHeaderLabel.Text = Resource.Resources.IdChan;
            _lpfEnabledHeaderLabel.Text = Resource.Resources.IdLpf;
            _lpfTypeHeaderLabel.Text = Resource.Resources.IdLpfType;
            _lpfFreqHeaderLabel.Text = Resource.Resources.IdLpfFreq;

            _hpfChanHeaderLabel.Text = Resource.Resources.IdChan;
            _hpfEnabledHeaderLabel.Text = Resource.Resources.IdHpf;
            _hpfTypeHeaderLabel.Text = Resource.Resources.IdHpfType;
            _hpfFreqHeaderLabel.Text = Resource.Resources.IdHpfFreq;

            _phaseHeaderLabel.Text = Resource.Resources.IdInvert;
        }

        private Button[] GetButtonArray()
        {
            return (new[]
            {
                chan1LpfButton,
                chan2LpfButton,
                chan3LpfButton,
                chan4LpfButton,
                chan5LpfButton,
                chan6LpfButton,
                chan7LpfButton,
                chan8LpfButton,

                chan1HpfButton,
                chan2HpfButton,
                chan3HpfButton,
                chan4HpfButton,
                chan5HpfButton,
                chan6HpfButton,
                chan7HpfButton,
                chan8HpfButton

            });
        }

        private ComboBox[] GetComboBoxArray()
        {
            return (new[]
            {
                chan1LpfTypeComboBox,
                chan2LpfTypeComboBox,
                chan3LpfTypeComboBox,
                chan4LpfTypeComboBox,
                chan5LpfTypeComboBox,
                chan6LpfTypeComboBox,
                chan7LpfTypeComboBox,
                chan8LpfTypeComboBox,

                chan1HpfTypeComboBox,
                chan2HpfTypeComboBox,
                chan3HpfTypeComboBox,
                chan4HpfTypeComboBox,
                chan5HpfTypeComboBox,
                chan6HpfTypeComboBox,
                chan7HpfTypeComboBox,
                chan8HpfTypeComboBox
                    
            });
        }

        private CheckBox[] GetCheckBoxArray()
        {
            return (new[]
            {
                chan1LpfCheckBox,
                chan2LpfCheckBox,
                chan3LpfCheckBox,
                chan4LpfCheckBox,
                chan5LpfCheckBox,
                chan6LpfCheckBox,
                chan7LpfCheckBox,
                chan8LpfCheckBox,

                chan1HpfCheckBox,
                chan2HpfCheckBox,
                chan3HpfCheckBox,
                chan4HpfCheckBox,
                chan5HpfCheckBox,
                chan6HpfCheckBox,
                chan7HpfCheckBox,
                chan8HpfCheckBox
                    
            });
        }

        private CheckBox[] GetPhaseCheckBoxArray()
        {
            return (new[]
            {
                chan1PhaseCheckBox,
                chan2PhaseCheckBox,
                chan3PhaseCheckBox,
                chan4PhaseCheckBox,
                chan5PhaseCheckBox,
                chan6PhaseCheckBox,
                chan7PhaseCheckBox,
                chan8PhaseCheckBox
            });
        }

        private NumericUpDown[] GetNumericUpDownArray()
        {
            return (new[]
            {
                chan1LpfNumericUpDown,
                chan2LpfNumericUpDown,
                chan3LpfNumericUpDown,
                chan4LpfNumericUpDown,
                chan5LpfNumericUpDown,
                chan6LpfNumericUpDown,
                chan7LpfNumericUpDown,
                chan8LpfNumericUpDown,

                chan1HpfNumericUpDown,
                chan2HpfNumericUpDown,
                chan3HpfNumericUpDown,
                chan4HpfNumericUpDown,
                chan5HpfNumericUpDown,
                chan6HpfNumericUpDown,
                chan7HpfNumericUpDown,
                chan8HpfNumericUpDown
            });
        }

        private Panel[] GetPanelArray()
        {
            return (new[]
            {
                row1Panel,
                row2Panel, 
                row3Panel, 
                row4Panel, 
                row5Panel, 
                row6Panel, 
                row7Panel, 
                row8Panel
            });
        }

        /// <summary>
        /// Fills every type combo with the same list, so an item's position means the same filter
        /// type in every row.
        /// </summary>
        private void PopulateCombos()
        {
            // Setting SelectedIndex below raises SelectedIndexChanged; this flag makes
            // OnTypeComboSelectedIndexChanged ignore those calls.
            _disableLocalEvents = true;

            foreach (var combo in _combos)
            {
                combo.Items.Clear();
            }

            foreach (CrossoverEqTypes x in Enum.GetValues(typeof(CrossoverEqTypes)))
            {
                // With Bessel hidden, the three Bessel types get no item, which shifts any later
                // types up in the list; GetSelectedIndexForEqTypeCombo has to map positions in
                // step with this.
                if (!_showBesselFilterTypes && (x == CrossoverEqTypes.Bessel2 || x == CrossoverEqTypes.Bessel3 || x == CrossoverEqTypes.Bessel4))
                {
                    continue;
                }

                var newItemText = CrossoverEq.GetCrossoverEqTypeString(x);
                // Types whose display string is null or empty also get no item, which shifts the
                // items after them.
                if (!String.IsNullOrEmpty(newItemText))
                {
                    foreach (var combo in _combos)
                    {
                        combo.Items.Add(newItemText);
                    }
                }
            }

            for (var comboIndex = 0; comboIndex < _combos.Length; comboIndex++)
            {
                var combo = _combos[comboIndex];
                combo.DropDownStyle = ComboBoxStyle.DropDownList;
                combo.Tag = comboIndex;
                // Every row starts on the second item. This needs at least two items in the list,
                // or the setter throws ArgumentOutOfRangeException.
                combo.SelectedIndex = 1;
            }

            _disableLocalEvents = false;
        }

        /// <summary>
        /// Both buttons of a channel get the same drag-handle color: low-pass index i uses color
        /// i+1 and high-pass index i uses i-7. For example, index 2 and index 10 both use color 3.
        /// </summary>
        private void SetButtonProperties()
        {
            for (var buttonIndex = 0; buttonIndex < _buttons.Length; buttonIndex++)
            {
                var button = _buttons[buttonIndex];
                if (buttonIndex > 7)
                {
                    button.BackColor = BiquadEqGraph.DragHandleBackColor(buttonIndex - 7);
                }
                else
                {
                    button.BackColor = BiquadEqGraph.DragHandleBackColor(buttonIndex + 1);
                }
                button.Tag = buttonIndex;
                mainToolTip.SetToolTip(button, Resource.Resources.IdBiquadEqIdClickToolTip);
            }
        }

        private void SetCheckBoxProperties()
        {
            for (var checkIndex = 0; checkIndex < _enabledCheckBoxes.Length; checkIndex++)
            {
                var checkBox = _enabledCheckBoxes[checkIndex];
                checkBox.Checked = false;
                checkBox.Tag = checkIndex;
            }
        }

        private void SetPhaseCheckBoxProperites()
        {
            for (var checkIndex = 0; checkIndex < _phaseCheckBoxes.Length; checkIndex++)
            {
                var checkBox = _phaseCheckBoxes[checkIndex];
                checkBox.Checked = false;
                checkBox.Tag = checkIndex;
            }
        }

        /// <summary>
        /// Minimum and Maximum are set before Value because the designer leaves the default maximum
        /// of 100, and assigning 1000 first would be out of range and throw.
        /// </summary>
        private void SetNumericUpDownProperties()
        {
            for (var numUpDownIndex = 0; numUpDownIndex < _numericUpDowns.Length; numUpDownIndex++)
            {
                var numericUpDown = _numericUpDowns[numUpDownIndex];
                numericUpDown.Height = 20;
                numericUpDown.Minimum = 20;
                numericUpDown.Maximum = 20000;
                numericUpDown.Value = 1000;
                numericUpDown.Tag = numUpDownIndex;
            }
        }

        /// <summary>
        /// Copies one eq's fields into the controls of one row without raising EqChanged. Phase
        /// checkboxes exist only for rows 0-7, so each is set from the low-pass eq and high-pass
        /// rows skip it.
        /// </summary>
        private void UpdateEq(int row, CrossoverEq eq)
        {
            _blockUpdateEvents = true;

            _enabledCheckBoxes[row].Checked = eq.IsActive;
            _combos[row].SelectedIndex = GetSelectedIndexForEqTypeCombo(eq.Type);
            // A Frequency outside 20-20000 makes the Value setter throw
            // ArgumentOutOfRangeException.
            _numericUpDowns[row].Value = (decimal) eq.Frequency;

            if (row < _phaseCheckBoxes.Length)
            {
                _phaseCheckBoxes[row].Checked = eq.Phase180;
            }

            _blockUpdateEvents = false;
        }

        /// <summary>
        /// Maps a filter type to its position in the combo list, taking the enum value as the
        /// position. With Bessel items left out, Bessel types throw NotSupportedException and
        /// LinkwitzRiley4 is moved to position 4, whatever its enum value; other types keep their
        /// enum value as the position.
        /// </summary>
        private int GetSelectedIndexForEqTypeCombo(CrossoverEqTypes eqType)
        {
            var idx = (int) eqType;

            if (!_showBesselFilterTypes)
            {
                switch (eqType)
                {
                    case CrossoverEqTypes.Bessel2:
                    case CrossoverEqTypes.Bessel3:
                    case CrossoverEqTypes.Bessel4:
                        throw new NotSupportedException(@"Bessel Filters aren't supported by this device!");
                    case CrossoverEqTypes.LinkwitzRiley4:
                        idx = 4;
                        break;
                    default:
                        break;
                }
            }

            return idx;
        }

        /// <summary>
        /// channel arrives as row index + 1, that is 1-16, and high-pass eqs are brought back to
        /// 1-8. For example, row 10 arrives as 11 and leaves as channel 3. The subtraction is
        /// chosen by eq.SubType, not by the row.
        /// </summary>
        private void FireEqChanged(CrossoverEq eq, int channel)
        {
            if (_blockUpdateEvents)
            {
                return;
            }

            if (eq.SubType==CrossoverEqSubTypes.HighPass)
            {
                channel = channel - 8;
            }

            var args = new CrossoverEqEventArgs();
            args.Eq = eq;
            args.Channel = channel;
            args.Source = EventSource.User;

            if (EqChanged != null)
            {
                EqChanged(this, args);
            }
        }

        /// <summary>
        /// Shows or hides the panel for channel numbers 1-8; other numbers match no case and change
        /// no panel.
        /// </summary>
        private void ShowHideRow(int channelNumber, bool visible)
        {
            switch (channelNumber-1)
            {
                case 0:
                    row1Panel.Visible = visible;
                    break;
                case 1:
                    row2Panel.Visible = visible;
                    break;
                case 2:
                    row3Panel.Visible = visible;
                    break;
                case 3:
                    row4Panel.Visible = visible;
                    break;
                case 4:
                    row5Panel.Visible = visible;
                    break;
                case 5:
                    row6Panel.Visible = visible;
                    break;
                case 6:
                    row7Panel.Visible = visible;
                    break;
                case 7:
                    row8Panel.Visible = visible;
                    break;
            }

            _visibleRows[channelNumber] = visible;
        }

        /// <summary>
        /// Changing the value rebuilds every combo list, then rewrites all 16 rows from _eqList so
        /// each selection moves to the type's position in the new list. Hiding Bessel while any
        /// stored eq holds a Bessel type makes UpdateEq throw NotSupportedException.
        /// </summary>
        public bool ShowBesselFilterTypes
        {
            get
            {
                return _showBesselFilterTypes;
            }
            set
            {
                if (_showBesselFilterTypes != value)
                {
                    _showBesselFilterTypes = value;
                    PopulateCombos();

                    foreach (var eq in _eqList)
                    {
                        UpdateEq(eq.Key, eq.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Stripes only the visible rows, starting with WhiteSmoke and alternating, while hidden
        /// rows keep their old color. With channels 1, 3 and 4 visible, row 1 gets WhiteSmoke, row
        /// 3 Gainsboro and row 4 WhiteSmoke.
        /// </summary>
        private void SetRowBackColors()
        {
            var color1 = Color.Gainsboro;
            var color2 = Color.WhiteSmoke;

            var backColor = color2;

            for (var index = 0; index < _panels.Length; index++)
            {
                var panel = _panels[index];

                if (_visibleRows[index+1])
                {
                    panel.BackColor = backColor;

                    if (backColor == color2)
                    {
                        backColor = color1;
                    }
                    else
                    {
                        backColor = color2;
                    }
                }
            }
        }

        private int GetVisibleRowCount()
        {
            var count = 0;

            foreach (var isVisible in _visibleRows)
            {
                if (isVisible.Value)
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// The header and each visible row are 28 pixels high, plus 2; three visible rows give (3 +
        /// 1) * 28 + 2 = 114.
        /// </summary>
        private void CalcHeight()
        {
            Height = (GetVisibleRowCount() + 1)*28 + 2;
        }

        private bool IsChannelNumberInRange(int channelNumber)
        {
            if (channelNumber < 1)
            {
                return false;
            }
            if (channelNumber > 8)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns eight flags, with element c standing for channel c+1.
        /// </summary>
        public bool[] GetVisibleChannels()
        {
            var channels = new List<bool>();

            for (var c = 0; c < 8; c++)
            {
                channels.Add(_visibleRows[c+1]);
            }

            return channels.ToArray();
        }

        /// <summary>
        /// Requires exactly eight flags, with element c standing for channel c+1. Layout is
        /// suspended while rows change, and the z-order is restored after the visibility changes
        /// and before layout resumes.
        /// </summary>
        public void SetVisibleChannels(bool[] visibleChannels)
        {
            if (visibleChannels.Length != 8)
            {
                throw new ArgumentOutOfRangeException("visibleChannels");
            }

            try
            {
                SuspendLayout();

                for (var c = 0; c < 8; c++)
                {
                    _visibleRows[c+1] = visibleChannels[c];
                    ShowHideRow(c+1, visibleChannels[c]);
                }
                SetRowBackColors();
                CalcHeight();
                SetRowPanelZOrder();
            }
            finally
            {
                ResumeLayout();
            }
        }

        /// <summary>
        /// Returns the 1-based numbers of the visible channels in ascending order.
        /// </summary>
        public List<int> GetVisibleChannelNumbers()
        {
            var channels = new List<int>();

            for (var c = 0; c < 8; c++)
            {
                if (_visibleRows[c+1])
                {
                    channels.Add(c+1);
                }
            }

            return channels;
        }

        /// <summary>
        /// Out-of-range numbers return false before the dictionary is read, so no
        /// KeyNotFoundException occurs.
        /// </summary>
        public bool IsChannelVisible(int channelNumber)
        {
            return IsChannelNumberInRange(channelNumber) && _visibleRows[channelNumber];
        }

        /// <summary>
        /// Stores the caller's objects for the channel, low-pass at row n-1 and high-pass at row
        /// n+7, so later user edits modify those same lpf and hpf instances. Out-of-range channels
        /// are ignored.
        /// </summary>
        public void UpdateEqPair(CrossoverEq lpf, CrossoverEq hpf, int channelNumber)
        {
            if (IsChannelNumberInRange(channelNumber))
            {
                var idx = channelNumber - 1;

                _eqList[idx] = lpf;
                _eqList[idx + 8] = hpf;

                UpdateEq(idx, lpf);
                UpdateEq(idx+8, hpf);
            }
        }

        /// <summary>
        /// Returns the sixteen stored eqs in the dictionary's enumeration order; the array holds
        /// the same instances the handlers modify.
        /// </summary>
        public CrossoverEq[] GetAllEqs()
        {
            var array = new CrossoverEq[_eqList.Count];
            _eqList.Values.CopyTo(array, 0);
            return array;
        }

        /// <summary>
        /// The controls are rebuilt silently, so the reset raises no EqChanged.
        /// </summary>
        public void ClearAllEqs()
        {
            BuildControl();
        }

        /// <summary>
        /// Each entry's row is channel - 1, plus 8 for a high-pass eq, so channel 3 high-pass lands
        /// on row 10. Only the controls are refreshed; _eqList keeps its existing objects, unlike
        /// UpdateEqPair.
        /// </summary>
        public void UpdateEqCollection(List<ChannelCrossoverEq> channels)
        {
            var rowNumber = 0;
            foreach (var crossoverEqChannel in channels)
            {
                var subTypeValue = 0;

                if (crossoverEqChannel.Eq.SubType==CrossoverEqSubTypes.HighPass)
                {
                    subTypeValue = 8;
                }

                rowNumber = (crossoverEqChannel.Channel - 1) + subTypeValue;
                UpdateEq(rowNumber, crossoverEqChannel.Eq);
            }
        }

        /// <summary>
        /// Sets the same label on both the low-pass and high-pass buttons of the channel.
        /// </summary>
        public void UpdateChannelText(string text, int channelNumber)
        {
            if (IsChannelNumberInRange(channelNumber))
            {
                var idx = channelNumber - 1;

                _blockUpdateEvents = true;
                _buttons[idx].Text = text;
                _buttons[idx+8].Text = text;
                _blockUpdateEvents = false;
            }
        }

        public CrossoverEq GetLPFChannelEq(int channelNumber)
        {
            if (IsChannelNumberInRange(channelNumber))
            {
                return _eqList[channelNumber - 1];
            }
            return null;
        }

        /// <summary>
        /// Channel n maps to row n+7; for example, channel 2 gives row 9.
        /// </summary>
        public CrossoverEq GetHPFChannelEq(int channelNumber)
        {
            if (IsChannelNumberInRange(channelNumber))
            {
                channelNumber = channelNumber + 8;
                return _eqList[channelNumber - 1];
            }
            return null;
        }

        /// <summary>
        /// On an inactive row the click first checks the enabled box from code. That runs
        /// OnEnabledCheckedChanged, which raises EqChanged before EqIdHit. The EqIdHit args carry
        /// the eq but leave Channel unset.
        /// </summary>
        private void OnChannelButtonClick(object sender, EventArgs e)
        {
            if (_blockUpdateEvents || _disableLocalEvents)
            {
                return;
            }

            var button = sender as Button;
            if (button != null)
            {
                var rowNumber = (int) button.Tag;
                var eq = _eqList[rowNumber];

                if (!eq.IsActive)
                {
                    _enabledCheckBoxes[rowNumber].Checked = true;
                }

                if (EqIdHit != null)
                {
                    var eqArgs = new CrossoverEqEventArgs();
                    eqArgs.Eq = eq;
                    eqArgs.Source = EventSource.User;
                    EqIdHit(this, eqArgs);
                }
            }
        }

        /// <summary>
        /// The combo text is mapped back to a type, then UpdateEq rewrites the row so its selection
        /// matches GetSelectedIndexForEqTypeCombo before EqChanged is raised.
        /// </summary>
        private void OnTypeComboSelectedIndexChanged(object sender, EventArgs e)
        {
            if (_blockUpdateEvents || _disableLocalEvents)
            {
                return;
            }

            var combo = sender as ComboBox;
            if (combo != null)
            {
                var rowNumber = (int)combo.Tag;
                var eq = _eqList[rowNumber];
                eq.Type = CrossoverEq.GetCrossoverEqTypeFromString(combo.Text);

                // Keeps the SelectedIndex write inside UpdateEq from re-entering this handler.
                _disableLocalEvents = true;
                UpdateEq(rowNumber, eq);
                _disableLocalEvents = false;

                FireEqChanged(eq, rowNumber+1);
            }
        }

        /// <summary>
        /// Writes IsActive on the row's eq and reports it. This also runs when OnChannelButtonClick
        /// checks the box from code.
        /// </summary>
        private void OnEnabledCheckedChanged(object sender, EventArgs e)
        {
            if (_blockUpdateEvents)
            {
                return;
            }

            var check = sender as CheckBox;
            if (check != null)
            {
                var rowNumber = (int)check.Tag;
                var eq = _eqList[rowNumber];
                eq.IsActive = check.Checked;

                FireEqChanged(eq, rowNumber+1);
            }
        }

        /// <summary>
        /// Phase boxes are tagged 0-7, so this writes Phase180 onto the channel's low-pass eq and
        /// reports that eq.
        /// </summary>
        private void OnPhaseCheckedChanged(object sender, EventArgs e)
        {
            if (_blockUpdateEvents)
            {
                return;
            }

            var check = sender as CheckBox;
            if (check != null)
            {
                var rowNumber = (int)check.Tag;
                var eq = _eqList[rowNumber];
                eq.Phase180 = check.Checked;

                FireEqChanged(eq, rowNumber+1);
            }
        }

        /// <summary>
        /// The decimal box value is stored as a double Frequency on the row's eq before it is
        /// reported.
        /// </summary>
        private void OnFreqUpDownValueChanged(object sender, EventArgs e)
        {
            if (_blockUpdateEvents || _disableLocalEvents)
            {
                return;
            }

            var numUpDown = sender as NumericUpDown;
            if (numUpDown != null)
            {
                var rowNumber = (int)numUpDown.Tag;
                var eq = _eqList[rowNumber];
                eq.Frequency = (double) numUpDown.Value;

                FireEqChanged(eq, rowNumber+1);
            }
        }
    }
}
