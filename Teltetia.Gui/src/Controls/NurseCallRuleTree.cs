/*
 * Lets the user edit nurse call groups, their rules and each rule's per-field match filters as a
 * three-level DevExpress TreeList, where each node's Tag holds the group, rule or field object it
 * shows. SetControlDetail caches the world and protocol definition, fills the action list and
 * builds one node per group, rule and field. The toolbar handlers, cell editors and focus handler
 * then change those Tag objects and the tree in place, and raise the public events so the owner
 * can follow each change. The pair selectedGroupNode and selectedRuleNode is shared state: the
 * focus handler and the toolbar handlers keep it in step with the tree, and the properties, button
 * states and value handlers read it. SetEntityDetail reads the groups back in tree order with
 * fresh ids, ValidateFormDetails returns readable error strings, and ResizeElements keeps a
 * header-only TreeList aligned over the main one.
 */
using System.Reflection;

namespace Teltetia.Gui.Controls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using BusinessLayer;
    using BusinessLayer.Clipboard;
    using BusinessLayer.Managers;
    using Core;
    using DevExpress.LookAndFeel;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList.Nodes;
    using Resource;
    using Gui.AudioFiles;
    using Gui.Services;

    /// <summary>
    /// A user control that displays details of NurseCallRules in a tree structure.
    /// </summary>
    public class NurseCallRuleTree : UserControl
    {
        /// <summary>
        /// Group level indicator for the selected row in a TreeList.
        /// </summary>
        private const int GroupLevel = 0;

        /// <summary>
        /// Rule level indicator for the selected row in a TreeList.
        /// </summary>
        private const int RuleLevel = 1;

        /// <summary>
        /// Field level indicator for the selected row in a TreeList.
        /// </summary>
        private const int FieldLevel = 2;

        /// <summary>
        /// Background color of field tree rows.
        /// </summary>
        private readonly Color FieldBackgroundColor;

        /// <summary>
        /// Background color of field tree rows with inverted filters.
        /// </summary>
        private readonly Color FieldBackgroundColorInverse;

        /// <summary>
        /// Caches the world object.
        /// </summary>
        private World world;

        /// <summary>
        /// Caches the protocol definition object.
        /// </summary>
        private NurseCallProtocolDefinition protocolDefinition;

        /// <summary>
        /// Cache the selected group node.
        /// </summary>
        private TreeListNode selectedGroupNode;

        /// <summary>
        /// Cache the selected rule node.
        /// </summary>
        private TreeListNode selectedRuleNode;

        /// <summary>
        /// Default TTSVoice for a newly created rule.
        /// </summary>
        private TTSVoice defaultVoice;

        /// <summary>
        /// Internal repository item to support field matches.
        /// </summary>
        private RepositoryItemNurseCallFieldMatchPopupEdit repositoryItemNurseCallFieldMatch;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Main tree. Level 0 nodes carry a NurseCallGroup, level 1 nodes a NurseCallRule and level
        /// 2 nodes a NurseCallField in their Tag. Cell values are the object arrays passed to
        /// AppendNode, in column order.
        /// </summary>
        private TreeList tree;
        private TreeListColumn colItem;
        /// <summary>
        /// The four match columns have absolute indices 1 to 4. The style and editor handlers
        /// subtract one from AbsoluteIndex to reach the field's Matches, so these columns must stay
        /// in this order. For example, colEndsWith (index 3) reads Matches[2].
        /// </summary>
        private TreeListColumn colStartsWith;
        private TreeListColumn colContains;
        private TreeListColumn colEndsWith;
        private TreeListColumn colEqualTo;
        /// <summary>
        /// Holds the rule's PageCode on rule rows and is edited through ruleActionList. A null
        /// value shows the list's NullText.
        /// </summary>
        private TreeListColumn colAction;
        /// <summary>
        /// BuildPageCodeList refills this list. Entry 0 is the sequence text, and every later entry
        /// is a PageCode flagged as a recorded announcement.
        /// </summary>
        private RepositoryItemComboBox ruleActionList;
        private MenuStrip menuStrip1;
        private ToolStripLabel nursecallRulesLabel;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton uxpNewRule;
        private ToolStripButton uxpDeleteRule;
        private ToolStripButton uxpDuplicateRule;
        /// <summary>
        /// A second, non-editable TreeList docked above the main tree that only shows grouped
        /// column captions. ResizeElements copies its column widths from the main tree.
        /// </summary>
        private TreeList treeListHeader;
        private TreeListColumn colItemHeader;
        private TreeListColumn colFiltersHeader;
        private TreeListColumn colActionHeader;
        private DefaultLookAndFeel defaultLookAndFeel1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton uxpMoveRuleUp;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton uxpCollapseAll;
        private ToolStripButton uxpExpandAll;
        private ToolStripButton uxpNewGroup;
        private TreeListColumn colEnabled;
        private TreeListColumn colEnabledHeader;
        /// <summary>
        /// Check editor for the Enabled cell. OnTreeCustomNodeCellEdit assigns it only on rule
        /// rows.
        /// </summary>
        private RepositoryItemCheckEdit enabledCheckbox;
        private ToolStripButton uxpMoveRuleDown;
        /// <summary>
        /// Last column of treeListHeader, not of tree. It is shown at the width of the main tree's
        /// vertical scroll bar, so the header spans the same width as the scrolled tree.
        /// </summary>
        private TreeListColumn colBlank;
        private Panel panelForCombinedTrees;

        /// <summary>
        /// Gets the selected group.
        /// </summary>
        public NurseCallGroup SelectedGroup
        {
            get
            {
                // Returns null when no group node is cached or its Tag is not a NurseCallGroup.
                return selectedGroupNode != null ? selectedGroupNode.Tag as NurseCallGroup : null;
            }
        }

        /// <summary>
        /// Gets the selected rule.
        /// </summary>
        public NurseCallRule SelectedRule
        {
            get
            {
                // Returns null when the focus is on a group row or nothing is focused, because
                // selectedRuleNode is then null.
                return selectedRuleNode != null ? selectedRuleNode.Tag as NurseCallRule : null;
            }
        }

        /// <summary>
        /// Gets or sets the default TTS Voice.
        /// </summary>
        public TTSVoice DefaultVoice
        {
            get
            {
                return defaultVoice;
            }

            // Read by uxpNewRule_Click for each rule it creates. Changing it later does not touch
            // existing rules.
            set
            {
                defaultVoice = value;
            }
        }

        /// <summary>
        /// Called when the tree is altered.
        /// </summary>
        public event Action Modified;

        /// <summary>
        /// Called when a rule is added.
        /// </summary>
        public event Action<NurseCallRule> RuleAdded;

        /// <summary>
        /// Called when a rule is updated.
        /// </summary>
        public event Action<NurseCallRule> RuleUpdated;

        /// <summary>
        /// Called when a rule is deleted.
        /// </summary>
        public event Action<NurseCallRule> RuleDeleted;

        /// <summary>
        /// Called when the SelectedRule changes.
        /// </summary>
        public event Action<NurseCallGroup, NurseCallRule> SelectedRuleChanged;

        /// <summary>
        /// Called when the ActionType changes.
        /// </summary>
        public event Action<NurseCallActionType, PageCode> ActionTypeChanged;

        /// <summary>
        /// Called when a field is changed.
        /// </summary>
        public event Action<NurseCallRule, NurseCallField> FieldUpdated;

        /// <summary>
        /// Initializes a new instance of the <see cref="NurseCallRuleTree"/> class.
        /// </summary>
        public NurseCallRuleTree()
        {
            // Must run first, because the following lines set images on toolbar buttons that
            // InitializeComponent creates.
            this.InitializeComponent();

            // Field rows of the highlighted rule use FieldBackgroundColor, and match cells whose
            // match is inverted use FieldBackgroundColorInverse. Both are readonly fields, so they
            // can only be set in the constructor.
            this.FieldBackgroundColor = Color.FromArgb(255, 210, 240, 255);
            this.FieldBackgroundColorInverse = Color.LightGray;

            this.uxpNewGroup.Image = ImageService.GetBitmap("new.bmp");
            this.uxpNewRule.Image = ImageService.GetBitmap("new.bmp");
            this.uxpDeleteRule.Image = ImageService.GetBitmap("delete.bmp");
            this.uxpDuplicateRule.Image = ImageService.GetBitmap("copy.bmp");
            this.uxpMoveRuleUp.Image = ImageService.GetBitmap("up.bmp");
            this.uxpMoveRuleDown.Image = ImageService.GetBitmap("down.bmp");
            this.uxpCollapseAll.Image = ImageService.GetBitmap("closedFolder_16.bmp");
            this.uxpExpandAll.Image = ImageService.GetBitmap("openFolder_16.bmp");

            // The field match editor is created here rather than by the designer, and it is not
            // added to tree.RepositoryItems. OnTreeCustomNodeCellEdit hands it out per cell for
            // the match columns of field rows.
            this.repositoryItemNurseCallFieldMatch = new RepositoryItemNurseCallFieldMatchPopupEdit();
            // ParseEditValue gives the popup the focused field before editing starts, and CloseUp
            // writes the popup's changes back into that field's match.
            this.repositoryItemNurseCallFieldMatch.ParseEditValue += this.OnRepositoryItemNurseCallFieldMatchParseEditValue;
            this.repositoryItemNurseCallFieldMatch.CloseUp += this.OnRepositoryItemNurseCallFieldMatchCloseUp;
        }

        /// <summary>
        /// Resize form elements as necessary.
        /// </summary>
        public void ResizeElements()
        {
            // Reads the TreeList's non-public instance field named scrollInfo through reflection
            // to learn whether the vertical scroll bar is showing. If the value is not a
            // ScrollInfo, the as cast yields null and the else branch hides colBlank.
            var scrollInfo = typeof(TreeList).GetField("scrollInfo", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this.tree) as DevExpress.XtraTreeList.Scrolling.ScrollInfo;
            if (scrollInfo != null && scrollInfo.VScrollVisible)
            {
                // Padding the header by the scroll bar width keeps the header's right edge level
                // with the tree's column area. When the bar is hidden, the padding goes too.
                this.colBlank.Visible = true;
                this.colBlank.Width = scrollInfo.VScroll.Width;
            }
            else
            {
                this.colBlank.Visible = false;
            }

            // Header widths follow the visible widths of the real columns. The Filters header
            // spans all four match columns: at the designer width of 45 each, that is 45+45+45+45
            // = 180.
            this.colItemHeader.Width = this.colItem.VisibleWidth;
            this.colFiltersHeader.Width = this.colStartsWith.VisibleWidth + this.colContains.VisibleWidth + this.colEndsWith.VisibleWidth + this.colEqualTo.VisibleWidth;
            this.colActionHeader.Width = this.colAction.VisibleWidth;
            this.colEnabledHeader.Width = this.colEnabled.VisibleWidth;
        }

        /// <summary>
        /// Sets the control with details from the specified list of entities.
        /// </summary>
        /// <param name="world">Contains the world object.</param>
        /// <param name="groups">Contains the primary entity.</param>
        /// <param name="protocolDefinition">Contains the nurse call protocol definition entity.</param>
        public void SetControlDetail(World world, List<NurseCallGroup> groups, NurseCallProtocolDefinition protocolDefinition)
        {
            // Both values must be cached before building nodes: BuildPageCodeList reads
            // world.PageCodes, and CreateNurseCallRuleTreeNode reads protocolDefinition for field
            // names.
            this.world = world;
            this.protocolDefinition = protocolDefinition;

            // Filled before nodes are added, so that the action cells of new rule rows can find
            // their PageCode in the list.
            this.BuildPageCodeList();

            // Nodes are appended without clearing the tree, so this expects an empty tree. Calling
            // it again would add the groups a second time.
            foreach (NurseCallGroup group in groups)
            {
                // The node holds the object that CopyNurseCallGroup.Copy returns, with its Rules
                // emptied, because rules live as child nodes until SetEntityDetail puts them back.
                NurseCallGroup groupCopy = new CopyNurseCallGroup().Copy(group);
                groupCopy.Rules.Clear();
                TreeListNode groupNode = this.CreateNurseCallGroupTreeNode(groupCopy);

                // Reads the rules from the passed-in group, since the copy's Rules list was just
                // cleared.
                foreach (NurseCallRule rule in group.Rules)
                {
                    NurseCallRule ruleCopy = new CopyNurseCallRule().Copy(rule);
                    this.CreateNurseCallRuleTreeNode(groupNode, ruleCopy);
                }
            }

            // Focusing the first group raises FocusedNodeChanged, whose handler caches the group
            // node and raises SelectedRuleChanged. The group is then expanded and its first rule,
            // if any, is marked selected.
            if (this.tree.Nodes.Count > 0)
            {
                this.tree.SetFocusedNode(this.tree.Nodes[0]);
                this.tree.Nodes[0].ExpandAll();
                if (this.tree.Nodes[0].FirstNode != null)
                {
                    this.tree.Nodes[0].FirstNode.Selected = true;
                }
            }

            // Button states depend on the new rule count and selection, so they are refreshed
            // after loading.
            this.UpdateToolStripButtons();
        }

        /// <summary>
        /// Gets a list of groups currently defined in the control.
        /// </summary>
        /// <returns>A list of groups currently defined in the control.</returns>
        public List<NurseCallGroup> SetEntityDetail()
        {
            // Returns the Tag objects themselves, not copies, so edits the control makes later
            // also show in the returned list.
            List<NurseCallGroup> groups = new List<NurseCallGroup>();
            for (int i = 0; i < this.tree.Nodes.Count; i++)
            {
                NurseCallGroup group = (NurseCallGroup)this.tree.Nodes[i].Tag;
                // Ids are renumbered from 1 by tree position. For example, the third rule of the
                // second group gets GroupId 2 and RuleId 3, whatever ids they had before a move.
                group.GroupId = i + 1;
                groups.Add(group);
                // Clearing after Add is harmless because the list holds the same group reference.
                // Rules are then refilled from the child nodes in display order.
                group.Rules.Clear();
                int rulePriority = 1;
                foreach (TreeListNode ruleNode in this.tree.Nodes[i].Nodes)
                {
                    NurseCallRule rule = (NurseCallRule)ruleNode.Tag;
                    rule.RuleId = rulePriority++;
                    // Rules are appended to group.Rules, which is cleared above so it holds the
                    // rules in tree order.
                    group.Rules.Add(rule);
                }
            }

            return groups;
        }

        /// <summary>
        /// Validate the form content and return list of error strings
        /// </summary>
        /// <returns>A list of error strings</returns>
        public List<string> ValidateFormDetails()
        {
            // Collects every problem instead of stopping at the first one. An empty list means no
            // check failed. Tags are cast with as, and group and rule rows are assumed to hold the
            // expected types.
            List<string> errorList = new List<string>();

            // Check that each group and section has content
            foreach (TreeListNode groupNode in this.tree.Nodes)
            {
                NurseCallGroup group = groupNode.Tag as NurseCallGroup;

                // Group must not have a blank name
                if (string.IsNullOrEmpty(group.Name))
                {
                    // The group name passed to the format is empty in this branch.
                    errorList.Add(string.Format(Resources.IdNurseCallGroupHasNoName, group.Name));
                }

                // Group must contain a rule
                if (groupNode.Nodes.Count == 0)
                {
                    errorList.Add(string.Format(Resources.IdNurseCallGroupHasNoRule, group.Name));
                }

                // Each group must have rules with content
                foreach (TreeListNode ruleNode in groupNode.Nodes)
                {
                    // hasTextMatch covers the whole rule, while the other two flags are reset for
                    // each field below, so the mixed-filter check is made per field.
                    bool hasTextMatch = false;
                    bool hasEqualsMatch = false;
                    bool hasNonEqualsMatch = false;

                    NurseCallRule rule = ruleNode.Tag as NurseCallRule;

                    if (string.IsNullOrEmpty(rule.Name))
                    {
                        errorList.Add(string.Format(Resources.IdNurseCallRuleHasNoName, group.Name));
                    }

                    // Does the rule match Field Matches?

                    foreach (NurseCallTapTransaction t in rule.TapTransactions)
                    {
                        foreach (NurseCallField field in t.Fields)
                        {
                            // Reset per field, so a mix in one field is not carried into the next
                            // field.
                            hasEqualsMatch = false;
                            hasNonEqualsMatch = false;
                            foreach (NurseCallFieldMatch match in field.Matches)
                            {
                                // Any non-empty match in any field counts towards the rule having
                                // at least one filter.
                                if (!match.IsEmpty)
                                {
                                    hasTextMatch = true;
                                }

                                // hasEqualsMatch is set by a non-empty match whose element is
                                // anything but Equals, and hasNonEqualsMatch by a non-empty Equals
                                // match. The check below needs both flags, so the outcome does not
                                // depend on which is which.
                                if (match.MatchElement != NurseCallMatchElement.Equals)
                                {
                                    if (!match.IsEmpty)
                                    {
                                        hasEqualsMatch = true;
                                    }
                                }
                                else
                                {
                                    if (!match.IsEmpty)
                                    {
                                        hasNonEqualsMatch = true;
                                    }
                                }
                            }

                            // For example, a field with a non-empty StartsWith match and a
                            // non-empty Equals match produces one error naming the group, rule and
                            // field.
                            if (hasEqualsMatch && hasNonEqualsMatch)
                            {
                                errorList.Add(string.Format(Resources.IdNurseCallRuleHasEqualsAndNonEqualsFilters, group.Name, rule.Name, field.Name));
                            }
                        }
                    }

                    // Raised when no field of any tap transaction has a non-empty match, so the
                    // rule would have nothing to filter on.
                    if (!hasTextMatch)
                    {
                        errorList.Add(string.Format(Resources.IdNurseCallRuleHasNoMatches, group.Name, rule.Name));
                    }

                    // If the Action isn't a PageCode, it must have a sequence
                    if (rule.PageCode == null)
                    {
                        // Are all sections filled?
                        if (rule.SequenceElements.Count == 0)
                        {
                            // The checks for sequence elements, zones and voice apply only when
                            // the action is the sequence, that is, when PageCode is null. A rule
                            // with a page code skips them all.
                            errorList.Add(string.Format(Resources.IdNurseCallRuleHasNoSequenceElements, group.Name, rule.Name));
                        }

                        // Does the rule contain zones?
                        if (rule.Zones.Count == 0)
                        {
                            errorList.Add(string.Format(Resources.IdNurseCallRuleHasNoZones, group.Name, rule.Name));
                        }

                        // Does the rule contain a TTS voice?
                        if (rule.Voice == null)
                        {
                            errorList.Add(string.Format(Resources.IdNurseCallRuleHasNoVoice, group.Name, rule.Name));
                        }

                        // ruleSectionCount is 1-based and names the element in messages.
                        // totalSequenceLength sums audio lengths in seconds; text elements add
                        // nothing to it.
                        int ruleSectionCount = 0;               // Count of each rule section, used to describe the section in error strings
                        float totalSequenceLength = 0;
                        foreach (NurseCallSequenceElement sequenceElement in rule.SequenceElements)
                        {
                            ruleSectionCount++;

                            // Counted per element, but both range loops break at the first gap, so
                            // it is at most 1 and each element reports once.
                            int missingStrings = 0;

                            switch (sequenceElement.ElementType)
                            {
                                case NurseCallElementType.Text:
                                    if (string.IsNullOrEmpty(sequenceElement.Text))
                                    {
                                        errorList.Add(string.Format(Resources.IdNurseCallTextSequenceElementHasNoText, group.Name, rule.Name, ruleSectionCount));
                                    }

                                    break;
                                case NurseCallElementType.TextFromField:
                                    // A FieldIndex below zero is treated as no field chosen.
                                    if (sequenceElement.FieldIndex < 0)
                                    {
                                        errorList.Add(string.Format(Resources.IdNurseCallTextFromFieldSequenceElementHasNoField, group.Name, rule.Name, ruleSectionCount));
                                    }

                                    break;
                                case NurseCallElementType.TextRange:
                                    if (sequenceElement.TextStrings.Count == 0)
                                    {
                                        errorList.Add(string.Format(Resources.IdNurseCallTextRangeSequenceElementHasNoElements, group.Name, rule.Name, ruleSectionCount));
                                    }
                                    else
                                    {
                                        // Stops at the first empty string value, so a range with
                                        // several empty entries still gives a single error.
                                        foreach (KeyValuePair<string, string> textString in sequenceElement.TextStrings)
                                        {
                                            if (string.IsNullOrEmpty(textString.Value))
                                            {
                                                missingStrings++;
                                                break;
                                            }
                                        }

                                        if (missingStrings > 0)
                                        {
                                            errorList.Add(string.Format(Resources.IdNurseCallTextRangeSequenceElementMissingTextStrings, group.Name, rule.Name, ruleSectionCount));
                                        }
                                    }

                                    break;
                                case NurseCallElementType.AudioFile:
                                    if (sequenceElement.AudioFile == null)
                                    {
                                        errorList.Add(string.Format(Resources.IdNurseCallAudioFileSequenceElementHasNoAudioFile, group.Name, rule.Name, ruleSectionCount));
                                    }
                                    else
                                    {
                                        // If AudioFileService returns no status, the file adds no
                                        // length and no error is reported.
                                        AudioFileStatus singleFileStatus = AudioFileService.GetAudioFileStatus(sequenceElement.AudioFile);
                                        if (singleFileStatus != null)
                                        {
                                            totalSequenceLength += singleFileStatus.LengthInSeconds;
                                        }
                                    }

                                    break;
                                case NurseCallElementType.AudioFromField:
                                    if (sequenceElement.FieldIndex < 0)
                                    {
                                        errorList.Add(string.Format(Resources.IdNurseCallAudioFileFromFieldSequenceElementHasNoField, group.Name, rule.Name, ruleSectionCount));
                                    }

                                    break;
                                case NurseCallElementType.AudioFileRange:
                                    if (sequenceElement.AudioFiles.Count == 0)
                                    {
                                        errorList.Add(string.Format(Resources.IdNurseCallAudioRangeSequenceElementHasNoElements, group.Name, rule.Name, ruleSectionCount));
                                    }
                                    else
                                    {
                                        // Only the longest file of the range adds to the total.
                                        // For files of 4, 7 and 5 seconds, 7 is added. The loop
                                        // breaks at the first null file, so files after it are not
                                        // measured.
                                        float longestAudioFile = 0;
                                        foreach (KeyValuePair<string, AudioFile> audioFile in sequenceElement.AudioFiles)
                                        {
                                            if (audioFile.Value == null)
                                            {
                                                missingStrings++;
                                                break;
                                            }

                                            AudioFileStatus audioFileStatus = AudioFileService.GetAudioFileStatus(audioFile.Value);
                                            if (audioFileStatus != null)
                                            {
                                                float length = audioFileStatus.LengthInSeconds;
                                                if (length > longestAudioFile)
                                                {
                                                    longestAudioFile = length;
                                                }
                                            }
                                        }

                                        if (missingStrings > 0)
                                        {
                                            errorList.Add(
                                                string.Format(
                                                    Resources.IdNurseCallAudioRangeSequenceElementMissingAudioFiles, group.Name, rule.Name, ruleSectionCount));
                                        }

                                        totalSequenceLength += longestAudioFile;
                                    }

                                    break;
                            }
                        }

                        // For example, three audio files of 600, 700 and 600 seconds total 1900,
                        // which is over 1800, so one error is added. A total of exactly 1800
                        // passes.
                        if (totalSequenceLength > 1800)
                        {
                            errorList.Add(
                                string.Format(
                                    Resources.IdNurseCallRuleSequenceViolatesMaxPageLength, 
                                    group.Name, 
                                    rule.Name, 
                                    1800));
                        }
                    }
                }
            }

            return errorList;
        }

        /// <summary>
        /// Creates a TreeListNode from the specified NurseCallGroup
        /// </summary>
        /// <param name="group">Contains the NurseCallGroup.</param>
        /// <returns>A TreeListNode populated with the group</returns>
        private TreeListNode CreateNurseCallGroupTreeNode(NurseCallGroup group)
        {
            // Seven values for the seven tree columns. Only the name cell is filled, because group
            // rows draw nothing in the other columns.
            return this.tree.AppendNode(new object[] { group.Name, null, null, null, null, null, null }, null, group);
        }

        /// <summary>
        /// Creates a TreeListNode from the specified NurseCallRule.
        /// </summary>
        /// <param name="groupNode">Contains the parent group node.</param>
        /// <param name="rule">Contains the NurseCallRule.</param>
        /// <returns>Returns a TreeListNode populated with the rule.</returns>
        private TreeListNode CreateNurseCallRuleTreeNode(TreeListNode groupNode, NurseCallRule rule)
        {
            // Rule rows leave the four match cells empty and put PageCode in the action cell and
            // Enabled in the check cell. The node is added as a child of groupNode, with the rule
            // as its Tag.
            TreeListNode ruleNode = this.tree.AppendNode(new object[] { rule.Name, null, null, null, null, rule.PageCode, rule.Enabled }, groupNode, rule);

            // One field row per field of each tap transaction, in that order. The label comes from
            // protocolDefinition by the rule's index for the field, and the four match cells hold
            // the field's match objects, which the popup editor later changes in place.
            foreach (NurseCallTapTransaction t in rule.TapTransactions)
            {
                foreach (NurseCallField field in t.Fields)
                {
                    this.tree.AppendNode(
                        new object[]
                        {
                            this.protocolDefinition.GetFieldName(rule.GetFieldIndex(field)),
                            field.GetMatchByIndex(NurseCallMatchElement.StartsWith),
                            field.GetMatchByIndex(NurseCallMatchElement.Contains),
                            field.GetMatchByIndex(NurseCallMatchElement.EndsWith),
                            field.GetMatchByIndex(NurseCallMatchElement.Equals),
                            null
                        },
                        ruleNode,
                        field);
                }
            }

            // Expanded so the new rule's field rows are visible straight away.
            ruleNode.ExpandAll();
            return ruleNode;
        }

        /// <summary>
        /// Duplicate the specified NurseCallGroup.
        /// </summary>
        /// <param name="group">Contains the NurseCallGroup.</param>
        /// <returns>Returns a new NurseCallGroup.</returns>
        private NurseCallGroup DuplicateGroup(NurseCallGroup group)
        {
            // Used when a group is duplicated. The new group's rule nodes are built separately,
            // from copies of the source group's rule node tags.
            return new CopyNurseCallGroup().Copy(group);
        }

        /// <summary>
        /// Duplicate the specified NurseCallRule.
        /// </summary>
        /// <param name="rule">Contains the NurseCallRule.</param>
        /// <returns>Returns a new NurseCallRule.</returns>
        private NurseCallRule DuplicateRule(NurseCallRule rule)
        {
            return new CopyNurseCallRule().Copy(rule);
        }

        /// <summary>
        /// Builds a list of PageCodes defined in the world object.
        /// </summary>
        private void BuildPageCodeList()
        {
            // Cleared and refilled in full each time. Index 0 must stay the sequence entry,
            // because OnRuleActionListCloseUp treats index 0 as "no page code".
            this.ruleActionList.Items.Clear();
            this.ruleActionList.Items.Add(Resources.IdSequence);
            foreach (PageCode pageCode in this.world.PageCodes)
            {
                // Page codes that are not recorded announcements are left out, so a rule cannot
                // pick them.
                if (pageCode.IsRecordedAnnouncement)
                {
                    this.ruleActionList.Items.Add(pageCode);
                }
            }
        }

        /// <summary>
        /// Helper function to update buttons dependent on current state.
        /// </summary>
        private void UpdateToolStripButtons()
        {
            // The same rule limit governs adding and duplicating. If the limit were 20 with 18
            // rules present, duplicating a group of 3 would be disabled (18 + 3 > 20) while
            // duplicating a single rule stays enabled (18 < 20).
            int ruleCount = this.CountRules();
            this.uxpNewGroup.Enabled = ruleCount < SystemLimits.MaxNurseCallRules;
            this.uxpNewRule.Enabled = this.SelectedGroup != null && ruleCount < SystemLimits.MaxNurseCallRules;
            this.uxpDeleteRule.Enabled = this.SelectedGroup != null || this.SelectedRule != null;
            // && binds tighter than ||, so this reads as either "group duplicate fits" or "rule
            // duplicate fits". selectedGroupNode is only dereferenced after SelectedGroup proved
            // non-null.
            this.uxpDuplicateRule.Enabled = this.SelectedGroup != null && ruleCount + this.selectedGroupNode.Nodes.Count <= SystemLimits.MaxNurseCallRules || (this.SelectedRule != null && ruleCount < SystemLimits.MaxNurseCallRules);
            this.uxpMoveRuleUp.Enabled = false;
            this.uxpMoveRuleDown.Enabled = false;
            if (this.selectedGroupNode != null)
            {
                if (this.selectedRuleNode != null)
                {
                    // A rule can move across group borders, so Up is enabled while it has an
                    // earlier sibling or its group has an earlier group. Down works the same way.
                    this.uxpMoveRuleUp.Enabled = this.selectedRuleNode.PrevNode != null || this.selectedGroupNode.PrevNode != null;
                    this.uxpMoveRuleDown.Enabled = this.selectedRuleNode.NextNode != null || this.selectedGroupNode.NextNode != null;
                }
                else
                {
                    this.uxpMoveRuleUp.Enabled = this.selectedGroupNode.PrevNode != null;
                    this.uxpMoveRuleDown.Enabled = this.selectedGroupNode.NextNode != null;
                }
            }

            // Collapse and expand only need at least one group.
            this.uxpCollapseAll.Enabled = this.tree.Nodes.Count > 0;
            this.uxpExpandAll.Enabled = this.tree.Nodes.Count > 0;
        }

        /// <summary>
        /// Returns the total number of rules in the control.
        /// </summary>
        /// <returns>Gets the total number of rules in the control.</returns>
        private int CountRules()
        {
            // Counts rule nodes only. Field rows one level deeper are not included.
            int ruleCount = 0;
            foreach (TreeListNode groupNode in this.tree.Nodes)
            {
                // Each group-level node has a collection of rule nodes.
                ruleCount += groupNode.Nodes.Count;
            }

            return ruleCount;
        }

        /// <summary>
        /// Method to call if a new PageCode is added.
        /// </summary>
        /// <param name="pageCode">The new PageCode added.</param>
        public void AddPageCode(PageCode pageCode)
        {
            // The list is rebuilt from world.PageCodes, so the new code appears only if it is
            // already in that collection and is a recorded announcement.
            this.BuildPageCodeList();
        }

        /// <summary>
        /// Method to call if an existing PageCode changed.
        /// </summary>
        /// <param name="pageCode">The PageCode that changed.</param>
        public void UpdatePageCode(PageCode pageCode)
        {
            // Look for this PageCode in any rules (and remove it).
            foreach (TreeListNode groupNode in this.tree.Nodes)
            {
                // Matches by reference. A rule keeps the page code while it is still a recorded
                // announcement; otherwise both the rule and its action cell fall back to the
                // sequence.
                foreach (TreeListNode ruleNode in groupNode.Nodes)
                {
                    NurseCallRule rule = ruleNode.Tag as NurseCallRule;
                    if (rule.PageCode == pageCode && !pageCode.IsRecordedAnnouncement)
                    {
                        rule.PageCode = null;
                        ruleNode[this.colAction] = null;
                    }
                }
            }

            // Now rebuild the list of available PageCodes.
            this.BuildPageCodeList();

            // Force a refresh of the control.
            this.tree.PostEditor();
        }

        /// <summary>
        /// Method to call if an existing PageCode is deleted.
        /// </summary>
        /// <param name="pageCode">The PageCode that was deleted.</param>
        public void DeletePageCode(PageCode pageCode)
        {
            // Look for this PageCode in any rules (and remove it).
            foreach (TreeListNode groupNode in this.tree.Nodes)
            {
                // Any rule referencing the deleted page code is reset to the sequence, whatever
                // kind of page code it was.
                foreach (TreeListNode ruleNode in groupNode.Nodes)
                {
                    NurseCallRule rule = ruleNode.Tag as NurseCallRule;
                    if (rule.PageCode == pageCode)
                    {
                        rule.PageCode = null;
                        ruleNode[this.colAction] = null;
                    }
                }
            }

            // Now rebuild the list of available PageCodes.
            this.BuildPageCodeList();

            // Force a refresh of the control.
            this.tree.PostEditor();
        }

        /// <summary>
        /// Method to call if an existing Zone is deleted.
        /// </summary>
        /// <param name="zone">The zone that was deleted.</param>
        public void DeleteZone(Zone zone)
        {
            // Look for this Zone in any rules (and remove it).
            foreach (TreeListNode groupNode in this.tree.Nodes)
            {
                // Each rule drops the zone from its Zones. Rules that do not hold it are left as
                // they are.
                foreach (TreeListNode ruleNode in groupNode.Nodes)
                {
                    ((NurseCallRule)ruleNode.Tag).Zones.Remove(zone);
                }
            }
        }

        /// <summary>
        /// Adds a new group when the New Group button is pressed.
        /// </summary>
        /// <param name="sender">The sender of this action.</param>
        /// <param name="e">Event arguments for this action.</param>
        private void uxpNewGroup_Click(object sender, System.EventArgs e)
        {
            // Both the group count and the total rule count are held under the same limit, because
            // a new group also gets a new rule.
            if (this.tree.Nodes.Count < SystemLimits.MaxNurseCallRules && this.CountRules() < SystemLimits.MaxNurseCallRules)
            {
                // Commits any open cell edit before the tree changes under it.
                this.tree.PostEditor();
                NurseCallGroup group = new NurseCallGroup();
                // For example, with two groups present the new one is named with the group
                // resource text and " 3". GroupId is provisional, since SetEntityDetail renumbers
                // it.
                group.Name = Resources.IdGroup + " " + (this.tree.Nodes.Count + 1);
                group.GroupId = this.tree.Nodes.Count + 1;
                TreeListNode newGroupNode = this.CreateNurseCallGroupTreeNode(group);
                newGroupNode.Selected = true;
                // uxpNewRule_Click adds its rule under selectedGroupNode, which this method does
                // not set itself.
                this.RaiseSelectedRuleChangedEvent(group, null);

                // Create a new rule to go with the new group.
                this.uxpNewRule_Click(sender, e);

                // Raised after RuleAdded, which the rule step fires for the new rule.
                this.RaiseModifiedEvent();
            }
        }

        /// <summary>
        /// Adds a new rule when the New Rule button is pressed.
        /// </summary>
        /// <param name="sender">The sender of this action.</param>
        /// <param name="e">Event arguments for this action.</param>
        private void uxpNewRule_Click(object sender, System.EventArgs e)
        {
            // Refuses silently at the limit. The button is normally disabled by then anyway.
            if (this.CountRules() < SystemLimits.MaxNurseCallRules)
            {
                this.tree.PostEditor();

                // With no groups, a group is created first. uxpNewGroup_Click calls back into this
                // method once the tree holds the group.
                if (this.tree.Nodes.Count == 0)
                {
                    this.uxpNewGroup_Click(sender, e);
                }

                if (this.selectedGroupNode != null)
                {
                    NurseCallGroup group = (NurseCallGroup)this.selectedGroupNode.Tag;
                    // NurseCallProtocolManager builds the rule from the protocol definition, and
                    // the name gets the rule's new position as a suffix. For example, in a group
                    // with 2 rules the new rule is named with " 3" appended.
                    NurseCallRule rule = NurseCallProtocolManager.Create(this.protocolDefinition);
                    rule.Name = rule.Name + " " + (this.selectedGroupNode.Nodes.Count + 1);
                    rule.Voice = this.defaultVoice;
                    TreeListNode ruleNode = this.CreateNurseCallRuleTreeNode(this.selectedGroupNode, rule);

                    // RuleAdded fires before selection moves, and button states are refreshed
                    // because the rule count changed.
                    this.RaiseRuleAddedEvent(rule);
                    this.UpdateToolStripButtons();

                    ruleNode.Selected = true;
                    this.RaiseSelectedRuleChangedEvent(group, rule);
                    this.selectedGroupNode.ExpandAll();
                }
            }
        }

        /// <summary>
        /// Deletes the selected group or rule when the Delete button is pressed.
        /// </summary>
        /// <param name="sender">The sender of this action.</param>
        /// <param name="e">Event arguments for this action.</param>
        private void uxpDeleteRule_Click(object sender, System.EventArgs e)
        {
            // Handles a selected rule or a whole selected group. Focus moves to the next sibling,
            // else the previous one, else nothing, and the caches are also set directly here.
            TreeListNode nextFocusNode = null;

            if (this.selectedGroupNode != null && this.selectedRuleNode != null)
            {
                this.tree.PostEditor();

                // Select the next rule, or the previous rule, or nothing
                nextFocusNode = this.selectedRuleNode.NextNode;
                if (nextFocusNode == null)
                {
                    nextFocusNode = this.selectedRuleNode.PrevNode;
                }

                NurseCallRule deletedRule = this.SelectedRule;
                this.selectedGroupNode.Nodes.Remove(this.selectedRuleNode);
                this.tree.FocusedNode = nextFocusNode;
                // When no rule is left in the group, both caches become null, which disables
                // rule-dependent buttons.
                this.selectedGroupNode = nextFocusNode != null ? nextFocusNode.ParentNode : null;
                this.selectedRuleNode = nextFocusNode;
                this.RaiseRuleDeletedEvent(deletedRule);
                this.UpdateToolStripButtons();
            }
            else if (this.selectedGroupNode != null && this.selectedRuleNode == null)
            {
                this.tree.PostEditor();

                // Select the next group, or the previous group, or nothing
                nextFocusNode = this.selectedGroupNode.NextNode;
                if (nextFocusNode == null)
                {
                    nextFocusNode = this.selectedGroupNode.PrevNode;
                }

                // Delete each node in this group.
                while (this.selectedGroupNode.Nodes.Count > 0)
                {
                    TreeListNode node = this.selectedGroupNode.Nodes[0];
                    NurseCallRule rule = node.Tag as NurseCallRule;
                    this.selectedGroupNode.Nodes.Remove(node);
                    this.RaiseRuleDeletedEvent(rule);
                }

                this.tree.Nodes.Remove(this.selectedGroupNode);
                this.tree.FocusedNode = nextFocusNode;
                // The cache now points at the next or previous group, or null, and subscribers are
                // told nothing is selected.
                this.selectedGroupNode = nextFocusNode;
                this.selectedRuleNode = null;
                this.RaiseSelectedRuleChangedEvent(null, null);
            }
        }

        /// <summary>
        /// Duplicates the selected group or rule when the Duplicate button is pressed.
        /// </summary>
        /// <param name="sender">The sender of this action.</param>
        /// <param name="e">Event arguments for this action.</param>
        private void uxpDuplicateRule_Click(object sender, System.EventArgs e)
        {
            // A selected rule takes priority: the copy is appended at the end of the same group.
            // Only when a group row is selected is the whole group copied.
            if (this.SelectedRule != null && this.CountRules() < SystemLimits.MaxNurseCallRules)
            {
                this.tree.PostEditor();

                NurseCallRule rule = this.DuplicateRule(this.SelectedRule);
                TreeListNode ruleNode = this.CreateNurseCallRuleTreeNode(this.selectedGroupNode, rule);
                this.RaiseRuleAddedEvent(rule);
                ruleNode.Selected = true;
                this.selectedRuleNode = ruleNode;
                this.RaiseSelectedRuleChangedEvent(this.SelectedGroup, rule);
                ruleNode.ExpandAll();
                this.UpdateToolStripButtons();
            }
            else if (this.SelectedGroup != null && this.CountRules() + this.selectedGroupNode.Nodes.Count <= SystemLimits.MaxNurseCallRules)
            {
                this.tree.PostEditor();

                // The copied group node is appended after the last group, and each rule is rebuilt
                // from a copy of the source node's Tag, raising RuleAdded for each.
                NurseCallGroup group = this.DuplicateGroup(this.SelectedGroup);
                TreeListNode groupNode = this.CreateNurseCallGroupTreeNode(group);

                // Duplicate each node in this group.
                foreach (TreeListNode node in this.selectedGroupNode.Nodes)
                {
                    NurseCallRule rule = new CopyNurseCallRule().Copy(node.Tag as NurseCallRule);
                    this.CreateNurseCallRuleTreeNode(groupNode, rule);
                    this.RaiseRuleAddedEvent(rule);
                }

                groupNode.Selected = true;
                this.selectedGroupNode = groupNode;
                this.selectedRuleNode = null;
                this.RaiseSelectedRuleChangedEvent(group, null);
                groupNode.ExpandAll();
                this.UpdateToolStripButtons();
            }
        }

        /// <summary>
        /// Moves the selected rules up when the Move Up button is pressed.
        /// </summary>
        /// <param name="sender">The sender of this action.</param>
        /// <param name="e">Event arguments for this action.</param>
        private void uxpMoveRuleUp_Click(object sender, System.EventArgs e)
        {
            // Moves a rule within its group, or across into the previous group, or moves a whole
            // group up one place.
            if (this.selectedGroupNode != null && this.selectedRuleNode != null)
            {
                this.tree.PostEditor();

                // If this isn't the first element of this group, just move it.
                TreeListNode previousNode = this.selectedRuleNode.PrevNode;
                if (previousNode != null)
                {
                    // Swaps the rule with the sibling above it by setting its index one lower.
                    this.tree.SetNodeIndex(this.selectedRuleNode, this.selectedGroupNode.Nodes.IndexOf(this.selectedRuleNode) - 1);
                }
                else
                {
                    // Otherwise move it to the previous group.
                    previousNode = this.selectedGroupNode.PrevNode;
                    if (previousNode != null)
                    {
                        // MoveNode makes the first rule a child of the previous group. No index is
                        // set here, unlike the Move Down case.
                        this.tree.MoveNode(this.selectedRuleNode, previousNode);
                        // The cached group must follow the rule's new parent, and subscribers are
                        // told the rule's group changed.
                        this.selectedGroupNode = previousNode;
                        this.SelectedRuleChanged(this.SelectedGroup, this.SelectedRule);
                    }
                }

                this.tree.MakeNodeVisible(this.selectedRuleNode);
                this.UpdateToolStripButtons();
                this.RaiseModifiedEvent();
            }
            else if (this.selectedGroupNode != null && this.selectedRuleNode == null)
            {
                this.tree.PostEditor();

                // Moves the group one place up among the top-level nodes. UpdateToolStripButtons
                // disables the button for the first group.
                this.tree.SetNodeIndex(this.selectedGroupNode, this.tree.Nodes.IndexOf(this.selectedGroupNode) - 1);
                this.tree.MakeNodeVisible(this.selectedGroupNode);
                this.UpdateToolStripButtons();
                this.RaiseModifiedEvent();
            }
        }

        /// <summary>
        /// Moves the selected rules down when the Move Down button is pressed.
        /// </summary>
        /// <param name="sender">The sender of this action.</param>
        /// <param name="e">Event arguments for this action.</param>
        private void uxpMoveRuleDown_Click(object sender, System.EventArgs e)
        {
            if (this.selectedGroupNode != null && this.selectedRuleNode != null)
            {
                this.tree.PostEditor();

                TreeListNode nextNode = this.selectedRuleNode.NextNode;
                if (nextNode != null)
                {
                    // Swaps the rule with the sibling below it.
                    this.tree.SetNodeIndex(this.selectedRuleNode, this.selectedGroupNode.Nodes.IndexOf(this.selectedRuleNode) + 1);
                }
                else
                {
                    nextNode = this.selectedGroupNode.NextNode;
                    if (nextNode != null)
                    {
                        this.tree.MoveNode(this.selectedRuleNode, nextNode);
                        // Index 0 places the moved rule at the top of the next group, so rules
                        // keep their overall order across the group border.
                        this.tree.SetNodeIndex(this.selectedRuleNode, 0);
                        this.selectedGroupNode = nextNode;
                        this.SelectedRuleChanged(this.SelectedGroup, this.SelectedRule);
                    }
                }

                this.tree.MakeNodeVisible(this.selectedRuleNode);
                this.UpdateToolStripButtons();
                this.RaiseModifiedEvent();
            }
            else if (this.selectedGroupNode != null && this.selectedRuleNode == null)
            {
                this.tree.PostEditor();

                this.tree.SetNodeIndex(this.selectedGroupNode, this.tree.Nodes.IndexOf(this.selectedGroupNode) + 1);
                this.tree.MakeNodeVisible(this.selectedGroupNode);
                this.UpdateToolStripButtons();
                this.RaiseModifiedEvent();
            }
        }

        /// <summary>
        /// Opens or closes the control when the open collapse or expand buttons are pressed.
        /// </summary>
        /// <param name="sender">The sender of this action.</param>
        /// <param name="e">Event arguments for this action.</param>
        private void uxpExpandAll_Click(object sender, System.EventArgs e)
        {
            // One handler serves both buttons, told apart by sender. The resize afterwards follows
            // the scroll bar, which can appear or disappear.
            this.tree.PostEditor();

            if (sender == this.uxpCollapseAll)
            {
                this.tree.CollapseAll();
            }
            else if (sender == this.uxpExpandAll)
            {
                this.tree.ExpandAll();
            }

            this.ResizeElements();
        }

        /// <summary>
        /// Manages custom drawing of the tree. This allows blank "columns" to make the tree look unified.
        /// </summary>
        /// <param name="sender">The sender of this action.</param>
        /// <param name="e">Event arguments for this action.</param>
        private void OnTreeCustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            // Field rows draw the action and enabled cells empty, so those controls show only on
            // rule rows. Group rows suppress every cell except the name.
            if (e.Node != null && e.Node.TreeList != null)
            {
                // For Field nodes
                if (e.Node.Level == FieldLevel)
                {
                    if (e.Column == this.colAction || e.Column == this.colEnabled)
                    {
                        if (this.tree.FocusedNode != null && this.tree.FocusedNode.TreeList != null)
                        {
                            // When the field belongs to the focused rule, or is a sibling of the
                            // focused field, the empty cell is painted in FieldBackgroundColor so
                            // the highlight band reaches across the row.
                            if (this.tree.FocusedNode.Level == RuleLevel && this.tree.FocusedNode == e.Node.ParentNode ||
                                this.tree.FocusedNode.Level == FieldLevel && this.tree.FocusedNode.ParentNode == e.Node.ParentNode)
                            {
                                Color background = this.FieldBackgroundColor;
                                e.Appearance.BackColor = background;
                                e.Appearance.ForeColor = SystemColors.WindowText;

                                e.Appearance.DrawBackground(e.Graphics, e.Cache, e.Bounds);
                            }
                        }

                        e.Appearance.DrawString(e.Cache, string.Empty, e.Bounds);
                        e.Handled = true;
                    }
                }

                if (e.Node.Level == GroupLevel && e.Column != this.colItem)
                {
                    // Setting Handled without drawing leaves the cell blank. Group rows appear as
                    // a single caption across the row.
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Manages cell colors. This allows headers and rules to be easily distinguished.
        /// </summary>
        /// <param name="sender">The sender of this action.</param>
        /// <param name="e">Event arguments for this action.</param>
        private void OnTreeNodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            // The four tests pick rows in the focused rule's band: the focused rule itself, a
            // child of the focused rule, the parent of a focused field, and a sibling of a focused
            // field.
            if (e.Node != null && e.Node.TreeList != null)
            {
                if (this.tree.FocusedNode != null && this.tree.FocusedNode.TreeList != null)
                {
                    // Highlight the currently selected rule
                    if ((this.tree.FocusedNode.Level == RuleLevel && this.tree.FocusedNode == e.Node) ||
                        (this.tree.FocusedNode.Level == RuleLevel && this.tree.FocusedNode == e.Node.ParentNode) ||
                        (this.tree.FocusedNode.Level == FieldLevel && this.tree.FocusedNode.ParentNode == e.Node) ||
                        (this.tree.FocusedNode.Level == FieldLevel && this.tree.FocusedNode.ParentNode == e.Node.ParentNode))
                    {
                        // The rule row takes the system highlight colours, and its field rows take
                        // the field background.
                        if (e.Node.Level == RuleLevel)
                        {
                            e.Appearance.BackColor = SystemColors.Highlight;
                            e.Appearance.ForeColor = SystemColors.HighlightText;
                        }
                        else if (e.Node.Level == FieldLevel)
                        {
                            NurseCallField field = (NurseCallField)e.Node.Tag;

                            Color background = this.FieldBackgroundColor;

                            if (e.Column != this.colItem && e.Column != this.colAction && e.Column != this.colEnabled)
                            {
                                // Match cells show gray when that match is inverted. AbsoluteIndex
                                // 1 to 4 maps to Matches 0 to 3.
                                if (field.Matches[e.Column.AbsoluteIndex - 1].Inverse)
                                {
                                    background = this.FieldBackgroundColorInverse;
                                }
                            }

                            e.Appearance.BackColor = background;
                            e.Appearance.ForeColor = SystemColors.WindowText;
                        }
                    }

                    // Fields on sibling rules highlight their inverses.
                    if (e.Node.Level == FieldLevel && this.tree.FocusedNode != e.Node && this.tree.FocusedNode != e.Node.ParentNode && e.Node.ParentNode != this.tree.FocusedNode.ParentNode)
                    {
                        // Fields of other rules still show inverted match cells in gray. Their
                        // other cells keep the default look.
                        NurseCallField field = (NurseCallField)e.Node.Tag;

                        if (e.Column != this.colItem && e.Column != this.colAction && e.Column != this.colEnabled)
                        {
                            if (field.Matches[e.Column.AbsoluteIndex - 1].Inverse)
                            {
                                e.Appearance.BackColor = this.FieldBackgroundColorInverse;
                                e.Appearance.ForeColor = SystemColors.WindowText;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Validates cell editors before allowing them to be displayed.
        /// </summary>
        /// <param name="sender">The sender of this action.</param>
        /// <param name="e">Event arguments for this action.</param>
        private void OnTreeShowingEditor(object sender, CancelEventArgs e)
        {
            // Limits editing by level: field rows edit only match cells, rule rows only the name,
            // action and enabled cells, and group rows only the name.
            if (this.tree.FocusedNode != null && this.tree.FocusedNode.TreeList != null)
            {
                // Only display match columns for Field nodes.
                if (this.tree.FocusedNode.Level == FieldLevel)
                {
                    if (this.tree.FocusedColumn == this.colItem || this.tree.FocusedColumn == this.colAction || this.tree.FocusedColumn == this.colEnabled)
                    {
                        e.Cancel = true;
                        return;
                    }

                    // Equals and the other three filters exclude each other within one field.
                    // Opening the Equals cell requires the other three to be empty, and opening
                    // any other cell requires Equals to be empty; otherwise a message explains it
                    // and the edit is cancelled.
                    NurseCallField field = (NurseCallField)this.tree.FocusedNode.Tag;

                    // If you're trying to enter an "equals" filter, make sure the other
                    // filters are empty first. There is generally a long list so this
                    // should only be the case on the first filter.
                    if (field.GetMatchByIndex(this.tree.FocusedColumn.AbsoluteIndex - 1).MatchElement == NurseCallMatchElement.Equals)
                    {
                        foreach (NurseCallFieldMatch match in field.Matches)
                        {
                            if (match.MatchElement != NurseCallMatchElement.Equals && !match.IsEmpty)
                            {
                                e.Cancel = true;
                                MessageService.ShowInformation(Resources.IdNurseCallRemoveConflictingFilter);
                                return;
                            }
                        }
                    }
                    else
                    {
                        // The Equals match is looked up by casting the enum value to the index
                        // argument.
                        if (!field.GetMatchByIndex((int)NurseCallMatchElement.Equals).IsEmpty)
                        {
                            e.Cancel = true;
                            MessageService.ShowInformation(Resources.IdNurseCallRemoveConflictingEqualsFilter);
                            return;
                        }
                    }
                }
                else if (this.tree.FocusedNode.Level == RuleLevel)
                {
                    // Only display match columns for Field nodes.
                    if (this.tree.FocusedColumn != this.colItem && this.tree.FocusedColumn != this.colAction && this.tree.FocusedColumn != this.colEnabled)
                    {
                        e.Cancel = true;
                    }
                }
                else if (this.tree.FocusedNode.Level == GroupLevel)
                {
                    if (this.tree.FocusedColumn != this.colItem)
                    {
                        e.Cancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// Forces a repaint when the focused node changes
        /// </summary>
        /// <param name="sender">The sender of this action.</param>
        /// <param name="e">Event arguments for this action.</param>
        private void OnTreeFocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            // Maps the focused node to the cached group and rule pair. Rule and field focus raise
            // SelectedRuleChanged only when the rule changes, so moving between fields of one rule
            // raises nothing; group focus always raises it.
            if (e.Node != null && e.Node.TreeList != null)
            {
                switch (e.Node.Level)
                {
                    case GroupLevel:
                        this.selectedRuleNode = null;
                        this.selectedGroupNode = e.Node;
                        this.RaiseSelectedRuleChangedEvent((NurseCallGroup)this.selectedGroupNode.Tag, null);
                        break;
                    case RuleLevel:
                        if (e.Node != this.selectedRuleNode)
                        {
                            this.selectedRuleNode = e.Node;
                            this.selectedGroupNode = this.selectedRuleNode.ParentNode;
                            this.RaiseSelectedRuleChangedEvent((NurseCallGroup)this.selectedGroupNode.Tag, (NurseCallRule)this.selectedRuleNode.Tag);
                        }

                        break;
                    case FieldLevel:
                        if (e.Node.ParentNode != this.selectedRuleNode)
                        {
                            this.selectedRuleNode = e.Node.ParentNode;
                            this.selectedGroupNode = this.selectedRuleNode.ParentNode;
                            this.RaiseSelectedRuleChangedEvent((NurseCallGroup)this.selectedGroupNode.Tag, (NurseCallRule)this.selectedRuleNode.Tag);
                        }

                        break;
                }
            }
            else
            {
                // No focus means no selection, so subscribers get two nulls.
                this.selectedGroupNode = null;
                this.selectedRuleNode = null;
                this.RaiseSelectedRuleChangedEvent(null, null);
            }

            // Force the tree to refresh, eg. because the selection changed.
            this.tree.Refresh();

            // The refresh is needed because cell colours depend on which node has focus. Button
            // states depend on the new selection.
            this.UpdateToolStripButtons();
        }

        /// <summary>
        /// Chooses the editor used for the cells of field and rule rows.
        /// </summary>
        /// <param name="sender">The sender of this action.</param>
        /// <param name="e">Event arguments for this action.</param>
        private void OnTreeCustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
            // Match cells on field rows use the popup match editor, and the rule row's Enabled
            // cell uses the checkbox. The action column's combo editor is set at design time.
            if (e.Node != null && e.Node.TreeList != null)
            {
                if (e.Node.Level == FieldLevel)
                {
                    if (e.Column != this.colItem && e.Column != this.colAction && e.Column != this.colEnabled)
                    {
                        e.RepositoryItem = this.repositoryItemNurseCallFieldMatch;
                    }
                }

                if (e.Node.Level == RuleLevel)
                {
                    if (e.Column == this.colEnabled)
                    {
                        e.RepositoryItem = this.enabledCheckbox;
                    }
                }
            }
        }

        /// <summary>
        /// Called when a rule action close up event occurs.
        /// </summary>
        /// <param name="sender">The sender of this action.</param>
        /// <param name="e">Event arguments for this action.</param>
        private void OnRuleActionListCloseUp(object sender, CloseUpEventArgs e)
        {
            // Index 0 is the sequence entry, and so is a null value. Either way the rule loses its
            // page code and ActionTypeChanged reports Custom; any other entry is taken as the
            // PageCode.
            if (this.selectedRuleNode != null)
            {
                NurseCallRule rule = (NurseCallRule)this.selectedRuleNode.Tag;
                e.AcceptValue = true;
                if (e.Value == null || this.ruleActionList.Items.IndexOf(e.Value) == 0)
                {
                    rule.PageCode = null;
                    this.RaiseActionTypeChangedEvent(NurseCallActionType.Custom, rule.PageCode);
                }
                else
                {
                    rule.PageCode = e.Value as PageCode;
                    this.RaiseActionTypeChangedEvent(NurseCallActionType.PageCode, rule.PageCode);
                }

                this.RaiseRuleUpdatedEvent(rule);
            }
        }

        /// <summary>
        /// Responds to changes in row data - updates the data model.
        /// </summary>
        /// <param name="sender">The sender of this action.</param>
        /// <param name="e">Event arguments for this action.</param>
        private void OnTreeCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Name and enabled edits are written to SelectedRule or SelectedGroup, not to e.Node's
            // tag. This relies on the edited row being the cached focused one.
            if (e.Node != null)
            {
                if (e.Column == this.colItem)
                {
                    //// The item column holds the name of the group or rule.
                    if (e.Node.Level == RuleLevel)
                    {
                        this.SelectedRule.Name = e.Value.ToString();
                        this.RaiseRuleUpdatedEvent(this.SelectedRule);
                    }
                    else if (e.Node.Level == GroupLevel)
                    {
                        // A group has no dedicated event, so a rename raises Modified, while rule
                        // changes raise RuleUpdated.
                        this.SelectedGroup.Name = e.Value.ToString();
                        this.RaiseModifiedEvent();
                    }
                }
                else if (e.Column == this.colEnabled)
                {
                    if (e.Node.Level == RuleLevel)
                    {
                        // The cast assumes the checkbox posts a bool.
                        // OnEnabledCheckboxCheckedChanged posts it as soon as the box is clicked.
                        this.SelectedRule.Enabled = (bool)e.Value;
                        this.RaiseRuleUpdatedEvent(this.SelectedRule);
                    }
                }
            }
        }

        /// <summary>
        /// Called when the enabled checkbox is checked.
        /// </summary>
        /// <param name="sender">The sender of this action.</param>
        /// <param name="e">Event arguments for this action.</param>
        private void OnEnabledCheckboxCheckedChanged(object sender, System.EventArgs e)
        {
            // Post the change immediately.
            this.tree.PostEditor();
        }

        /// <summary>
        /// Called when the editor requires a new value. This method fetches data from the tree.
        /// </summary>
        /// <param name="sender">The sender of this action.</param>
        /// <param name="e">Event arguments for this action.</param>
        private void OnRepositoryItemNurseCallFieldMatchParseEditValue(object sender, ConvertEditValueEventArgs e)
        {
            // Hands the popup the field behind the focused row. Match cells open only on field
            // rows, as enforced by OnTreeShowingEditor.
            this.repositoryItemNurseCallFieldMatch.Field = (NurseCallField)this.tree.FocusedNode.Tag;
        }

        /// <summary>
        /// Called when a field match close up event occurs. This method stores
        /// changed data into the data model.
        /// </summary>
        /// <param name="sender">The sender of this action.</param>
        /// <param name="e">Event arguments for this action.</param>
        private void OnRepositoryItemNurseCallFieldMatchCloseUp(object sender, CloseUpEventArgs e)
        {
            // The popup result is rejected by default. It is accepted only when the popup was not
            // cancelled and reports a change.
            e.AcceptValue = false;

            if (e.CloseMode != PopupCloseMode.Cancel && this.repositoryItemNurseCallFieldMatch.IsModified)
            {
                e.AcceptValue = true;

                // Accept the new values.
                this.CopyMatchDataFromEditorPopup(this.repositoryItemNurseCallFieldMatch.Match, this.repositoryItemNurseCallFieldMatch.Original);
                this.RaiseFieldUpdatedEvent(this.SelectedRule, this.repositoryItemNurseCallFieldMatch.Field);
            }

            // The cell keeps the same match object in every case, so the tree and the field's
            // Matches list keep referring to one instance.
            e.Value = this.repositoryItemNurseCallFieldMatch.Original;

            // Repaints, because changing Inverse changes the cell's background colour.
            this.tree.Refresh();
        }

        /// <summary>
        /// Copies the match data from the editor Popup into the original data used by the treeview.
        /// </summary>
        /// <param name="source">Contains the popup data.</param>
        /// <param name="target">The target that is the original data, to be copied over.</param>
        private void CopyMatchDataFromEditorPopup(NurseCallFieldMatch source, NurseCallFieldMatch target)
        {
            // Copies value by value into the existing target, including each Range member, so the
            // target and its Range object remain the same instances the tree refers to.
            target.Inverse = source.Inverse;
            target.MatchElement = source.MatchElement;
            target.Prefix = source.Prefix;

            target.Range.Count = source.Range.Count;
            target.Range.IsNumeric = source.Range.IsNumeric;
            target.Range.Lower = source.Range.Lower;
            target.Range.Upper = source.Range.Upper;
        }

        /// <summary>
        /// Raises the modified event.
        /// </summary>
        private void RaiseModifiedEvent()
        {
            // The null check means that with no subscribers nothing happens. The other Raise
            // helpers below follow the same pattern.
            if (this.Modified != null)
            {
                this.Modified();
            }
        }

        /// <summary>
        /// Raises the rule added event on the specified rule.
        /// </summary>
        /// <param name="rule">Contains the rule that was added.</param>
        private void RaiseRuleAddedEvent(NurseCallRule rule)
        {
            if (this.RuleAdded != null)
            {
                this.RuleAdded(rule);
            }
        }

        /// <summary>
        /// Raises the rule updated event on the specified rule.
        /// </summary>
        /// <param name="rule">Contains the rule that was updated.</param>
        private void RaiseRuleUpdatedEvent(NurseCallRule rule)
        {
            if (this.RuleUpdated != null)
            {
                this.RuleUpdated(rule);
            }
        }

        /// <summary>
        /// Raises the rule deleted event on the specified rule.
        /// </summary>
        /// <param name="rule">Contains the rule that was deleted.</param>
        private void RaiseRuleDeletedEvent(NurseCallRule rule)
        {
            if (this.RuleDeleted != null)
            {
                this.RuleDeleted(rule);
            }
        }

        /// <summary>
        /// Raises the rule changed event on the specified rules.
        /// </summary>
        /// <param name="group">Contains the top-level group.</param>
        /// <param name="rule">Contains the rule.</param>
        private void RaiseSelectedRuleChangedEvent(NurseCallGroup group, NurseCallRule rule)
        {
            if (this.SelectedRuleChanged != null)
            {
                this.SelectedRuleChanged(group, rule);
            }
        }

        /// <summary>
        /// Raises the rule action type changed event.
        /// </summary>
        /// <param name="type">Contains the action type.</param>
        /// <param name="pageCode">Contains the page code.</param>
        private void RaiseActionTypeChangedEvent(NurseCallActionType type, PageCode pageCode)
        {
            if (this.ActionTypeChanged != null)
            {
                this.ActionTypeChanged(type, pageCode);
            }
        }

        /// <summary>
        /// Raises the field updated event.
        /// </summary>
        /// <param name="rule">Contains the rule.</param>
        /// <param name="field">Contains the field.</param>
        private void RaiseFieldUpdatedEvent(NurseCallRule rule, NurseCallField field)
        {
            if (this.FieldUpdated != null)
            {
                this.FieldUpdated(rule, field);
            }
        }

        /// <summary>
        /// Resize the tree in response to changes.
        /// </summary>
        /// <param name="sender">The sender of this event.</param>
        /// <param name="e">The event arguments.</param>
        private void OnTreeResize(object sender, System.EventArgs e)
        {
            // Any change to size, column width or expansion can change scroll bar visibility or
            // column widths, so each of these handlers re-aligns the header.
            this.ResizeElements();
        }

        /// <summary>
        /// Resize columns in response to changes.
        /// </summary>
        /// <param name="sender">The sender of this event.</param>
        /// <param name="e">The event arguments.</param>
        private void OnTreeColumnWidthChanged(object sender, ColumnChangedEventArgs e)
        {
            this.ResizeElements();
        }

        /// <summary>
        /// Resize when expanding or collapsing.
        /// </summary>
        /// <param name="sender">The sender of this event.</param>
        /// <param name="e">The event arguments.</param>
        private void OnTreeAfterCollapse(object sender, NodeEventArgs e)
        {
            this.ResizeElements();
        }

        /// <summary>
        /// Resize when expanding or collapsing.
        /// </summary>
        /// <param name="sender">The sender of this event.</param>
        /// <param name="e">The event arguments.</param>
        private void OnTreeAfterExpand(object sender, NodeEventArgs e)
        {
            this.ResizeElements();
        }

        /// <summary>
        /// Resize the widget when the layout changes.
        /// </summary>
        /// <param name="sender">The sender of this event.</param>
        /// <param name="e">The event arguments.</param>
        private void OnNurseCallRuleTreeLayout(object sender, LayoutEventArgs e)
        {
            this.ResizeElements();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds defaultLookAndFeel1. The base call then disposes the child
            // controls, including both trees.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tree = new DevExpress.XtraTreeList.TreeList();
            this.colItem = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colStartsWith = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colContains = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colEndsWith = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colEqualTo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colAction = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.ruleActionList = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.colEnabled = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.enabledCheckbox = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.nursecallRulesLabel = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.uxpNewGroup = new System.Windows.Forms.ToolStripButton();
            this.uxpNewRule = new System.Windows.Forms.ToolStripButton();
            this.uxpDeleteRule = new System.Windows.Forms.ToolStripButton();
            this.uxpDuplicateRule = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.uxpMoveRuleUp = new System.Windows.Forms.ToolStripButton();
            this.uxpMoveRuleDown = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.uxpCollapseAll = new System.Windows.Forms.ToolStripButton();
            this.uxpExpandAll = new System.Windows.Forms.ToolStripButton();
            this.treeListHeader = new DevExpress.XtraTreeList.TreeList();
            this.colItemHeader = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colFiltersHeader = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colActionHeader = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colEnabledHeader = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colBlank = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.panelForCombinedTrees = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)this.tree).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.ruleActionList).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.enabledCheckbox).BeginInit();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.treeListHeader).BeginInit();
            this.panelForCombinedTrees.SuspendLayout();
            this.SuspendLayout();

            // tree
            this.tree.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[]
            {
                this.colItem,
                this.colStartsWith,
                this.colContains,
                this.colEndsWith,
                this.colEqualTo,
                this.colAction,
                this.colEnabled
            });
            this.tree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tree.Location = new System.Drawing.Point(0, 22);
            this.tree.Name = "tree";
            this.tree.OptionsPrint.UsePrintStyles = true;
            this.tree.OptionsView.ShowIndicator = false;
            this.tree.OptionsView.ShowPreview = true;
            this.tree.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[]
            {
                this.ruleActionList,
                this.enabledCheckbox
            });
            this.tree.Size = new System.Drawing.Size(1089, 524);
            this.tree.TabIndex = 56;
            this.tree.ColumnWidthChanged += new DevExpress.XtraTreeList.ColumnWidthChangedEventHandler(this.OnTreeColumnWidthChanged);
            this.tree.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.OnTreeCustomNodeCellEdit);
            this.tree.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(this.OnTreeNodeCellStyle);
            this.tree.AfterExpand += new DevExpress.XtraTreeList.NodeEventHandler(this.OnTreeAfterExpand);
            this.tree.AfterCollapse += new DevExpress.XtraTreeList.NodeEventHandler(this.OnTreeAfterCollapse);
            this.tree.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.OnTreeFocusedNodeChanged);
            this.tree.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.OnTreeCustomDrawNodeCell);
            this.tree.CellValueChanged += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.OnTreeCellValueChanged);
            this.tree.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.OnTreeShowingEditor);
            this.tree.Resize += new System.EventHandler(this.OnTreeResize);

            // colItem
            this.colItem.Caption = "IdNurseCallRuleTreeFieldHeader";
            this.colItem.FieldName = "Field";
            this.colItem.MinWidth = 100;
            this.colItem.Name = "colItem";
            this.colItem.OptionsColumn.AllowMove = false;
            this.colItem.OptionsColumn.AllowSort = false;
            this.colItem.Visible = true;
            this.colItem.VisibleIndex = 0;
            this.colItem.Width = 100;

            // colStartsWith
            this.colStartsWith.AppearanceCell.Options.UseTextOptions = true;
            this.colStartsWith.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colStartsWith.AppearanceHeader.Options.UseTextOptions = true;
            this.colStartsWith.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colStartsWith.Caption = "IdStartsWith";
            this.colStartsWith.FieldName = "Pre Text";
            this.colStartsWith.MinWidth = 45;
            this.colStartsWith.Name = "colStartsWith";
            this.colStartsWith.OptionsColumn.AllowMove = false;
            this.colStartsWith.OptionsColumn.AllowSort = false;
            this.colStartsWith.Visible = true;
            this.colStartsWith.VisibleIndex = 1;
            this.colStartsWith.Width = 45;

            // colContains
            this.colContains.AppearanceCell.Options.UseTextOptions = true;
            this.colContains.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colContains.AppearanceHeader.Options.UseTextOptions = true;
            this.colContains.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colContains.Caption = "IdContains";
            this.colContains.FieldName = "Range Low";
            this.colContains.MinWidth = 45;
            this.colContains.Name = "colContains";
            this.colContains.OptionsColumn.AllowMove = false;
            this.colContains.OptionsColumn.AllowSort = false;
            this.colContains.Visible = true;
            this.colContains.VisibleIndex = 2;
            this.colContains.Width = 45;

            // colEndsWith
            this.colEndsWith.AppearanceCell.Options.UseTextOptions = true;
            this.colEndsWith.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colEndsWith.AppearanceHeader.Options.UseTextOptions = true;
            this.colEndsWith.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colEndsWith.Caption = "IdEndsWith";
            this.colEndsWith.FieldName = "Range High";
            this.colEndsWith.MinWidth = 45;
            this.colEndsWith.Name = "colEndsWith";
            this.colEndsWith.OptionsColumn.AllowMove = false;
            this.colEndsWith.OptionsColumn.AllowSort = false;
            this.colEndsWith.Visible = true;
            this.colEndsWith.VisibleIndex = 3;
            this.colEndsWith.Width = 45;

            // colEqualTo
            this.colEqualTo.AppearanceCell.Options.UseTextOptions = true;
            this.colEqualTo.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colEqualTo.AppearanceHeader.Options.UseTextOptions = true;
            this.colEqualTo.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colEqualTo.Caption = "IdEquals";
            this.colEqualTo.FieldName = "Post Text";
            this.colEqualTo.MinWidth = 45;
            this.colEqualTo.Name = "colEqualTo";
            this.colEqualTo.OptionsColumn.AllowMove = false;
            this.colEqualTo.OptionsColumn.AllowSort = false;
            this.colEqualTo.Visible = true;
            this.colEqualTo.VisibleIndex = 4;
            this.colEqualTo.Width = 45;

            // colAction
            this.colAction.AppearanceCell.Options.UseTextOptions = true;
            this.colAction.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colAction.AppearanceHeader.Options.UseTextOptions = true;
            this.colAction.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colAction.Caption = " ";
            this.colAction.ColumnEdit = this.ruleActionList;
            this.colAction.FieldName = "Action";
            this.colAction.MinWidth = 45;
            this.colAction.Name = "colAction";
            this.colAction.OptionsColumn.AllowMove = false;
            this.colAction.OptionsColumn.AllowSort = false;
            this.colAction.Visible = true;
            this.colAction.VisibleIndex = 5;
            this.colAction.Width = 45;

            // ruleActionList
            this.ruleActionList.AutoHeight = false;
            this.ruleActionList.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
            {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
            });
            this.ruleActionList.Name = "ruleActionList";
            this.ruleActionList.NullText = "Sequence";
            this.ruleActionList.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.ruleActionList.CloseUp += new DevExpress.XtraEditors.Controls.CloseUpEventHandler(this.OnRuleActionListCloseUp);

            // colEnabled
            this.colEnabled.AppearanceCell.Options.UseTextOptions = true;
            this.colEnabled.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colEnabled.AppearanceHeader.Options.UseTextOptions = true;
            this.colEnabled.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colEnabled.Caption = " ";
            this.colEnabled.ColumnEdit = this.enabledCheckbox;
            this.colEnabled.FieldName = "Enabled";
            this.colEnabled.Name = "colEnabled";
            this.colEnabled.OptionsColumn.AllowMove = false;
            this.colEnabled.OptionsColumn.AllowSort = false;
            this.colEnabled.Visible = true;
            this.colEnabled.VisibleIndex = 6;
            this.colEnabled.Width = 20;

            // enabledCheckbox
            this.enabledCheckbox.AutoHeight = false;
            this.enabledCheckbox.Name = "enabledCheckbox";
            this.enabledCheckbox.CheckedChanged += new System.EventHandler(this.OnEnabledCheckboxCheckedChanged);

            // menuStrip1
            this.menuStrip1.BackColor = System.Drawing.Color.Transparent;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
            {
                this.nursecallRulesLabel,
                this.toolStripSeparator1,
                this.uxpNewGroup,
                this.uxpNewRule,
                this.uxpDeleteRule,
                this.uxpDuplicateRule,
                this.toolStripSeparator2,
                this.uxpMoveRuleUp,
                this.uxpMoveRuleDown,
                this.toolStripSeparator3,
                this.uxpCollapseAll,
                this.uxpExpandAll
            });
            this.menuStrip1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new System.Windows.Forms.Padding(2);
            this.menuStrip1.Size = new System.Drawing.Size(1091, 27);
            this.menuStrip1.TabIndex = 59;
            this.menuStrip1.TabStop = true;
            this.menuStrip1.Text = "toolStrip1";

            // nursecallRulesLabel
            this.nursecallRulesLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.nursecallRulesLabel.Name = "nursecallRulesLabel";
            this.nursecallRulesLabel.Size = new System.Drawing.Size(50, 20);
            this.nursecallRulesLabel.Text = "IdRules";

            // toolStripSeparator1
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 23);

            // uxpNewGroup
            this.uxpNewGroup.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.uxpNewGroup.Name = "uxpNewGroup";
            this.uxpNewGroup.Size = new System.Drawing.Size(71, 20);
            this.uxpNewGroup.Text = "IdNewGroup";
            this.uxpNewGroup.Click += new System.EventHandler(this.uxpNewGroup_Click);

            // uxpNewRule
            this.uxpNewRule.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.uxpNewRule.Name = "uxpNewRule";
            this.uxpNewRule.Size = new System.Drawing.Size(63, 20);
            this.uxpNewRule.Text = "IdNewRule";
            this.uxpNewRule.Click += new System.EventHandler(this.uxpNewRule_Click);

            // uxpDeleteRule
            this.uxpDeleteRule.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.uxpDeleteRule.Name = "uxpDeleteRule";
            this.uxpDeleteRule.Size = new System.Drawing.Size(52, 20);
            this.uxpDeleteRule.Text = "IdDelete";
            this.uxpDeleteRule.Click += new System.EventHandler(this.uxpDeleteRule_Click);

            // uxpDuplicateRule
            this.uxpDuplicateRule.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.uxpDuplicateRule.Name = "uxpDuplicateRule";
            this.uxpDuplicateRule.Size = new System.Drawing.Size(65, 20);
            this.uxpDuplicateRule.Text = "IdDuplicate";
            this.uxpDuplicateRule.Click += new System.EventHandler(this.uxpDuplicateRule_Click);

            // toolStripSeparator2
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 23);

            // uxpMoveRuleUp
            this.uxpMoveRuleUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.uxpMoveRuleUp.Name = "uxpMoveRuleUp";
            this.uxpMoveRuleUp.Size = new System.Drawing.Size(60, 20);
            this.uxpMoveRuleUp.Text = "IdMoveUp";
            this.uxpMoveRuleUp.Click += new System.EventHandler(this.uxpMoveRuleUp_Click);

            // uxpMoveRuleDown
            this.uxpMoveRuleDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.uxpMoveRuleDown.Name = "uxpMoveRuleDown";
            this.uxpMoveRuleDown.Size = new System.Drawing.Size(74, 20);
            this.uxpMoveRuleDown.Text = "IdMoveDown";
            this.uxpMoveRuleDown.Click += new System.EventHandler(this.uxpMoveRuleDown_Click);

            // toolStripSeparator3
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 23);

            // uxpCollapseAll
            this.uxpCollapseAll.ImageTransparentColor = System.Drawing.Color.White;
            this.uxpCollapseAll.Name = "uxpCollapseAll";
            this.uxpCollapseAll.Size = new System.Drawing.Size(72, 20);
            this.uxpCollapseAll.Text = "IdCollapseAll";
            this.uxpCollapseAll.Click += new System.EventHandler(this.uxpExpandAll_Click);

            // uxpExpandAll
            this.uxpExpandAll.ImageTransparentColor = System.Drawing.Color.White;
            this.uxpExpandAll.Name = "uxpExpandAll";
            this.uxpExpandAll.Size = new System.Drawing.Size(68, 20);
            this.uxpExpandAll.Text = "IdExpandAll";
            this.uxpExpandAll.Click += new System.EventHandler(this.uxpExpandAll_Click);

            // treeListHeader
            this.treeListHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.treeListHeader.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[]
            {
                this.colItemHeader,
                this.colFiltersHeader,
                this.colActionHeader,
                this.colEnabledHeader,
                this.colBlank
            });
            this.treeListHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.treeListHeader.HorzScrollVisibility = DevExpress.XtraTreeList.ScrollVisibility.Never;
            this.treeListHeader.Location = new System.Drawing.Point(0, 0);
            this.treeListHeader.Name = "treeListHeader";
            this.treeListHeader.OptionsBehavior.Editable = false;
            this.treeListHeader.OptionsBehavior.ImmediateEditor = false;
            this.treeListHeader.OptionsLayout.AddNewColumns = false;
            this.treeListHeader.OptionsMenu.EnableColumnMenu = false;
            this.treeListHeader.OptionsMenu.EnableFooterMenu = false;
            this.treeListHeader.OptionsPrint.UsePrintStyles = true;
            this.treeListHeader.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeListHeader.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.treeListHeader.OptionsView.ShowIndicator = false;
            this.treeListHeader.Size = new System.Drawing.Size(1089, 22);
            this.treeListHeader.TabIndex = 57;
            this.treeListHeader.VertScrollVisibility = DevExpress.XtraTreeList.ScrollVisibility.Never;

            // colItemHeader
            this.colItemHeader.Caption = "IdPriorityGroup";
            this.colItemHeader.FieldName = "Item";
            this.colItemHeader.Name = "colItemHeader";
            this.colItemHeader.OptionsColumn.AllowEdit = false;
            this.colItemHeader.OptionsColumn.AllowFocus = false;
            this.colItemHeader.OptionsColumn.AllowMove = false;
            this.colItemHeader.OptionsColumn.AllowSize = false;
            this.colItemHeader.OptionsColumn.AllowSort = false;
            this.colItemHeader.OptionsColumn.ReadOnly = true;
            this.colItemHeader.Visible = true;
            this.colItemHeader.VisibleIndex = 0;
            this.colItemHeader.Width = 133;

            // colFiltersHeader
            this.colFiltersHeader.AppearanceHeader.Options.UseTextOptions = true;
            this.colFiltersHeader.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colFiltersHeader.Caption = "IdFilters";
            this.colFiltersHeader.FieldName = "Filters";
            this.colFiltersHeader.Name = "colFiltersHeader";
            this.colFiltersHeader.OptionsColumn.AllowEdit = false;
            this.colFiltersHeader.OptionsColumn.AllowFocus = false;
            this.colFiltersHeader.OptionsColumn.AllowMove = false;
            this.colFiltersHeader.OptionsColumn.AllowSize = false;
            this.colFiltersHeader.OptionsColumn.AllowSort = false;
            this.colFiltersHeader.Visible = true;
            this.colFiltersHeader.VisibleIndex = 1;
            this.colFiltersHeader.Width = 634;

            // colActionHeader
            this.colActionHeader.AppearanceHeader.Options.UseTextOptions = true;
            this.colActionHeader.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colActionHeader.Caption = "IdAction";
            this.colActionHeader.FieldName = "Action";
            this.colActionHeader.Name = "colActionHeader";
            this.colActionHeader.OptionsColumn.AllowEdit = false;
            this.colActionHeader.OptionsColumn.AllowFocus = false;
            this.colActionHeader.OptionsColumn.AllowMove = false;
            this.colActionHeader.OptionsColumn.AllowSize = false;
            this.colActionHeader.OptionsColumn.AllowSort = false;
            this.colActionHeader.Visible = true;
            this.colActionHeader.VisibleIndex = 2;
            this.colActionHeader.Width = 158;

            // colEnabledHeader
            this.colEnabledHeader.AppearanceHeader.Options.UseTextOptions = true;
            this.colEnabledHeader.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colEnabledHeader.Caption = "IdEnabled";
            this.colEnabledHeader.FieldName = "Enabled";
            this.colEnabledHeader.Name = "colEnabledHeader";
            this.colEnabledHeader.OptionsColumn.AllowEdit = false;
            this.colEnabledHeader.OptionsColumn.AllowFocus = false;
            this.colEnabledHeader.OptionsColumn.AllowMove = false;
            this.colEnabledHeader.OptionsColumn.AllowSize = false;
            this.colEnabledHeader.OptionsColumn.AllowSort = false;
            this.colEnabledHeader.Visible = true;
            this.colEnabledHeader.VisibleIndex = 3;

            // colBlank
            this.colBlank.MinWidth = 16;
            this.colBlank.Name = "colBlank";
            this.colBlank.OptionsColumn.AllowEdit = false;
            this.colBlank.OptionsColumn.AllowFocus = false;
            this.colBlank.OptionsColumn.AllowMove = false;
            this.colBlank.OptionsColumn.AllowSize = false;
            this.colBlank.OptionsColumn.AllowSort = false;
            this.colBlank.OptionsColumn.ReadOnly = true;
            this.colBlank.OptionsColumn.ShowInCustomizationForm = false;
            this.colBlank.OptionsFilter.AllowAutoFilter = false;
            this.colBlank.OptionsFilter.AllowFilter = false;
            this.colBlank.Width = 16;

            // defaultLookAndFeel1
            this.defaultLookAndFeel1.LookAndFeel.UseWindowsXPTheme = true;

            // panelForCombinedTrees
            this.panelForCombinedTrees.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelForCombinedTrees.Controls.Add(this.tree);
            this.panelForCombinedTrees.Controls.Add(this.treeListHeader);
            this.panelForCombinedTrees.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelForCombinedTrees.Location = new System.Drawing.Point(0, 27);
            this.panelForCombinedTrees.Name = "panelForCombinedTrees";
            this.panelForCombinedTrees.Size = new System.Drawing.Size(1091, 548);
            this.panelForCombinedTrees.TabIndex = 61;

            // NurseCallRuleTree
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelForCombinedTrees);
            this.Controls.Add(this.menuStrip1);
            this.Name = "NurseCallRuleTree";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.Size = new System.Drawing.Size(1094, 575);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.OnNurseCallRuleTreeLayout);
            ((System.ComponentModel.ISupportInitialize)this.tree).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.ruleActionList).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.enabledCheckbox).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.treeListHeader).EndInit();
            this.panelForCombinedTrees.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
