/*
 * Edits the text-to-speech sequences of one world: a list of sequences on one side and, on the
 * other, editors for name, priority, voice, elements, zones, signage, auto-repeat and a scrolling
 * text preview. SetControlDetail wraps each world sequence in an UpdatableTTSSequence, adds it to
 * mSequences and to the list view with the wrapper in the item Tag, then attaches the editor
 * handlers. A selection change merges all selected wrappers into one temporary object and fills
 * the editors from it while ignoreChangeEvents is set. Editor change handlers then write the
 * editor value into every selected wrapper and raise AfterModified. SetControlDetail must run
 * before any other use, because the handlers and the Can properties read mWorld and the dialog's
 * zones.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Teltetia.AudioFiles;
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui;
using Teltetia.Gui.Commands;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Services;
using Teltetia.Network;
using Resources = Teltetia.Resource.Resources;

namespace Teltetia.Gui.Controls
{
    public partial class TtsSequenceConfigurationControl : UserControl
    {
        #region Public Enumerations
        /// <summary>
        /// FullFunctionality allows creating, deleting and duplicating sequences; ReadOnly makes
        /// every Can property false and puts the child editors into their restricted modes through
        /// ApplySecurityMode.
        /// </summary>
        public enum SecurityModes
        {
            FullFunctionality,
            ReadOnly,
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// SetControlDetail overwrites this with its own argument and then reads Zones and
        /// UpdatableWorld from it, so that argument must not be null.
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public WorldPropertyDialog WorldDialog
        {
            get
            {
                return ( mWorldDialog );
            }
            set
            {
                mWorldDialog = value;
            }
        }
        /// <summary>
        /// Set only by SetControlDetail; until then it is null, and each Can property then returns
        /// false.
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public World World
        {
            get
            {
                return ( mWorld );
            }
        }
        /// <summary>
        /// Returns the live list rather than a copy. It holds new wrappers and loaded ones,
        /// including loaded wrappers flagged IsDeleted that no longer appear in the list view.
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public List<UpdatableTTSSequence> Sequences
        {
            get
            {
                return ( mSequences );
            }
        }
        /// <summary>
        /// Creation needs a loaded world, full functionality, and fewer than
        /// SystemLimits.MaxTTSSequences items in the list.
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public bool CanCreateTtsSequence
        {
            get
            {
                bool aFlag = false;
                // The limit is checked against the list view items, not mSequences, so loaded
                // sequences that were deleted and only flagged do not count toward
                // SystemLimits.MaxTTSSequences.
                aFlag = ( mWorld != null && uxpSequences.Items.Count < SystemLimits.MaxTTSSequences && SecurityMode == SecurityModes.FullFunctionality );
                return ( aFlag );
            }
        }
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public bool CanDeleteTtsSequence
        {
            get
            {
                bool aFlag = false;
                // Any number of selected items enables deletion; DeleteSequence removes them all
                // at once.
                aFlag = ( mWorld != null && uxpSequences.SelectedItems.Count > 0 && SecurityMode == SecurityModes.FullFunctionality );
                return ( aFlag );
            }
        }
        /// <summary>
        /// Duplication needs a selection as well as room below SystemLimits.MaxTTSSequences.
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public bool CanDuplicateTtsSequence
        {
            get
            {
                bool aFlag = false;
                // If the list view already holds SystemLimits.MaxTTSSequences items, this is false
                // even with a selection, so the duplicate button is disabled.
                aFlag = ( mWorld != null && uxpSequences.SelectedItems.Count > 0 && uxpSequences.Items.Count < SystemLimits.MaxTTSSequences && SecurityMode == SecurityModes.FullFunctionality );
                return ( aFlag );
            }
        }
        /// <summary>
        /// Setting the mode immediately restricts or unrestricts the child editors and refreshes
        /// the command buttons.
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public SecurityModes SecurityMode
        {
            get
            {
                return ( securityMode );
            }
            set
            {
                // The field is stored before ApplySecurityMode runs, because that method and the
                // Can properties it refreshes read securityMode, not the property value.
                securityMode = value;
                ApplySecurityMode();
            }
        }
        #endregion

        #region Public Events
        /// <summary>
        /// Raised through RaiseAfterModifiedEvent after each write-back, and not while
        /// ignoreChangeEvents is set; one user action can raise it several times, as in
        /// OnZoneNodeChecked.
        /// </summary>
        public event EventHandler AfterModified;
        #endregion

        #region Private Members
        WorldPropertyDialog mWorldDialog;
        World mWorld;
        /// <summary>
        /// Set while the editors are filled from the selection; the change handlers return early
        /// and RaiseAfterModifiedEvent does nothing while it is true.
        /// </summary>
        bool ignoreChangeEvents;
        /// <summary>
        /// Starts as FullFunctionality, the enum's first member, but ApplySecurityMode only runs
        /// once the SecurityMode property is assigned.
        /// </summary>
        SecurityModes securityMode;
        /// <summary>
        /// Owns every wrapper the control has created or loaded; a list view item's Tag refers to
        /// the same wrapper object, so edits through either are seen by both.
        /// </summary>
        List<UpdatableTTSSequence> mSequences = new List<UpdatableTTSSequence>();         // The list of sequences
        /// <summary>
        /// Holds -1 until a voice column is clicked; column indices start at 0, so the first click
        /// on any column sorts ascending.
        /// </summary>
        int voiceListViewSortColumn = -1;
        #endregion

        #region Constructor
        public TtsSequenceConfigurationControl()
        {
            // Designer-created controls must exist before the images, audio files and handlers
            // below are assigned to them.
            InitializeComponent();
            uxpNew.Image                                        = ImageService.GetBitmap( "new.bmp" );
            uxpDelete.Image                                     = ImageService.GetBitmap( "delete.bmp" );
            uxpDuplicate.Image                                  = ImageService.GetBitmap( "copy.bmp" );
            // The element panel offers only recorded announcement audio files, looked up once when
            // the control is built.
            uxpElementListCreationPanel.SetControlDetail(AudioFileService.GetAvailableAudioFilesOfType(AudioFileTypes.RecordedAnnouncements), AudioFileTypes.RecordedAnnouncements);
            // Text elements can be added to a sequence, but pause elements cannot.
            uxpElementListCreationPanel.AddTextVisible          = true;
            uxpElementListCreationPanel.AddPauseVisible         = false;
            // These handlers are attached once in the constructor, separately from
            // AttachEventHandlers, so they are active before SetControlDetail has run.
            uxpElementListCreationPanel.Dirtied                 += OnElementListDirtied;
            uxpElementListCreationPanel.AudioListChanged        += OnAudioFileListModified;
            uxpAutoRepeatPagingControl.AllowInfiniteRepetitionChanged += OnAllowInfiniteRepetitionChanged;
            uxpAutoRepeatPagingControl.InfiniteRepetitionChanged += OnInfiniteRepetitionChanged;
            uxpAutoRepeatPagingControl.UserAdjustableOfRepetitionCountChanged += OnUserAdjustableOfRepetitionCountChanged;
            uxpAutoRepeatPagingControl.UserAdjustableOfRepetitionIntervalChanged += OnUserAdjustableOfRepetitionIntervalChanged;
            uxpAutoRepeatPagingControl.DefaultRepetitionCountChanged += OnDefaultRepetitionCountChanged;
            uxpAutoRepeatPagingControl.MinimumRepetitionCountChanged += OnMinimumRepetitionCountChanged;
            uxpAutoRepeatPagingControl.MaximumRepetitionCountChanged += OnMaximumRepetitionCountChanged;
            uxpAutoRepeatPagingControl.DefaultRepetitionIntervalChanged += OnDefaultRepetitionIntervalChanged;
            uxpAutoRepeatPagingControl.MinimumRepetitionIntervalChanged += OnMinimumRepetitionIntervalChanged;
            uxpAutoRepeatPagingControl.MaximumRepetitionIntervalChanged += OnMaximumRepetitionIntervalChanged;
            uxpAutoRepeatPagingControl.RepetitionIntervalTimeBaseChanged += OnRepetitionIntervalTimeBaseChanged;
            // Mouse-up is handled in addition to selection changes, for clicks on a focused item
            // that is not selected.
            uxpSequences.MouseUp                                += OnSequencesMouseUp;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Fills the control for one world. Editing is disabled first and enabled at the end, which
        /// only takes effect when at least one sequence exists.
        /// </summary>
        public void SetControlDetail(World world, WorldPropertyDialog worldDialog, SortedTTSVoiceList voices)
        {
            // On a new control the list is still empty, so the editing panel is disabled until
            // SetControlDetail finishes and EnableEditing finds items.
            DisableEditing();
            IdText.PageVisible                  = false;
            mWorldDialog                                    = worldDialog;
            mWorld                                          = world;
            // The sequence list view is given the same world that mWorld now holds.
            uxpSequences.World                              = mWorld;
            // Sequences Tab
            PopulateSequencesList();
            // Auto-Repeat Tab
            if ( mWorld.TTSSequences.Count < 1 )
            {
                autoRepeatTabPage.PageVisible               = false;
            }
            // Voices are ordered by TTS2 only when the world contains TTS2 devices.
            PopulateVoiceListView(voices, world.ContainsTTS2s());
            // Event Handlers
            AttachEventHandlers();
            // Populate Check Boxes on Zone Screen
            List<IUpdatableZone> zoneList                   = new List<IUpdatableZone>();
            // The dialog's zone collection for this world is indexed by the world object, and each
            // entry is read as an UpdatableZone.
            foreach (UpdatableZone zone in WorldDialog.Zones[world])
            {
                zoneList.Add( zone );
            }
            // The zone tree is built from the dialog's updatable world, not from the world
            // argument, together with the zones gathered above.
            uxpZoneCheckTree.SetControlDetail( WorldDialog.UpdatableWorld.World, zoneList );
            // Attached here rather than in AttachEventHandlers, because the zone tree is only
            // filled at this point; ReleaseEventHandlers detaches it.
            uxpZoneCheckTree.ZoneCheckChanged               += OnZoneNodeChecked;
            // edit the first one
            if ( uxpSequences.Items.Count > 0 )
            {
                // Selecting the first item fills the editors, so the editors show the first
                // sequence in name order on opening.
                uxpSequences.Items[ 0 ].Selected            = true;
            }
            // Enables the editing panel only when the list has at least one item.
            EnableEditing();
            SetCommandButtonStates();
            // Fixed layout sizes are set after filling, so they apply whatever the designer layout
            // held.
            uxpElementListCreationPanel.SplitterDistance    = 300;
            uxpSequences.Width                              = 100;
            return;
        }

        /// <summary>
        /// Copies the world's sequences into a new list, so sorting for display leaves the order of
        /// mWorld.TTSSequences unchanged.
        /// </summary>
        private void PopulateSequencesList()
        {
            // Sequences are shown sorted by name with SequenceComparer, which calls Name.CompareTo
            // and so needs non-null names.
            var list = new List<TTSSequence>(this.mWorld.TTSSequences.ToArray());
            list.Sort(new SequenceComparer());

            foreach ( var sequence in list)
            {
                // Sequences loaded from the world are wrapped as not new, so deleting them only
                // flags them.
                var updatableSequence = new UpdatableTTSSequence( sequence, false );
                AddSequenceToTree( updatableSequence );
            }
        }

        /// <summary>
        /// Sets OrderByTTS2 on the caller's voice list object before giving it to the voice list
        /// view, so the caller sees that flag changed.
        /// </summary>
        public void PopulateVoiceListView(SortedTTSVoiceList voices, bool orderByTTS2)
        {
            // voiceListView
            voiceListView.AddDefaultCoumns();
            if(orderByTTS2)
            {
                voices.OrderByTTS2 = true;
            }
            else
            {
                voices.OrderByTTS2 = false;
            }
            voiceListView.Voices = voices;
            return;
        }

        /// <summary>
        /// Each call adds one more subscription to each event, so calling it twice would run each
        /// handler twice per event; SetControlDetail calls it once.
        /// </summary>
        private void AttachEventHandlers()
        {
            // Global Toolstrip Buttons
            uxpNew.Click                        += OnNewButtonClicked;
            uxpDelete.Click                     += OnDeleteButtonClicked;
            uxpDuplicate.Click                  += OnCopyButtonClicked;
            // sequences
            uxpSequences.SelectedIndexChanged   += OnSelectedSequenceChanged;
            uxpSequences.SequenceDeleted        += OnSequenceDeleted;
            // Waves Radio
            uxpTextScrolling.CheckedChanged     += OnScrollingRadioCheckChanged;
            // General Configuration
            uxpPreamble.CheckedChanged          += OnPreambleCheckChanged;
            nameTextBox.TextChanged             += OnNameChanged;
            prioritySpinEdit.ValueChanged       += OnPriorityValueChanged;
            // Voice List
            voiceListView.SelectedVoiceChanged  += OnSelectedVoiceChanged;
            return;
        }

        /// <summary>
        /// Masks the zone tree's programmatic changes while the form closes.
        /// </summary>
        public void OnFormClosing()
        {
            // Masking lets the zone tree ignore program-driven check changes during closing, so
            // they do not reach OnZoneNodeChecked as user edits.
            uxpZoneCheckTree.MaskProgramChanges = true;
        }

        /// <summary>
        /// Detaches the handlers attached in the constructor, AttachEventHandlers and
        /// SetControlDetail, and tells child controls to release theirs.
        /// </summary>
        public void ReleaseEventHandlers()
        {
            // Global Toolstrip Buttons
            uxpNew.Click                        -= OnNewButtonClicked;
            uxpDelete.Click                     -= OnDeleteButtonClicked;
            uxpDuplicate.Click                  -= OnCopyButtonClicked;
            // sequences
            uxpSequences.SelectedIndexChanged   -= OnSelectedSequenceChanged;
            uxpSequences.SequenceDeleted        -= OnSequenceDeleted;
            // Child controls release their own internal handlers through their own
            // ReleaseEventHandlers methods.
            uxpSequences.ReleaseEventHandlers();
            uxpElementListCreationPanel.ReleaseEventHandlers();
            // Waves Radio
            uxpTextScrolling.CheckedChanged     -= OnScrollingRadioCheckChanged;
            // General Configuration
            uxpPreamble.CheckedChanged          -= OnPreambleCheckChanged;
            prioritySpinEdit.ValueChanged       -= OnPriorityValueChanged;
            uxpScrollingControl.ReleaseEventHandlers();
            uxpZoneCheckTree.ZoneCheckChanged   -= OnZoneNodeChecked;
            voiceListView.SelectedVoiceChanged  -= OnSelectedVoiceChanged;
            voiceListView.ReleaseEventHandlers();
            // Auto-Repeat Handlers
            uxpAutoRepeatPagingControl.AllowInfiniteRepetitionChanged -= OnAllowInfiniteRepetitionChanged;
            uxpAutoRepeatPagingControl.InfiniteRepetitionChanged -= OnInfiniteRepetitionChanged;
            uxpAutoRepeatPagingControl.UserAdjustableOfRepetitionCountChanged -= OnUserAdjustableOfRepetitionCountChanged;
            uxpAutoRepeatPagingControl.UserAdjustableOfRepetitionIntervalChanged -= OnUserAdjustableOfRepetitionIntervalChanged;
            uxpAutoRepeatPagingControl.DefaultRepetitionCountChanged -= OnDefaultRepetitionCountChanged;
            uxpAutoRepeatPagingControl.MinimumRepetitionCountChanged -= OnMinimumRepetitionCountChanged;
            uxpAutoRepeatPagingControl.MaximumRepetitionCountChanged -= OnMaximumRepetitionCountChanged;
            uxpAutoRepeatPagingControl.DefaultRepetitionIntervalChanged -= OnDefaultRepetitionIntervalChanged;
            uxpAutoRepeatPagingControl.MinimumRepetitionIntervalChanged -= OnMinimumRepetitionIntervalChanged;
            uxpAutoRepeatPagingControl.MaximumRepetitionIntervalChanged -= OnMaximumRepetitionIntervalChanged;
            return;
        }

        /// <summary>
        /// Selects the item whose wrapper holds exactly this sequence instance, clearing any other
        /// selection.
        /// </summary>
        public void SelectSequence(TTSSequence sequence)
        {
            // Compares by reference against each wrapper's TtsSequence; if no item holds that
            // instance, the current selection stays as it is.
            foreach (ListViewItem item in this.uxpSequences.Items)
            {
                var updatableSequence = item.Tag as UpdatableTTSSequence;
                // Every item's Tag is expected to be an UpdatableTTSSequence, as AddSequenceToTree
                // and OnCopyButtonClicked set it.
                if (updatableSequence.TtsSequence == sequence)
                {
                    this.uxpSequences.SelectedItems.Clear();
                    item.Selected = true;
                }
            }
        }

        /// <summary>
        /// Called after every change to the list, the selection or the security mode, so the
        /// toolbar buttons follow the Can properties.
        /// </summary>
        private void SetCommandButtonStates()
        {
            uxpNew.Enabled      = CanCreateTtsSequence;
            uxpDelete.Enabled   = CanDeleteTtsSequence;
            uxpDuplicate.Enabled = CanDuplicateTtsSequence;
            return;
        }

        /// <summary>
        /// Adds the wrapper to mSequences and to the list view; the item's Tag holds the wrapper,
        /// which every handler reads back from the selected items.
        /// </summary>
        public ListViewItem AddSequenceToTree( UpdatableTTSSequence updatableSequence )
        {
            // Keeps mSequences and the list view in step; the button states are refreshed because
            // the item count feeds the limit checks.
            mSequences.Add( updatableSequence );
            ListViewItem item = new ListViewItem( updatableSequence.Name );
            item.Tag = updatableSequence;
            uxpSequences.Items.Add( item );
            SetCommandButtonStates();
            return ( item );
        }

        /// <summary>
        /// Marks every selected sequence deleted and removes its item. Only new sequences are
        /// dropped from mSequences; existing ones stay there flagged IsDeleted, presumably so the
        /// deletion can be applied later.
        /// </summary>
        public void DeleteSequence()
        {
            if ( uxpSequences.SelectedItems.Count > 0 )
            {
                // The first selected index is kept so the item now at that position becomes
                // selected, clamped to the last item; for example deleting items 3 and 4 of 5
                // leaves 3 items and selects index 2.
                int selectedIndex = uxpSequences.SelectedItems[ 0 ].Index;
                // Removing an item drops it from SelectedItems, so the loop always takes element 0
                // until none remain.
                while ( uxpSequences.SelectedItems.Count > 0 )
                {
                    ListViewItem selectedItem = uxpSequences.SelectedItems[ 0 ];
                    UpdatableTTSSequence updatableSequence = selectedItem.Tag as UpdatableTTSSequence;
                    // IsDeleted is set before removal for new and loaded wrappers alike; for new
                    // ones it matters because OnNewButtonClicked skips deleted names.
                    updatableSequence.IsDeleted = true;
                    uxpSequences.Items.Remove( selectedItem );
                    if ( updatableSequence.IsNew )
                    {
                        mSequences.Remove( updatableSequence );
                    }
                }
                RaiseAfterModifiedEvent();
                if ( uxpSequences.Items.Count > 0 )
                {
                    if ( selectedIndex >= uxpSequences.Items.Count )
                    {
                        selectedIndex = uxpSequences.Items.Count - 1;
                    }
                    uxpSequences.Items[ selectedIndex ].Selected = true;
                }
                else
                {
                    // With no sequences left the editing panel is disabled and its audio selection
                    // cleared.
                    DisableEditing();
                }
            }
            // Refreshed even when nothing was selected, so the buttons match the current list.
            SetCommandButtonStates();
            return;
        }

        /// <summary>
        /// With an empty list the panel stays as it is, so it cannot be enabled with no sequence to
        /// edit.
        /// </summary>
        private void EnableEditing()
        {
            if ( uxpSequences.Items.Count > 0 )
            {
                uxpSplitContainer.Panel2.Enabled = true;
            }
            return;
        }

        /// <summary>
        /// Does nothing while items remain; only an empty list clears the audio selection and
        /// disables the panel.
        /// </summary>
        private void DisableEditing()
        {
            if ( uxpSequences.Items.Count == 0 )
            {
                uxpElementListCreationPanel.ClearSelectedAudioFiles();
                uxpSplitContainer.Panel2.Enabled = false;
            }
            return;
        }

        private void ApplySecurityMode()
        {
            // Read-only mode restricts the list, element panel, zone tree, voice list and
            // auto-repeat editor, and disables the general settings group.
            if ( securityMode == SecurityModes.ReadOnly )
            {
                uxpSequences.Restricted                     = true;
                uxpElementListCreationPanel.Restricted      = true;
                uxpZoneCheckTree.Restricted                 = true;
                uxpGeneralConfiguration.Enabled             = false;
                voiceListView.Restricted                    = true;
                uxpAutoRepeatPagingControl.SecurityMode     = AutoRepeatPagingControl.SecurityModes.ReadOnly;
            }
            else
            {
                uxpSequences.Restricted                     = false;
                uxpElementListCreationPanel.Restricted      = false;
                uxpZoneCheckTree.Restricted                 = false;
                uxpGeneralConfiguration.Enabled             = true;
                voiceListView.Restricted                    = false;
                uxpAutoRepeatPagingControl.SecurityMode     = AutoRepeatPagingControl.SecurityModes.FullFunctionality;
            }
            // The Can properties check the mode, so the buttons are refreshed after each mode
            // change.
            SetCommandButtonStates();
            return;
        }

        /// <summary>
        /// Joins the text of non-audio elements with single spaces; audio files add nothing. A
        /// space follows each text except the list's last element, so a trailing audio element
        /// leaves a trailing space.
        /// </summary>
        private string GenerateTextString(List<TTSElement> elements)
        {
            // Example: elements "Good", an audio file, "morning" give "Good morning"; an empty
            // list gives an empty string.
            string text = "";
            foreach ( TTSElement element in elements )
            {
                if ( !element.IsAudioFile )
                {
                    text += element.Text;
                    // Position is found with IndexOf, so the space depends on where the element
                    // sits in the list, not on whether text follows.
                    if ( elements.IndexOf( element ) != elements.Count - 1 )
                    {
                        text += " ";
                    }
                }
            }
            return ( text );
        }

        /// <summary>
        /// This method and the five after it only forward zone and world changes made elsewhere to
        /// the zone check tree.
        /// </summary>
        public void AddZone( IUpdatableZone zone )
        {
            uxpZoneCheckTree.AddZone( zone );
            return;
        }

        public void UpdateZone( IUpdatableZone zone )
        {
            uxpZoneCheckTree.UpdateZone( zone );
            return;
        }

        public void DeleteZone( IUpdatableZone zone )
        {
            uxpZoneCheckTree.DeleteZone( zone );
            return;
        }

        public void UpdateWorld( World world )
        {
            uxpZoneCheckTree.UpdateWorld( world );
            return;
        }

        public void DeleteWorld( World world )
        {
            uxpZoneCheckTree.DeleteWorld( world );
            return;
        }

        public void UpdateWorldName( World world, string name )
        {
            uxpZoneCheckTree.UpdateWorldName( world, name );
            return;
        }

        private void FillControlsWithSequence(List<UpdatableTTSSequence> sequences)
        {
            if(sequences.Count>0)
            {
                // Builds a merged view of all selected sequences: a field keeps the first
                // sequence's value only while every other selected sequence agrees; otherwise it
                // falls back to the value of a freshly constructed sequence (or a fresh AutoRepeat
                // for repeat fields), so the editors show a neutral value for mixed selections.
                UpdatableTTSSequence nonComparableControlsSequence = new UpdatableTTSSequence();
                // The comparable object starts as a copy of the first selected sequence's values
                // and is narrowed by each further sequence.
                UpdatableTTSSequence comparableControlsSequence = new UpdatableTTSSequence();
                comparableControlsSequence.Name = sequences[0].Name;
                comparableControlsSequence.Priority = sequences[0].Priority;
                comparableControlsSequence.Voice = sequences[0].Voice;
                comparableControlsSequence.Preamble = sequences[0].Preamble;
                comparableControlsSequence.SignageEnabled = sequences[0].SignageEnabled;
                comparableControlsSequence.SignageText = sequences[0].SignageText;
                // The AutoRepeat is copied so that resetting mixed fields to defaults below never
                // changes the first selected sequence's own settings.
                comparableControlsSequence.AutoRepeat = new AutoRepeat(sequences[0].AutoRepeat);
                AutoRepeat defaultAutoRepeatControls = new AutoRepeat();
                // Zones and elements are copied into the merged object's own lists, so clearing
                // them on a mismatch leaves the first sequence's lists intact; the element objects
                // themselves are shared.
                comparableControlsSequence.Zones.AddRange(sequences[0].Zones);
                comparableControlsSequence.Elements.AddRange(sequences[0].Elements);
                comparableControlsSequence.Colour = sequences[0].Colour;
                comparableControlsSequence.Scrolling = sequences[0].Scrolling;
                // Starts at 1 because index 0 supplied the starting values; with one selected
                // sequence the loop does not run and the merged object equals it.
                for (int i = 1; i < sequences.Count; i++)
                {
                    if (comparableControlsSequence.Name != sequences[i].Name)
                    {
                        comparableControlsSequence.Name = nonComparableControlsSequence.Name;
                    }
                    if (comparableControlsSequence.Priority != sequences[i].Priority)
                    {
                        // Priority 0 marks a mixed value; FillControlsWithSequence turns 0 into an
                        // empty spin edit rather than a number, since the spin edit's minimum is
                        // 1.
                        comparableControlsSequence.Priority = 0;
                    }
                    // Voices are compared by reference, so two equal but separate voice objects
                    // count as different and blank the voice selection.
                    if (!object.ReferenceEquals(comparableControlsSequence.Voice, sequences[i].Voice))
                    {
                        comparableControlsSequence.Voice = nonComparableControlsSequence.Voice;
                    }
                    if (comparableControlsSequence.Preamble != sequences[i].Preamble)
                    {
                        comparableControlsSequence.Preamble = nonComparableControlsSequence.Preamble;
                    }
                    if(comparableControlsSequence.SignageEnabled != sequences[i].SignageEnabled)
                    {
                        comparableControlsSequence.SignageEnabled = nonComparableControlsSequence.SignageEnabled;
                    }
                    if(comparableControlsSequence.SignageText != sequences[i].SignageText)
                    {
                        comparableControlsSequence.SignageText = nonComparableControlsSequence.SignageText;
                    }
                    if(comparableControlsSequence.AutoRepeat.Enabled != sequences[i].AutoRepeat.Enabled)
                    {
                        comparableControlsSequence.AutoRepeat.Enabled = defaultAutoRepeatControls.Enabled;
                    }
                    if(comparableControlsSequence.AutoRepeat.IsInfinitePlayback != sequences[i].AutoRepeat.IsInfinitePlayback)
                    {
                        comparableControlsSequence.AutoRepeat.IsInfinitePlayback = defaultAutoRepeatControls.IsInfinitePlayback;
                    }
                    if (comparableControlsSequence.AutoRepeat.RepetitionCount != sequences[i].AutoRepeat.RepetitionCount)
                    {
                        comparableControlsSequence.AutoRepeat.RepetitionCount = defaultAutoRepeatControls.RepetitionCount;
                    }
                    if (comparableControlsSequence.AutoRepeat.MinimumRepetitionCount != sequences[i].AutoRepeat.MinimumRepetitionCount)
                    {
                        comparableControlsSequence.AutoRepeat.MinimumRepetitionCount = defaultAutoRepeatControls.MinimumRepetitionCount;
                    }
                    if (comparableControlsSequence.AutoRepeat.MaximumRepetitionCount != sequences[i].AutoRepeat.MaximumRepetitionCount)
                    {
                        comparableControlsSequence.AutoRepeat.MaximumRepetitionCount = defaultAutoRepeatControls.MaximumRepetitionCount;
                    }
                    if (comparableControlsSequence.AutoRepeat.RepetitionInterval != sequences[i].AutoRepeat.RepetitionInterval)
                    {
                        comparableControlsSequence.AutoRepeat.RepetitionInterval = defaultAutoRepeatControls.RepetitionInterval;
                    }
                    if (comparableControlsSequence.AutoRepeat.MinimumRepetitionInterval != sequences[i].AutoRepeat.MinimumRepetitionInterval)
                    {
                        comparableControlsSequence.AutoRepeat.MinimumRepetitionInterval = defaultAutoRepeatControls.MinimumRepetitionInterval;
                    }
                    if (comparableControlsSequence.AutoRepeat.MaximumRepetitionInterval != sequences[i].AutoRepeat.MaximumRepetitionInterval)
                    {
                        comparableControlsSequence.AutoRepeat.MaximumRepetitionInterval = defaultAutoRepeatControls.MaximumRepetitionInterval;
                    }
                    if (comparableControlsSequence.AutoRepeat.AllowInfinitePlayback != sequences[i].AutoRepeat.AllowInfinitePlayback)
                    {
                        comparableControlsSequence.AutoRepeat.AllowInfinitePlayback = defaultAutoRepeatControls.AllowInfinitePlayback;
                    }
                    if (comparableControlsSequence.AutoRepeat.CanModifyRepetitionCount != sequences[i].AutoRepeat.CanModifyRepetitionCount)
                    {
                        comparableControlsSequence.AutoRepeat.CanModifyRepetitionCount = defaultAutoRepeatControls.CanModifyRepetitionCount;
                    }
                    if (comparableControlsSequence.AutoRepeat.CanModifyRepetitionInterval != sequences[i].AutoRepeat.CanModifyRepetitionInterval)
                    {
                        comparableControlsSequence.AutoRepeat.CanModifyRepetitionInterval = defaultAutoRepeatControls.CanModifyRepetitionInterval;
                    }
                    if (comparableControlsSequence.AutoRepeat.IsRepetitionIntervalSecondBased != sequences[i].AutoRepeat.IsRepetitionIntervalSecondBased)
                    {
                        comparableControlsSequence.AutoRepeat.IsRepetitionIntervalSecondBased = defaultAutoRepeatControls.IsRepetitionIntervalSecondBased;
                    }
                    // Zones must match as a set of the same size; order does not matter here, but
                    // any difference clears the merged list so no zone shows as checked.
                    if(comparableControlsSequence.Zones.Count == sequences[i].Zones.Count)
                    {
                        // Example: {Z1, Z2} against {Z2, Z1} keeps both zones; {Z1, Z2} against
                        // {Z1, Z3} clears the list, and later sequences with zones cannot restore
                        // it because the counts then differ.
                        for (int z = 0; z < sequences[i].Zones.Count; z++)
                        {
                            if(!comparableControlsSequence.Zones.Contains(sequences[i].Zones[z]))
                            {
                                comparableControlsSequence.Zones.Clear();
                                break;
                            }
                        }
                    }
                    else
                    {
                        comparableControlsSequence.Zones.Clear();
                    }
                    // compare the elements of both lists one by one
                    if (comparableControlsSequence.Elements.Count == sequences[i].Elements.Count)
                    {
                        // Elements are compared position by position with IsEqual, so unlike zones
                        // their order matters: the same elements in another order clear the merged
                        // list.
                        for (int j = 0; j < sequences[i].Elements.Count; j++)
                        {
                            if (!comparableControlsSequence.Elements[j].IsEqual(sequences[i].Elements[j]))
                            {
                                comparableControlsSequence.Elements.Clear();
                                break;
                            }
                        }
                    }
                    else
                    {
                        comparableControlsSequence.Elements.Clear();
                    }
                    if (comparableControlsSequence.Colour != sequences[i].Colour)
                    {
                        comparableControlsSequence.Colour = nonComparableControlsSequence.Colour;
                    }
                    if (comparableControlsSequence.Scrolling != sequences[i].Scrolling)
                    {
                        comparableControlsSequence.Scrolling = nonComparableControlsSequence.Scrolling;
                    }
                }
                // The editors are filled from the merged object, not from a real sequence, even
                // for a single selection; the change handlers therefore copy editor values into
                // each selected wrapper.
                FillControlsWithSequence(comparableControlsSequence);
            }
        }
        
        /// <summary>
        /// Fills every editor from one wrapper; both the merged view and the single-click path in
        /// OnSequencesMouseUp end here.
        /// </summary>
        private void FillControlsWithSequence( UpdatableTTSSequence updatableSequence )
        {
            // General settings are editable only in full-functionality mode; the tab control is
            // always re-enabled.
            uxpGeneralConfiguration.Enabled     = ( securityMode == SecurityModes.FullFunctionality );
            // The tab control is disabled in OnSelectedSequenceChanged when nothing is selected,
            // so it is turned back on whenever a sequence is shown.
            tabControl.Enabled                = true;
            // General section
            nameTextBox.Text                    = updatableSequence.Name;
            if ( updatableSequence.Priority == 0 )
            {
                prioritySpinEdit.EditValue       = null;
            }
            else
            {
                prioritySpinEdit.Value           = updatableSequence.Priority;
            }
            // The selected voice is set first; the loop below only scrolls the list to the
            // matching item.
            voiceListView.SelectedVoice         = updatableSequence.Voice;
            // Scrolls the voice list so the matching voice is the top item, compared with
            // TTSVoice.Compare.
            if (voiceListView.SelectedVoice != null && voiceListView.Items.Count > 0)
            {
                foreach (ListViewItem voice in voiceListView.Items)
                {
                    // Items whose Tag is not a TTSVoice are skipped.
                    TTSVoice currentVoice = voice.Tag as TTSVoice;
                    if(currentVoice != null && TTSVoice.Compare(currentVoice, voiceListView.SelectedVoice))
                    {
                        voiceListView.TopItem = voice;
                        break;
                    }
                }
            }
            // The signage text box is enabled only while signage is on, matching
            // OnSignageEnabledCheckChanged.
            uxpPreamble.Checked                 = updatableSequence.Preamble;
            uxpSignageEnabled.Checked           = updatableSequence.SignageEnabled;
            uxpSignageText.Enabled              = updatableSequence.SignageEnabled;
            uxpSignageText.Text                 = updatableSequence.SignageText;
            // AutoRepeat Section
            uxpAutoRepeatPagingControl.AutoRepeat = updatableSequence.AutoRepeat;
            uxpAutoRepeat.Checked               = updatableSequence.AutoRepeat.Enabled;
            // The auto-repeat tab is only shown while auto-repeat is on for the shown values.
            autoRepeatTabPage.PageVisible       = uxpAutoRepeat.Checked;
            // Zone Section
            var zoneList                        = new List<IUpdatableZone>();
            foreach ( var zone in updatableSequence.Zones )
            {
                zoneList.Add( zone );
            }
            // A mixed zone selection arrives here as an empty list, so the tree shows no zone
            // checked.
            uxpZoneCheckTree.SelectedZones      = zoneList;
            // TTSElementListCreationPanel
            uxpElementListCreationPanel.ElementList = updatableSequence.Elements;
            // ScrollingText Panel
            uxpScrollingControl.TextColor       = Color.FromArgb( updatableSequence.Colour );
            // The preview shows only the text of the shown elements; audio files contribute
            // nothing.
            uxpScrollingControl.Text            = GenerateTextString( updatableSequence.Elements );

            // The two radio buttons are set as a pair, and the preview starts or stops scrolling
            // to match.
            if ( updatableSequence.Scrolling )
            {
                uxpTextScrolling.Checked        = true;
                uxpTextFixed.Checked            = false;
                uxpScrollingControl.StartScroll();
            }
            else
            {
                uxpTextScrolling.Checked        = false;
                uxpTextFixed.Checked            = true;
                uxpScrollingControl.StopScroll();
            }
            return;
        }

        /// <summary>
        /// Called on every selection change so audio from the previous selection does not keep
        /// playing.
        /// </summary>
        public void StopAudio()
        {
            uxpElementListCreationPanel.RunCmdStop();
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Suppressed while ignoreChangeEvents is set, so filling the controls never reports a
        /// modification.
        /// </summary>
        private void RaiseAfterModifiedEvent()
        {
            // The null check skips raising when no handler is subscribed.
            if ( !ignoreChangeEvents && AfterModified != null )
            {
                AfterModified( this, new EventArgs() );
            }
            return;
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Element edits count as a modification only when a sequence is selected.
        /// </summary>
        private void OnElementListDirtied( object sender, EventArgs e )
        {
            // Without a selection the element panel's changes belong to no sequence, so nothing is
            // reported.
            if ( uxpSequences.SelectedItems.Count > 0 )
            {
                RaiseAfterModifiedEvent();
            }
            return;
        }

        /// <summary>
        /// The panel's element list is written into every selected sequence as fresh TTSElement
        /// copies, each first pointed at that sequence's TtsSequence, so sequences do not share
        /// element objects.
        /// </summary>
        private void OnAudioFileListModified( object sender, EventArgs e )
        {
            // This handler writes the elements into the sequences but raises no AfterModified
            // event itself.
            if ( uxpSequences.SelectedItems.Count > 0 )
            {
                foreach ( ListViewItem item in uxpSequences.SelectedItems )
                {
                    UpdatableTTSSequence sequence = item.Tag as UpdatableTTSSequence;
                    // Each selected sequence's list is cleared first, so it ends with exactly the
                    // panel's elements in the panel's order.
                    sequence.Elements.Clear();
                    for ( int i = 0; i < uxpElementListCreationPanel.ElementList.Count; i++ )
                    {
                        uxpElementListCreationPanel.ElementList[ i ].Sequence = sequence.TtsSequence;
                        sequence.Elements.Add( new TTSElement( uxpElementListCreationPanel.ElementList[ i ] ) );
                    }
                }

                // The preview text and scroll state come from the first selected sequence only.
                UpdatableTTSSequence updatableSequence = (UpdatableTTSSequence) uxpSequences.SelectedItems[0].Tag;
                if (updatableSequence != null)
                {
                    uxpScrollingControl.Text = GenerateTextString(updatableSequence.Elements);
                    if (updatableSequence.Scrolling)
                    {
                        uxpScrollingControl.StartScroll();
                    }
                    else
                    {
                        uxpScrollingControl.StopScroll();
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Every selected sequence gets the tree's full checked set, replacing its own zones; the
        /// modified event fires once per sequence.
        /// </summary>
        private void OnZoneNodeChecked( object sender, DevExpress.XtraTreeList.NodeEventArgs e )
        {
            // only allow assignment of zones if there are some
            // selected
            if ( uxpSequences.SelectedItems.Count > 0 )
            {
                // With nothing selected the checks change no sequence and nothing is reported.
                foreach ( ListViewItem item in uxpSequences.SelectedItems )
                {
                    UpdatableTTSSequence sequence = item.Tag as UpdatableTTSSequence;
                    // Zones are replaced, not merged, so unchecking a zone in the tree removes it
                    // from all selected sequences.
                    sequence.Zones.Clear();
                    for ( int i = 0; i < uxpZoneCheckTree.SelectedZones.Count; i++ )
                    {
                        // Zones that are not UpdatableZone are added as null by the as cast.
                        sequence.Zones.Add( uxpZoneCheckTree.SelectedZones[ i ] as UpdatableZone );
                    }
                    RaiseAfterModifiedEvent();
                }
            }
            return;
        }

        /// <summary>
        /// Names are tried as the sequence resource text followed by 1, 2, 3 and so on until no
        /// live sequence uses it; deleted sequences may keep a name that is reused.
        /// </summary>
        private void OnNewButtonClicked( object sender, EventArgs e )
        {
            // The new sequence is created directly, not from the world list, and joins the world
            // only through the wrapper flagged as new.
            TTSSequence newTtsSequence      = new TTSSequence();
            // Example: with live sequences named with suffixes 1 and 2 the loop tries 1, then 2,
            // then settles on 3; a deleted sequence named with 3 would not block it.
            int sequenceCount               = 1;
            do
            {
                // Increment the cell count and generate a new name
                newTtsSequence.Name     = string.Format( "{0} {1}", Resources.IdSequence, sequenceCount++ );
                // generate a new name for the item until it is NOT one that's in the list
            }
            while ( mSequences.Find( match => ( match.Name == newTtsSequence.Name && !match.IsDeleted ) ) != null );
            // Priority 1 is the spin edit's minimum.
            newTtsSequence.Priority             = 1;        // by default, the lowest priority
            newTtsSequence.Preamble             = false;
            // The new sequence points at the current world, as copies made by OnCopyButtonClicked
            // are given mWorld.
            newTtsSequence.World                = mWorld;
            // Colour is stored as an ARGB int; -1 is all bits set, which Color.FromArgb reads as
            // opaque white.
            newTtsSequence.Colour               = -1;

            UpdatableTTSSequence updatableSequence              = new UpdatableTTSSequence( newTtsSequence, true );
            ListViewItem listViewItem                           = AddSequenceToTree( updatableSequence );
            // The selection is cleared first so only the new item is selected and the editors show
            // it alone.
            uxpSequences.SelectedItems.Clear();
            listViewItem.Selected                               = true;
            RaiseAfterModifiedEvent();
            // Needed when the list was empty before, because DisableEditing had turned the panel
            // off.
            EnableEditing();
        }

        private void OnDeleteButtonClicked( object sender, EventArgs e )
        {
            DeleteSequence();
        }

        /// <summary>
        /// Copies are made only while the list stays below SystemLimits.MaxTTSSequences, so with
        /// several selected some may be skipped. The copies replace the selection.
        /// </summary>
        private void OnCopyButtonClicked( object sender, EventArgs e )
        {
            // Checks the same rule as the button's Enabled state before copying.
            if ( CanDuplicateTtsSequence )
            {
                List<UpdatableTTSSequence> duplicatedSequences = new List<UpdatableTTSSequence>();

                // Items are processed in list view order, so when the limit is reached the copies
                // of later selected items are skipped.
                foreach ( ListViewItem sequence in uxpSequences.SelectedItems )
                {
                    // The count includes copies made earlier in this loop, because they are only
                    // added to the list view afterwards.
                    if ( uxpSequences.Items.Count + duplicatedSequences.Count < SystemLimits.MaxTTSSequences )
                    {
                        // CreateCopy receives the current world, and the copy is added to
                        // mSequences at once but to the list view only after the loop.
                        UpdatableTTSSequence updatableSequence  = ( sequence.Tag as UpdatableTTSSequence ).CreateCopy( mWorld );
                        mSequences.Add( updatableSequence );
                        duplicatedSequences.Add( updatableSequence );
                    }
                }

                if ( duplicatedSequences.Count > 0 )
                {
                    // The originals are deselected so that the added copies, marked selected
                    // before being added, form the new selection.
                    uxpSequences.SelectedItems.Clear();
                    foreach ( UpdatableTTSSequence sequence in duplicatedSequences )
                    {
                        ListViewItem item   = new ListViewItem( sequence.Name );
                        item.Tag            = sequence;
                        item.Selected       = true;
                        uxpSequences.Items.Add( item );
                    }
                    RaiseAfterModifiedEvent();
                }
                // Refreshed because the new items count toward SystemLimits.MaxTTSSequences.
                SetCommandButtonStates();
            }
            return;

        }

        /// <summary>
        /// Runs with ignoreChangeEvents set, so the editor change events raised while the controls
        /// are filled are not written back to every selected sequence.
        /// </summary>
        private void OnSelectedSequenceChanged( object sender, EventArgs e )
        {
            // this flag is here to protect against reselecting sequences (a change event)
            // on a multi selection and then the program setting the controls to the
            // first sequence in the list.
            ignoreChangeEvents      = true;
            if ( uxpSequences.SelectedItems.Count > 0 )
            {
                List<UpdatableTTSSequence> sequenceList = new List<UpdatableTTSSequence>();
                // Sequences are gathered in list view selection order; the first one gives the
                // starting values for the merge in FillControlsWithSequence.
                for ( int i = 0; i < uxpSequences.SelectedItems.Count; i++ )
                {
                    sequenceList.Add( uxpSequences.SelectedItems[ i ].Tag as UpdatableTTSSequence );
                }
                FillControlsWithSequence( sequenceList );
            }
            else
            {
                // un-enable the sequence field
                uxpGeneralConfiguration.Enabled = false;
                tabControl.Enabled            = false;
            }
            // Audio is stopped on every selection change, including when the selection becomes
            // empty.
            StopAudio();
            SetCommandButtonStates();
            // Must be cleared again or every later edit would be dropped by the handlers' early
            // return.
            ignoreChangeEvents      = false;
        }

        private void OnSequenceDeleted( object sender, EventArgs e )
        {
            // Deletion requested from the list itself takes the same path as the toolbar button.
            DeleteSequence();
            return;
        }

        /// <summary>
        /// A click on an item that is focused but not selected selects it and fills the controls
        /// from that single sequence, with change events masked while doing so.
        /// </summary>
        private void OnSequencesMouseUp( object sender, MouseEventArgs e )
        {
            ignoreChangeEvents      = true;
            // Items that are already selected are left alone, so mouse-up on a selected item does
            // not refill the editors.
            if(uxpSequences.FocusedItem != null && !uxpSequences.FocusedItem.Selected)
            {
                uxpSequences.FocusedItem.Selected = true;
                // If selecting the item runs OnSelectedSequenceChanged, that handler clears the
                // flag on exit, so it is set again before the single-sequence fill.
                ignoreChangeEvents      = true;
                UpdatableTTSSequence sequence = (UpdatableTTSSequence)uxpSequences.FocusedItem.Tag;
                List<UpdatableTTSSequence> list = new List<UpdatableTTSSequence>();
                list.Add(sequence);

                FillControlsWithSequence(list);
            }
            // Cleared on every path, including when no fill happened.
            ignoreChangeEvents      = false;

        }

        private void OnNameChanged( object sender, EventArgs e )
        {
            if ( ignoreChangeEvents || uxpSequences.SelectedItems.Count == 0 )
            {
                return;
            }
            // All selected sequences take the same name, and each list item's first column text is
            // updated to match.
            foreach ( ListViewItem item in uxpSequences.SelectedItems )
            {
                UpdatableTTSSequence sequence = item.Tag as UpdatableTTSSequence;
                sequence.Name = nameTextBox.Text;
                item.SubItems[ 0 ].Text = sequence.Name;
            }
            RaiseAfterModifiedEvent();
            return;
        }

        private void OnSelectedVoiceChanged( object sender, EventArgs e )
        {
            // This handler and the scrolling one return early while ignoreChangeEvents is set, so
            // filling the controls does not write back to the selected sequences.
            if ( ignoreChangeEvents )
            {
                return;
            }
            foreach ( ListViewItem item in uxpSequences.SelectedItems )
            {
                UpdatableTTSSequence sequence = item.Tag as UpdatableTTSSequence;
                // Every selected sequence gets the same voice object, so after this they compare
                // equal by reference in the merged view.
                sequence.Voice = ( TTSVoice )voiceListView.SelectedVoice;
            }
            RaiseAfterModifiedEvent();
            return;
        }

        private void OnPriorityValueChanged( object sender, EventArgs e )
        {
            if ( ignoreChangeEvents || uxpSequences.SelectedItems.Count == 0 )
            {
                return;
            }
            foreach ( ListViewItem item in uxpSequences.SelectedItems )
            {
                UpdatableTTSSequence sequence = item.Tag as UpdatableTTSSequence;
                // Convert.ToByte limits the priority to 0..255, matching the spin edit's 1..255
                // range.
                sequence.Priority = Convert.ToByte( prioritySpinEdit.Value );
            }
            RaiseAfterModifiedEvent();
            return;
        }

        private void OnPreambleCheckChanged( object sender, EventArgs e )
        {
            if ( ignoreChangeEvents || uxpSequences.SelectedItems.Count == 0 )
            {
                return;
            }
            foreach ( ListViewItem item in uxpSequences.SelectedItems )
            {
                UpdatableTTSSequence sequence = item.Tag as UpdatableTTSSequence;
                // All selected sequences get the same preamble setting from the one check box.
                if ( uxpPreamble.Checked )
                {
                    sequence.Preamble           = true;
                }
                else
                {
                    sequence.Preamble           = false;
                }
            }
            RaiseAfterModifiedEvent();
            return;
        }

        private void OnAutoRepeatCheckChanged( object sender, EventArgs e )
        {
            if ( ignoreChangeEvents || uxpSequences.SelectedItems.Count == 0 )
            {
                return;
            }
            if ( uxpSequences.SelectedItems.Count > 0 )
            {
                foreach ( ListViewItem item in uxpSequences.SelectedItems )
                {
                    UpdatableTTSSequence sequence           = item.Tag as UpdatableTTSSequence;
                    // Only the Enabled flag changes; the other repeat settings of each sequence
                    // stay as they were.
                    sequence.AutoRepeat.Enabled             = uxpAutoRepeat.Checked;
                    // The auto-repeat tab is shown or hidden with the check box, as
                    // FillControlsWithSequence does.
                    autoRepeatTabPage.PageVisible          = uxpAutoRepeat.Checked;
                }
                RaiseAfterModifiedEvent();
            }
            return;
        }

        private void OnScrollingRadioCheckChanged( object sender, EventArgs e )
        {
            if ( ignoreChangeEvents )
            {
                return;
            }
            // The radio pair is handled through one button's CheckedChanged, which fires when
            // either button is chosen.
            foreach ( ListViewItem item in uxpSequences.SelectedItems )
            {
                UpdatableTTSSequence sequence = item.Tag as UpdatableTTSSequence;
                if ( uxpTextScrolling.Checked )
                {
                    sequence.Scrolling      = true;
                    // The preview is started or stopped once per selected sequence, always with
                    // the same result.
                    uxpScrollingControl.StartScroll();
                }
                else
                {
                    sequence.Scrolling      = false;
                    uxpScrollingControl.StopScroll();
                }
            }
            RaiseAfterModifiedEvent();
            return;
        }

        /// <summary>
        /// The colour reads from and is written to the first selected sequence only.
        /// </summary>
        private void OnOpenColourDialog( object sender, EventArgs e )
        {
            // Only the first selected item is read and updated, so other selected sequences keep
            // their colour.
            UpdatableTTSSequence updatableSequence  = (UpdatableTTSSequence)uxpSequences.SelectedItems[0].Tag;
            mColorDialog.Color                      = Color.FromArgb( updatableSequence.Colour );
            mColorDialog.ShowDialog( this );
            uxpScrollingControl.TextColor           = mColorDialog.Color;
            mColorDialog.Dispose();
            // The chosen colour is stored as ARGB; opaque white gives -1, the value
            // OnNewButtonClicked uses for new sequences.
            updatableSequence.Colour                = mColorDialog.Color.ToArgb();
            RaiseAfterModifiedEvent();
            return;
        }

        private void OnSignageEnabledCheckChanged( object sender, EventArgs e )
        {
            if ( ignoreChangeEvents || uxpSequences.SelectedItems.Count == 0 )
            {
                return;
            }
            if ( uxpSequences.SelectedItems.Count > 0 )
            {
                foreach ( ListViewItem item in uxpSequences.SelectedItems )
                {
                    UpdatableTTSSequence sequence           = item.Tag as UpdatableTTSSequence;
                    // The text box enabled state follows the check box, so signage text can be
                    // edited only while signage is on.
                    sequence.SignageEnabled                 = uxpSignageEnabled.Checked;
                    uxpSignageText.Enabled                  = sequence.SignageEnabled;
                }
                RaiseAfterModifiedEvent();
            }
            return;
        }

        private void OnSignageTextChanged( object sender, EventArgs e )
        {
            if ( ignoreChangeEvents || uxpSequences.SelectedItems.Count == 0 )
            {
                return;
            }
            if ( uxpSequences.SelectedItems.Count > 0 )
            {
                foreach ( ListViewItem item in uxpSequences.SelectedItems )
                {
                    UpdatableTTSSequence sequence           = item.Tag as UpdatableTTSSequence;
                    // All selected sequences take the same signage text.
                    sequence.SignageText                    = uxpSignageText.Text;
                }
                RaiseAfterModifiedEvent();
            }
            return;
        }

        /// <summary>
        /// A click on a new column sorts ascending; a second click on the same column flips the
        /// order.
        /// </summary>
        private void OnVoiceListViewColumnClicked(object sender, ColumnClickEventArgs e)
        {
            // Example: clicking column 2 sorts ascending, clicking it again sorts descending, and
            // then clicking column 0 sorts ascending.
            if (voiceListViewSortColumn != e.Column)
            {
                voiceListViewSortColumn = e.Column;
                voiceListView.Sorting = SortOrder.Ascending;
            }
            else
            {
                if (voiceListView.Sorting == SortOrder.Ascending)
                {
                    voiceListView.Sorting = SortOrder.Descending;
                }
                else
                {
                    voiceListView.Sorting = SortOrder.Ascending;
                }
            }

            // A new comparer is built for each click with the chosen column and order, and the
            // list is sorted at once.
            voiceListView.ListViewItemSorter = new ListViewItemComparer(e.Column, voiceListView.Sorting);
            voiceListView.Sort();
        }

        private void OnAllowInfiniteRepetitionChanged(object sender, EventArgs e)
        {
            if (ignoreChangeEvents || uxpSequences.SelectedItems.Count == 0)
            {
                return;
            }
            // Values are read from the sending repeat editor's AutoRepeat, the merged copy shown
            // in it, not from any sequence.
            AutoRepeatPagingControl repeatControl = sender as AutoRepeatPagingControl;
            if (repeatControl != null)
            {
                // Sequences with auto-repeat off are skipped here and in the other repeat
                // handlers, but AfterModified is raised once for the whole selection.
                foreach (ListViewItem item in uxpSequences.SelectedItems)
                {
                    UpdatableTTSSequence sequence = item.Tag as UpdatableTTSSequence;
                    // Infinite playback permission changes only for sequences with auto-repeat on
                    // whose repetition count may be modified; other selected sequences keep their
                    // value.
                    if(sequence.AutoRepeat.Enabled && sequence.AutoRepeat.CanModifyRepetitionCount)
                    {
                        sequence.AutoRepeat.AllowInfinitePlayback = repeatControl.AutoRepeat.AllowInfinitePlayback;
                    }
                }
                RaiseAfterModifiedEvent();
            }
        }

        private void OnInfiniteRepetitionChanged(object sender, EventArgs e)
        {
            if (ignoreChangeEvents || uxpSequences.SelectedItems.Count == 0)
            {
                return;
            }
            AutoRepeatPagingControl repeatControl = sender as AutoRepeatPagingControl;
            if (repeatControl != null)
            {
                foreach (ListViewItem item in uxpSequences.SelectedItems)
                {
                    UpdatableTTSSequence sequence = item.Tag as UpdatableTTSSequence;
                    if(sequence.AutoRepeat.Enabled)
                    {
                        // Infinite playback is set when the count is fixed, or when it may be
                        // modified and infinite playback is allowed.
                        if (!sequence.AutoRepeat.CanModifyRepetitionCount ||
                            (sequence.AutoRepeat.CanModifyRepetitionCount &&
                             sequence.AutoRepeat.AllowInfinitePlayback))
                        {
                            sequence.AutoRepeat.IsInfinitePlayback = repeatControl.AutoRepeat.IsInfinitePlayback;
                        }
                    }
                }
                RaiseAfterModifiedEvent();
            }
        }

        private void OnUserAdjustableOfRepetitionCountChanged(object sender, EventArgs e)
        {
            if (ignoreChangeEvents || uxpSequences.SelectedItems.Count == 0)
            {
                return;
            }
            AutoRepeatPagingControl repeatControl = sender as AutoRepeatPagingControl;
            if(repeatControl != null)
            {
                foreach (ListViewItem item in uxpSequences.SelectedItems)
                {
                    UpdatableTTSSequence sequence = item.Tag as UpdatableTTSSequence;
                    if(sequence.AutoRepeat.Enabled)
                    {
                        // Applied to every selected sequence with auto-repeat on, whatever its
                        // current CanModifyRepetitionCount value.
                        sequence.AutoRepeat.CanModifyRepetitionCount = repeatControl.AutoRepeat.CanModifyRepetitionCount;
                    }
                }
                RaiseAfterModifiedEvent();
            }
        }

        private void OnUserAdjustableOfRepetitionIntervalChanged(object sender, EventArgs e)
        {
            if (ignoreChangeEvents || uxpSequences.SelectedItems.Count == 0)
            {
                return;
            }
            AutoRepeatPagingControl repeatControl = sender as AutoRepeatPagingControl;
            if (repeatControl != null)
            {
                foreach (ListViewItem item in uxpSequences.SelectedItems)
                {
                    UpdatableTTSSequence sequence = item.Tag as UpdatableTTSSequence;
                    if (sequence.AutoRepeat.Enabled)
                    {
                        // Like the count flag above, applied to every selected sequence with
                        // auto-repeat on.
                        sequence.AutoRepeat.CanModifyRepetitionInterval = repeatControl.AutoRepeat.CanModifyRepetitionInterval;
                    }
                }
                RaiseAfterModifiedEvent();
            }
        }

        private void OnDefaultRepetitionCountChanged(object sender, EventArgs e)
        {
            if (ignoreChangeEvents || uxpSequences.SelectedItems.Count == 0)
            {
                return;
            }
            AutoRepeatPagingControl repeatControl = sender as AutoRepeatPagingControl;
            if(repeatControl != null)
            {
                foreach (ListViewItem item in uxpSequences.SelectedItems)
                {
                    UpdatableTTSSequence sequence = item.Tag as UpdatableTTSSequence;
                    // The default count is left alone for sequences already set to infinite
                    // playback.
                    if (sequence.AutoRepeat.Enabled && !sequence.AutoRepeat.IsInfinitePlayback)
                    {
                        sequence.AutoRepeat.RepetitionCount = repeatControl.AutoRepeat.RepetitionCount;
                    }
                }
                RaiseAfterModifiedEvent();
            }
        }

        private void OnMinimumRepetitionCountChanged(object sender, EventArgs e)
        {
            if (ignoreChangeEvents || uxpSequences.SelectedItems.Count == 0)
            {
                return;
            }
            AutoRepeatPagingControl repeatControl = sender as AutoRepeatPagingControl;
            if (repeatControl != null)
            {
                foreach (ListViewItem item in uxpSequences.SelectedItems)
                {
                    UpdatableTTSSequence sequence = item.Tag as UpdatableTTSSequence;
                    // Minimum and maximum counts change only where the count may be modified; the
                    // interval limits below follow the same rule with CanModifyRepetitionInterval.
                    if (sequence.AutoRepeat.Enabled && sequence.AutoRepeat.CanModifyRepetitionCount)
                    {
                        sequence.AutoRepeat.MinimumRepetitionCount = repeatControl.AutoRepeat.MinimumRepetitionCount;
                    }
                }
                RaiseAfterModifiedEvent();
            }
        }

        private void OnMaximumRepetitionCountChanged(object sender, EventArgs e)
        {
            if (ignoreChangeEvents || uxpSequences.SelectedItems.Count == 0)
            {
                return;
            }
            AutoRepeatPagingControl repeatControl = sender as AutoRepeatPagingControl;
            if (repeatControl != null)
            {
                foreach (ListViewItem item in uxpSequences.SelectedItems)
                {
                    UpdatableTTSSequence sequence = item.Tag as UpdatableTTSSequence;
                    if (sequence.AutoRepeat.Enabled && sequence.AutoRepeat.CanModifyRepetitionCount)
                    {
                        sequence.AutoRepeat.MaximumRepetitionCount = repeatControl.AutoRepeat.MaximumRepetitionCount;
                    }
                }
                RaiseAfterModifiedEvent();
            }
        }

        private void OnDefaultRepetitionIntervalChanged(object sender, EventArgs e)
        {
            if (ignoreChangeEvents || uxpSequences.SelectedItems.Count == 0)
            {
                return;
            }
            AutoRepeatPagingControl repeatControl = sender as AutoRepeatPagingControl;
            if (repeatControl != null)
            {
                foreach (ListViewItem item in uxpSequences.SelectedItems)
                {
                    UpdatableTTSSequence sequence = item.Tag as UpdatableTTSSequence;
                    // The default interval needs only auto-repeat on, whereas the interval limits
                    // below also need CanModifyRepetitionInterval.
                    if (sequence.AutoRepeat.Enabled)
                    {
                        sequence.AutoRepeat.RepetitionInterval = repeatControl.AutoRepeat.RepetitionInterval;
                    }
                }
                RaiseAfterModifiedEvent();
            }
        }

        private void OnMinimumRepetitionIntervalChanged(object sender, EventArgs e)
        {
            if (ignoreChangeEvents || uxpSequences.SelectedItems.Count == 0)
            {
                return;
            }
            AutoRepeatPagingControl repeatControl = sender as AutoRepeatPagingControl;
            if (repeatControl != null)
            {
                foreach (ListViewItem item in uxpSequences.SelectedItems)
                {
                    UpdatableTTSSequence sequence = item.Tag as UpdatableTTSSequence;
                    if (sequence.AutoRepeat.Enabled && sequence.AutoRepeat.CanModifyRepetitionInterval)
                    {
                        sequence.AutoRepeat.MinimumRepetitionInterval = repeatControl.AutoRepeat.MinimumRepetitionInterval;
                    }
                }
                RaiseAfterModifiedEvent();
            }
        }

        private void OnMaximumRepetitionIntervalChanged(object sender, EventArgs e)
        {
            if (ignoreChangeEvents || uxpSequences.SelectedItems.Count == 0)
            {
                return;
            }
            AutoRepeatPagingControl repeatControl = sender as AutoRepeatPagingControl;
            if (repeatControl != null)
            {
                foreach (ListViewItem item in uxpSequences.SelectedItems)
                {
                    UpdatableTTSSequence sequence = item.Tag as UpdatableTTSSequence;
                    if (sequence.AutoRepeat.Enabled && sequence.AutoRepeat.CanModifyRepetitionInterval)
                    {
                        sequence.AutoRepeat.MaximumRepetitionInterval = repeatControl.AutoRepeat.MaximumRepetitionInterval;
                    }
                }
                RaiseAfterModifiedEvent();
            }
        }

        private void OnRepetitionIntervalTimeBaseChanged(object sender, EventArgs e)
        {
            if (ignoreChangeEvents || uxpSequences.SelectedItems.Count == 0)
            {
                return;
            }
            AutoRepeatPagingControl repeatControl = sender as AutoRepeatPagingControl;
            if (repeatControl != null)
            {
                foreach (ListViewItem item in uxpSequences.SelectedItems)
                {
                    UpdatableTTSSequence sequence = item.Tag as UpdatableTTSSequence;
                    if (sequence.AutoRepeat.Enabled)
                    {
                        // The time base changes the unit of the interval values without converting
                        // them.
                        sequence.AutoRepeat.IsRepetitionIntervalSecondBased = repeatControl.AutoRepeat.IsRepetitionIntervalSecondBased;
                    }
                }
                RaiseAfterModifiedEvent();
            }
        }
        #endregion

        #region Private Classes
        /// <summary>
        /// Orders sequences by name with string.CompareTo, which is culture-sensitive.
        /// </summary>
        class SequenceComparer : Comparer<TTSSequence>
        {
            public override int Compare(TTSSequence x, TTSSequence y)
            {
                // Returns the sign of the culture-sensitive name comparison; a null name on x
                // throws.
                return x.Name.CompareTo(y.Name);
            }
        }

        /// <summary>
        /// Compares the text of one subitem column as plain strings, reversed for descending order.
        /// </summary>
        class ListViewItemComparer : IComparer
        {
            /// <summary>
            /// The index of the subitem whose text is compared; an item with fewer subitems throws
            /// ArgumentOutOfRangeException.
            /// </summary>
            private int col;
            /// <summary>
            /// Only Descending reverses the result; any other value sorts ascending.
            /// </summary>
            private SortOrder order;
            public ListViewItemComparer()
            {
                col = 0;
                order = SortOrder.Ascending;
            }
            public ListViewItemComparer(int column, SortOrder order)
            {
                col = column;
                this.order = order;
            }
            public int Compare(object x, object y)
            {
                int returnVal = -1;
              // String.Compare is culture-sensitive and places a null text before any non-null
              // text.
              returnVal = String.Compare(((ListViewItem)x).SubItems[col].Text,
                                          ((ListViewItem)y).SubItems[col].Text);
              // Negating reverses the order: "a" against "b" gives a negative value, which becomes
              // positive for descending.
              if (order == SortOrder.Descending)
                 returnVal *= -1;
              return returnVal;
            }
        }
        #endregion
    }
}
