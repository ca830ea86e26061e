/*
 * Lets the user assign an audio file or a text string to each key of a range derived from one rule
 * field's match settings, and writes those assignments back into the sequence element.
 * SetControlDetail must run first: it stores the mode, protocol, rule and element, fills the field
 * combo, binds the grid's value column and subscribes to audio file events. The shared items list
 * is the grid's data source. Opening the popup reloads it from the element, generating keys when
 * the element has none. Closing the popup after an edit posts the grid editor and copies the rows
 * back through SetEntityDetail. Changing the field regenerates the keys and, unless IgnoreChanges
 * is set, rewrites the element; UpdateControl always rewrites it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

using Teltetia.Core;
using Teltetia.Gui.AudioFiles;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls
{
   public class RangeElementPanel : NurseCallSequenceElementPanel
   {
      /// <summary>
      /// Selects which ItemData property the value column binds to and which element dictionary is
      /// read and written.
      /// </summary>
      public enum Mode
      {
         Audio,
         Text
      }

      #region ItemData struct

      /// <summary>
      /// One grid row: Index is the range key shown read-only in the first column, and the
      /// constructor used fills either Text or Audio, leaving the other null.
      /// </summary>
      public class ItemData
      {
         private string index = null;
         private string text  = null;
         private AudioFileStatus audio = null;

         public string Index
         {
            get { return index; }
            set { index = value; }
         }

         public string Text
         {
            get { return text; }
            set { text = value; }
         }

         public AudioFileStatus Audio
         {
            get { return audio; }
            set { audio = value; }
         }

         public ItemData(string index, string item)
         {
            this.index = index;
            this.text  = item;
         }

         public ItemData(string index, AudioFileStatus item)
         {
            this.index = index;
            this.audio = item;
         }
      }

      #endregion
      
      /// <summary>
      /// Set only by SetControlDetail; it stays Audio until then.
      /// </summary>
      Mode mode = Mode.Audio;

      /// <summary>
      /// Bound to gridControl1 as its data source, so rows are edited in place; the methods below
      /// clear and refill this same instance rather than replacing it.
      /// </summary>
      List<ItemData> items = new List<ItemData>();

      public RangeElementPanel()
      {
         InitializeComponent();

         gridControl1.DataSource = items;
         
         // Any cell edit marks the panel dirty, which is what lets closing the popup write the
         // rows back.
         this.gridView1.CellValueChanging += new CellValueChangedEventHandler(this.OnGridCellValueChanging);

         if (!DesignMode)
         {
            // Outside design mode the panel starts at its minimum height of 45 and a width of 130
            // + 25 = 155, showing just the field row instead of the designer's 340 x 299.
            this.Size = new Size(this.MinimumSize.Width + 25, this.MinimumSize.Height);
         }
      }

      public void SetControlDetail(Mode mode, NurseCallProtocolDefinition protocol, NurseCallRule rule, NurseCallSequenceElement element)
      {
         this.mode  = mode;
         Protocol = protocol;
         Rule     = rule;
         Element  = element;

         // The combo must be filled before FieldIndex is selected; after Clear its index is -1, so
         // a valid FieldIndex changes the selection and runs fieldList_SelectedIndexChanged, which
         // regenerates the keys.
         BuildFieldList();

         this.fieldList.SelectedIndex = element.FieldIndex;

         // The designer's FieldName "Item" is replaced by the ItemData property for the mode;
         // Audio keeps the designer's combo editor, while Text switches to the 250-character text
         // editor.
         switch (mode)
         {
            case Mode.Audio: 
               this.colData.FieldName = "Audio";
               break;

            case Mode.Text: 
               this.colData.FieldName = "Text";
               this.colData.ColumnEdit = this.repositoryItemTextEdit1;
               break;
         }

         // Each call subscribes to the audio file service events once more; ReleaseEventHandlers
         // removes one subscription of each.
         AttachEventHandlers();
      }

      /// <summary>
      /// Rebuilds rows from the element's stored audio files, one per stored key in enumeration
      /// order, and refreshes the combo's choices to the recorded announcements currently
      /// available.
      /// </summary>
      private void PopulateAudioElements()
      {
         this.items.Clear();

         foreach (KeyValuePair<string, Teltetia.Core.AudioFile> p in Element.AudioFiles)
         {
            this.items.Add(new ItemData(p.Key, Services.AudioFileService.GetAudioFileStatus(p.Value)));
         }

         this.repositoryItemComboBox1.Items.Clear();
         this.repositoryItemComboBox1.Items.AddRange(Services.AudioFileService.GetAvailableAudioFilesOfType(Devices.AudioFileTypes.RecordedAnnouncements).ToArray());

         foreach (ItemData data in items)
         {
            if (Element.AudioFiles.ContainsKey(data.Index))
            {
               data.Audio = Services.AudioFileService.GetAudioFileStatus(Element.AudioFiles[data.Index]);
            }
         }
      }

      /// <summary>
      /// Text counterpart of PopulateAudioElements: one row per stored string, keyed as stored.
      /// </summary>
      private void PopulateTextElements()
      {
         this.items.Clear();

         foreach (KeyValuePair<string, string> p in Element.TextStrings)
         {
            this.items.Add(new ItemData(p.Key, p.Value));
         }

         foreach (ItemData data in items)
         {
            if (Element.TextStrings.ContainsKey(data.Index))
            {
               data.Text = Element.TextStrings[data.Index];
            }
         }
      }

      /// <summary>
      /// Replaces the current mode's dictionary on the element with one entry per row; in Audio
      /// mode each row's status is converted back to an AudioFile by the service, rows with a null
      /// Audio included.
      /// </summary>
      public override void SetEntityDetail()
      {
         switch (mode)
         {
            case Mode.Audio: 
               Element.AudioFiles.Clear();
               foreach (ItemData data in items)
               {
                  Element.AudioFiles.Add(data.Index, AudioFileService.GetAudioFile(data.Audio));
               }
               break;

            case Mode.Text: 
               Element.TextStrings.Clear();
               foreach (ItemData data in items)
               {
                  Element.TextStrings.Add(data.Index, data.Text);
               }
               break;
         }
      }

      /// <summary>
      /// Pulls values from the element by key, regenerates keys from the rule, then writes back.
      /// The pull must come first because GenerateRangeElements carries values over by row
      /// position, not by key; SetEntityDetail runs last so the element holds exactly the new keys.
      /// </summary>
      public void UpdateControl()
      {
         for (int i= 0; i<items.Count; i++)
         {
            switch (mode)
            {
               case Mode.Audio: 
                  if (Element.AudioFiles.ContainsKey(items[i].Index))
                  {
                     items[i].Audio = AudioFileService.GetAudioFileStatus(Element.AudioFiles[items[i].Index]);
                  }
                  break;

               case Mode.Text: 
                  if (Element.TextStrings.ContainsKey(items[i].Index))
                  {
                     items[i].Text = Element.TextStrings[items[i].Index];
                  }
                  break;
            }
         }
         
         GenerateRangeElements();
         RefreshDataSource();
         SetEntityDetail();
      }

      /// <summary>
      /// Reassigns the same list and makes both grid and view re-read it, since a plain List raises
      /// no change notifications.
      /// </summary>
      private void RefreshDataSource()
      {
         this.gridControl1.DataSource = items;
         this.gridControl1.RefreshDataSource();
         this.gridView1.RefreshData();
      }

      /// <summary>
      /// The service keeps delegates to this panel until ReleaseEventHandlers removes them; removal
      /// works with fresh delegate instances because delegates compare equal by target and method.
      /// </summary>
      private void AttachEventHandlers()
      {
         AudioFileService.AudioFileAdded   += new AudioFileEventHandler(this.OnAudioFileAdded);
         AudioFileService.AudioFileDeleted += new AudioFileEventHandler(this.OnAudioFileDeleted);
         AudioFileService.AudioFileRenamed += new AudioFileChangedEventHandler(this.OnAudioFileRenamed);
      }

      public override void ReleaseEventHandlers()
      {
         AudioFileService.AudioFileAdded   -= new AudioFileEventHandler(this.OnAudioFileAdded);
         AudioFileService.AudioFileDeleted -= new AudioFileEventHandler(this.OnAudioFileDeleted);
         AudioFileService.AudioFileRenamed -= new AudioFileChangedEventHandler(this.OnAudioFileRenamed);
      }

      // PRIVATE

      #region Field Management Methods

      private void BuildFieldList()
      {
         // Flattens every TAP transaction's fields into one list in transaction order; a position
         // in this list is what SetControlDetail selects from Element.FieldIndex.
         this.fieldList.Items.Clear();
         foreach (NurseCallProtocolTapTransaction transaction in Protocol.TapTransactions)
         {
            foreach (NurseCallProtocolField field in transaction.Fields)
            {
               this.fieldList.Items.Add(field);
            }
         }
      }

      // Generate the actual ranges for the currently chosen field
      private void GenerateRangeElements()
      {
         // With no field at that index the rows are left untouched.
         NurseCallField field = Rule.GetField(Element.FieldIndex);

         if (field != null)
         {
            List<string> keys = new List<string>(); // For keeping track of generated ranges
            NurseCallFieldMatch match;

            // A non-empty Equals match takes precedence and yields a flat list of keys; otherwise
            // up to three nested levels are combined.
            if (field.GetMatchByIndex(NurseCallMatchElement.Equals).IsEmpty)
            {
               bool foundData = false;
               // Keys are only generated when at least one of match slots 0 to 2 has a
               // non-inverse, non-empty range; otherwise keys stays empty and every row is removed
               // below.
               for (int i = 0; i<3; ++i)
               {
                  if (field.GetMatchByIndex(i).Range.Count > 0 &&
                      !field.GetMatchByIndex(i).Inverse)
                  {
                     foundData = true;
                     break;
                  }
               }
               
               if (foundData)
               {
                  match = field.GetMatchByIndex(NurseCallMatchElement.StartsWith);
                  
                  // A level that is inverse or has an empty range runs exactly once at index 0, so
                  // it never multiplies the number of keys.
                  int max = 0;
                  if (!match.Inverse && match.Range.Count > 0)
                     max = match.Range.Count - 1;

                  for (int page = 0; page <= max; ++page)
                  {
                     NurseCallFieldMatch match2 = field.GetMatchByIndex(NurseCallMatchElement.Contains);

                     int max2 = 0;
                     if (!match2.Inverse && match2.Range.Count > 0)
                        max2 = match2.Range.Count - 1;

                     for (int paragraph = 0; paragraph <= max2; ++paragraph)
                     {
                        NurseCallFieldMatch match3 = field.GetMatchByIndex(NurseCallMatchElement.EndsWith);

                        int max3 = 0;
                        if (!match3.Inverse && match3.Range.Count > 0)
                           max3 = match3.Range.Count - 1;

                        for (int bullet = 0; bullet <= max3; ++bullet)
                        {
                           string key = String.Empty;

                           // Example: StartsWith has prefix "P" and a numeric range with Lower "1"
                           // and Count 2, Contains has no prefix and an empty range, and EndsWith
                           // has no prefix and a numeric range with Lower "5" and Count 2. Page 0
                           // gives "P1"; Contains adds nothing and no separator; EndsWith adds ":"
                           // and "5", giving "P1:5", then "P1:6", "P2:5", "P2:6".
                           string pageDigit = GetRangeElementString(match, page);
                           string paragraphDigit = GetRangeElementString(match2, paragraph);
                           string bulletDigit = GetRangeElementString(match3, bullet);

                           // An inverse level adds neither its prefix nor its digit, and ":" is
                           // inserted only when a part is already present and the next part is
                           // non-empty, so a key never starts or ends with a separator.
                           if (!match.Inverse)
                           {
                              key = match.Prefix + pageDigit;
                           }

                           if (key.Length > 0 && !match2.Inverse)
                           {
                              if (match2.Prefix.Length > 0 ||
                                  paragraphDigit.Length > 0)
                              {
                                 key += ":";
                              }
                           }

                           if (!match2.Inverse)
                           {
                              key += match2.Prefix + paragraphDigit;
                           }

                           if (key.Length > 0 && !match3.Inverse)
                           {
                              if (match3.Prefix.Length > 0 ||
                                 bulletDigit.Length > 0)
                              {
                                 key += ":";
                              }
                           }

                           if (!match3.Inverse)
                           {
                              key += match3.Prefix + bulletDigit;
                           }

                           keys.Add(key);
                        }
                     }
                  }
               }
            }
            else
            {
               match = field.GetMatchByIndex(NurseCallMatchElement.Equals);

               // An inverse Equals produces no keys, which clears every row below.
               if (!match.Inverse)
               {
                  for (int i = 0; i < match.Range.Count; ++i)
                  {
                     // Example: prefix "B" with a numeric range of Lower "3" and Count 3 gives
                     // "B3", "B4", "B5".
                     keys.Add(string.Format("{0}", match.Prefix + GetRangeElementString(match, i)));
                  }
               }
            }
            
            // Get the number of items that there should be now
            List<ItemData> updateItems = new List<ItemData>();
            // Existing values are carried over by row position: row i keeps whatever items[i] held
            // even if its key has changed, and rows beyond the old count start with a null value.
            for (int i = 0; i < keys.Count; ++i)
            {
               ItemData updateData = null;
               
               switch (mode)
               {
                  case Mode.Audio: 
                     // Get the current audio file, if hte data exists
                     AudioFileStatus currentFile = null; 
                     if (i < items.Count)
                        currentFile = items[i].Audio;
                     updateData = new ItemData(keys[i], currentFile); 
                     break;

                  case Mode.Text: 
                     // Get the current text, if the data exists
                     string currentText = null;
                     if (i < items.Count)
                        currentText = items[i].Text;
                     updateData = new ItemData(keys[i], currentText);
                     break;
               }

               updateItems.Add(updateData);
            }

            // Update the item collection
            items.Clear();
            items.AddRange(updateItems);

         }
      }
      
      // Get the string for an element based on its position in its range
      private static string GetRangeElementString(NurseCallFieldMatch match, int current)
      {
         // Returns an empty string for an empty, inverse or zero-length match. A numeric range
         // adds the offset to Lower as an integer, so Lower "8" with current 3 gives "11". Any
         // other range steps through Resources.IdNurseCallRangeAlphabet from the position of
         // Lower, so Lower at position 2 with current 1 yields the character at position 3.
         if (!match.IsEmpty && !match.Inverse && match.Range.Count > 0)
         {
            if (match.Range.IsNumeric)
            {
               int lower = int.Parse(match.Range.Lower);
               return (lower + current).ToString();
            }
            else
            {
               int lower = Resources.IdNurseCallRangeAlphabet.IndexOf(match.Range.Lower);
               return Resources.IdNurseCallRangeAlphabet[lower + current].ToString();
            }
         }

         return String.Empty;
      }
      #endregion
      #region Event Handlers

      private void fieldList_SelectedIndexChanged(object sender, EventArgs args)
      {
         // Maps the selected protocol field back to its index through the protocol, then rebuilds
         // the rows; the element is only rewritten and the change reported when IgnoreChanges is
         // false.
         Element.FieldIndex = Protocol.GetFieldIndex(this.fieldList.SelectedItem as NurseCallProtocolField);
         GenerateRangeElements();
         RefreshDataSource();

         if (!IgnoreChanges)
         {
            SetEntityDetail();
            RaiseModifiedEvent();
         }
      }

      private void OnAudioFileAdded(AudioFileStatus audioFileStatus)
      {
         // Adds the new file to the value column's choices; rows are not changed.
         this.repositoryItemComboBox1.Items.Add((AudioFileStatus) audioFileStatus);
      }

      private void OnAudioFileDeleted(AudioFileStatus audioFileStatus)
      {

         // Service events can arrive on a thread other than the UI thread, so the handler re-posts
         // itself there before touching the combo or the grid.
         if (InvokeRequired)
         {
            BeginInvoke(new AudioFileEventHandler(OnAudioFileDeleted), new object[] {audioFileStatus});
            return;
         }

         if (this.repositoryItemComboBox1.Items.Contains(audioFileStatus))
         {
            this.repositoryItemComboBox1.Items.Remove(audioFileStatus);
         }

         bool modified = false;

         // In Text mode only the combo is updated. Rows referring to the deleted status are
         // cleared, but the element keeps its entry until SetEntityDetail next runs.
         switch (mode)
         {
            case Mode.Audio:

               // Remove any references to the deleted file from the items
               foreach (ItemData data in items)
               {
                  if (data.Audio == audioFileStatus)
                  {
                     data.Audio = null;
                     modified = true;
                  }
               }
               break;          
         }

         if (modified)
         {
            gridView1.RefreshData();
         }
      }

      private void OnAudioFileRenamed(AudioFileStatus previousAudioFile, AudioFileStatus audioFile)
      {
         // Only repaints; the rows and the element are left as they are.
         gridView1.RefreshData();
      }

      #endregion
      #region Control Events

      private void OnGridCellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
      {
         IsDirty = true;
      }

      private void OnRangePopupContainerQueryResultValue(object sender, DevExpress.XtraEditors.Controls.QueryResultValueEventArgs e)
      {
         // Only update if there are changes
         if (IsDirty)
         {
            // PostEditor commits the value still held in an open cell editor to its row before the
            // rows are copied to the element; without it the last edit would be lost.
            gridView1.PostEditor();
            this.SetEntityDetail();
            RaiseModifiedEvent();
         }
      }

      private void OnRangePopupContainerQueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
      {
         // Any open editor is closed without saving, then rows are reloaded from the element, so
         // edits not written back on an earlier close are discarded. Keys are only generated from
         // the rule when the element has none stored.
         gridView1.HideEditor();
         
         if (mode == Mode.Text)
         {
            PopulateTextElements();
         }
         else
         {
            PopulateAudioElements();
         }

         if (items.Count == 0)
         {
            GenerateRangeElements();
         }

         RefreshDataSource(); 
      }

      #endregion

      // MANAGED RESOURCES

      #region Dispose

      protected override void Dispose(bool disposing)
      {
          if (disposing && (components != null))
          {
              components.Dispose();
          }
          base.Dispose(disposing);
      }

      #endregion
      #region Form Designer generated code

      /// <summary>
      /// Designer layout: the field combo, the small popup button beside it, and the popup holding
      /// the two-column grid with its combo and text editors. It also wires the field-change
      /// handler and the popup open and close handlers.
      /// </summary>
      private void InitializeComponent()
      {
         this.popupContainerControl1 = new DevExpress.XtraEditors.PopupContainerControl();
         this.gridControl1 = new DevExpress.XtraGrid.GridControl();
         this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
         this.colRange = new DevExpress.XtraGrid.Columns.GridColumn();
         this.colData = new DevExpress.XtraGrid.Columns.GridColumn();
         this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
         this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
         this.fieldList = new System.Windows.Forms.ComboBox();
         this.rangePopupContainer = new Teltetia.Gui.Controls.DialogPopupContainerEdit();
         ((System.ComponentModel.ISupportInitialize)(this.closeButton)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.popupContainerControl1)).BeginInit();
         this.popupContainerControl1.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.rangePopupContainer.Properties)).BeginInit();
         this.SuspendLayout();
         // 
         // closeButton
         // 
         this.closeButton.Location = new System.Drawing.Point(321, 3);
         // 
         // popupContainerControl1
         // 
         this.popupContainerControl1.Controls.Add(this.gridControl1);
         this.popupContainerControl1.Location = new System.Drawing.Point(6, 48);
         this.popupContainerControl1.Name = "popupContainerControl1";
         this.popupContainerControl1.Size = new System.Drawing.Size(316, 212);
         this.popupContainerControl1.TabIndex = 5;
         // 
         // gridControl1
         // 
         this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
         this.gridControl1.Location = new System.Drawing.Point(0, 0);
         this.gridControl1.MainView = this.gridView1;
         this.gridControl1.Name = "gridControl1";
         this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemComboBox1,
            this.repositoryItemTextEdit1});
         this.gridControl1.Size = new System.Drawing.Size(316, 212);
         this.gridControl1.TabIndex = 0;
         this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
         // 
         // gridView1
         // 
         this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colRange,
            this.colData});
         this.gridView1.GridControl = this.gridControl1;
         this.gridView1.Name = "gridView1";
         this.gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
         this.gridView1.OptionsCustomization.AllowColumnMoving = false;
         this.gridView1.OptionsCustomization.AllowFilter = false;
         this.gridView1.OptionsCustomization.AllowSort = false;
         this.gridView1.OptionsMenu.EnableColumnMenu = false;
         this.gridView1.OptionsMenu.EnableFooterMenu = false;
         this.gridView1.OptionsMenu.EnableGroupPanelMenu = false;
         this.gridView1.OptionsView.ShowGroupPanel = false;
         this.gridView1.OptionsView.ShowIndicator = false;
         // 
         // colRange
         // 
         this.colRange.AppearanceCell.Options.UseTextOptions = true;
         this.colRange.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
         this.colRange.AppearanceHeader.Options.UseTextOptions = true;
         this.colRange.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
         this.colRange.Caption = "Index";
         this.colRange.FieldName = "Index";
         this.colRange.Name = "colRange";
         this.colRange.OptionsColumn.AllowEdit = false;
         this.colRange.Visible = true;
         this.colRange.VisibleIndex = 0;
         this.colRange.Width = 100;
         // 
         // colData
         // 
         this.colData.Caption = "Value";
         this.colData.ColumnEdit = this.repositoryItemComboBox1;
         this.colData.FieldName = "Item";
         this.colData.Name = "colData";
         this.colData.Visible = true;
         this.colData.VisibleIndex = 1;
         this.colData.Width = 214;
         // 
         // repositoryItemComboBox1
         // 
         this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
         this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
         this.repositoryItemComboBox1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
         // 
         // repositoryItemTextEdit1
         // 
         this.repositoryItemTextEdit1.AutoHeight = false;
         this.repositoryItemTextEdit1.MaxLength = 250;
         this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
         // 
         // fieldList
         // 
         this.fieldList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.fieldList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.fieldList.FormattingEnabled = true;
         this.fieldList.Location = new System.Drawing.Point(6, 21);
         this.fieldList.Name = "fieldList";
         this.fieldList.Size = new System.Drawing.Size(301, 21);
         this.fieldList.TabIndex = 4;
         this.fieldList.SelectedIndexChanged += new System.EventHandler(this.fieldList_SelectedIndexChanged);
         // 
         // rangePopupContainer
         // 
         this.rangePopupContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.rangePopupContainer.Location = new System.Drawing.Point(313, 21);
         this.rangePopupContainer.Name = "rangePopupContainer";
         this.rangePopupContainer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
         this.rangePopupContainer.Properties.PopupControl = this.popupContainerControl1;
         this.rangePopupContainer.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
         this.rangePopupContainer.Size = new System.Drawing.Size(24, 20);
         this.rangePopupContainer.TabIndex = 6;
         this.rangePopupContainer.QueryResultValue += new DevExpress.XtraEditors.Controls.QueryResultValueEventHandler(this.OnRangePopupContainerQueryResultValue);
         this.rangePopupContainer.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.OnRangePopupContainerQueryPopUp);
         // 
         // RangeElementPanel
         // 
         this.BackColor = System.Drawing.Color.LightSkyBlue;
         this.Controls.Add(this.popupContainerControl1);
         this.Controls.Add(this.rangePopupContainer);
         this.Controls.Add(this.fieldList);
         this.MinimumSize = new System.Drawing.Size(130, 45);
         this.Name = "RangeElementPanel";
         this.Size = new System.Drawing.Size(340, 299);
         this.Controls.SetChildIndex(this.closeButton, 0);
         this.Controls.SetChildIndex(this.fieldList, 0);
         this.Controls.SetChildIndex(this.rangePopupContainer, 0);
         this.Controls.SetChildIndex(this.popupContainerControl1, 0);
         this.Controls.SetChildIndex(this.elementLabel, 0);
         ((System.ComponentModel.ISupportInitialize)(this.closeButton)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.popupContainerControl1)).EndInit();
         this.popupContainerControl1.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.rangePopupContainer.Properties)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();

      }

      /// <summary>
      /// Designer-created controls; SetControlDetail changes colData's bound field and editor at
      /// run time.
      /// </summary>
      private PopupContainerControl popupContainerControl1;
      private GridControl gridControl1;
      private GridView gridView1;
      private GridColumn colRange;
      private GridColumn colData;
      private DialogPopupContainerEdit rangePopupContainer;
      private RepositoryItemComboBox repositoryItemComboBox1;
      private RepositoryItemTextEdit repositoryItemTextEdit1;
      private ComboBox fieldList;

      private System.ComponentModel.IContainer components = null;

      #endregion
   }
}
