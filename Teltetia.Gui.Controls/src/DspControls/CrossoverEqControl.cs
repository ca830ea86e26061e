/*
 * Hosts a crossover filter editor that shows the same filters in a table and a graph and keeps the
 * two in step, plus a row for saving, loading and deleting named presets stored as XML .xop files
 * in one directory. An edit on either view is copied to the other under a shared masking flag, the
 * edited channel numbers are stored in ChangedChannels, and then EqChanged is raised. LoadPresets
 * reads the preset files into a list and the combo box. Picking a name copies that preset's
 * filters into the table's filters channel by channel, then raises PresetLoad and EqChanged. No
 * presets appear until PresetDirectoryName is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using System.Collections.Generic;
using Teltetia.Resource;
using Teltetia.Devices;
using Teltetia.Devices.DspStructures;

namespace Teltetia.Gui.Controls.DspControls
{
    public class CrossoverEqControl : UserControl
    {
        /// <summary>
        /// Presets read from disk, in file enumeration order; the combo box lists their names
        /// sorted, so lookups go by name rather than by index.
        /// </summary>
        private List<CrossoverPreset> _presets = new List<CrossoverPreset>();

        private String _presetDirectoryName = String.Empty;
        /// <summary>
        /// Re-entry guard shared by the table and graph handlers: while one handler pushes its
        /// change to the other view, any nested call into these handlers returns at once, so a
        /// change cannot bounce back and forth.
        /// </summary>
        private Boolean _maskProgramChanges;
        /// <summary>
        /// When true, choosing a preset leaves the table and graph untouched and only reports the
        /// preset through PresetLoad with loadedManually set to true.
        /// </summary>
        private Boolean _handlePresetLoadManually;
        private ToolTip _toolTip;
        private IContainer components;
        private char[] invalidFileNameChars = Path.GetInvalidFileNameChars();
        /// <summary>
        /// Channel numbers of the last change, written just before EqChanged is raised: a table
        /// edit stores one channel, a graph edit stores every channel in its event, and a preset
        /// load stores the visible channels whose values differ.
        /// </summary>
        private List<Int32> _changedChannels;

        public CrossoverEqControl()
        {
            InitializeComponent();

            ModifyControls();

            // append period to the array of illegal file characters for a preset name
            Array.Resize(ref invalidFileNameChars, invalidFileNameChars.Length + 1);
            Array.Copy(new Object[] { '.' }, 0, invalidFileNameChars,
                       invalidFileNameChars.Length - 1, 1);

            _eqGraph.EqsChanged += new CrossoverEqListEventHandler(OnEqGraphEqsChanged);
            _eqTable.EqChanged += new CrossoverEqEventHandler(OnEqTableEqChanged);
            _eqTable.EqIdHit += new CrossoverEqEventHandler(OnEqTableEqIdHit);
            _savePresetButton.Click += new EventHandler(OnSavePresetButtonClick);
            _deletePresetButton.Click += new EventHandler(OnDeletePresetButtonClick);
            _presetSelectCombo.SelectedValueChanged +=
                new EventHandler(OnPresetSelectComboChanged);
            // With sorting on, combo item positions do not line up with _presets, which is why the
            // selection handler matches presets by the combo text.
            _presetSelectCombo.Sorted = true;
        }

        //
        // properties
        //
        public List<Int32> ChangedChannels
        {
            get { return _changedChannels; }
            set { _changedChannels = value; }
        }

        public Boolean HandlePresetLoadManually
        {
            get { return _handlePresetLoadManually; }
            set { _handlePresetLoadManually = value; }
        }

        //
        // Gets/sets the preset directory name.  Note that setting the property will automatically
        // also call LoadPersets.
        //
        public String PresetDirectoryName
        {
            get { return _presetDirectoryName; }

            set
            {
                _presetDirectoryName = value;
                // Every assignment, even of the same path, rereads the directory and rebuilds both
                // the list and the combo box.
                LoadPresets();
            }
        }

        /// <summary>
        /// LoadPresets reads this flag when it runs, so changing it only affects which presets
        /// appear at the next load.
        /// </summary>
        public Boolean ShowBesselFilterTypes
        {
            get
            {
                return _eqTable.ShowBesselFilterTypes;
            }
            set
            {
                _eqTable.ShowBesselFilterTypes = value;
            }
        }

        #region Crossover Preset Handler

        /// <summary>
        /// Rebuilds _presets and the combo box from the *.xop files in the preset directory. Both
        /// are cleared first, so an empty or missing directory leaves no presets. A file that
        /// XmlSerializer cannot read throws InvalidOperationException and is skipped. When Bessel
        /// types are hidden, a preset holding any Bessel2, Bessel3 or Bessel4 filter is left out;
        /// for example, a preset whose third filter is Bessel3 stops the scan there and is not
        /// listed.
        /// </summary>
        private void LoadPresets()
        {
            XmlSerializer serializer = new XmlSerializer(typeof (CrossoverPreset));
            
            _presetSelectCombo.Items.Clear();
            _presets.Clear();
            
            if ((_presetDirectoryName == "") || (!Directory.Exists(_presetDirectoryName)))
            {
                return;
            }

            foreach (String filename in Directory.GetFiles(_presetDirectoryName, "*.xop"))
            {
                try
                {
                    TextReader reader = new StreamReader(filename);
                    CrossoverPreset preset = (CrossoverPreset)serializer.Deserialize(reader);
                    // True here means the preset holds a Bessel filter and must be left out, not
                    // that it is added.
                    Boolean add = false;

                    if (!_eqTable.ShowBesselFilterTypes)
                    {
                        // Bessel filters are not shown, test the preset for them here.
                        foreach (CrossoverEq eq in preset.Eqs)
                        {
                            switch (eq.Type)
                            {
                                case CrossoverEqTypes.Bessel2:
                                case CrossoverEqTypes.Bessel3:
                                case CrossoverEqTypes.Bessel4:
                                    // This preset contains Bessel filters - flag it as a no-add.
                                    add = true;
                                    break;
                            }
                            // The break inside the switch only leaves the switch, so this second
                            // check is what ends the filter loop.
                            if (add)
                                break;
                        }
                    }
                    if (!add)
                    {
                        // Preset contains no Bessel filters, OR the Bessel filters in 
                        // the preset are allowed, in which case this is irrelevant.
                        _presets.Add(preset);
                    }
                    
                    reader.Close();
                    reader.Dispose();
                }
                catch (InvalidOperationException)
                {}
            }

            // Load the preset combo box with the names.
            foreach (CrossoverPreset preset in _presets)
            {
                _presetSelectCombo.Items.Add(preset.PresetName);
            }
        }

        #endregion
        
        #region ModifyControls

        //
        // Customize all the sub-controls
        //
        private void ModifyControls()
        {
            _toolTip = new ToolTip();
            
            // Replaces the placeholder title set in InitializeComponent with the localized
            // resource string.
            _eqGraph.GraphTitle = Resources.IdCrossoverFilters;

            Bitmap bitmap1 = Properties.Resources.SavePreset;
            // Magenta pixels in the button image become transparent.
            bitmap1.MakeTransparent(Color.Magenta);
            _savePresetButton.Image = bitmap1;
            _toolTip.SetToolTip(_savePresetButton, Resources.IdSaveCrossoverToDisk);

            Bitmap bitmap2 = Properties.Resources.Delete;
            bitmap2.MakeTransparent(Color.Magenta);
            _deletePresetButton.Image = bitmap2;
            _toolTip.SetToolTip(_deletePresetButton, Resources.IdDeleteCrossoverPermanently);
        }
        #endregion

        #region Public Methods

        //
        // Adds the eq pair with the specified channel.
        //
        public void AddEqPair(CrossoverEq lpf, CrossoverEq hpf, Int32 channelNumber)
        {
            // The table receives the pair through UpdateEqPair, while the graph gets each filter
            // added separately; UpdateEqPair below instead updates the graph's existing pair for
            // the channel.
            _eqTable.UpdateEqPair(lpf, hpf, channelNumber);
            _eqGraph.AddEq(lpf, false, channelNumber);
            _eqGraph.AddEq(hpf, false, channelNumber);
        }

        //
        // Updates the eq pair with the specified channel.
        //
        public void UpdateEqPair(CrossoverEq lpf, CrossoverEq hpf, Int32 channel)
        {
            _eqTable.UpdateEqPair(lpf, hpf, channel);
            _eqGraph.UpdateEqPairByChannel(lpf, hpf, channel);
        }
        
        //
        // Clears the eqs from the table and graph
        //
        public void ClearEqs()
        {
            _eqGraph.ClearAllEqs();
            _eqTable.ClearAllEqs();
        }

        //
        // Gets the eq collection from the table (in table order)
        //
        public CrossoverEq[] GetEqs()
        {
            // The save handler clones these before storing them, and the preset load writes preset
            // values into them through Copy.
            return _eqTable.GetAllEqs();
        }

        //
        // Updates the channel text for a specific channel.
        //
        public void UpdateChannelText(String text, Int32 eqChannel)
        {
            _eqTable.UpdateChannelText(text, eqChannel);
        }

        //
        // Show only certain channels
        //
        public void SetVisibleChannels(Boolean[] visibleChannels)
        {
            _eqTable.SetVisibleChannels(visibleChannels);
        }

        public CrossoverEq GetLPFChannelEq(Int32 channel)
        {
            return _eqTable.GetLPFChannelEq(channel);
        }

        public CrossoverEq GetHPFChannelEq(Int32 channel)
        {
            return _eqTable.GetHPFChannelEq(channel);
        }

        public List<Int32> GetVisibleChannelNumbers()
        {
            return _eqTable.GetVisibleChannelNumbers();
        }
        
        //
        // Clears the preset selection (combo box)
        //
        public void ClearPresetSelection()
        {
            _presetSelectCombo.Text = String.Empty;
        }

        #endregion

        #region Events raised/handled

        
        //
        // Changes applied to some of the eqs
        //
        public event EventHandler EqChanged;
        
        //
        // EQ changed - raises an event
        //
        protected virtual void OnEqChanged()
        {
            // The event arguments are null; subscribers read ChangedChannels to learn which
            // channels this notice covers.
            if (EqChanged != null)
                EqChanged(this, null);
        }
        
        //
        // Raises the PresetLoad event
        //
        private void OnPresetLoad(CrossoverPreset preset, Boolean loadedManually)
        {
            // During a preset selection this runs before EqChanged, so PresetLoad handlers see the
            // preset before EqChanged handlers run.
            if (PresetLoad != null)
                PresetLoad(preset, loadedManually);
        }

        public event PresetLoadHandler PresetLoad;

        #region Crossover Preset Handler

        //
        // Delete button was clicked
        //
        private void OnDeletePresetButtonClick(object sender, EventArgs e)
        {
            // The file to delete is found from the combo text; an empty text does nothing.
            String currentPresetSelectName = _presetSelectCombo.Text;

            if (currentPresetSelectName == String.Empty)
            {
                // No preset was selected - nothing to do
                return;
            }

            // Builds the same directory, name and .xop pattern the save handler writes; for
            // example, directory Presets and name Live give Presets\Live.xop.
            String presetFileName = _presetDirectoryName + "\\" + currentPresetSelectName + ".xop";

            if (File.Exists(presetFileName))
            {
                try
                {
                    File.Delete(presetFileName);
                }
                catch
                {
                    // probably not found or read-only...dont worry about
                    // it for now
                }
                // The text is cleared only when a file was found; the list is reloaded from disk
                // either way, so a preset whose file could not be deleted stays listed.
                _presetSelectCombo.Text = "";
            }
            LoadPresets();
        }

        #endregion

        //
        // An individual eq was changed on table (raises dsp changed)
        //
        private void OnEqTableEqChanged(Object sender, CrossoverEqEventArgs e)
        {
            if (_maskProgramChanges)
                return;

            // Set before updating the graph so any event the graph raises in response is dropped
            // by OnEqGraphEqsChanged, and cleared once EqChanged handlers have returned.
            _maskProgramChanges = true;
            _eqGraph.UpdateEq(e.Eq);
            List<Int32> list = new List<Int32>();
            list.Add(e.Channel);
            // Only the edited channel is reported.
            _changedChannels = list;
            OnEqChanged();
            _maskProgramChanges = false;
        }

        //
        // An individual id button was hit on the table.
        //
        private void OnEqTableEqIdHit(Object sender, CrossoverEqEventArgs e)
        {
            if (_maskProgramChanges)
                return;

            _maskProgramChanges = true;
            // Only the graph's display changes; no EqChanged is raised for an id hit.
            _eqGraph.BringDragHandleToFront(e.Eq, true);
            _maskProgramChanges = false;
        }

        //
        // Eqs were modified on the graph (raises dsp changed)
        //
        private void OnEqGraphEqsChanged(Object sender, CrossoverEqListEventArgs e)
        {
            if (_maskProgramChanges)
                return;

            _maskProgramChanges = true;
            // The table is updated before EqChanged is raised, so handlers that read it through
            // GetEqs run after that update.
            _eqTable.UpdateEqCollection(e.ChannelCrossoverEqs);
            _changedChannels = GetChangedChannels(e.ChannelCrossoverEqs);
            OnEqChanged();
            _maskProgramChanges = false;
        }

        /// <summary>
        /// Maps each entry to its channel number in list order; a channel listed twice appears
        /// twice, and an empty list gives an empty result.
        /// </summary>
        private List<Int32> GetChangedChannels(List<ChannelCrossoverEq> list)
        {
            List<Int32> changedChannels = new List<Int32>();
            foreach (ChannelCrossoverEq item in list)
            {
                changedChannels.Add(item.Channel);
            }
            return changedChannels;
        }

        //
        // Check the user entered name against the list of illegal file name characters
        // returns false if the file name is invalid
        //
        private bool CheckFileName()
        {
            // Rejects a name that is empty after trimming or that contains any character from
            // Path.GetInvalidFileNameChars or a period; for example, Live.v2 fails because of the
            // period, while Live v2 passes.
            bool success = true;

            // append period to the array of illegal file characters for a preset name.
            // we don't want preset names containing periods.
            char[] invalidFileNameChars = Path.GetInvalidFileNameChars();
            Array.Resize(ref invalidFileNameChars, invalidFileNameChars.Length + 1);
            Array.Copy(new Object[] { '.' }, 0, invalidFileNameChars,
                        invalidFileNameChars.Length - 1, 1);

            String presetSelectName = _presetSelectCombo.Text.Trim();

            if ((presetSelectName.Length == 0) || presetSelectName.IndexOfAny(invalidFileNameChars) >= 0)
                success = false;
            return success;
        }

        //
        // Save the crossover preset to the disk
        // Made sure that the save was done safely, and gives an error like WordPad does.
        //
        private void OnSavePresetButtonClick(Object sender, EventArgs e)
        {
            // The name is checked before any file is opened, so a rejected name never creates a
            // file.
            if (!CheckFileName())
            {
                MessageBox.Show(Resources.IdInvalidFileName);
                return;
            }

            String presetSelectName = _presetSelectCombo.Text;

            if (presetSelectName == String.Empty)
            {
                // No preset was selected - nothing to do
                return;
            }

            // An existing file of the same name is overwritten, since StreamWriter opens the path
            // for writing from the start.
            String presetFileName = _presetDirectoryName + "\\" + presetSelectName + ".xop";
            
            try
            {
                using (TextWriter writer = new StreamWriter(presetFileName))
                {
                    // must clone each returned item because it was not done in the
                    // returned method.
                    CrossoverEq[] returnedEqs = _eqTable.GetAllEqs();
                    CrossoverEq[] eqs = new CrossoverEq[returnedEqs.Length];
                    for (Int32 i = 0; i < returnedEqs.Length; i++)
                    {
                        eqs[i] = CrossoverEq.Clone(returnedEqs[i]);
                    }

                    CrossoverPreset newPreset = new CrossoverPreset(
                        presetSelectName,
                        eqs,
                        _eqTable.GetVisibleChannels());

                    // This in-memory add holds only until LoadPresets below rebuilds _presets and
                    // the combo box from the files on disk.
                    _presets.Add(newPreset);
                    // Keeps a name from being listed twice when an existing preset is overwritten.
                    if (!_presetSelectCombo.Items.Contains(presetSelectName))
                    {
                        _presetSelectCombo.Items.Add(presetSelectName);
                    }
                    
                    XmlSerializer serializer = new XmlSerializer(typeof(CrossoverPreset));
                    serializer.Serialize(writer, newPreset);
                    writer.Close();
                }

                // Runs after the using block has closed the file, so the new file is complete when
                // it is reread.
                LoadPresets();
            }
            catch (ArgumentNullException)
            {
                // Each of these file and path failures shows the same message naming the file;
                // other exception types are not caught here.
                MessageBox.Show(String.Format(Resources.IdFailedToSavePreset, presetFileName), 
                    Resources.IdTeltetia);
            }
            catch (UnauthorizedAccessException)
            {
                MessageBox.Show(String.Format(Resources.IdFailedToSavePreset, presetFileName), 
                    Resources.IdTeltetia);
            }
            catch (NotSupportedException)
            {
                MessageBox.Show(String.Format(Resources.IdFailedToSavePreset, presetFileName), 
                    Resources.IdTeltetia);
            }
            catch (ArgumentException)
            {
                MessageBox.Show(String.Format(Resources.IdFailedToSavePreset, presetFileName), 
                    Resources.IdTeltetia);
 
            }
            catch (PathTooLongException)
            {
                MessageBox.Show(String.Format(Resources.IdFailedToSavePreset, presetFileName), 
                    Resources.IdTeltetia);
            }
            catch (DirectoryNotFoundException)
            {
                MessageBox.Show(String.Format(Resources.IdFailedToSavePreset, presetFileName), 
                    Resources.IdTeltetia);

            }
            catch (System.Security.SecurityException)
            {
                MessageBox.Show(String.Format(Resources.IdFailedToSavePreset, presetFileName), 
                    Resources.IdTeltetia);
            }
            catch (IOException)
            {
                MessageBox.Show(String.Format(Resources.IdFailedToSavePreset, presetFileName), 
                    Resources.IdTeltetia);
            }
        }

        //
        // A preset was selected from the preset combo box - load it into graph and table
        // (raises dsp changed!)
        //
        private void OnPresetSelectComboChanged(Object sender, EventArgs e)
        {
            // Starts empty, so when the load is handled manually PresetLoad and EqChanged still
            // fire, with ChangedChannels empty.
            List<Int32> changedItems = new List<Int32>();
            String presetSelectName = _presetSelectCombo.Text;
            // The table's current filters: entries 0 to 7 are passed as the low-pass filters of
            // channels 1 to 8 and entries 8 to 15 as the high-pass filters, as AddEqPair below
            // pairs them. A table with no filters makes every selection do nothing.
            CrossoverEq[] eqs = GetEqs();
            foreach (CrossoverPreset newPreset in _presets)
            {
                // Only the first preset with a matching name is used, because the loop breaks
                // after it; text that matches no preset does nothing.
                if ((newPreset.PresetName == presetSelectName) && (eqs.Length != 0))
                {
                    if (!_handlePresetLoadManually)
                    {
                        // All filters are cleared from both views, and only visible channels are
                        // added back below.
                        ClearEqs();

                        //
                        // MASSIVE ASSUMPTION: The eqs in the preset are in the same order as
                        // the eqs in the table (ergo - the first 8 for the first 8 channels,
                        // etc.)
                        //
                        for (Int32 i = 0; i < 8; i++)
                        {
                            if (_eqTable.IsChannelVisible(i + 1))
                            {
                                // Compared before the Copy calls overwrite the table's values; for
                                // example, if only channel 3's high-pass frequency differs, index
                                // 10 differs and channel 3 is reported.
                                if (eqs[i].Type != newPreset.Eqs[i].Type
                                    || eqs[i].SubType != newPreset.Eqs[i].SubType
                                    || eqs[i].Frequency != newPreset.Eqs[i].Frequency
                                    || eqs[i].Phase180 != newPreset.Eqs[i].Phase180
                                    || eqs[i].IsActive != newPreset.Eqs[i].IsActive
                                    || eqs[i + 8].Type != newPreset.Eqs[i + 8].Type
                                    || eqs[i + 8].SubType != newPreset.Eqs[i + 8].SubType
                                    || eqs[i + 8].Frequency != newPreset.Eqs[i + 8].Frequency
                                    || eqs[i + 8].Phase180 != newPreset.Eqs[i + 8].Phase180
                                    || eqs[i + 8].IsActive != newPreset.Eqs[i + 8].IsActive)
                                {
                                    // Only a changed PRESET has flags it.
                                    changedItems.Add(i + 1);
                                }
                                // Copy writes the preset's values into the table's existing
                                // objects, which are then added back to the table and graph as the
                                // pair for channel i + 1.
                                eqs[i].Copy(newPreset.Eqs[i]);
                                eqs[i + 8].Copy(newPreset.Eqs[i + 8]);
                                AddEqPair(eqs[i], eqs[i + 8], i + 1);
                            }
                        }
                    }
                    _changedChannels = changedItems;
                    OnPresetLoad(newPreset, _handlePresetLoadManually);
                    OnEqChanged();
                    break;
                }
            }
        }
        
        #endregion

        #region Cleanup

        //
        // Clean up any resources being used.
        //
        protected override void Dispose( bool disposing )
        {
            // Only the designer container is disposed here; the base UserControl disposes the
            // child controls.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #endregion

        #region Windows Forms Designer generated code

        /// <summary>
        /// The table and graph below show the same filters and are kept in step by the handlers
        /// wired in the constructor.
        /// </summary>
        private Teltetia.Gui.Controls.DspControls.CrossoverEqGraph _eqGraph;
        private Teltetia.Gui.Controls.DspControls.CrossoverEqTable2 _eqTable;
        private Label label1;
        private ComboBox _presetSelectCombo;
        private Button _savePresetButton;
        /// <summary>
        /// Holds the preset row, with the label, name combo, save button and delete button in
        /// columns 2 to 5.
        /// </summary>
        private TableLayoutPanel tableLayoutPanel1;
        private Button _deletePresetButton;

        //
        // Required method for Designer support - do not modify
        // the contents of this method with the code editor.
        //
        private void InitializeComponent()
        {
            this._eqGraph = new Teltetia.Gui.Controls.DspControls.CrossoverEqGraph();
            this._eqTable = new Teltetia.Gui.Controls.DspControls.CrossoverEqTable2();
            this.label1 = new System.Windows.Forms.Label();
            this._presetSelectCombo = new System.Windows.Forms.ComboBox();
            this._savePresetButton = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this._deletePresetButton = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _eqGraph
            // 
            this._eqGraph.BackColor = System.Drawing.Color.Black;
            this._eqGraph.BorderBottom = 50;
            this._eqGraph.BorderLeft = 40;
            this._eqGraph.BorderRight = 20;
            this._eqGraph.BorderTop = 30;
            this._eqGraph.ColorAxis = System.Drawing.Color.LimeGreen;
            this._eqGraph.ColorDraw = System.Drawing.Color.Chartreuse;
            this._eqGraph.ColorGrid = System.Drawing.Color.ForestGreen;
            this._eqGraph.ColorHighlight = System.Drawing.Color.White;
            this._eqGraph.ColorSummation = System.Drawing.Color.OrangeRed;
            this._eqGraph.ColorTitle = System.Drawing.Color.LimeGreen;
            this._eqGraph.DisplayUnit = true;
            this._eqGraph.Dock = System.Windows.Forms.DockStyle.Fill;
            this._eqGraph.FontAxis = new System.Drawing.Font("Arial", 7F);
            this._eqGraph.FontTitle = new System.Drawing.Font("Arial", 8F);
            this._eqGraph.GraphTitle = "IdCrossoverSettings";
            this._eqGraph.GridDashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            this._eqGraph.LineSmoothing = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
            this._eqGraph.Location = new System.Drawing.Point(0, 254);
            this._eqGraph.MinimumSize = new System.Drawing.Size(100, 100);
            this._eqGraph.Name = "_eqGraph";
            this._eqGraph.PenHighlightWidth = 2F;
            this._eqGraph.PenSumWidth = 2F;
            this._eqGraph.PenWidth = 1F;
            this._eqGraph.Size = new System.Drawing.Size(564, 160);
            this._eqGraph.SumDashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            this._eqGraph.SumMode = Teltetia.Gui.Controls.DspControls.CrossoverEqGraph.SumDisplayMode.Individual;
            this._eqGraph.TabIndex = 0;
            this._eqGraph.Text = "crossoverEqGraph1";
            // 
            // _eqTable
            // 
            this._eqTable.AutoSize = true;
            this._eqTable.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._eqTable.Dock = System.Windows.Forms.DockStyle.Top;
            this._eqTable.Location = new System.Drawing.Point(0, 0);
            this._eqTable.Name = "_eqTable";
            this._eqTable.ShowBesselFilterTypes = false;
            this._eqTable.Size = new System.Drawing.Size(564, 254);
            this._eqTable.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.LimeGreen;
            this.label1.Location = new System.Drawing.Point(15, 7);
            this.label1.Margin = new System.Windows.Forms.Padding(15, 7, 3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "IdCrossovers";
            // 
            // _presetSelectCombo
            // 
            this._presetSelectCombo.BackColor = System.Drawing.Color.Black;
            this._presetSelectCombo.ForeColor = System.Drawing.Color.LimeGreen;
            this._presetSelectCombo.FormattingEnabled = true;
            this._presetSelectCombo.Location = new System.Drawing.Point(89, 3);
            this._presetSelectCombo.MaxLength = 80;
            this._presetSelectCombo.Name = "_presetSelectCombo";
            this._presetSelectCombo.Size = new System.Drawing.Size(120, 21);
            this._presetSelectCombo.TabIndex = 1;
            // 
            // _savePresetButton
            // 
            this._savePresetButton.FlatAppearance.BorderColor = System.Drawing.Color.LimeGreen;
            this._savePresetButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this._savePresetButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this._savePresetButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._savePresetButton.Location = new System.Drawing.Point(215, 2);
            this._savePresetButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 3);
            this._savePresetButton.Name = "_savePresetButton";
            this._savePresetButton.Size = new System.Drawing.Size(25, 23);
            this._savePresetButton.TabIndex = 4;
            this._savePresetButton.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.BackColor = System.Drawing.SystemColors.ControlText;
            this.tableLayoutPanel1.ColumnCount = 6;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this._deletePresetButton, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.label1, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this._presetSelectCombo, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this._savePresetButton, 4, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(14, 383);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(274, 28);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // _deletePresetButton
            // 
            this._deletePresetButton.FlatAppearance.BorderColor = System.Drawing.Color.LimeGreen;
            this._deletePresetButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this._deletePresetButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this._deletePresetButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._deletePresetButton.Location = new System.Drawing.Point(246, 2);
            this._deletePresetButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 3);
            this._deletePresetButton.Name = "_deletePresetButton";
            this._deletePresetButton.Size = new System.Drawing.Size(25, 23);
            this._deletePresetButton.TabIndex = 6;
            this._deletePresetButton.UseVisualStyleBackColor = true;
            // 
            // CrossoverEqControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this._eqGraph);
            this.Controls.Add(this._eqTable);
            this.Name = "CrossoverEqControl";
            this.Size = new System.Drawing.Size(564, 414);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
