/*
 * Builds a grid of editing rows, one per filter slot, and keeps each row in sync with a list of
 * BiquadEq objects, where the eq at list index i is shown in row i. BuildControl creates every
 * row's controls column by column and tags each control with its row index. UpdateEq pushes eq
 * values into a row. The control handlers read the tag, write the edited value back into the
 * matching eq and raise EqChanged. Two flags stop value writes made by code from echoing back as
 * user edits. Q and bandwidth are two views of one value and are converted in both directions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Teltetia.Devices;
using Teltetia.Devices.DspStructures;
using Teltetia.Resource;
using System.ComponentModel;

namespace Teltetia.Gui.Controls.DspControls
{
    public class BiquadEqTable : UserControl
    {
        // Event system
        public event BiquadEqEventHandler EqChanged;
        /// <summary>
        /// Raised when a row's numbered button is clicked and that row holds an eq; it fires after
        /// the row has been switched on.
        /// </summary>
        public event BiquadEqEventHandler EqIdHit;
        /// <summary>
        /// Set while one handler writes a partner control (Q into BW, or BW into Q), so the
        /// partner's handler returns early instead of converting back and firing a second change.
        /// It is also set while the type handler calls UpdateEq.
        /// </summary>
        private bool _disableLocalEvents;
        /// <summary>
        /// Set only for the length of UpdateEq, so control value changes made by code are not
        /// written back into the eq and do not raise EqChanged.
        /// </summary>
        private bool _blockUpdateEvents;

        // Control properties and variables
        private int _headerHeight = 25, _rowHeight = 25, _numFilters = 5;
        /// <summary>
        /// Even and odd rows alternate between two colours, picked by GetRowBackColor; the header
        /// colour fills both the header labels and the painted header band.
        /// </summary>
        private Color _headerColor = Color.Silver, _evenRowColor = Color.Gainsboro, _oddRowColor = Color.WhiteSmoke;
        private ToolTip _idToolTip;
        /// <summary>
        /// One list per row, holding that row's controls in ColumnRef order; GetControlFromPosition
        /// indexes into it by column number, so the Create*Column call order must match the enum.
        /// </summary>
        List<Control>[] _rowControls;

        // Eqs
        private List<BiquadEq> _eqList;

        /// <summary>
        /// InitializeComponent must run before BuildControl, because BuildControl positions the
        /// header labels it creates and measures columns from them.
        /// </summary>
        public BiquadEqTable()
        {
            _disableLocalEvents = false;
            _blockUpdateEvents = false;

            // Initialize all of the components on the form
            InitializeComponent();

            // Turn on double buffering
            SetStyle(ControlStyles.Opaque, true);                   // this is a control that draws its own background
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);    // attempt to double-buffer
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);     // don't send the WM ERASE message
            SetStyle(ControlStyles.UserPaint, true);                // let us do all of the drawing

            // ToolTips
            _idToolTip = new ToolTip();
            // Tooltip timings are in milliseconds.
            _idToolTip.AutoPopDelay = 5000;
            _idToolTip.InitialDelay = 1000;
            _idToolTip.ReshowDelay = 500;
            _idToolTip.ShowAlways = true;

            // The eq list starts empty, so every row is built but ignored by the handlers until
            // AddEq or ReplaceEqAt fills it.
            _eqList = new List<BiquadEq>();

            BuildControl();
        }

        /// <summary>
        /// Can run again when NumFilters changes; it removes the old row controls from Controls
        /// before making a fresh set, so rows never stack up. New rows get default values only, and
        /// eqs are not pushed into them here.
        /// </summary>
        private void BuildControl()
        {
            this.SuspendLayout();

            // Basic labels
            _idHeaderLabel.Text = Resources.IdId;
            _idHeaderLabel.BackColor = _headerColor;

            _enabledHeaderLabel.Text = Resources.IdEnabled;
            _enabledHeaderLabel.BackColor = _headerColor;

            _typeHeaderLabel.Text = Resources.IdEqType;
            _typeHeaderLabel.BackColor = _headerColor;

            _freqHeaderLabel.Text = Resources.IdFrequency;
            _freqHeaderLabel.BackColor = _headerColor;

            _gainHeaderLabel.Text = Resources.IdGain;
            _gainHeaderLabel.BackColor = _headerColor;

            _qHeaderLabel.Text = Resources.IdQ;
            _qHeaderLabel.BackColor = _headerColor;

            _bwHeaderLabel.Text = Resources.IdBW;
            _bwHeaderLabel.BackColor = _headerColor;

            _orderHeaderLabel.Text = Resources.IdEqOrder;
            _orderHeaderLabel.BackColor = _headerColor;

            // Clear the rows out
            if (_rowControls != null)
            {
                // Only the row controls are removed; the header labels stay in Controls and are
                // simply moved again.
                foreach (List<Control> list in _rowControls)
                {
                    foreach (Control c in list)
                    {
                        Controls.Remove(c);
                    }
                    list.Clear();
                }
            }

            // Create the number of rows we need
            _rowControls = new List<Control>[_numFilters];
            for (int i = 0; i < _numFilters; i++)
            {
                List<Control> list = new List<Control>();
                _rowControls[i] = list;
            }

            // Build each column
            int left = CreateIdColumn(_idHeaderLabel.Left);
            left = CreateEnabledColumn(left + 6);
            left = CreateTypeColumn(left + 6);
            left = CreateFrequencyColumn(left + 6);
            left = CreateGainColumn(left + 6);
            left = CreateQColumn(left + 6);
            left = CreateBWColumn(left + 6);
            left = CreateOrderColumn(left + 6);

            // Align controls up and down
            SetControlHeights();

            // Add to the list of controls
            foreach (List<Control> list in _rowControls)
            {
                foreach (Control c in list)
                {
                    // Controls are added only after layout, between SuspendLayout and
                    // ResumeLayout, so the form is laid out once.
                    Controls.Add(c);
                }
            }

            this.ResumeLayout();
        }

        #region Column Building
        /// <summary>
        /// Builds the numbered buttons, one per row, labelled from 1 and coloured to match the
        /// graph's drag handle for the same number. The top set here is provisional, because
        /// SetControlHeights moves every row control vertically later.
        /// </summary>
        private int CreateIdColumn(int x)
        {
            int right;

            // Set header position
            _idHeaderLabel.Left = x;
            right = _idHeaderLabel.Right;

            // Set content control position
            int top = _idHeaderLabel.Bottom + 10;
            for (int i = 0; i < _numFilters; i++)
            {
                // Create the control
                Button btn = new Button();
                btn.Size = new Size(22, 22);
                btn.TextAlign = ContentAlignment.TopCenter;
                btn.FlatStyle = FlatStyle.Flat;
                btn.BackColor = BiquadEqGraph.DragHandleBackColor(i + 1);
                btn.Text = string.Format("{0}", i + 1);
                    
                btn.Top = top;

                // Add the event handler
                btn.Click += OnIdButtonClick;

                // Tooltip
                _idToolTip.SetToolTip(btn, Resources.IdBiquadEqIdClickToolTip);

                // Align
                CentreHeaderOrControl(x, _idHeaderLabel, btn);

                // Store the control
                _rowControls[i].Add(btn);

                // Check if we have the widest
                if (btn.Right > right)
                {
                    right = btn.Right;
                }

                // Move to next row
                top += 25;
            }

            // The returned edge is the larger of the header's right edge and the widest button, so
            // a narrow header does not let the next column overlap.
            return right;
        }

        /// <summary>
        /// Builds one checkbox per row with the row's background colour; AutoSize makes the size
        /// set on the preceding line only a starting point.
        /// </summary>
        private int CreateEnabledColumn(int x)
        {
            int right;

            // Set header position
            _enabledHeaderLabel.Left = x;
            right = _enabledHeaderLabel.Right;

            // Set content control position
            int top = _enabledHeaderLabel.Bottom + 10;
            for (int i = 0; i < _numFilters; i++)
            {
                // Create the control
                CheckBox cb = new CheckBox();
                cb.Size = new Size(10, 10);
                cb.AutoSize = true;

                cb.Top = top;

                // Align
                CentreHeaderOrControl(x, _enabledHeaderLabel, cb);

                // Custom
                cb.BackColor = GetRowBackColor(i);
                cb.Checked = false;

                // Add the event handler
                cb.CheckedChanged += OnEnabledCbCheckedChanged;

                // Store the control
                _rowControls[i].Add(cb);

                // Check if we have the widest
                if (cb.Right > right)
                {
                    right = cb.Right;
                }

                // Move to next row
                top += 25;
            }

            return right;
        }

        /// <summary>
        /// Builds a drop-down list per row, filled from BiquadEqTypes. UpdateEq and the type
        /// handler cast the selected index straight to and from the enum, so the item order must
        /// line up with the enum values.
        /// </summary>
        private int CreateTypeColumn(int x)
        {
            int right;

            // Set header position
            _typeHeaderLabel.Left = x;
            right = _typeHeaderLabel.Right;

            int top = _typeHeaderLabel.Bottom + 10;
            for (int i = 0; i < _numFilters; i++)
            {
                // Create the control
                ComboBox cb = new ComboBox();
                cb.IntegralHeight = true;
                cb.DropDownStyle = ComboBoxStyle.DropDownList;

                cb.Top = top;

                // Add the options
                foreach (BiquadEqTypes type in Enum.GetValues(typeof(BiquadEqTypes)))
                {
                    string name = BiquadEq.GetBiquadEqTypeString(type);
                    // Types whose display string is empty are left out of the list.
                    if (!name.ToString().Equals(string.Empty))
                    {
                        cb.Items.Add(name);
                    }
                }

                // Choose the first entry
                cb.SelectedIndex = 0;

                // Add the event handler
                cb.SelectedIndexChanged += OnTypeComboSelectedIndexChanged;

                // Adjust its size
                SetComboBoxDropDownWidth(cb);

                // Align
                CentreHeaderOrControl(x, _typeHeaderLabel, cb);

                // Store the control
                _rowControls[i].Add(cb);

                // Check if we have the widest
                if (cb.Right > right)
                {
                    right = cb.Right;
                }

                // Move to next row
                top += 25;
            }

            return right;
        }

        /// <summary>
        /// Frequency rows run from 20 to 20000 and start at 1000, with one decimal place and steps
        /// of 10.
        /// </summary>
        private int CreateFrequencyColumn(int x)
        {
            int right;

            // Set header position
            _freqHeaderLabel.Left = x;
            right = _freqHeaderLabel.Right;

            int top = _freqHeaderLabel.Bottom + 10;
            for (int i = 0; i < _numFilters; i++)
            {
                // Create the control
                BiquadEqTableNumericUpDown cb = new BiquadEqTableNumericUpDown();
                cb.Size = new Size(70, cb.Height);

                cb.Top = top;

                // Align
                CentreHeaderOrControl(x, _freqHeaderLabel, cb);

                // Custom
                cb.Minimum = 20;
                cb.Maximum = 20000;
                cb.Value = 1000;
                cb.DecimalPlaces = 1;
                cb.Increment = 10;

                // Add the event handler
                cb.ValueChanged += OnFreqUpDownValueChanged;

                // Store the control
                _rowControls[i].Add(cb);

                // Check if we have the widest
                if (cb.Right > right)
                {
                    right = cb.Right;
                }

                // Move to next row
                top += 25;
            }

            return right;
        }

        /// <summary>
        /// Gain rows run from -12 to 12 and start at 0, in steps of 0.5 with two decimal places.
        /// </summary>
        private int CreateGainColumn(int x)
        {
            int right;

            // Set header position
            _gainHeaderLabel.Left = x;
            right = _gainHeaderLabel.Right;

            int top = _gainHeaderLabel.Bottom + 10;
            for (int i = 0; i < _numFilters; i++)
            {
                // Create the control
                BiquadEqTableNumericUpDown cb = new BiquadEqTableNumericUpDown();
                cb.Size = new Size(60, cb.Height);

                cb.Top = top;

                // Align
                CentreHeaderOrControl(x, _gainHeaderLabel, cb);

                // Custom
                cb.Minimum = -12;
                cb.Maximum = 12;
                cb.Value = 0;
                cb.DecimalPlaces = 2;
                cb.Increment = (decimal)0.5;

                // Add the event handler
                cb.ValueChanged += OnGainUpDownValueChanged;

                // Store the control
                _rowControls[i].Add(cb);

                // Check if we have the widest
                if (cb.Right > right)
                {
                    right = cb.Right;
                }

                // Move to next row
                top += 25;
            }

            return right;
        }

        /// <summary>
        /// The Q range 0.1 to 14.424 is the source of the bandwidth column's limits, and both Q/BW
        /// handlers clamp into these bounds.
        /// </summary>
        private int CreateQColumn(int x)
        {
            int right;

            // Set header position
            _qHeaderLabel.Left = x;
            right = _qHeaderLabel.Right;

            int top = _qHeaderLabel.Bottom + 10;
            for (int i = 0; i < _numFilters; i++)
            {
                // Create the control
                BiquadEqTableNumericUpDown cb = new BiquadEqTableNumericUpDown();
                cb.Size = new Size(60, cb.Height);

                cb.Top = top;

                // Align
                CentreHeaderOrControl(x, _qHeaderLabel, cb);

                // Custom
                cb.Minimum = (decimal)0.1;
                cb.Maximum = (decimal)14.424;
                cb.Value = (decimal)1.414;
                cb.DecimalPlaces = 2;
                cb.Increment = (decimal)0.1;

                // Add the event handler
                cb.ValueChanged += OnQUpDownValueChanged;

                // Store the control
                _rowControls[i].Add(cb);

                // Check if we have the widest
                if (cb.Right > right)
                {
                    right = cb.Right;
                }

                // Move to next row
                top += 25;
            }

            return right;
        }

        /// <summary>
        /// Limits come from converting the Q bounds. A higher Q gives a narrower bandwidth, so the
        /// largest Q sets the minimum: Q 14.424 gives about 0.1, Q 0.1 gives about 6.67, and the
        /// default Q 1.414 gives about 1.
        /// </summary>
        private int CreateBWColumn(int x)
        {
            int right;

            // Set header position
            _bwHeaderLabel.Left = x;
            right = _bwHeaderLabel.Right;

            int top = _bwHeaderLabel.Bottom + 10;
            for (int i = 0; i < _numFilters; i++)
            {
                // Create the control
                BiquadEqTableNumericUpDown cb = new BiquadEqTableNumericUpDown();
                cb.Size = new Size(60, cb.Height);

                cb.Top = top;

                // Align
                CentreHeaderOrControl(x, _bwHeaderLabel, cb);

                // Custom
                cb.Minimum = (decimal)ConvertQToBandwidth(14.424);
                cb.Maximum = (decimal)ConvertQToBandwidth(0.1);
                cb.Value = (decimal)ConvertQToBandwidth(1.414);
                cb.DecimalPlaces = 3;
                cb.Increment = (decimal)0.1;

                // Add the event handler
                cb.ValueChanged += OnBwUpDownValueChanged;

                // Store the control
                _rowControls[i].Add(cb);

                // Check if we have the widest
                if (cb.Right > right)
                {
                    right = cb.Right;
                }

                // Move to next row
                top += 25;
            }

            return right;
        }

        /// <summary>
        /// Builds the order drop-down from BiquadEqOrders; index 1 is the default, and UpdateEq and
        /// the order handler map the index straight to the enum value.
        /// </summary>
        private int CreateOrderColumn(int x)
        {
            int right;

            // Set header position
            _orderHeaderLabel.Left = x;
            right = _orderHeaderLabel.Right;

            int top = _orderHeaderLabel.Bottom + 10;
            for (int i = 0; i < _numFilters; i++)
            {
                // Create the control
                ComboBox cb = new ComboBox();
                cb.IntegralHeight = true;
                cb.DropDownStyle = ComboBoxStyle.DropDownList;

                cb.Top = top;

                // Add the options
                foreach (BiquadEqOrders order in Enum.GetValues(typeof(BiquadEqOrders)))
                {
                    string name = BiquadEq.GetBiquadEqOrderString(order);
                    if (!name.ToString().Equals(string.Empty))
                    {
                        cb.Items.Add(name);
                    }
                }

                // Choose the first entry
                cb.SelectedIndex = 1;

                // Add the event handler
                cb.SelectedIndexChanged += OnOrderComboSelectedIndexChanged;

                // Align
                SetComboBoxDropDownWidth(cb);
                CentreHeaderOrControl(x, _orderHeaderLabel, cb);

                // Store the control
                _rowControls[i].Add(cb);

                // Check if we have the widest
                if (cb.Right > right)
                {
                    right = cb.Right;
                }

                // Move to next row
                top += 25;
            }

            return right;
        }
        #endregion

        #region Row Stuff
        /// <summary>
        /// Rows with even indexes use _evenRowColor and odd ones use _oddRowColor; for example row
        /// 0 is even and row 1 is odd.
        /// </summary>
        private Color GetRowBackColor(int i)
        {
            if ((i % 2) == 0)
            {
                return _evenRowColor;
            }
            else
            {
                return _oddRowColor;
            }
        }
        #endregion

        #region Alignment Helpers
        /// <summary>
        /// Sizes the combo to its widest item text plus 25 pixels, and applies the same width to
        /// the closed box and its drop-down list. With no items the width becomes just 25.
        /// </summary>
        private void SetComboBoxDropDownWidth(ComboBox cb)
        {
            int width = 0, newWidth = 0;

            Graphics g = cb.CreateGraphics();
            foreach (object o in cb.Items)
            {
                // Measure the width
                width = Convert.ToInt32(g.MeasureString(o.ToString(), cb.Font).Width);

                // If greater than previous one, save it
                if (width > newWidth)
                {
                    newWidth = width;
                }
            }

            // Add some room for the scroll bar
            newWidth += 25;

            // Apply
            cb.Width = newWidth;
            cb.DropDownWidth = newWidth;

            // Cleanup
            g.Dispose();
        }

        /// <summary>
        /// Centres the narrower of the two over the other inside a column starting at x. Header 64
        /// wide and control 22 wide at x=100 puts the control at 100+32-11=121. Control 70 wide and
        /// header 58 wide keeps the control at 100 and moves the header to 100+35-29=106.
        /// </summary>
        private void CentreHeaderOrControl(int x, Control header, Control ctrl)
        {
            if (header.Width > ctrl.Width)
            {
                ctrl.Left = x + (header.Width / 2) - (ctrl.Width / 2);
            }
            else
            {
                header.Left = x + (ctrl.Width / 2) - (header.Width / 2);
                ctrl.Left = x;
            }
        }

        /// <summary>
        /// Replaces the provisional row tops with a layout based on real control heights. It also
        /// stores each row index in the controls' Tag, which every handler reads to find the eq.
        /// </summary>
        private void SetControlHeights()
        {
            // Make the header expand and centre accordingly
            _headerHeight = _idHeaderLabel.Height + 10;

            // Calculate row height
            if (_numFilters < 1)
            {
                _rowHeight = 0;
            }
            else
            {
                // calculated from the first row and then set for all rows
                int height = 0;
                // Row height is the tallest control in row 0 plus 6; all rows share it because
                // they hold the same kinds of control.
                foreach (Control ctrl in _rowControls[0])
                {
                    if (ctrl.Height > height)
                    {
                        height = ctrl.Height;
                    }
                }
                _rowHeight = height + 6;

                // Apply to controls
                for (int i = 0; i < _numFilters; i++)
                {
                    // Example: header 23, row height 27, row 2 starts at 23+54=77. A 20-pixel
                    // control is then placed at 77+(7/2)=80, and a label would go one pixel
                    // higher.
                    int top = _headerHeight + (i * _rowHeight);

                    foreach (Control ctrl in _rowControls[i])
                    {
                        // Store an ID inside the controls
                        ctrl.Tag = i;

                        // Top
                        if (ctrl is Label)
                        {
                            ctrl.Top = top + ((_rowHeight - ctrl.Height) / 2) - 1;
                        }
                        else
                        {
                            ctrl.Top = top + ((_rowHeight - ctrl.Height) / 2);
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Before the rows exist, the base size is used. After that, the height covers the header,
        /// every row and 2 pixels for the border. For example 23 + 27*5 + 2 = 160. The current
        /// width is kept.
        /// </summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            if (_rowControls == null)
            {
                return base.GetPreferredSize(proposedSize);
            }
            else
            {
                Size rv = new Size();
                rv.Height = _headerHeight + (_rowHeight * _numFilters) + 2;
                rv.Width = Width;
                return rv;
            }
        }

        /// <summary>
        /// Clamped to 1..9 rows. Setting the current value again does nothing, while any other
        /// value rebuilds the whole grid. Eqs past the new count are dropped from the list, so
        /// shrinking from 5 to 3 removes the last two eqs.
        /// </summary>
        public int NumFilters
        {
            get { return _numFilters; }
            set
            {
                if (_numFilters == value)
                {
                    return;
                }
                else if (value < 1)
                {
                    _numFilters = 1;
                }
                else if (value > 9)
                {
                    _numFilters = 9;
                }
                else
                {
                    _numFilters = value;
                }

                if (_eqList.Count > _numFilters)
                {
                    _eqList.RemoveRange(_numFilters, _eqList.Count - _numFilters);
                }

                BuildControl();
            }
        }

        #region Q / Bandwidth functions
        /// <summary>
        /// Turns Q into bandwidth in octaves, taking log2 through a ratio of Log10 values. Q 1.414:
        /// q² is about 2, the first term is 1.25 and the root term is about 0.75, so the sum is
        /// about 2 and the bandwidth is about 1. The inverse function below maps 1 back to 1.414.
        /// </summary>
        private double ConvertQToBandwidth(double q)
        {
            double qSquared = q * q;
            double insideRoot = (2 * qSquared) + 1;
            double insideLog = (insideRoot / (2 * qSquared)) + Math.Sqrt((insideRoot / qSquared) * (insideRoot / qSquared) / 4 - 1);
            return Math.Log10(insideLog) / Math.Log10(2);
        }

        /// <summary>
        /// Inverse of ConvertQToBandwidth: Q = sqrt(2^bw)/(2^bw - 1). Bandwidth 2 gives sqrt(4)/3,
        /// about 0.667, and bandwidth 1 gives 1.414. Bandwidth 0 divides by zero, but the BW
        /// control's minimum is above that.
        /// </summary>
        private double ConvertBandwidthToQ(double bw)
        {
            double twoPowBw = Math.Pow(2, bw);
            return Math.Sqrt(twoPowBw) / (twoPowBw - 1);
        }
        #endregion

        #region Eq Accessors
        /// <summary>
        /// Returns null for any row or column outside the grid; the column number is the position
        /// in the row list, as given by ColumnRef.
        /// </summary>
        Control GetControlFromPosition(int col, int row)
        {
            if (row < 0)
            {
                return null;
            }
            if (col < 0)
            {
                return null;
            }
            if (row > _numFilters - 1)
            {
                return null;
            }
            if (col > (int)ColumnRef.NumberOfColumns - 1)
            {
                return null;
            }

            return _rowControls[row][col];
        }

        /// <summary>
        /// Enables or disables each editor according to what the eq's type allows, and reloads its
        /// values. The bandwidth control follows the Q permission because it edits the same value.
        /// Only the order control's enabled state changes here, not its selection.
        /// </summary>
        void ShowHideControlsBasedOnType(int row, BiquadEq eq)
        {
            if (eq != null)
            {
                this.SuspendLayout();

                // Show/Hide what we can update
                BiquadEqTableNumericUpDown frequencyControl = GetControlFromPosition((int)ColumnRef.Freq, row) as BiquadEqTableNumericUpDown;
                frequencyControl.Enabled = eq.CanAdjustFrequency();
                frequencyControl.Value = (decimal)eq.Frequency;

                BiquadEqTableNumericUpDown gainControl = GetControlFromPosition((int)ColumnRef.Gain, row) as BiquadEqTableNumericUpDown;
                gainControl.Enabled = eq.CanAdjustGain();
                gainControl.Value = (decimal)eq.Gain;

                BiquadEqTableNumericUpDown qControl = GetControlFromPosition((int)ColumnRef.Q, row) as BiquadEqTableNumericUpDown;
                qControl.Enabled = eq.CanAdjustQ();
                qControl.Value = (decimal)eq.Q;

                BiquadEqTableNumericUpDown bwControl = GetControlFromPosition((int)ColumnRef.BW, row) as BiquadEqTableNumericUpDown;
                bwControl.Enabled = eq.CanAdjustQ();
                bwControl.Value = (decimal)ConvertQToBandwidth(eq.Q);

                GetControlFromPosition((int)ColumnRef.Order, row).Enabled = eq.CanAdjustOrder();

                this.ResumeLayout();
            }
        }

        /// <summary>
        /// Returns a new array, so changes to the array itself do not touch the table's list.
        /// </summary>
        public BiquadEq[] GetAllEqs()
        {
            return _eqList.ToArray();
        }

        /// <summary>
        /// Returns the table's own list rather than a copy, so adding or removing through it
        /// changes which eq each row shows.
        /// </summary>
        public List<BiquadEq> GetAllEqsAsList()
        {
            return _eqList;
        }

        /// <summary>
        /// Row numbers equal list positions; -1 means the eq is not in the table.
        /// </summary>
        private int FindEqRow(BiquadEq eq)
        {
            return _eqList.IndexOf(eq);
        }

        /// <summary>
        /// Appends to the first free row and is ignored when every row is taken. The new eq's row
        /// is its list index, for example Count-1 after the add.
        /// </summary>
        public void AddEq(BiquadEq eq)
        {
            // Check if we are full
            if (_eqList.Count >= _numFilters)
            {
                return;
            }
            _eqList.Add(eq);

            // Apply it
            UpdateEq(eq);

            // Show/hide the controls for editing it accordingly
            ShowHideControlsBasedOnType(FindEqRow(eq), eq);
        }

        /// <summary>
        /// Only the list is emptied; the row controls keep their last values, but their handlers
        /// ignore edits until eqs are added again.
        /// </summary>
        public void ClearAllEqs()
        {
            _eqList.Clear();
        }

        /// <summary>
        /// Copies every field of an eq into its row. An eq that is not in the list is ignored.
        /// Every assignment runs with _blockUpdateEvents set, so the change handlers they trigger
        /// return at once and neither modify the eq nor raise EqChanged.
        /// </summary>
        public void UpdateEq(BiquadEq eq)
        {
            if (eq != null)
            {
                // Find the row
                int row = FindEqRow(eq);
                if (row == -1)
                {
                    return;
                }

                // Update controls
                _blockUpdateEvents = true;

                CheckBox cbEnabled = GetControlFromPosition((int)ColumnRef.Enabled, row) as CheckBox;
                cbEnabled.Checked = eq.IsActive;

                BiquadEqTableNumericUpDown cbFreq = GetControlFromPosition((int)ColumnRef.Freq, row) as BiquadEqTableNumericUpDown;
                cbFreq.Value = (decimal)eq.Frequency;

                BiquadEqTableNumericUpDown cbGain = GetControlFromPosition((int)ColumnRef.Gain, row) as BiquadEqTableNumericUpDown;
                cbGain.Value = (decimal)eq.Gain;

                BiquadEqTableNumericUpDown cbQ = GetControlFromPosition((int)ColumnRef.Q, row) as BiquadEqTableNumericUpDown;
                cbQ.Value = (decimal)eq.Q;

                BiquadEqTableNumericUpDown cbBW = GetControlFromPosition((int)ColumnRef.BW, row) as BiquadEqTableNumericUpDown;
                // Bandwidth is always derived from Q, so the two columns stay consistent.
                cbBW.Value = (decimal)ConvertQToBandwidth(eq.Q);

                ComboBox cbOrder = GetControlFromPosition((int)ColumnRef.Order, row) as ComboBox;
                cbOrder.SelectedIndex = (int)eq.Order;

                ComboBox cbType = GetControlFromPosition((int)ColumnRef.Type, row) as ComboBox;
                cbType.SelectedIndex = (int)eq.Type;

                _blockUpdateEvents = false;
            }
        }

        /// <summary>
        /// Each eq is matched to its own row by lookup, so the order of the collection does not
        /// matter, and eqs not already in the table are skipped.
        /// </summary>
        public void UpdateEqCollection(List<BiquadEq> eqs)
        {
            foreach (BiquadEq eq in eqs)
            {
                UpdateEq(eq);
            }
        }

        /// <summary>
        /// number is 1-based. A number beyond the current count appends instead, so with 3 eqs,
        /// number 5 becomes row 4 (or is ignored when full). Without forceUpdate, the list entry
        /// changes but the row still shows the old values.
        /// </summary>
        public void ReplaceEqAt(int number, BiquadEq eq, bool forceUpdate)
        {
            if (number < 1 || number > BiquadEqGraph.MaxEqs)
            {
                // Invalid index
                return;
            }
            if (number > _eqList.Count)
            {
                // Add this instead
                AddEq(eq);
                return;
            }

            // Copy it over
            _eqList[number - 1] = eq;

            // Update the display
            if (forceUpdate)
            {
                UpdateEq(eq);
            }
        }
        #endregion

        #region Control Events
        /// <summary>
        /// Tag holds the row index set by SetControlHeights; rows without an eq do nothing.
        /// </summary>
        private void OnIdButtonClick(object sender, EventArgs e)
        {
            Button btn = sender as Button;

            // Find the row
            if ((int)btn.Tag >= _eqList.Count)
            {
                return;
            }
            BiquadEq eq = _eqList[(int)btn.Tag];

            // If it's not enabled, enable
            if (!eq.IsActive)
            {
                CheckBox cbEnabled = GetControlFromPosition((int)ColumnRef.Enabled, (int)btn.Tag) as CheckBox;
                // Checking the box raises OnEnabledCbCheckedChanged, which sets IsActive and
                // raises EqChanged, before EqIdHit fires below.
                cbEnabled.Checked = true;
            }

            // Make sure we can edit
            if (EqIdHit != null)
            {
                BiquadEqEventArgs ev = new BiquadEqEventArgs();
                ev.Eq = eq;
                ev.Source = EventSource.User;
                EqIdHit(this, ev);
            }
        }

        /// <summary>
        /// A type change first resets the fields that the new type fixes, then pushes the whole eq
        /// back into the row and reports it. The row's editors are then enabled or disabled for the
        /// new type.
        /// </summary>
        private void OnTypeComboSelectedIndexChanged(object sender, EventArgs e)
        {
            // Check events
            if (_blockUpdateEvents)
            {
                return;
            }
            if (_disableLocalEvents)
            {
                return;
            }

            ComboBox cb = sender as ComboBox;

            int index = cb.SelectedIndex;
            if ((int)cb.Tag >= _eqList.Count)
            {
                return;
            }
            BiquadEq eq = _eqList[(int)cb.Tag];

            // Relies on the combo items being in enum order, as CreateTypeColumn builds them.
            BiquadEqTypes newType = (BiquadEqTypes)index;
            if (eq.Type != newType)
            {
                eq.Type = newType;
                // Rules run only when the type really changes, so picking the same type keeps the
                // eq's values.
                ApplyRulesBasedOnType(eq);
            }

            // Apply locally
            _disableLocalEvents = true;
            UpdateEq(eq);
            _disableLocalEvents = false;
            OnEqChanged(eq);

            // Show/hide the controls for editing it accordingly
            ShowHideControlsBasedOnType((int)cb.Tag, eq);
        }

        /// <summary>
        /// AllPass, BandPass and Notch are reset to gain 0, second order and Q 1.414 (about 1
        /// octave). HighPass and LowPass only become first order. Other types keep their values.
        /// </summary>
        private void ApplyRulesBasedOnType(BiquadEq eq)
        {
            // Apply rules
            switch (eq.Type)
            {
                case BiquadEqTypes.AllPass:
                case BiquadEqTypes.BandPass:
                case BiquadEqTypes.Notch:
                    eq.Gain = 0.0;
                    eq.Order = BiquadEqOrders.Second;
                    eq.Q = 1.414;
                    break;
                case BiquadEqTypes.HighPass:
                case BiquadEqTypes.LowPass:
                    eq.Order = BiquadEqOrders.First;
                    break;
            }
        }

        /// <summary>
        /// Writes the new Q into the eq and mirrors it into the bandwidth control.
        /// _disableLocalEvents stops that write from running the bandwidth handler and converting
        /// back.
        /// </summary>
        private void OnQUpDownValueChanged(object sender, EventArgs e)
        {
            // Check events
            if (_blockUpdateEvents)
            {
                return;
            }
            if (_disableLocalEvents)
            {
                return;
            }

            if ((int)((Control)sender).Tag >= _eqList.Count)
            {
                return;
            }

            // Don't allow this event to bubble
            _disableLocalEvents = true;

            // Recalculate Bandwidth, or we will get some weird values
            BiquadEqTableNumericUpDown cb = sender as BiquadEqTableNumericUpDown;

            BiquadEqTableNumericUpDown bwCtrl = GetControlFromPosition((int)ColumnRef.BW, (int)cb.Tag) as BiquadEqTableNumericUpDown;
            decimal newBw = (decimal)ConvertQToBandwidth((double)cb.Value);
            // The converted value is clamped into the BW control's own range, so the assignment
            // below stays within Minimum..Maximum even after rounding.
            if (newBw > bwCtrl.Maximum)
            {
                newBw = bwCtrl.Maximum;
            }
            else if (newBw < bwCtrl.Minimum)
            {
                newBw = bwCtrl.Minimum;
            }
            bwCtrl.Value = newBw;

            BiquadEq eq = _eqList[(int)cb.Tag];
            eq.Q = (double)cb.Value;

            // Update the UI
            OnEqChanged(eq);

            // Renable events
            _disableLocalEvents = false;
        }

        /// <summary>
        /// Mirror of the Q handler: bandwidth is converted to Q, clamped into the Q control's range
        /// and stored. The eq takes the clamped control value, so the eq and the Q column agree.
        /// </summary>
        private void OnBwUpDownValueChanged(object sender, EventArgs e)
        {
            // Check events
            if (_blockUpdateEvents)
            {
                return;
            }
            if (_disableLocalEvents)
            {
                return;
            }

            if ((int)((Control)sender).Tag >= _eqList.Count)
            {
                return;
            }

            // Don't allow this event to bubble
            _disableLocalEvents = true;

            BiquadEqTableNumericUpDown cb = sender as BiquadEqTableNumericUpDown;

            BiquadEqTableNumericUpDown qCtrl = GetControlFromPosition((int)ColumnRef.Q, (int)cb.Tag) as BiquadEqTableNumericUpDown;
            decimal newQ = (decimal)ConvertBandwidthToQ((double)cb.Value);
            if (newQ > qCtrl.Maximum)
            {
                newQ = qCtrl.Maximum;
            }
            else if (newQ < qCtrl.Minimum)
            {
                newQ = qCtrl.Minimum;
            }
            qCtrl.Value = newQ;

            BiquadEq eq = _eqList[(int)cb.Tag];
            eq.Q = (double)qCtrl.Value;

            // Update the UI
            OnEqChanged(eq);

            // Re-enable events
            _disableLocalEvents = false;
        }

        /// <summary>
        /// The selected index is cast straight to BiquadEqOrders, and no type rules are applied
        /// here.
        /// </summary>
        private void OnOrderComboSelectedIndexChanged(object sender, EventArgs e)
        {
            // Check events
            if (_blockUpdateEvents)
            {
                return;
            }

            ComboBox cb = sender as ComboBox;

            int index = cb.SelectedIndex;
            if ((int)cb.Tag >= _eqList.Count)
            {
                return;
            }
            BiquadEq eq = _eqList[(int)cb.Tag];

            eq.Order = (BiquadEqOrders)index;

            OnEqChanged(eq);
        }

        /// <summary>
        /// Toggling the box, by hand or from the ID button, sets the eq's active state and raises
        /// EqChanged.
        /// </summary>
        private void OnEnabledCbCheckedChanged(object sender, EventArgs e)
        {
            // Check events
            if (_blockUpdateEvents)
            {
                return;
            }

            CheckBox cb = sender as CheckBox;

            if ((int)cb.Tag >= _eqList.Count)
            {
                return;
            }
            BiquadEq eq = _eqList[(int)cb.Tag];

            eq.IsActive = cb.Checked;

            OnEqChanged(eq);
        }

        /// <summary>
        /// The value comes from the control, already limited to 20..20000.
        /// </summary>
        private void OnFreqUpDownValueChanged(object sender, EventArgs e)
        {
            // Check events
            if (_blockUpdateEvents)
            {
                return;
            }

            BiquadEqTableNumericUpDown cb = sender as BiquadEqTableNumericUpDown;

            if ((int)cb.Tag >= _eqList.Count)
            {
                return;
            }
            BiquadEq eq = _eqList[(int)cb.Tag];

            eq.Frequency = (double)cb.Value;

            OnEqChanged(eq);
        }

        /// <summary>
        /// Writes the gain from the control, limited to -12..12, into the row's eq.
        /// </summary>
        private void OnGainUpDownValueChanged(object sender, EventArgs e)
        {
            // Check events
            if (_blockUpdateEvents)
            {
                return;
            }

            BiquadEqTableNumericUpDown cb = sender as BiquadEqTableNumericUpDown;

            if ((int)cb.Tag >= _eqList.Count)
            {
                return;
            }
            BiquadEq eq = _eqList[(int)cb.Tag];

            eq.Gain = (double)cb.Value;

            OnEqChanged(eq);
        }

        /// <summary>
        /// Every user edit ends here; nothing is raised while UpdateEq is pushing values, or when
        /// no handler is attached.
        /// </summary>
        private void OnEqChanged(BiquadEq eq)
        {
            // Check events
            if (_blockUpdateEvents)
            {
                return;
            }

            BiquadEqEventArgs ev = new BiquadEqEventArgs();
            ev.Eq = eq;
            ev.Source = EventSource.User;
            if (EqChanged != null)
            {
                EqChanged(this, ev);
            }
        }
        #endregion

        #region OnPaint
        /// <summary>
        /// Because the control is opaque and paints everything itself, this fill is the only
        /// background. The header band comes first, then one band per row in alternating colours,
        /// starting at the header's bottom edge.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics g = e.Graphics;

            int y = _headerHeight;

            // Draw header
            Rectangle headerRect = new Rectangle(0, 0, Width, y);
            SolidBrush brush = new SolidBrush(_headerColor);

            g.FillRectangle(brush, headerRect);

            // Draw background
            for (int i = 0; i < _numFilters; i++)
            {
                Rectangle eqRect = new Rectangle(0, y, Width, (y + _rowHeight));
                brush.Color = GetRowBackColor(i);
                g.FillRectangle(brush, eqRect);

                y += _rowHeight;
            }

            // Cleanup
            brush.Dispose();
        }
        #endregion
        
        #region Designer

        // Column identifiers
        private enum ColumnRef
        {
            /// <summary>
            /// The values match the order in which BuildControl adds controls to each row list;
            /// NumberOfColumns equals the column count, 8, and bounds the column check in
            /// GetControlFromPosition.
            /// </summary>
            Id = 0,
            Enabled,
            Type,
            Freq,
            Gain,
            Q,
            BW,
            Order,
            NumberOfColumns
        }

        #region Components
        private IContainer components = null;
        private Label _idHeaderLabel;
        private Label _enabledHeaderLabel;
        private Label _typeHeaderLabel;
        private Label _freqHeaderLabel;
        private Label _gainHeaderLabel;
        private Label _qHeaderLabel;
        private Label _bwHeaderLabel;
        private Label _orderHeaderLabel;
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up the header labels with placeholder text and positions; BuildControl later
        /// replaces the text from Resources and moves each label into its column.
        /// </summary>
        private void InitializeComponent()
        {
            this._idHeaderLabel = new System.Windows.Forms.Label();
            this._enabledHeaderLabel = new System.Windows.Forms.Label();
            this._typeHeaderLabel = new System.Windows.Forms.Label();
            this._freqHeaderLabel = new System.Windows.Forms.Label();
            this._gainHeaderLabel = new System.Windows.Forms.Label();
            this._qHeaderLabel = new System.Windows.Forms.Label();
            this._bwHeaderLabel = new System.Windows.Forms.Label();
            this._orderHeaderLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _idHeaderLabel
            // 
            this._idHeaderLabel.AutoSize = true;
            this._idHeaderLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._idHeaderLabel.Location = new System.Drawing.Point(6, 6);
            this._idHeaderLabel.Name = "_idHeaderLabel";
            this._idHeaderLabel.Size = new System.Drawing.Size(29, 13);
            this._idHeaderLabel.TabIndex = 8;
            this._idHeaderLabel.Text = "IdId";
            // 
            // _enabledHeaderLabel
            // 
            this._enabledHeaderLabel.AutoSize = true;
            this._enabledHeaderLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._enabledHeaderLabel.Location = new System.Drawing.Point(43, 6);
            this._enabledHeaderLabel.Name = "_enabledHeaderLabel";
            this._enabledHeaderLabel.Size = new System.Drawing.Size(64, 13);
            this._enabledHeaderLabel.TabIndex = 9;
            this._enabledHeaderLabel.Text = "IdEnabled";
            // 
            // _typeHeaderLabel
            // 
            this._typeHeaderLabel.AutoSize = true;
            this._typeHeaderLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._typeHeaderLabel.Location = new System.Drawing.Point(113, 6);
            this._typeHeaderLabel.Name = "_typeHeaderLabel";
            this._typeHeaderLabel.Size = new System.Drawing.Size(61, 13);
            this._typeHeaderLabel.TabIndex = 10;
            this._typeHeaderLabel.Text = "IdEqType";
            // 
            // _freqHeaderLabel
            // 
            this._freqHeaderLabel.AutoSize = true;
            this._freqHeaderLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._freqHeaderLabel.Location = new System.Drawing.Point(207, 6);
            this._freqHeaderLabel.Name = "_freqHeaderLabel";
            this._freqHeaderLabel.Size = new System.Drawing.Size(58, 13);
            this._freqHeaderLabel.TabIndex = 11;
            this._freqHeaderLabel.Text = "IdEqFreq";
            // 
            // _gainHeaderLabel
            // 
            this._gainHeaderLabel.AutoSize = true;
            this._gainHeaderLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._gainHeaderLabel.Location = new System.Drawing.Point(283, 6);
            this._gainHeaderLabel.Name = "_gainHeaderLabel";
            this._gainHeaderLabel.Size = new System.Drawing.Size(59, 13);
            this._gainHeaderLabel.TabIndex = 12;
            this._gainHeaderLabel.Text = "IdEqGain";
            // 
            // _qHeaderLabel
            // 
            this._qHeaderLabel.AutoSize = true;
            this._qHeaderLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._qHeaderLabel.Location = new System.Drawing.Point(349, 6);
            this._qHeaderLabel.Name = "_qHeaderLabel";
            this._qHeaderLabel.Size = new System.Drawing.Size(42, 13);
            this._qHeaderLabel.TabIndex = 13;
            this._qHeaderLabel.Text = "IdEqQ";
            // 
            // _bwHeaderLabel
            // 
            this._bwHeaderLabel.AutoSize = true;
            this._bwHeaderLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._bwHeaderLabel.Location = new System.Drawing.Point(415, 6);
            this._bwHeaderLabel.Name = "_bwHeaderLabel";
            this._bwHeaderLabel.Size = new System.Drawing.Size(53, 13);
            this._bwHeaderLabel.TabIndex = 14;
            this._bwHeaderLabel.Text = "IdEqBW";
            // 
            // _orderHeaderLabel
            // 
            this._orderHeaderLabel.AutoSize = true;
            this._orderHeaderLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._orderHeaderLabel.Location = new System.Drawing.Point(481, 6);
            this._orderHeaderLabel.Name = "_orderHeaderLabel";
            this._orderHeaderLabel.Size = new System.Drawing.Size(64, 13);
            this._orderHeaderLabel.TabIndex = 15;
            this._orderHeaderLabel.Text = "IdEqOrder";
            // 
            // BiquadEqTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this._orderHeaderLabel);
            this.Controls.Add(this._bwHeaderLabel);
            this.Controls.Add(this._qHeaderLabel);
            this.Controls.Add(this._gainHeaderLabel);
            this.Controls.Add(this._freqHeaderLabel);
            this.Controls.Add(this._typeHeaderLabel);
            this.Controls.Add(this._enabledHeaderLabel);
            this.Controls.Add(this._idHeaderLabel);
            this.Name = "BiquadEqTable";
            this.Size = new System.Drawing.Size(771, 187);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
