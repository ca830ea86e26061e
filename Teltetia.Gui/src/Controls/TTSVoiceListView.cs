/*
 * Shows text-to-speech voices as check-box rows and treats the row that is checked and selected as
 * the selected voice. Checking a row or selecting it leads into the ItemCheck handler. That
 * handler clears the other checks, marks the row, takes its voice from the row Tag and raises
 * SelectedVoiceChanged. Setting SelectedVoice works the other way, finding the row by its name key
 * without raising the event. The _ignoreCheckedEvents flag stops the handlers from reacting to the
 * check and selection changes they make themselves.
 */
using System;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.ComponentModel;


using r = Teltetia.Resource.Resources;
using Teltetia.Core;
using Teltetia.Gui.Security;

namespace Teltetia.Gui.Controls
{
    public class TTSVoiceListView : ListView, ISecuredControl
    {
        #region Events

        public event EventHandler SelectedVoiceChanged;

        #endregion

        #region Members

        TTSVoice _selectedVoice;
        bool _restricted = false;
        SortedTTSVoiceList _voices;
        /// <summary>
        /// Set while the control changes checks and selection itself, so both handlers return early
        /// instead of re-entering.
        /// </summary>
        private bool _ignoreCheckedEvents;

        private IContainer components;

        #endregion

        #region constructor

        public TTSVoiceListView()
        {
            InitializeComponent();
            this.View = System.Windows.Forms.View.Details;
            this.CheckBoxes = true;
            this.FullRowSelect = true;
            this.MultiSelect = false;
            ItemSelectionChanged += OnItemSelectionChanged;
            ItemCheck += OnVoiceListViewItemCheck;
        }

        public TTSVoiceListView(IContainer container)
            : this()
        {
            // Adding the control to the container lets the container dispose it along with itself.
            container.Add(this);
        }

        public void ReleaseEventHandlers()
        {
            ItemSelectionChanged -= OnItemSelectionChanged;
            ItemCheck -= OnVoiceListViewItemCheck;
        }


        private void OnVoiceListViewItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (_ignoreCheckedEvents)
                return;


            if (_restricted)
            {
                // Restoring CurrentValue cancels the requested check change, so a restricted list
                // cannot change the selected voice.
                e.NewValue = e.CurrentValue;
                return;
            }

            // BeginUpdate and the flag are undone in the finally block, so redraw resumes and
            // events are handled again even if a SelectedVoiceChanged handler throws.
            BeginUpdate();

            try
            {
                _ignoreCheckedEvents = true;


                // Unchecking the selected row is refused, so the current voice cannot be left
                // without a check.
                if (this.SelectedIndices.Count > 0 && 
                    e.Index == this.SelectedIndices[0] && 
                    e.NewValue != CheckState.Checked)
                {
                    // Prevent the selected row from being deselected.
                    e.NewValue = e.CurrentValue;
                    this.Items[this.SelectedIndices[0]].Checked = true;
                }
                else
                {
                    // Any other change makes the clicked row the only checked and selected row,
                    // whatever value was requested.
                    ClearCheckedItems();
                    this.SelectedItems.Clear();

                    this.Items[e.Index].Checked = true;
                    this.Items[e.Index].Selected = true;

                    // The voice comes from the Tag set in AddVoice, and a row whose Tag is not a
                    // TTSVoice yields null.
                    _selectedVoice = this.Items[e.Index].Tag as TTSVoice;

                    if (SelectedVoiceChanged != null)
                        SelectedVoiceChanged(this, EventArgs.Empty);
                }

            }
            finally
            {
                EndUpdate();
                _ignoreCheckedEvents = false;
            }
        }


        private void OnItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (_ignoreCheckedEvents)
                return;

            // Setting Checked passes the change to OnVoiceListViewItemCheck, which makes this row
            // the single checked and selected one.
            e.Item.Checked = true;

        }


        private void SelectRow()
        {
            // A voice that is not in the list is still stored as selected, but the rows are left
            // unchanged.
            if (_selectedVoice != null)
            {
                ListViewItem[] item = this.Items.Find(GetListViewItemName(_selectedVoice), false);

                if (item.Length > 0)
                {
                    // The flag keeps the clears and checks below from running the handlers, so
                    // SelectedVoiceChanged is not raised here.
                    _ignoreCheckedEvents = true;
                    ClearCheckedItems();
                    SelectedItems.Clear();

                    this.Items[0].EnsureVisible(); // This forces all items to become visible and thereby have handles created

                    item[0].Selected = true;
                    item[0].Checked = true;

                    _ignoreCheckedEvents = false;
                }
            }
        }

        string GetListViewItemName(TTSVoice voice)
        {
            // A voice named Alpha with language en-US gets the key "Alpha.en-US". Two voices with
            // the same name and language share a key, and SelectRow uses the first match.
            return string.Format("{0}.{1}", voice.Name, voice.Language);
        }


        #endregion


        #region Public Methods

        /// <summary>
        /// Column order must match the sub-item order built in AddVoice: name, mark, language,
        /// description.
        /// </summary>
        public void AddDefaultCoumns()
        {
            this.Columns.Clear();
            this.Columns.Add(r.IdName, 100);
            // The column shows a check mark for voices where IsVivokaVoice is true and stays blank
            // otherwise.
            this.Columns.Add("TTS-2", 40);
            this.Columns[1].TextAlign = HorizontalAlignment.Center;
            this.Columns.Add(r.IdLanguage, 100);
            this.Columns.Add(r.IdDescription, 250);
        }

        public void ClearCheckedItems()
        {
            // The check handler and SelectRow call this with _ignoreCheckedEvents set, so the
            // unchecks it causes are not handled again.
            foreach( ListViewItem item in this.CheckedItems)
            {
                item.Checked = false;
            }
        }

        public ListViewItem AddVoice(TTSVoice voice)
        {
            ListViewItem voiceRow = new ListViewItem(new string[] { voice.Name, 
                                                                    voice.IsVivokaVoice ? "√" : string.Empty , 
                                                                    voice.Language, 
                                                                    voice.Description });


            // The name key lets SelectRow find this row through Items.Find.
            voiceRow.Name = GetListViewItemName(voice);

            voiceRow.Tag = voice;

            this.Items.Add(voiceRow);

            return voiceRow;
        }

        #endregion


        #region Public Properties

        public TTSVoice SelectedVoice
        {
            get
            {
                return _selectedVoice;

            }
            set
            {
                _selectedVoice = value;
                SelectRow();
            }
        }


        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Restricted
        {
            get
            {
                return _restricted;
            }
            set
            {
                // Only OnVoiceListViewItemCheck reads this flag, so a restricted list still lets
                // rows be selected, but the check changes that selection causes are reverted
                // there.
                _restricted = value;
            }
        }

        public SortedTTSVoiceList Voices
        {
            get
            {
                return _voices;
            }
            set
            {
                // Rows are rebuilt from scratch, and a null list leaves the view empty. The stored
                // selected voice is not marked again until SelectedVoice is set.
                this.Items.Clear();
                _voices = value;

                if (_voices != null)
                {
                    foreach (TTSVoice voice in _voices)
                    {
                        this.AddVoice(voice);
                    }
                }
            }
        }

        #endregion


        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the container that Dispose releases.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
