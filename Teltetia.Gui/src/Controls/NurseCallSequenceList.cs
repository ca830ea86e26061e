/*
 * Edits the ordered elements of one nurse call rule through a palette of six element kinds and a
 * flow list that holds one element panel per element. SetControlDetail builds the panels from
 * rule.SequenceElements. Palette clicks, palette drags and drops of existing panels then change
 * the list and the model together, and SetEntityDetail writes the panels' values back and rebuilds
 * the model in panel order. Adds, drops and deletes each renumber the panels' Index values,
 * recalculate the audio length shown in lengthLabel, and then raise Modified; an edit inside a
 * panel only recalculates the length before Modified. The fields rule, protocol and
 * selectedSequenceElement are shared by all handlers, and while rule is null the add, drop and
 * menu delete handlers do nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Clipboard;
using Teltetia.Core;
using Teltetia.Gui.AudioFiles;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls
{
  /// <summary>
  /// Editor for the ordered sequence elements of one nurse call rule. It keeps the panels in
  /// sequenceElementList in step with rule.SequenceElements and reports every change through
  /// Modified.
  /// </summary>
  public class NurseCallSequenceList : UserControl
  {
    #region Private Members

    /// <summary>
    /// This width is used for range element panels when they are created from the palette or by a
    /// drop.
    /// </summary>
    private const int PanelWidth = 110;

    /// <summary>
    /// Stored on every SetControlDetail call, even when the rule is rejected, and handed to the
    /// field and range panels, which need the protocol as well as the rule.
    /// </summary>
    private NurseCallProtocolDefinition protocol;
    /// <summary>
    /// Null whenever no editable rule is loaded. The add, drop and delete handlers change this
    /// rule's SequenceElements list directly, in the same step as they change the panel list.
    /// </summary>
    private NurseCallRule rule;

    /// <summary>
    /// The caption shows the rule name. The designer leaves this group box disabled until
    /// SetControlDetail accepts a rule.
    /// </summary>
    private System.Windows.Forms.GroupBox uxpSequenceElements;
    private System.Windows.Forms.Panel panelSequenceElementContainer;
    /// <summary>
    /// The order of this list's Controls is the sequence order. Loops over it cast each child to
    /// NurseCallSequenceElementPanel, so it must hold only element panels.
    /// </summary>
    private System.Windows.Forms.FlowLayoutPanel sequenceElementList;
    /// <summary>
    /// Each of the six palette entries is a Panel that holds a PictureBox swatch and a Label. The
    /// swatch's BackColor is reused as the BackColor of every element panel of that kind.
    /// </summary>
    private System.Windows.Forms.Panel panelAudioFileRange;
    private System.Windows.Forms.PictureBox imageAudioFileRange;
    private System.Windows.Forms.Label labelAudioFileRange;
    private System.Windows.Forms.Panel panelText;
    private System.Windows.Forms.PictureBox imageText;
    private System.Windows.Forms.Label labelText;
    private System.Windows.Forms.Panel panelTextFromField;
    private System.Windows.Forms.PictureBox imageTextFromField;
    private System.Windows.Forms.Label labelTextFromField;
    private System.Windows.Forms.Panel panelAudioFile;
    private System.Windows.Forms.PictureBox imageAudioFile;
    private System.Windows.Forms.Label labelAudioFile;
    private System.Windows.Forms.Panel panelTextRange;
    private System.Windows.Forms.PictureBox imageTextRange;
    private System.Windows.Forms.Label labelTextRange;
    /// <summary>
    /// Holds a single Delete item, which removes whichever panel selectedSequenceElement currently
    /// refers to.
    /// </summary>
    private System.Windows.Forms.ContextMenuStrip sequenceElementContextMenu;
    private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
    private System.Windows.Forms.Panel panelAudioFileFromField;
    private System.Windows.Forms.PictureBox imageAudioFileFromField;
    private System.Windows.Forms.Label labelAudioFileFromField;

    /// <summary>
    /// At most one panel is highlighted at a time. OnSequenceElementSelected sets this field, and
    /// both delete handlers set it back to null when they remove the referenced panel.
    /// </summary>
    private NurseCallSequenceElementPanel selectedSequenceElement;
    /// <summary>
    /// The gap in pixels between the length label's right edge and its parent's right edge. It is
    /// measured once, in the constructor.
    /// </summary>
    private int lengthLabelRightMargin;
    /// <summary>
    /// Shows either the formatted total audio length of the loaded rule or the "no message" text.
    /// </summary>
    private Label lengthLabel;

    /// <summary>
    /// Raised after a palette click, a drop, a delete or an edit inside a panel, and also after a
    /// palette drag ends. SetControlDetail and UpdateRule do not raise it.
    /// </summary>
    public event Action Modified;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    #endregion

    #region Constructor

    /// <summary>
    /// InitializeComponent must run before the margin is measured, because the measurement reads
    /// the designer layout of lengthLabel.
    /// </summary>
    public NurseCallSequenceList()
    {
      InitializeComponent();

      // The right-hand gap is taken from the designer layout so that OnLengthLabelSizeChanged can
      // keep the auto-sized label aligned to the right. For example, a parent width of 969 with
      // the label's right edge at 966 gives a margin of 3.
      lengthLabelRightMargin = lengthLabel.Parent.Width - lengthLabel.Right;
    }
    #endregion

    #region Public Methods

    public void SetControlDetail(NurseCallProtocolDefinition protocol, NurseCallRule rule)
    {
      // The old panels are removed before the rule is checked, so a null rule, or a rule that has
      // a PageCode, also leaves the list empty.
      sequenceElementList.Controls.Clear();
      this.protocol = protocol;
      // Sequences can be edited only for a rule that has no PageCode. Any other rule, and a null
      // rule, leaves the control disabled with the "no message" text.
      if (rule != null && rule.PageCode == null)
      {
        // Concatenating with "" shows a null Name as empty text rather than failing.
        uxpSequenceElements.Text = string.Format("{0} [{1}]", Resources.IdSequenceEditor, ("" + rule.Name));
        // Both the whole control and the group box are enabled, because the group box starts out
        // disabled in the designer.
        Enabled = true;

        this.rule = rule;

        uxpSequenceElements.Enabled = true;
        // Panels are added in the model's order, so after renumbering each panel's Index equals
        // its element's position in rule.SequenceElements.
        foreach (NurseCallSequenceElement element in rule.SequenceElements)
        {
          if (element.ElementType == NurseCallElementType.Text)
          {
            TextElementPanel elementPanel = new TextElementPanel();
            // IgnoreChanges stays true only while the panel is filled from the element. It is
            // cleared again before the panel is added to the list.
            elementPanel.IgnoreChanges = true;
            // The list panel takes its colour from the matching palette swatch, so an element in
            // the list looks like its palette entry.
            elementPanel.BackColor = imageText.BackColor;
            elementPanel.SetControlDetail(rule, element);
            // All panel kinds report back through the same three handlers, whatever their type.
            elementPanel.Selected += OnSequenceElementSelected;
            elementPanel.Deleted += OnSequenceElementDeleted;
            elementPanel.Modified += OnSequenceElementModified;
            elementPanel.IgnoreChanges = false;
            this.sequenceElementList.Controls.Add(elementPanel);
          }
          else if (element.ElementType == NurseCallElementType.TextFromField)
          {
            // FieldElementPanel serves both TextFromField and AudioFromField. Only the element's
            // type and the colour tell the two kinds apart here.
            FieldElementPanel elementPanel = new FieldElementPanel();
            elementPanel.IgnoreChanges = true;
            elementPanel.BackColor = imageTextFromField.BackColor;
            elementPanel.SetControlDetail(protocol, rule, element);
            elementPanel.Selected += OnSequenceElementSelected;
            elementPanel.Deleted += OnSequenceElementDeleted;
            elementPanel.Modified += OnSequenceElementModified;
            elementPanel.IgnoreChanges = false;
            this.sequenceElementList.Controls.Add(elementPanel);
          }
          else if (element.ElementType == NurseCallElementType.TextRange)
          {
            RangeElementPanel elementPanel = new RangeElementPanel();
            elementPanel.IgnoreChanges = true;
            // Range panels are given the fixed width of 110, the same value as PanelWidth.
            elementPanel.Width = 110;
            elementPanel.BackColor = imageTextRange.BackColor;
            // Text and audio ranges share RangeElementPanel; the Mode argument selects which of
            // the two the panel edits.
            elementPanel.SetControlDetail(RangeElementPanel.Mode.Text, protocol, rule, element);
            elementPanel.Selected += OnSequenceElementSelected;
            elementPanel.Deleted += OnSequenceElementDeleted;
            elementPanel.Modified += OnSequenceElementModified;
            elementPanel.IgnoreChanges = false;
            this.sequenceElementList.Controls.Add(elementPanel);
          }
          else if (element.ElementType == NurseCallElementType.AudioFile)
          {
            AudioFileElementPanel elementPanel = new AudioFileElementPanel();
            elementPanel.IgnoreChanges = true;
            elementPanel.BackColor = imageAudioFile.BackColor;
            elementPanel.SetControlDetail(rule, element);
            elementPanel.Selected += OnSequenceElementSelected;
            elementPanel.Deleted += OnSequenceElementDeleted;
            elementPanel.Modified += OnSequenceElementModified;
            elementPanel.IgnoreChanges = false;
            this.sequenceElementList.Controls.Add(elementPanel);
          }
          else if (element.ElementType == NurseCallElementType.AudioFromField)
          {
            // This is the same panel class as the TextFromField branch, filled in the same way but
            // given the audio swatch colour.
            FieldElementPanel elementPanel = new FieldElementPanel();
            elementPanel.IgnoreChanges = true;
            elementPanel.BackColor = imageAudioFileFromField.BackColor;
            elementPanel.SetControlDetail(protocol, rule, element);
            elementPanel.Selected += OnSequenceElementSelected;
            elementPanel.Deleted += OnSequenceElementDeleted;
            elementPanel.Modified += OnSequenceElementModified;
            elementPanel.IgnoreChanges = false;
            this.sequenceElementList.Controls.Add(elementPanel);
          }
          else if (element.ElementType == NurseCallElementType.AudioFileRange)
          {
            // This is the same RangeElementPanel as for text ranges, but in Mode.Audio.
            RangeElementPanel elementPanel = new RangeElementPanel();
            elementPanel.IgnoreChanges = true;
            elementPanel.Width = 110;
            elementPanel.BackColor = imageAudioFileRange.BackColor;
            elementPanel.SetControlDetail(RangeElementPanel.Mode.Audio, protocol, rule, element);
            elementPanel.Selected += OnSequenceElementSelected;
            elementPanel.Deleted += OnSequenceElementDeleted;
            elementPanel.Modified += OnSequenceElementModified;
            elementPanel.IgnoreChanges = false;
            this.sequenceElementList.Controls.Add(elementPanel);
          }
        }

        // Indexes and length are refreshed once, after all the panels have been added.
        RecalculateSequenceElementIndexNumbers();
        // This call reads this.rule, which is why the field is assigned before the loop runs.
        RecalculateSequenceLength();
      }
      else
      {
        // When the rule is rejected, the caption is blanked and the label shows the "no message"
        // text instead of a length.
        uxpSequenceElements.Text = string.Empty;
        lengthLabel.Text = Resources.IdNurseCallNoMessage;
        Enabled = false;
        // With rule null, SetEntityDetail, the length calculation and the add and drop handlers
        // all skip their model work.
        this.rule = null;
      }
    }

    /// <summary>
    /// Rebuilds rule.SequenceElements in the on-screen order, after each panel has written its own
    /// values back to its element.
    /// </summary>
    public void SetEntityDetail()
    {
      if (this.rule != null)
      {
        // This step does nothing when no rule is loaded.
        rule.SequenceElements.Clear();
        // Each panel first writes its on-screen values into its element and then the element is
        // added back, so the model ends up with both the edits and the panel order. The foreach
        // cast fails if the list holds any other kind of control.
        foreach (NurseCallSequenceElementPanel elementPanel in sequenceElementList.Controls)
        {
          elementPanel.SetEntityDetail();
          rule.SequenceElements.Add(elementPanel.Element);
        }
      }
    }

    /// <summary>
    /// Lets each element panel release its own handlers, for example before the control is reused
    /// or closed.
    /// </summary>
    public void ReleaseEventHandlers()
    {
      // Each child panel releases its own handlers through this call.
      foreach (NurseCallSequenceElementPanel elementPanel in sequenceElementList.Controls)
      {
        elementPanel.ReleaseEventHandlers();
      }
    }

    /// <summary>
    /// Updates the caption to the given rule, or to the "no rule" text when it is null. The stored
    /// rule is not replaced; only the length is recalculated.
    /// </summary>
    public void UpdateRule(NurseCallRule rule)
    {
      // The argument is used only for the caption. The length below is still computed from the
      // stored this.rule, so a null stored rule shows the "no message" text.
      if (rule != null)
      {
        uxpSequenceElements.Text = string.Format("{0} [{1}]", Resources.IdSequenceEditor, ("" + rule.Name));
      }
      else
      {
        uxpSequenceElements.Text = Resources.IdNoRuleSelected;
      }

      RecalculateSequenceLength();
    }

    /// <summary>
    /// Only range panels are refreshed; the other panel types are left as they are.
    /// </summary>
    public void UpdateRuleField(NurseCallField updatedField)
    {
      // The variable is reused on each pass of the loop. The as cast yields null for text, field
      // and audio panels, and those are skipped.
      RangeElementPanel panel = null;

      foreach (Control comp in sequenceElementList.Controls)
      {
        panel = comp as RangeElementPanel;
        if (panel != null)
        {
          // No field is passed to the panel; each range panel refreshes itself through
          // UpdateControl.
          panel.UpdateControl();
        }
      }
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// The null check means raising the event with no subscribers does nothing.
    /// </summary>
    private void RaiseModifiedEvent()
    {
      if (this.Modified != null)
      {
        this.Modified();
      }
    }

    /// <summary>
    /// Adds up the audio length of the rule's elements. An element with a single AudioFile adds
    /// that file's length. An element with a set of AudioFiles adds only the longest file in the
    /// set. Files with no status add nothing. For example, 1000 s plus the longest of {300 s, 900
    /// s} gives 1900 s, which is over 1800 and turns the label red.
    /// </summary>
    private void RecalculateSequenceLength()
    {
      // The total starts at 0, so a rule with no audio elements, or no rule at all, gives a length
      // of 0.
      decimal lengthInSeconds = 0;
      if (this.rule != null)
      {
        foreach (NurseCallSequenceElement element in this.rule.SequenceElements)
        {
          // A single AudioFile takes precedence. The AudioFiles dictionary is looked at only when
          // AudioFile is null.
          if (element.AudioFile != null)
          {
            // A null status means the file's length is not known, and the file adds nothing to the
            // total.
            AudioFileStatus audioFileStatus = AudioFileService.GetAudioFileStatus(element.AudioFile);
            if (audioFileStatus != null)
            {
              lengthInSeconds += (decimal)audioFileStatus.LengthInSeconds;
            }
          }
          else if (element.AudioFiles != null && element.AudioFiles.Count > 0)
          {
            // Each float length is converted to decimal before it is added to the total.
            lengthInSeconds += (decimal)GetLongestLengthFromList(element.AudioFiles);
          }
        }
      }

      // The limit is 1800 seconds. A total of exactly 1800 still shows in the normal colour, and
      // the same 1800 is passed to the formatter.
      if (lengthInSeconds > 1800)
      {
        // Example: a total of 1800.5 is red, while 1800 stays in the normal colour.
        this.lengthLabel.ForeColor = Color.Red;
      }
      else
      {
        this.lengthLabel.ForeColor = SystemColors.WindowText;
      }

      if (this.rule != null)
      {
        // The formatter is given the resource format, the total and the limit of 1800.
        lengthLabel.Text = AudioFileService.GetFormattedTimeStringFromSeconds(Resources.IdMessageLength, lengthInSeconds, 1800);
      }
      else
      {
        // With no rule the total stays 0, so the colour set above is always WindowText in this
        // case.
        lengthLabel.Text = Resources.IdNurseCallNoMessage;
      }
    }

    /// <summary>
    /// Returns 0 when the dictionary holds no file that has a status, so such an element adds
    /// nothing to the total.
    /// </summary>
    private float GetLongestLengthFromList(Dictionary<string, AudioFile> audioFiles)
    {
      // Example: files with lengths 300 and 900 and one file with no status give 900. A dictionary
      // where no file has a status gives 0.
      float longestLength = 0;
      foreach (AudioFile audioFile in audioFiles.Values)
      {
        // Null entries in the dictionary are skipped rather than passed to the service.
        if (audioFile != null)
        {
          AudioFileStatus audioFileStatus = AudioFileService.GetAudioFileStatus(audioFile);
          if (audioFileStatus != null)
          {
            float audioLength = audioFileStatus.LengthInSeconds;
            // Only a strictly greater length replaces the current maximum, so two equal lengths
            // give that same value.
            if (audioLength > longestLength)
              longestLength = audioLength;
          }
        }
      }
      return longestLength;
    }

    /// <summary>
    /// Only the length is refreshed; the audio statuses are fetched again from AudioFileService.
    /// </summary>
    public void UpdateUniverse(Universe universe)
    {
      RecalculateSequenceLength();
    }

    /// <summary>
    /// All 18 palette controls (six panels, six swatches and six labels) send their Click here.
    /// Each click adds one new element at the end of the sequence.
    /// </summary>
    private void OnImageTextClick(object sender, EventArgs e)
    {
      // New elements are added only while a rule is loaded and the count is below
      // SystemLimits.MaxNurseCallSequenceElements. The same limit guards drops.
      if (this.rule != null && sequenceElementList.Controls.Count < SystemLimits.MaxNurseCallSequenceElements)
      {
        NurseCallSequenceElementPanel panel = null;
        // The element starts fresh; its ElementType is set in the branch that matches the sender.
        NurseCallSequenceElement sequenceElement = new NurseCallSequenceElement();
        // The image, the label and the panel of each palette entry all map to the same element
        // type.
        if (sender == imageText || sender == labelText || sender == panelText)
        {
          sequenceElement.ElementType = NurseCallElementType.Text;
          // The object initializer sets IgnoreChanges before SetControlDetail runs, which is the
          // same order SetControlDetail uses for loaded elements.
          TextElementPanel elementPanel = new TextElementPanel() {IgnoreChanges = true, BackColor = imageText.BackColor};
          elementPanel.SetControlDetail(rule, sequenceElement);
          elementPanel.IgnoreChanges = false;
          panel = elementPanel;
        }
        else if (sender == imageTextFromField || sender == labelTextFromField || sender == panelTextFromField)
        {
          sequenceElement.ElementType = NurseCallElementType.TextFromField;
          FieldElementPanel elementPanel = new FieldElementPanel() {IgnoreChanges = true, BackColor = imageTextFromField.BackColor};
          elementPanel.SetControlDetail(protocol, rule, sequenceElement);
          elementPanel.IgnoreChanges = false;
          panel = elementPanel;
        }
        else if (sender == imageTextRange || sender == labelTextRange || sender == panelTextRange)
        {
          sequenceElement.ElementType = NurseCallElementType.TextRange;
          // Range panels added from the palette get PanelWidth, matching the width given to loaded
          // range panels.
          RangeElementPanel elementPanel = new RangeElementPanel() {IgnoreChanges = true, Width = PanelWidth, BackColor = imageTextRange.BackColor};
          elementPanel.SetControlDetail(RangeElementPanel.Mode.Text, protocol, rule, sequenceElement);
          elementPanel.IgnoreChanges = false;
          panel = elementPanel;
        }
        else if (sender == imageAudioFile || sender == labelAudioFile || sender == panelAudioFile)
        {
          sequenceElement.ElementType = NurseCallElementType.AudioFile;
          AudioFileElementPanel elementPanel = new AudioFileElementPanel() {IgnoreChanges = true, BackColor = imageAudioFile.BackColor};
          elementPanel.SetControlDetail(rule, sequenceElement);
          elementPanel.IgnoreChanges = false;
          panel = elementPanel;
        }
        else if (sender == imageAudioFileFromField || sender == labelAudioFileFromField || sender == panelAudioFileFromField)
        {
          sequenceElement.ElementType = NurseCallElementType.AudioFromField;
          FieldElementPanel elementPanel = new FieldElementPanel() { IgnoreChanges = true, BackColor = imageAudioFileFromField.BackColor };
          elementPanel.SetControlDetail(protocol, rule, sequenceElement);
          elementPanel.IgnoreChanges = false;
          panel = elementPanel;
        }
        else if (sender == imageAudioFileRange || sender == labelAudioFileRange || sender == panelAudioFileRange)
        {
          sequenceElement.ElementType = NurseCallElementType.AudioFileRange;
          RangeElementPanel elementPanel = new RangeElementPanel() { IgnoreChanges = true, Width = PanelWidth, BackColor = imageAudioFileRange.BackColor };
          elementPanel.SetControlDetail(RangeElementPanel.Mode.Audio, protocol, rule, sequenceElement);
          elementPanel.IgnoreChanges = false;
          panel = elementPanel;
        }

        // Handlers are attached only after the panel has been filled and IgnoreChanges has been
        // cleared.
        panel.Selected += OnSequenceElementSelected;
        panel.Deleted += OnSequenceElementDeleted;
        panel.Modified += OnSequenceElementModified;

        // The element is appended to the model and its panel to the list, so both keep the same
        // order.
        this.rule.SequenceElements.Add(panel.Element);
        this.sequenceElementList.Controls.Add(panel);

        // The new panel is appended, so renumbering gives it Index = count - 1. Example: with
        // three panels already in the list, it gets Index 3.
        RecalculateSequenceElementIndexNumbers();
        RecalculateSequenceLength();
        RaiseModifiedEvent();
      }
    }

    /// <summary>
    /// This runs for every mouse move while the left button is down over a palette panel.
    /// Control.DoDragDrop blocks until the drag ends, so the next drag can only start after that.
    /// </summary>
    private void OnSequenceElementComponentsMouseMove(object sender, MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Left)
      {
        // A fresh payload is built for each drag. Its ElementType tells the drop handler which
        // kind of panel to create.
        ElementTypeWrapper elementType = new ElementTypeWrapper();
        if (sender == this.panelText)
        {
          elementType.ElementType = NurseCallElementType.Text;
        }
        else if (sender == this.panelTextFromField)
        {
          elementType.ElementType = NurseCallElementType.TextFromField;
        }
        else if (sender == this.panelTextRange)
        {
          elementType.ElementType = NurseCallElementType.TextRange;
        }
        else if (sender == this.panelAudioFile)
        {
          elementType.ElementType = NurseCallElementType.AudioFile;
        }
        else if (sender == this.panelAudioFileFromField)
        {
          elementType.ElementType = NurseCallElementType.AudioFromField;
        }
        else if (sender == this.panelAudioFileRange)
        {
          elementType.ElementType = NurseCallElementType.AudioFileRange;
        }

        if (elementType != null)
        {
          (sender as Control).DoDragDrop(elementType, DragDropEffects.Copy);
          // Modified is raised once DoDragDrop returns, whatever the drop's outcome was.
          RaiseModifiedEvent();
        }
      }
    }

    /// <summary>
    /// The as cast and Parent assume that the sender is a control inside a palette panel.
    /// </summary>
    private void OnSequenceElementComponentChildMouseMove(object sender, MouseEventArgs e)
    {
      // Image and label children pass the drag on to their parent panel, because the sender checks
      // in OnSequenceElementComponentsMouseMove compare against the panels only.
      OnSequenceElementComponentsMouseMove((sender as Control).Parent, e);
    }

    /// <summary>
    /// Example: a source that allows Copy | Move gets Copy. A source that allows neither leaves
    /// Effect unchanged, and the drop is then refused.
    /// </summary>
    private void OnSequenceElementListDragEnter(object sender, DragEventArgs e)
    {
      if (e.Data.GetDataPresent(typeof(ElementTypeWrapper)) ||
          e.Data.GetDataPresent(typeof(NurseCallSequenceElementPanel[])))
      {
        // Copy takes precedence over Move whenever the source allows both.
        if ((e.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy)
        {
          e.Effect = DragDropEffects.Copy;
        }
        else if ((e.AllowedEffect & DragDropEffects.Move) == DragDropEffects.Move)
        {
          e.Effect = DragDropEffects.Move;
        }
      }
    }

    /// <summary>
    /// The same limit as for palette clicks applies here, so when the list is full even a move of
    /// an existing panel is ignored.
    /// </summary>
    private void OnSequenceElementListDragDrop(object sender, DragEventArgs e)
    {
      if (this.rule != null && sequenceElementList.Controls.Count < SystemLimits.MaxNurseCallSequenceElements)
      {
        if (e.Data.GetDataPresent(typeof(ElementTypeWrapper)) ||
            e.Data.GetDataPresent(typeof(NurseCallSequenceElementPanel[])))
        {
          // The as cast yields null when the payload is a panel array instead of a palette
          // wrapper.
          ElementTypeWrapper elementTypeWrapper = e.Data.GetData(typeof(ElementTypeWrapper)) as ElementTypeWrapper;
          NurseCallSequenceElementPanel panel = null;
          // The default of Text is replaced in both branches below before it is used.
          NurseCallElementType elementType = NurseCallElementType.Text;
          // A missing wrapper means the payload is an array of existing panels. Only the first
          // panel in the array is used.
          if (elementTypeWrapper == null)
          {
            NurseCallSequenceElementPanel[] receivedPanels =
              e.Data.GetData(typeof(NurseCallSequenceElementPanel[])) as NurseCallSequenceElementPanel[];
            panel = receivedPanels[0];
            elementType = panel.Element.ElementType;
          }
          else
          {
            elementType = elementTypeWrapper.ElementType;
          }

          // A copy drop builds a new element. It is fresh when the drag came from the palette, and
          // a copy of the dragged panel's element when it came from an existing panel, so the
          // source element is left unchanged.
          if (e.Effect == DragDropEffects.Copy)
          {
            NurseCallSequenceElement newElement = null;
            // panel is null only for palette drags, because the other branch has already taken the
            // first dragged panel.
            if (panel == null)
            {
              newElement = new NurseCallSequenceElement();
              newElement.ElementType = elementTypeWrapper.ElementType;
            }
            else
            {
              // The new element is built from the dragged panel's element through
              // CopyNurseCallSequenceElement.
              newElement = new CopyNurseCallSequenceElement().Copy(panel.Element);
            }

            // panel is reassigned to the newly built panel, so nothing below touches the dragged
            // panel.
            if (elementType == NurseCallElementType.Text)
            {
              TextElementPanel elementPanel = new TextElementPanel() {IgnoreChanges = true, BackColor = imageText.BackColor};
              elementPanel.SetControlDetail(rule, newElement);
              elementPanel.IgnoreChanges = false;
              panel = elementPanel;
            }
            else if (elementType == NurseCallElementType.TextFromField)
            {
              FieldElementPanel elementPanel = new FieldElementPanel() {IgnoreChanges = true, BackColor = imageTextFromField.BackColor};
              elementPanel.SetControlDetail(protocol, rule, newElement);
              elementPanel.IgnoreChanges = false;
              panel = elementPanel;
            }
            else if (elementType == NurseCallElementType.TextRange)
            {
              RangeElementPanel elementPanel = new RangeElementPanel() {IgnoreChanges = true, Width = PanelWidth, BackColor = imageTextRange.BackColor};
              elementPanel.SetControlDetail(RangeElementPanel.Mode.Text, protocol, rule, newElement);
              elementPanel.IgnoreChanges = false;
              panel = elementPanel;
            }
            else if (elementType == NurseCallElementType.AudioFile)
            {
              AudioFileElementPanel elementPanel = new AudioFileElementPanel() {IgnoreChanges = true, BackColor = imageAudioFile.BackColor};
              elementPanel.SetControlDetail(rule, newElement);
              elementPanel.IgnoreChanges = false;
              panel = elementPanel;
            }
            else if (elementType == NurseCallElementType.AudioFromField)
            {
              FieldElementPanel elementPanel = new FieldElementPanel() { IgnoreChanges = true, BackColor = imageAudioFileFromField.BackColor };
              elementPanel.SetControlDetail(protocol, rule, newElement);
              elementPanel.IgnoreChanges = false;
              panel = elementPanel;
            }
            else if (elementType == NurseCallElementType.AudioFileRange)
            {
              RangeElementPanel elementPanel = new RangeElementPanel() { IgnoreChanges = true, Width = PanelWidth, BackColor = imageAudioFileRange.BackColor };
              elementPanel.SetControlDetail(RangeElementPanel.Mode.Audio, protocol, rule, newElement);
              elementPanel.IgnoreChanges = false;
              panel = elementPanel;
            }

            // The copy gets the same three handlers as every other panel.
            panel.Selected += OnSequenceElementSelected;
            panel.Deleted += OnSequenceElementDeleted;
            panel.Modified += OnSequenceElementModified;

            // The new panel is not in the list yet, so the position counts only the existing
            // panels. Example: with three panels, a drop on the second gives 1, and a drop on
            // empty space gives 3.
            int insertPos = CalculateInsertPosition(e, panel, true);

            // The drop index can equal the control count when the drop lands past the last panel.
            // It is clamped to the model list's count so that Insert stays in range.
            this.rule.SequenceElements.Insert((insertPos > this.rule.SequenceElements.Count) ? this.rule.SequenceElements.Count : insertPos, panel.Element);
            // Add appends the panel at the end; SetChildIndex then moves it to the drop slot.
            this.sequenceElementList.Controls.Add(panel);
            // The panel order in the list must match the order in rule.SequenceElements, because
            // SetEntityDetail rebuilds the model from the panel order.
            this.sequenceElementList.Controls.SetChildIndex(panel, insertPos);
          }
          else if (panel != null && e.Effect == DragDropEffects.Move)  // a NurseCallSequenceElementPanel
          {
            // The position is computed before the panel is removed, so it counts the dragged
            // panel's own slot.
            int insertPos = CalculateInsertPosition(e, panel, false);
            // The panel is removed and re-added so that SetChildIndex can place it at the computed
            // index.
            this.sequenceElementList.Controls.Remove(panel);
            // Example: with panels A, B, C, dropping A onto C gives insertPos 2; after Remove and
            // Add the order is B, C, A, and SetChildIndex at 2 leaves it there. The model becomes
            // B, C and then B, C, A.
            this.sequenceElementList.Controls.Add(panel);
            // Dropping C onto A gives insertPos 0, so both the list and the model become C, A, B.
            this.sequenceElementList.Controls.SetChildIndex(panel, insertPos);
            // The element is removed first, which shrinks the list by one. The clamp on the next
            // line keeps a position at the old end inside the range.
            this.rule.SequenceElements.Remove(panel.Element);
            this.rule.SequenceElements.Insert((insertPos > this.rule.SequenceElements.Count) ? this.rule.SequenceElements.Count : insertPos, panel.Element);
          }

          // These steps run whenever the payload type matched, even when neither branch above
          // changed anything.
          RecalculateSequenceElementIndexNumbers();
          RecalculateSequenceLength();
          RaiseModifiedEvent();
        }
      }
    }

    /// <summary>
    /// This handler sets Move for any panel-array payload without checking AllowedEffect.
    /// </summary>
    private void OnDragEnter(object sender, DragEventArgs e)
    {
      // This handler accepts only existing panels, and always as a move.
      if (e.Data.GetDataPresent(typeof(NurseCallSequenceElementPanel[])))
      {
        e.Effect = DragDropEffects.Move;
      }
    }

    /// <summary>
    /// Only one panel is selected at a time; the previous selection is cleared first.
    /// </summary>
    private void OnSequenceElementSelected(NurseCallSequenceElementPanel panel)
    {
      // The previous panel is cleared even when it is the same panel, which is then marked as
      // selected again just below.
      if (selectedSequenceElement != null)
        selectedSequenceElement.IsSelected = false;

      selectedSequenceElement = panel;
      selectedSequenceElement.IsSelected = true;
    }

    /// <summary>
    /// A panel raises this event itself, for its own deletion.
    /// </summary>
    private void OnSequenceElementDeleted(NurseCallSequenceElementPanel panel)
    {
      // The selection reference is cleared so that it no longer points to a removed panel.
      if (this.selectedSequenceElement == panel)
      {
        panel.IsSelected = false;
        this.selectedSequenceElement = null;
      }

      // The model entry is removed first, then the panel's own handlers are released, and only
      // then is the control removed, using its Index.
      rule.SequenceElements.Remove(panel.Element);
      panel.ReleaseEventHandlers();
      // RemoveAt relies on panel.Index matching the panel's current position.
      // RecalculateSequenceElementIndexNumbers keeps that true after every add, move and delete.
      this.sequenceElementList.Controls.RemoveAt(panel.Index);

      RecalculateSequenceElementIndexNumbers();
      RecalculateSequenceLength();
      RaiseModifiedEvent();
    }

    /// <summary>
    /// Any edit inside a panel can change the audio length, so the total is recalculated before
    /// Modified is raised.
    /// </summary>
    private void OnSequenceElementModified()
    {
      // Because this path does not change the panel order, no renumbering is needed here.
      RecalculateSequenceLength();
      RaiseModifiedEvent();
    }

    /// <summary>
    /// Clicking the empty list clears the highlight on every panel.
    /// </summary>
    private void OnSequenceElementListClick(object sender, EventArgs e)
    {
      // Only the IsSelected flags are cleared; the cast assumes every child is an element panel.
      foreach (Control comp in this.sequenceElementList.Controls)
      {
        (comp as NurseCallSequenceElementPanel).IsSelected = false;
      }
    }

    /// <summary>
    /// Returns the index of the panel under the drop point. When no panel contains that point, it
    /// returns the control count, which means append.
    /// </summary>
    private int CalculateInsertPosition(DragEventArgs e, NurseCallSequenceElementPanel elementPanel, bool isNewPanel)
    {
      // Drag coordinates are in screen space and must be converted to list coordinates before they
      // are compared with the panels' Bounds.
      System.Drawing.Point dropPoint = this.sequenceElementList.PointToClient(new System.Drawing.Point(e.X, e.Y));

      // The loop stops at the first panel that contains the point. Gaps between panels match no
      // panel. Example: with panels spanning x 0 to 110 and 116 to 226, a drop at x 113 returns 2,
      // which appends.
      int insertPos = 0;
      foreach (Control comp in this.sequenceElementList.Controls)
      {
        if (comp.Bounds.Contains(dropPoint))
        {
          break;
        }
        insertPos++;
      }

      return insertPos;
    }

    /// <summary>
    /// Sets each panel's Index to its position in the list. This must run after any change to the
    /// list order.
    /// </summary>
    private void RecalculateSequenceElementIndexNumbers()
    {
      // IndexOf gives each panel's current position in the list, so the values always run 0 to
      // count - 1 in list order.
      foreach (Control comp in this.sequenceElementList.Controls)
      {
        (comp as NurseCallSequenceElementPanel).Index = this.sequenceElementList.Controls.IndexOf(comp);
      }
    }

    /// <summary>
    /// The panel is removed by reference here rather than by index, and the remaining panels are
    /// renumbered afterwards.
    /// </summary>
    private void OnDeleteToolStripMenuItemClick(object sender, EventArgs e)
    {
      if ((this.rule != null) && this.selectedSequenceElement != null)
      {
        this.sequenceElementList.Controls.Remove(this.selectedSequenceElement);
        this.rule.SequenceElements.Remove(this.selectedSequenceElement.Element);
        // Clearing the field means a second Delete does nothing until another panel is selected.
        this.selectedSequenceElement = null;
        RecalculateSequenceElementIndexNumbers();
        RecalculateSequenceLength();
        RaiseModifiedEvent();
      }
    }

    /// <summary>
    /// Labels are underlined on hover to show they can be clicked; the matching leave handler
    /// restores the regular style.
    /// </summary>
    private void OnLabelTextMouseEnter(object sender, EventArgs e)
    {
      (sender as Label).Font = new Font((sender as Label).Font, FontStyle.Underline);
      (sender as Label).ForeColor = SystemColors.HotTrack;
    }

    /// <summary>
    /// Builds a regular-style font from the current one and returns the label to ControlText.
    /// </summary>
    private void OnLabelTextMouseLeave(object sender, EventArgs e)
    {
      (sender as Label).Font = new Font((sender as Label).Font, FontStyle.Regular);
      (sender as Label).ForeColor = SystemColors.ControlText;
    }

    /// <summary>
    /// Example: a label that grows from 118 to 130 pixels wide moves from X 848 to 836, so its
    /// right edge stays at 966.
    /// </summary>
    private void OnLengthLabelSizeChanged(object sender, EventArgs e)
    {
      // The label's right edge is held at the stored margin as its text grows or shrinks. With a
      // parent width of 969, a margin of 3 and a label width of 118, X becomes 969 - 3 - 118 =
      // 848.
      this.lengthLabel.Location = new Point(lengthLabel.Parent.Width - lengthLabelRightMargin - lengthLabel.Width, lengthLabel.Top);
    }
    #endregion

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // components holds the designer-created components, including the context menu.
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Lays out the palette and the list and wires their events. Clicks from every palette part go
    /// to OnImageTextClick. Mouse moves over the palette panels go to
    /// OnSequenceElementComponentsMouseMove, and those over their swatches and labels go to the
    /// child handler. The list gets the DragEnter and DragDrop handlers, and the length label gets
    /// SizeChanged. sequenceElementList is the only control that sets AllowDrop.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.uxpSequenceElements = new System.Windows.Forms.GroupBox();
      this.panelSequenceElementContainer = new System.Windows.Forms.Panel();
      this.lengthLabel = new System.Windows.Forms.Label();
      this.panelAudioFileFromField = new System.Windows.Forms.Panel();
      this.imageAudioFileFromField = new System.Windows.Forms.PictureBox();
      this.labelAudioFileFromField = new System.Windows.Forms.Label();
      this.sequenceElementList = new System.Windows.Forms.FlowLayoutPanel();
      this.panelAudioFileRange = new System.Windows.Forms.Panel();
      this.imageAudioFileRange = new System.Windows.Forms.PictureBox();
      this.labelAudioFileRange = new System.Windows.Forms.Label();
      this.panelText = new System.Windows.Forms.Panel();
      this.imageText = new System.Windows.Forms.PictureBox();
      this.labelText = new System.Windows.Forms.Label();
      this.panelTextRange = new System.Windows.Forms.Panel();
      this.imageTextRange = new System.Windows.Forms.PictureBox();
      this.labelTextRange = new System.Windows.Forms.Label();
      this.panelTextFromField = new System.Windows.Forms.Panel();
      this.imageTextFromField = new System.Windows.Forms.PictureBox();
      this.labelTextFromField = new System.Windows.Forms.Label();
      this.panelAudioFile = new System.Windows.Forms.Panel();
      this.imageAudioFile = new System.Windows.Forms.PictureBox();
      this.labelAudioFile = new System.Windows.Forms.Label();
      this.sequenceElementContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.uxpSequenceElements.SuspendLayout();
      this.panelSequenceElementContainer.SuspendLayout();
      this.panelAudioFileFromField.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.imageAudioFileFromField)).BeginInit();
      this.panelAudioFileRange.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.imageAudioFileRange)).BeginInit();
      this.panelText.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.imageText)).BeginInit();
      this.panelTextRange.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.imageTextRange)).BeginInit();
      this.panelTextFromField.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.imageTextFromField)).BeginInit();
      this.panelAudioFile.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.imageAudioFile)).BeginInit();
      this.sequenceElementContextMenu.SuspendLayout();
      this.SuspendLayout();
      // 
      // uxpSequenceElements
      // 
      this.uxpSequenceElements.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.uxpSequenceElements.Controls.Add(this.sequenceElementList);
      this.uxpSequenceElements.Controls.Add(this.panelSequenceElementContainer);
      this.uxpSequenceElements.Enabled = false;
      this.uxpSequenceElements.Location = new System.Drawing.Point(3, 3);
      this.uxpSequenceElements.Name = "uxpSequenceElements";
      this.uxpSequenceElements.Size = new System.Drawing.Size(975, 381);
      this.uxpSequenceElements.TabIndex = 54;
      this.uxpSequenceElements.TabStop = false;
      this.uxpSequenceElements.Text = "IdSequenceEditor";
      // 
      // panelSequenceElementContainer
      // 
      this.panelSequenceElementContainer.AutoScroll = true;
      this.panelSequenceElementContainer.Controls.Add(this.lengthLabel);
      this.panelSequenceElementContainer.Controls.Add(this.panelAudioFileFromField);
      this.panelSequenceElementContainer.Controls.Add(this.panelAudioFileRange);
      this.panelSequenceElementContainer.Controls.Add(this.panelText);
      this.panelSequenceElementContainer.Controls.Add(this.panelTextRange);
      this.panelSequenceElementContainer.Controls.Add(this.panelTextFromField);
      this.panelSequenceElementContainer.Controls.Add(this.panelAudioFile);
      this.panelSequenceElementContainer.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelSequenceElementContainer.Location = new System.Drawing.Point(3, 16);
      this.panelSequenceElementContainer.Name = "panelSequenceElementContainer";
      this.panelSequenceElementContainer.Size = new System.Drawing.Size(969, 30);
      this.panelSequenceElementContainer.TabIndex = 46;
      // 
      // lengthLabel
      // 
      this.lengthLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.lengthLabel.AutoSize = true;
      this.lengthLabel.Location = new System.Drawing.Point(848, 7);
      this.lengthLabel.Name = "lengthLabel";
      this.lengthLabel.Size = new System.Drawing.Size(118, 13);
      this.lengthLabel.TabIndex = 43;
      this.lengthLabel.Text = "IdNurseCallNoMessage";
      this.lengthLabel.SizeChanged += new System.EventHandler(this.OnLengthLabelSizeChanged);
      // 
      // panelAudioFileFromField
      // 
      this.panelAudioFileFromField.BackColor = System.Drawing.SystemColors.Window;
      this.panelAudioFileFromField.Controls.Add(this.imageAudioFileFromField);
      this.panelAudioFileFromField.Controls.Add(this.labelAudioFileFromField);
      this.panelAudioFileFromField.Cursor = System.Windows.Forms.Cursors.Hand;
      this.panelAudioFileFromField.Location = new System.Drawing.Point(467, 3);
      this.panelAudioFileFromField.Name = "panelAudioFileFromField";
      this.panelAudioFileFromField.Size = new System.Drawing.Size(110, 22);
      this.panelAudioFileFromField.TabIndex = 42;
      this.panelAudioFileFromField.Click += new System.EventHandler(this.OnImageTextClick);
      this.panelAudioFileFromField.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnSequenceElementComponentsMouseMove);
      // 
      // imageAudioFileFromField
      // 
      this.imageAudioFileFromField.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
      this.imageAudioFileFromField.Cursor = System.Windows.Forms.Cursors.Hand;
      this.imageAudioFileFromField.Location = new System.Drawing.Point(3, 3);
      this.imageAudioFileFromField.Name = "imageAudioFileFromField";
      this.imageAudioFileFromField.Size = new System.Drawing.Size(16, 16);
      this.imageAudioFileFromField.TabIndex = 4;
      this.imageAudioFileFromField.TabStop = false;
      this.imageAudioFileFromField.Click += new System.EventHandler(this.OnImageTextClick);
      this.imageAudioFileFromField.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnSequenceElementComponentChildMouseMove);
      // 
      // labelAudioFileFromField
      // 
      this.labelAudioFileFromField.AutoSize = true;
      this.labelAudioFileFromField.Cursor = System.Windows.Forms.Cursors.Hand;
      this.labelAudioFileFromField.Location = new System.Drawing.Point(20, 4);
      this.labelAudioFileFromField.Name = "labelAudioFileFromField";
      this.labelAudioFileFromField.Size = new System.Drawing.Size(88, 13);
      this.labelAudioFileFromField.TabIndex = 0;
      this.labelAudioFileFromField.Text = "IdAudioFromField";
      this.labelAudioFileFromField.Click += new System.EventHandler(this.OnImageTextClick);
      this.labelAudioFileFromField.MouseEnter += new System.EventHandler(this.OnLabelTextMouseEnter);
      this.labelAudioFileFromField.MouseLeave += new System.EventHandler(this.OnLabelTextMouseLeave);
      this.labelAudioFileFromField.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnSequenceElementComponentChildMouseMove);
      // 
      // sequenceElementList
      // 
      this.sequenceElementList.AllowDrop = true;
      this.sequenceElementList.AutoScroll = true;
      this.sequenceElementList.AutoSize = true;
      this.sequenceElementList.BackColor = System.Drawing.SystemColors.ControlDark;
      this.sequenceElementList.Dock = System.Windows.Forms.DockStyle.Fill;
      this.sequenceElementList.Location = new System.Drawing.Point(3, 46);
      this.sequenceElementList.Name = "sequenceElementList";
      this.sequenceElementList.Size = new System.Drawing.Size(969, 332);
      this.sequenceElementList.TabIndex = 36;
      this.sequenceElementList.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnSequenceElementListDragDrop);
      this.sequenceElementList.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnSequenceElementListDragEnter);
      // 
      // panelAudioFileRange
      // 
      this.panelAudioFileRange.BackColor = System.Drawing.SystemColors.Window;
      this.panelAudioFileRange.Controls.Add(this.imageAudioFileRange);
      this.panelAudioFileRange.Controls.Add(this.labelAudioFileRange);
      this.panelAudioFileRange.Cursor = System.Windows.Forms.Cursors.Hand;
      this.panelAudioFileRange.Location = new System.Drawing.Point(583, 3);
      this.panelAudioFileRange.Name = "panelAudioFileRange";
      this.panelAudioFileRange.Size = new System.Drawing.Size(110, 22);
      this.panelAudioFileRange.TabIndex = 41;
      this.panelAudioFileRange.Click += new System.EventHandler(this.OnImageTextClick);
      this.panelAudioFileRange.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnSequenceElementComponentsMouseMove);
      // 
      // imageAudioFileRange
      // 
      this.imageAudioFileRange.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(127)))));
      this.imageAudioFileRange.Cursor = System.Windows.Forms.Cursors.Hand;
      this.imageAudioFileRange.Location = new System.Drawing.Point(3, 3);
      this.imageAudioFileRange.Name = "imageAudioFileRange";
      this.imageAudioFileRange.Size = new System.Drawing.Size(16, 16);
      this.imageAudioFileRange.TabIndex = 4;
      this.imageAudioFileRange.TabStop = false;
      this.imageAudioFileRange.Click += new System.EventHandler(this.OnImageTextClick);
      this.imageAudioFileRange.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnSequenceElementComponentChildMouseMove);
      // 
      // labelAudioFileRange
      // 
      this.labelAudioFileRange.AutoSize = true;
      this.labelAudioFileRange.Cursor = System.Windows.Forms.Cursors.Hand;
      this.labelAudioFileRange.Location = new System.Drawing.Point(20, 4);
      this.labelAudioFileRange.Name = "labelAudioFileRange";
      this.labelAudioFileRange.Size = new System.Drawing.Size(91, 13);
      this.labelAudioFileRange.TabIndex = 0;
      this.labelAudioFileRange.Text = "IdAudioFileRange";
      this.labelAudioFileRange.Click += new System.EventHandler(this.OnImageTextClick);
      this.labelAudioFileRange.MouseEnter += new System.EventHandler(this.OnLabelTextMouseEnter);
      this.labelAudioFileRange.MouseLeave += new System.EventHandler(this.OnLabelTextMouseLeave);
      this.labelAudioFileRange.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnSequenceElementComponentChildMouseMove);
      // 
      // panelText
      // 
      this.panelText.BackColor = System.Drawing.SystemColors.Window;
      this.panelText.Controls.Add(this.imageText);
      this.panelText.Controls.Add(this.labelText);
      this.panelText.Cursor = System.Windows.Forms.Cursors.Hand;
      this.panelText.Location = new System.Drawing.Point(3, 3);
      this.panelText.Name = "panelText";
      this.panelText.Size = new System.Drawing.Size(110, 22);
      this.panelText.TabIndex = 37;
      this.panelText.Tag = "";
      this.panelText.Click += new System.EventHandler(this.OnImageTextClick);
      this.panelText.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnSequenceElementComponentsMouseMove);
      // 
      // imageText
      // 
      this.imageText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(255)))), ((int)(((byte)(127)))));
      this.imageText.Cursor = System.Windows.Forms.Cursors.Hand;
      this.imageText.Location = new System.Drawing.Point(3, 3);
      this.imageText.Name = "imageText";
      this.imageText.Size = new System.Drawing.Size(16, 16);
      this.imageText.TabIndex = 1;
      this.imageText.TabStop = false;
      this.imageText.Click += new System.EventHandler(this.OnImageTextClick);
      this.imageText.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnSequenceElementComponentChildMouseMove);
      // 
      // labelText
      // 
      this.labelText.AutoSize = true;
      this.labelText.Cursor = System.Windows.Forms.Cursors.Hand;
      this.labelText.Location = new System.Drawing.Point(20, 4);
      this.labelText.Name = "labelText";
      this.labelText.Size = new System.Drawing.Size(72, 13);
      this.labelText.TabIndex = 0;
      this.labelText.Text = "IdCustomText";
      this.labelText.Click += new System.EventHandler(this.OnImageTextClick);
      this.labelText.MouseEnter += new System.EventHandler(this.OnLabelTextMouseEnter);
      this.labelText.MouseLeave += new System.EventHandler(this.OnLabelTextMouseLeave);
      this.labelText.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnSequenceElementComponentChildMouseMove);
      // 
      // panelTextRange
      // 
      this.panelTextRange.BackColor = System.Drawing.SystemColors.Window;
      this.panelTextRange.Controls.Add(this.imageTextRange);
      this.panelTextRange.Controls.Add(this.labelTextRange);
      this.panelTextRange.Cursor = System.Windows.Forms.Cursors.Hand;
      this.panelTextRange.Location = new System.Drawing.Point(235, 3);
      this.panelTextRange.Name = "panelTextRange";
      this.panelTextRange.Size = new System.Drawing.Size(110, 22);
      this.panelTextRange.TabIndex = 39;
      this.panelTextRange.Click += new System.EventHandler(this.OnImageTextClick);
      this.panelTextRange.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnSequenceElementComponentsMouseMove);
      // 
      // imageTextRange
      // 
      this.imageTextRange.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(255)))));
      this.imageTextRange.Cursor = System.Windows.Forms.Cursors.Hand;
      this.imageTextRange.Location = new System.Drawing.Point(3, 3);
      this.imageTextRange.Name = "imageTextRange";
      this.imageTextRange.Size = new System.Drawing.Size(16, 16);
      this.imageTextRange.TabIndex = 3;
      this.imageTextRange.TabStop = false;
      this.imageTextRange.Click += new System.EventHandler(this.OnImageTextClick);
      this.imageTextRange.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnSequenceElementComponentChildMouseMove);
      // 
      // labelTextRange
      // 
      this.labelTextRange.AutoSize = true;
      this.labelTextRange.Cursor = System.Windows.Forms.Cursors.Hand;
      this.labelTextRange.Location = new System.Drawing.Point(20, 4);
      this.labelTextRange.Name = "labelTextRange";
      this.labelTextRange.Size = new System.Drawing.Size(69, 13);
      this.labelTextRange.TabIndex = 0;
      this.labelTextRange.Text = "IdTextRange";
      this.labelTextRange.Click += new System.EventHandler(this.OnImageTextClick);
      this.labelTextRange.MouseEnter += new System.EventHandler(this.OnLabelTextMouseEnter);
      this.labelTextRange.MouseLeave += new System.EventHandler(this.OnLabelTextMouseLeave);
      this.labelTextRange.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnSequenceElementComponentChildMouseMove);
      // 
      // panelTextFromField
      // 
      this.panelTextFromField.BackColor = System.Drawing.SystemColors.Window;
      this.panelTextFromField.Controls.Add(this.imageTextFromField);
      this.panelTextFromField.Controls.Add(this.labelTextFromField);
      this.panelTextFromField.Cursor = System.Windows.Forms.Cursors.Hand;
      this.panelTextFromField.Location = new System.Drawing.Point(119, 3);
      this.panelTextFromField.Name = "panelTextFromField";
      this.panelTextFromField.Size = new System.Drawing.Size(110, 22);
      this.panelTextFromField.TabIndex = 38;
      this.panelTextFromField.Tag = "FieldSequencePanel";
      this.panelTextFromField.Click += new System.EventHandler(this.OnImageTextClick);
      this.panelTextFromField.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnSequenceElementComponentsMouseMove);
      // 
      // imageTextFromField
      // 
      this.imageTextFromField.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      this.imageTextFromField.Cursor = System.Windows.Forms.Cursors.Hand;
      this.imageTextFromField.Location = new System.Drawing.Point(3, 3);
      this.imageTextFromField.Name = "imageTextFromField";
      this.imageTextFromField.Size = new System.Drawing.Size(16, 16);
      this.imageTextFromField.TabIndex = 2;
      this.imageTextFromField.TabStop = false;
      this.imageTextFromField.Click += new System.EventHandler(this.OnImageTextClick);
      this.imageTextFromField.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnSequenceElementComponentChildMouseMove);
      // 
      // labelTextFromField
      // 
      this.labelTextFromField.AutoSize = true;
      this.labelTextFromField.Cursor = System.Windows.Forms.Cursors.Hand;
      this.labelTextFromField.Location = new System.Drawing.Point(20, 4);
      this.labelTextFromField.Name = "labelTextFromField";
      this.labelTextFromField.Size = new System.Drawing.Size(82, 13);
      this.labelTextFromField.TabIndex = 0;
      this.labelTextFromField.Text = "IdTextFromField";
      this.labelTextFromField.Click += new System.EventHandler(this.OnImageTextClick);
      this.labelTextFromField.MouseEnter += new System.EventHandler(this.OnLabelTextMouseEnter);
      this.labelTextFromField.MouseLeave += new System.EventHandler(this.OnLabelTextMouseLeave);
      this.labelTextFromField.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnSequenceElementComponentChildMouseMove);
      // 
      // panelAudioFile
      // 
      this.panelAudioFile.BackColor = System.Drawing.SystemColors.Window;
      this.panelAudioFile.Controls.Add(this.imageAudioFile);
      this.panelAudioFile.Controls.Add(this.labelAudioFile);
      this.panelAudioFile.Cursor = System.Windows.Forms.Cursors.Hand;
      this.panelAudioFile.Location = new System.Drawing.Point(351, 3);
      this.panelAudioFile.Name = "panelAudioFile";
      this.panelAudioFile.Size = new System.Drawing.Size(110, 22);
      this.panelAudioFile.TabIndex = 40;
      this.panelAudioFile.Click += new System.EventHandler(this.OnImageTextClick);
      this.panelAudioFile.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnSequenceElementComponentsMouseMove);
      // 
      // imageAudioFile
      // 
      this.imageAudioFile.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(127)))), ((int)(((byte)(255)))));
      this.imageAudioFile.Cursor = System.Windows.Forms.Cursors.Hand;
      this.imageAudioFile.Location = new System.Drawing.Point(3, 3);
      this.imageAudioFile.Name = "imageAudioFile";
      this.imageAudioFile.Size = new System.Drawing.Size(16, 16);
      this.imageAudioFile.TabIndex = 3;
      this.imageAudioFile.TabStop = false;
      this.imageAudioFile.Click += new System.EventHandler(this.OnImageTextClick);
      this.imageAudioFile.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnSequenceElementComponentChildMouseMove);
      // 
      // labelAudioFile
      // 
      this.labelAudioFile.AutoSize = true;
      this.labelAudioFile.Cursor = System.Windows.Forms.Cursors.Hand;
      this.labelAudioFile.Location = new System.Drawing.Point(20, 4);
      this.labelAudioFile.Name = "labelAudioFile";
      this.labelAudioFile.Size = new System.Drawing.Size(59, 13);
      this.labelAudioFile.TabIndex = 0;
      this.labelAudioFile.Text = "IdAudioFile";
      this.labelAudioFile.Click += new System.EventHandler(this.OnImageTextClick);
      this.labelAudioFile.MouseEnter += new System.EventHandler(this.OnLabelTextMouseEnter);
      this.labelAudioFile.MouseLeave += new System.EventHandler(this.OnLabelTextMouseLeave);
      this.labelAudioFile.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnSequenceElementComponentChildMouseMove);
      // 
      // sequenceElementContextMenu
      // 
      this.sequenceElementContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteToolStripMenuItem});
      this.sequenceElementContextMenu.Name = "sequenceElementContextMenu";
      this.sequenceElementContextMenu.Size = new System.Drawing.Size(106, 26);
      // 
      // deleteToolStripMenuItem
      // 
      this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
      this.deleteToolStripMenuItem.Size = new System.Drawing.Size(105, 22);
      this.deleteToolStripMenuItem.Text = "Delete";
      this.deleteToolStripMenuItem.Click += new System.EventHandler(this.OnDeleteToolStripMenuItemClick);
      // 
      // NurseCallSequenceList
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.uxpSequenceElements);
      this.Name = "NurseCallSequenceList";
      this.Size = new System.Drawing.Size(981, 387);
      this.uxpSequenceElements.ResumeLayout(false);
      this.uxpSequenceElements.PerformLayout();
      this.panelSequenceElementContainer.ResumeLayout(false);
      this.panelSequenceElementContainer.PerformLayout();
      this.panelAudioFileFromField.ResumeLayout(false);
      this.panelAudioFileFromField.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.imageAudioFileFromField)).EndInit();
      this.panelAudioFileRange.ResumeLayout(false);
      this.panelAudioFileRange.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.imageAudioFileRange)).EndInit();
      this.panelText.ResumeLayout(false);
      this.panelText.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.imageText)).EndInit();
      this.panelTextRange.ResumeLayout(false);
      this.panelTextRange.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.imageTextRange)).EndInit();
      this.panelTextFromField.ResumeLayout(false);
      this.panelTextFromField.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.imageTextFromField)).EndInit();
      this.panelAudioFile.ResumeLayout(false);
      this.panelAudioFile.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.imageAudioFile)).EndInit();
      this.sequenceElementContextMenu.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #region Private Classes

    /// <summary>
    /// A typed drag payload that marks a drag from the palette, as opposed to a drag of existing
    /// panels.
    /// </summary>
    private class ElementTypeWrapper
    {
      /// <summary>
      /// Set by the palette drag handler and read by the drop handler to choose the kind of element
      /// to create.
      /// </summary>
      public NurseCallElementType ElementType { get; set; }
    }

    #endregion Private Classes
  }
}
