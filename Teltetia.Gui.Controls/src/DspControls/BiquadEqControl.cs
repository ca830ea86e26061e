/*
 * Combines a filter table and a response graph into one editor for a set of biquad EQ filters, and
 * keeps the two views in step: an edit in either one is pushed to the other and then reported
 * through EqChanged. A guard flag makes the table and graph handlers ignore events raised while
 * one view is already updating the other. Presets are XML files with the .bqp extension in
 * PresetDirectoryName. Setting that property reads them into a list and the preset combo box, the
 * save and delete buttons write or remove files, and picking a name copies that preset's values
 * into the current filters. A second combo box chooses how the graph draws the individual filters
 * and their sum.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using Teltetia.Devices.DspStructures;
using System.IO;
using Teltetia.Resource;
using System.Xml.Serialization;

namespace Teltetia.Gui.Controls.DspControls
{
	public partial class BiquadEqControl : UserControl
    {
        /// <summary>
        /// Folder that holds the .bqp preset files. It is empty until PresetDirectoryName is set,
        /// and file paths are built by joining it and the preset name with a backslash.
        /// </summary>
        private string _presetDirectoryName = String.Empty;
        /// <summary>
        /// In-memory presets behind the combo box entries. LoadPresets refills it and each save
        /// appends to it, so saving a name again leaves two entries with that name.
        /// </summary>
        private PresetList _presets = new PresetList();
        private char[] invalidFileNameChars = Path.GetInvalidFileNameChars();
        /// <summary>
        /// True while one handler is pushing a change between table and graph. The table and graph
        /// handlers return at once while it is set.
        /// </summary>
        private bool _maskProgramChanges;
        private ToolTip _toolTip;

		public BiquadEqControl()
		{
			// Must run before ModifyControls, which fills and sizes controls created here.
			InitializeComponent();
            ModifyControls();

            // Grows the array by one and puts '.' in the new last slot, so a dot counts as an
            // invalid file-name character. Array.Copy unboxes the char from the object array.
            Array.Resize(ref invalidFileNameChars, invalidFileNameChars.Length + 1);
            Array.Copy(new object[] { '.' }, 0, invalidFileNameChars, invalidFileNameChars.Length - 1, 1);

            _eqGraph.EqsChanged += OnEqGraphEqsChanged;
            _eqTable.EqChanged += OnEqTableEqChanged;
            _eqTable.EqIdHit += OnEqTableEqIdHit;
            _displayModeCombo.SelectedIndexChanged += OnDisplayModeComboSelectedIndexChanged;
            _savePresetButton.Click += OnSavePresetButtonClick;
            _deletePresetButton.Click += OnDeletePresetButtonClick;
            _presetSelectCombo.SelectedValueChanged += OnPresetSelectComboChanged;
            // Keeps preset names in alphabetical order, whatever order the files are read or saved
            // in.
            _presetSelectCombo.Sorted = true;
            // Set after the handler is attached, so this selection fires it and puts the graph in
            // Individual mode. Index 0 is the first item ModifyControls adds.
            _displayModeCombo.SelectedIndex = 0;
		}

        #region Properties

        /// <summary>
        /// Sets/Gets the preset directory.  All of the presets in this directory will be
        /// loaded into the preset list.  Furthermore, if a preset is added or deleted,
        /// the preset directory will be updated to reflect this.
        /// </summary>
        public string PresetDirectoryName
        {
            set
            {
                _presetDirectoryName = value;
                // Every assignment rereads the directory, even when the value is unchanged.
                LoadPresets();
            }

            get
            {
                return _presetDirectoryName;
            }
        }

        #endregion

        #region Private Methods

        private void LoadPresets()
        {
            // Create an XmlSerializer for the BiquadPreset type.
            XmlSerializer serializer =
            new XmlSerializer(typeof(BiquadPreset));

            // If the directory does not exist, the list and the combo box keep their previous
            // contents.
            if (Directory.Exists(_presetDirectoryName))
            {
                // Clear the preset list
                _presets.Clear();
                // Create an array of all the preset files
                string[] presetFiles = Directory.GetFiles(_presetDirectoryName, "*.bqp");
                // Open each preset file and add it to the preset list
                foreach (string filename in presetFiles)
                {
                    TextReader reader = new StreamReader(filename);
                    // Each file holds one serialized BiquadPreset.
                    BiquadPreset preset = (BiquadPreset)serializer.Deserialize(reader);
                    _presets.Add(preset);
                    reader.Close();
                    reader.Dispose();
                }
                // Create the preset combobox item list
                _presetSelectCombo.Items.Clear();
                foreach (BiquadPreset preset in _presets)
                {
                    // Names are added in list order, but the sorted combo box shows them
                    // alphabetically. Two files with the same preset name give two identical
                    // entries.
                    _presetSelectCombo.Items.Add(preset.PresetName);
                }
            }
        }

        private void ModifyControls()
        {
            _toolTip = new ToolTip();
            _displayModeLabel.Text = Resources.IdDisplayMode;
            _presetLabel.Text = Resources.IdFilters;
            Bitmap del = Properties.Resources.Delete;
            // Magenta pixels in the bitmap become transparent.
            del.MakeTransparent(System.Drawing.Color.Magenta);
            _deletePresetButton.Image = del;
            _toolTip.SetToolTip(_deletePresetButton, Resources.IdDeleteFilterPermanently);
            Bitmap save = Properties.Resources.SavePreset;
            save.MakeTransparent(System.Drawing.Color.Magenta);
            _savePresetButton.Image = save;
            _toolTip.SetToolTip(_savePresetButton, Resources.IdSaveFilterToDisk);
            _eqGraph.GraphTitle = Resources.IdEqFilters;
            _displayModeCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            // The add order fixes the indexes: 0 is individual filters, 1 is both, and 2 is the
            // sum curve.
            _displayModeCombo.Items.Add(Resources.IdIndividualFilters);
            _displayModeCombo.Items.Add(Resources.IdBothSumCurveAndIndividualFilters);
            _displayModeCombo.Items.Add(Resources.IdSumCurve);            

            int width = 0, max_width = 0;
            Graphics g = _displayModeCombo.CreateGraphics();
            foreach (object obj in _displayModeCombo.Items)
            {
                // Measures each item's text in the combo's font and keeps the widest. For example,
                // texts measuring 120, 205 and 90 pixels leave max_width at 205.
                width = Convert.ToInt32(g.MeasureString(obj.ToString(), _displayModeCombo.Font).Width);
                if (width > max_width)
                {
                    max_width = width;
                }
            }
            // Adds a 25-pixel margin. A widest text of 205 gives 230 for both the box and its
            // drop-down list.
            max_width += 25;
            _displayModeCombo.Width = max_width;
            _displayModeCombo.DropDownWidth = max_width;
            g.Dispose();
        }


        #endregion

        #region Public Methods
        public BiquadEqGraph.SumDisplayMode DisplayMode
        {
            get
            {
                return _eqGraph.SumMode;
            }

            set
            {
                // The setter only selects the matching combo item. The combo's selection handler
                // then sets the graph mode, so the combo and the graph stay in agreement. Values
                // other than the three cases leave both unchanged.
                switch (value)
                {
                    default:
                        return;

                    case BiquadEqGraph.SumDisplayMode.Individual:
                        _displayModeCombo.SelectedItem = Resources.IdIndividualFilters;
                        break;

                    case BiquadEqGraph.SumDisplayMode.Both:
                        _displayModeCombo.SelectedItem = Resources.IdBothSumCurveAndIndividualFilters;
                        break;

                    case BiquadEqGraph.SumDisplayMode.Summation:
                        _displayModeCombo.SelectedItem = Resources.IdSumCurve;
                        break;
                }
            }
        }

        /// <summary>
        /// Adds one or more filters to be displayed.
        /// </summary>
        public void AddEqs(BiquadEq[] eqs)
        {
            // Layout is suspended so that adding many rows lays out once, at ResumeLayout.
            this.SuspendLayout();
            _eqTable.SuspendLayout();

            foreach (BiquadEq iEq in eqs)
            {
                // Each filter goes to both views, in array order.
                _eqTable.AddEq(iEq);
                _eqGraph.AddEq(iEq, false);
            }

            _eqTable.ResumeLayout();

            this.ResumeLayout();
        }

        public void ClearEqs()
        {
            // Empties both views. Preset selection calls this before AddEqs to rebuild them.
            _eqGraph.ClearAllEqs();
            _eqTable.ClearAllEqs();
        }

        public void ClearPresetSelection()
        {
            _presetSelectCombo.Text = String.Empty;
        }

        public void ReplaceEqs(List<BiquadEq> eqList)
        {
            for (int i = 0; i < eqList.Count; i++)
            {
                // Positions are one-based: list element 0 replaces position 1, so a 3-element list
                // replaces positions 1 to 3. Each filter is then passed to UpdateEq on both views.
                _eqGraph.ReplaceEqAt(i + 1, eqList[i], false);
                _eqTable.ReplaceEqAt(i + 1, eqList[i], false);

                _eqGraph.UpdateEq(eqList[i]);
                _eqTable.UpdateEq(eqList[i]);
            }
        }


        /// <summary>
        /// Returns an array of all filters being displayed
        /// </summary>
        public BiquadEq[] GetEqs()
        {
            // The table is the source used for reading, saving and applying presets.
            return _eqTable.GetAllEqs();
        }

        public List<BiquadEq> GetEqsAsList()
        {
            return _eqTable.GetAllEqsAsList();
        }

        public int VisibleFilters
        {
            get
            {
                return _eqTable.NumFilters;
            }
            set
            {
                // The designer sets this to 5.
                _eqTable.NumFilters = value;
            }
        }

        #endregion

        #region Private Event Handlers

        private void OnDeletePresetButtonClick(object sender, EventArgs e)
        {
            // The combo text names the file, so a name that was typed but never saved still maps
            // to a path.
            string presetName = _presetSelectCombo.Text;
            if (presetName == String.Empty)
            {
                return;
            }

            string fileName = _presetDirectoryName + "\\" + presetName + ".bqp";
            if (File.Exists(fileName))
            {
                try
                {
                    // A failed delete is ignored. The text is still cleared, because that happens
                    // whenever the file existed.
                    File.Delete(fileName);
                }
                catch
                {
                }
                _presetSelectCombo.Text = "";
            }

            // Rereads the directory, so the list and combo box match what is left on disk,
            // provided the directory exists.
            LoadPresets();
        }

        private void OnEqTableEqChanged(object sender, BiquadEqEventArgs e)
        {
            if (_maskProgramChanges)
            {
                return;
            }

            // Set before the graph is updated, so a table or graph event raised during the update
            // returns instead of pushing the change back.
            _maskProgramChanges = true;
            _eqGraph.UpdateEq(e.Eq);
            OnEqChanged();
            _maskProgramChanges = false;
        }

        private void OnEqGraphEqsChanged(object sender, BiquadEqListEventArgs e)
        {
            if (_maskProgramChanges)
            {
                return;
            }

            _maskProgramChanges = true;
            // The graph reports the whole filter collection, and the table is updated from all of
            // it.
            _eqTable.UpdateEqCollection(e.Eqs);
            OnEqChanged();
            _maskProgramChanges = false;
        }

        protected virtual void OnEqChanged()
        {
            if (EqChanged != null)
            {
                // Subscribers receive a null EventArgs.
                EqChanged(this, null);
            }
        }

        public event EventHandler EqChanged;

        private void OnEqTableEqIdHit(object sender, BiquadEqEventArgs e)
        {
            if (_maskProgramChanges)
            {
                return;
            }

            _maskProgramChanges = true;
            // A hit on a filter's id in the table brings that filter's drag handle to the front of
            // the graph.
            _eqGraph.BringDragHandleToFront(e.Eq, true);
            _maskProgramChanges = false;
        }

        private void OnDisplayModeComboSelectedIndexChanged(object sender, EventArgs e)
        {
            // The cast gives null when nothing is selected.
            string selectedItem = (_displayModeCombo.SelectedItem as string);

            if (selectedItem == null)
            {
                return;
            }

            // Compares against the same resource strings ModifyControls added. Text matching none
            // of them leaves the mode unchanged.
            if (selectedItem.CompareTo(Resources.IdIndividualFilters) == 0)
            {
                _eqGraph.SumMode = BiquadEqGraph.SumDisplayMode.Individual;
            }
            else if (selectedItem.CompareTo(Resources.IdBothSumCurveAndIndividualFilters) == 0)
            {
                _eqGraph.SumMode = BiquadEqGraph.SumDisplayMode.Both;
            }
            else if(selectedItem.CompareTo(Resources.IdSumCurve) == 0)
            {
                _eqGraph.SumMode = BiquadEqGraph.SumDisplayMode.Summation;
            }
        }

        private bool CheckFileName()
        {
            bool fileIsGood = true;
            // This local copy is rebuilt on every call with the same contents as the field: the
            // invalid characters plus '.'.
            char[] invalidFileNameChars = Path.GetInvalidFileNameChars();

            Array.Resize(ref invalidFileNameChars, invalidFileNameChars.Length + 1);
                Array.Copy(new object[] { '.' }, 0, invalidFileNameChars, invalidFileNameChars.Length - 1, 1);

            // The trimmed text is what gets checked. For example, "Rock.v2" fails because of the
            // dot, "  " fails as empty, and " Rock " passes.
            string fileName = _presetSelectCombo.Text.Trim();
           
            if (fileName.Length == 0 || fileName.IndexOfAny(invalidFileNameChars) >= 0)
            {
                fileIsGood = false;
            }

            return fileIsGood;
        }

        private void OnSavePresetButtonClick(object sender, EventArgs e)
        {
            if (!CheckFileName())
            {
                MessageBox.Show(Resources.IdInvalidFileName);
                return;
            }

            // From here on the untrimmed text names both the preset and the file.
            string presetName = _presetSelectCombo.Text;

            if (presetName == String.Empty)
            {
                return;
            }

            // For example, directory "Presets" and name "Rock" give "Presets\Rock.bqp".
            string fileName = _presetDirectoryName + "\\" + presetName + ".bqp";

            try
            {
                // Creates the file, or overwrites an existing preset of the same name.
                using (TextWriter writer = new StreamWriter(fileName))
                {
                    BiquadEq[] eqs = _eqTable.GetAllEqs();
                    // The preset gets a new array of BiquadEq.Clone results rather than the array
                    // from the table.
                    BiquadEq[] presetEqs = new BiquadEq[eqs.Length];

                    for (int i = 0; i < eqs.Length; i++)
                    {
                        presetEqs[i] = BiquadEq.Clone(eqs[i]);
                    }

                    BiquadPreset preset = new BiquadPreset(presetName, presetEqs);
                    // Added even when the name already exists. On a later selection, every
                    // matching entry is applied in list order, so the last one's values remain.
                    _presets.Add(preset);

                    // If the preset name does not already exist in the combobox list, then add it.
                    if (_presetSelectCombo.Items.Contains(presetName) == false)
                    {
                        _presetSelectCombo.Items.Add(presetName);
                    }

                    XmlSerializer serializer =
                    new XmlSerializer(typeof(BiquadPreset));
                    serializer.Serialize(writer, preset);

                    writer.Close();
                }
            }
            catch (ArgumentNullException)
            {
                // Each listed exception type shows the same message with the path. Exceptions of
                // other types are not caught here.
                MessageBox.Show(String.Format(Resources.IdFailedToSavePreset, fileName), Resources.IdTeltetia);
            }
            catch (UnauthorizedAccessException)
            {
                MessageBox.Show(String.Format(Resources.IdFailedToSavePreset, fileName), Resources.IdTeltetia);
            }
            catch (NotSupportedException)
            {
                MessageBox.Show(String.Format(Resources.IdFailedToSavePreset, fileName), Resources.IdTeltetia);
            }
            catch (ArgumentException)
            {
                MessageBox.Show(String.Format(Resources.IdFailedToSavePreset, fileName), Resources.IdTeltetia);
            }
            catch (PathTooLongException)
            {
                MessageBox.Show(String.Format(Resources.IdFailedToSavePreset, fileName), Resources.IdTeltetia);
            }
            catch (DirectoryNotFoundException)
            {
                MessageBox.Show(String.Format(Resources.IdFailedToSavePreset, fileName), Resources.IdTeltetia);
            }
            catch (System.Security.SecurityException)
            {
                MessageBox.Show(String.Format(Resources.IdFailedToSavePreset, fileName), Resources.IdTeltetia);
            }
            catch (IOException)
            {
                MessageBox.Show(String.Format(Resources.IdFailedToSavePreset, fileName), Resources.IdTeltetia);
            }
        }


        private void OnPresetSelectComboChanged(object sender, EventArgs e)
        {
            string presetName = _presetSelectCombo.Text;

            foreach (BiquadPreset preset in _presets)
            {
                // GetEqs runs on every pass of the loop. When the table has no filters, no preset
                // is applied.
                BiquadEq[] eqs = this.GetEqs();

                if (preset.PresetName == presetName && eqs.Length != 0)
                {
                    // Copies only up to the shorter length. With 5 table filters and a 3-filter
                    // preset, filters 1 to 3 take the preset's values and 4 and 5 keep theirs; a
                    // 7-filter preset has its last 2 ignored.
                    for (int iCurrIndex = 0; iCurrIndex < eqs.Length; iCurrIndex++)
                    {
                        if (iCurrIndex < preset.Eqs.Length)
                        {
                            eqs[iCurrIndex].Copy(preset.Eqs[iCurrIndex]);
                        }
                    }

                    // Rebuilds both views from the modified array.
                    this.ClearEqs();
                    this.AddEqs(eqs);
                }
            }
            // Raised on every change of the combo's value, even when no preset matched the text.
            OnEqChanged();
        }

        #endregion
	}
}
