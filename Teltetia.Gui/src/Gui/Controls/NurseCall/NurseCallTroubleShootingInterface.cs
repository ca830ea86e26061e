/*
 * A WinForms user control that connects to a nurse call service on a device, lists every
 * rule-matching message the service reports, and shows the matched group, rule and field filters
 * of the focused message in a detail tree. The caller must call LayoutControl and SetControlDetail
 * before the control becomes visible, because becoming visible calls Connect, and both the device
 * address and the not-responding panel are used from then on. Client events are moved onto the UI
 * thread with BeginInvoke. Each message becomes a NurseCallRuleMatch row in the matches list, and
 * focusing a row rebuilds the detail tree from that row's group and rule. A header-only tree sits
 * above the detail tree, and ResizeElements keeps its column widths in step with the detail tree's
 * columns. The not-responding panel covers the view while no connection is open, and its retry
 * link reopens the connection.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;

using Teltetia.Core;
using Teltetia.Resource;
using Teltetia.TTS.NurseCall;
using Teltetia.Gui.Controls.LiveControl;

namespace Teltetia.Gui.Controls.NurseCall
{
    public class NurseCallTroubleShootingInterface : UserControl
    {
        
        #region Constants and Constructors

        // Defined constants
        private const int GroupLevel = 0;
        /// <summary>
        /// These values match TreeListNode.Level in the detail tree, where group nodes are roots at
        /// level 0, rule nodes are their children at level 1 and field nodes are the rule's
        /// children at level 2.
        /// </summary>
        private const int RuleLevel = 1;
        private const int FieldLevel = 2;

        /// <summary>
        /// The colors are assigned here because the fields holding them are readonly, so the
        /// constructor is the only place after their declaration where they can be set.
        /// </summary>
        public NurseCallTroubleShootingInterface()
        {
            this.InitializeComponent();

            // Defining colors for highlighting
            this.FieldBackgroundColor = Color.FromArgb(255, 210, 240, 255);
            this.FieldBackgroundColorInverse = Color.FromArgb(255, 130, 213, 255);

            // Defining colors for non matching nurse call rule matches
            this.UnmatchedNurseCallEventBackColor = Color.LightPink;
            this.UnmatchedNurseCallEventColor = Color.Red;
        }

        #endregion

        #region Public methods

        #region Events
        /// <summary>
        /// The panel is stored and used later by Connect, Disconnect and the client event handlers,
        /// so this must run before the control is first shown. Subscribing to the retry event
        /// routes the panel's retry request to OnRetryLinkClick.
        /// </summary>
        public void LayoutControl(DeviceNotRespondingLiveControlPanel deviceNotRespondingLiveCtrlPanel)
        {
            this.deviceNotRespondingLiveCtrlPanel = deviceNotRespondingLiveCtrlPanel;
            this.deviceNotRespondingLiveCtrlPanel.UserRequestedRetryLiveControlAcquire += this.OnRetryLinkClick;
        }

        #endregion

        #endregion

        #region Events handling

        /// <summary>
        /// The device supplies the address used by Connect and the group and rule lists that
        /// incoming messages index into, so it must be set before the control becomes visible.
        /// </summary>
        public void SetControlDetail(TTS1 device)
        {
            this.device = device;
        }


        /// <summary>
        /// Creates a tree node for a given Nurse Call group.
        /// </summary>
        /// <param name="group">The Nurse Call group for which to create the node.</param>
        /// <returns>The created tree list node.</returns>
        private DevExpress.XtraTreeList.Nodes.TreeListNode CreateNurseCallGroupTreeNode(NurseCallGroup group)
        {
            // The six-element array follows the detail tree's column order, with only the name
            // column filled for a group row. The group object is stored as the node's Tag.
            return tree.AppendNode(new object[] { group.Name, null, null, null, null, null }, null, group);
        }

        /// <summary>
        /// Creates the tree nodes for a given Nurse Call rule as well as all of their children.
        /// </summary>
        /// <param name="groupNode">The parent group tree node.</param>
        /// <param name="rule">The Nurse Call rule for which to create the nodes.</param>
        private void CreateNurseCallRuleTreeNode(DevExpress.XtraTreeList.Nodes.TreeListNode groupNode, NurseCallRule rule)
        {
            // The rule row puts its name in the first column and its page code in the sixth
            // (Action) column, falling back to the IdSequence resource text when the rule has no
            // page code.
            var ruleNode = tree.AppendNode(new object[] { rule.Name, null, null, null, null, (rule.PageCode != null) ? rule.PageCode : Resources.IdSequence }, groupNode, rule);

            // The field rows of every tap transaction are appended directly under the rule node,
            // so rules with several transactions show all their fields as one flat list of
            // siblings.
            foreach (NurseCallTapTransaction tapTransaction in rule.TapTransactions)
            {
                foreach (NurseCallField field in tapTransaction.Fields)
                {
                    // Only five values are given, so the Action cell stays empty for field rows.
                    // Each value is the field's match text for the starts-with, contains,
                    // ends-with and equals filters, in the same order as the filter columns.
                    tree.AppendNode(new object[] {
                        field.Name, 
                        field.GetMatchByIndex(NurseCallMatchElement.StartsWith), 
                        field.GetMatchByIndex(NurseCallMatchElement.Contains), 
                        field.GetMatchByIndex(NurseCallMatchElement.EndsWith), 
                        field.GetMatchByIndex(NurseCallMatchElement.Equals)
                    }, ruleNode, field);
                }
            }
        }

        /// <summary>
        /// Fills in the details of a given Nurse Call rule match in the Nurse Call rule 
        /// details tree.
        /// </summary>
        /// <param name="match">The Nurse Call rule match for which to show the details.
        /// </param>
        private void ShowRuleDetails(NurseCallRuleMatch match)
        {
            // Unmatched messages have no group or rule, so the detail tree simply stays empty for
            // them.
            if ((match.Group != null) && (match.Rule != null))
            {
                var groupNode = this.CreateNurseCallGroupTreeNode(match.Group);
                this.CreateNurseCallRuleTreeNode(groupNode, match.Rule);
                // Selecting the first child of the first root assumes the tree was cleared just
                // before, so the group node appended above is root 0 and its rule node is that
                // root's first child.
                this.tree.Nodes[0].Nodes[0].Selected = true;
            }
        }

        /// <summary>
        /// Connects to the Nurse Call service.
        /// </summary>
        public void Connect()
        {
            if (this.nurseCallClient == null)
            {
                // The address is built from the device's primary IP address, so SetControlDetail
                // must have run first. The client is only created when none is held, so repeated
                // calls while connected do nothing.
                this.nurseCallClient = new NurseCallClient(string.Format("net.tcp://{0}:7001/NurseCallService", this.device.PrimaryIPAddress), true);
                // The handlers are attached before Open so an immediate Opened or Error
                // notification is not lost.
                this.nurseCallClient.Opened += this.OnNurseCallClientOpened;
                this.nurseCallClient.MessageArrived += this.OnNurseCallServiceMessageArrived;
                this.nurseCallClient.Error += this.OnNurseCallServiceError;
                this.nurseCallClient.Open();
            }
        }

        /// <summary>
        /// Disconnects from the Nurse Call service.
        /// </summary>
        public void Disconnect()
        {
            if (this.nurseCallClient != null)
            {
                // Detaching the handlers before Close stops any late notifications from this
                // client from reaching the UI after it is dropped.
                this.nurseCallClient.Opened -= this.OnNurseCallClientOpened;
                this.nurseCallClient.MessageArrived -= this.OnNurseCallServiceMessageArrived;
                this.nurseCallClient.Error -= this.OnNurseCallServiceError;

                this.nurseCallClient.Close();
                this.nurseCallClient = null;
            }

            // The panel is shown even when no client was held, so the view always reads as
            // disconnected after this call.
            this.deviceNotRespondingLiveCtrlPanel.Visible = true;
        }

        /// <summary>
        /// Lines the header tree up with the detail tree. The blank header column appears only
        /// while the detail tree shows a vertical scrollbar and takes that scrollbar's width, so
        /// the headers to its left keep the same widths as the columns below.
        /// </summary>
        public void ResizeElements()
        {
            // TreeList does not expose its scroll state through the members used here, so the
            // non-public instance field is read through reflection and cast; a failed cast gives
            // null and the blank column is hidden.
            var scrollInfo = typeof(DevExpress.XtraTreeList.TreeList).GetField("scrollInfo", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(this.tree) as DevExpress.XtraTreeList.Scrolling.ScrollInfo;
            if ((scrollInfo != null) && (scrollInfo.VScrollVisible == true))
            {
                this.colBlank.Visible = true;
                this.colBlank.Width = scrollInfo.VScroll.Width;
            }
            else
            {
                this.colBlank.Visible = false;
            }

            this.colItemHeader.Width = this.colItem.VisibleWidth;
            // The filters header spans the four filter columns. With the designer widths of 45
            // each, this gives 45 + 45 + 45 + 45 = 180.
            this.colFiltersHeader.Width = this.colStartsWith.VisibleWidth + this.colContains.VisibleWidth + this.colEndsWith.VisibleWidth + this.colEqualTo.VisibleWidth;
            this.colActionHeader.Width = this.colAction.VisibleWidth;


        }

        /// <summary>
        /// Clears the Nurse Call rule detail tree and updates it with the details of the 
        /// Nurse Call rule related to the currently focused match.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Focused node change event information.</param>
        private void OnMatchesFocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            // The detail tree is cleared first so ShowRuleDetails can rely on its new group node
            // being the first root.
            this.tree.ClearNodes();
            if (e.Node != null)
            { 
                NurseCallRuleMatch match = e.Node.Tag as NurseCallRuleMatch;
                this.ShowRuleDetails(match);
                // Expanding all nodes makes the rule's field rows visible without user action,
                // which may add a scrollbar; the expand event then triggers ResizeElements.
                this.tree.ExpandAll();
            }
        }

        /// <summary>
        /// Changes the visualization of non matching nurse call events to ensure that they 
        /// are clearly identifiable.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Node cell style event information.</param>
        private void OnMatchesNodeCellStyle(object sender, DevExpress.XtraTreeList.GetCustomNodeCellStyleEventArgs e)
        {
            if (e.Node != null)
            {
                NurseCallRuleMatch match = e.Node.Tag as NurseCallRuleMatch;
                // A match without a group comes from a message whose group or rule id was not
                // positive; see OnNurseCallServiceMessageArrived.
                if ((match != null) && (match.Group == null))
                {
                    e.Appearance.BackColor = this.UnmatchedNurseCallEventBackColor;
                    e.Appearance.ForeColor = this.UnmatchedNurseCallEventColor;
                }
            }
        }

        /// <summary>
        /// Changes the visualization of the Nurse Call rule detail tree to highlight the 
        /// area relating to the selected Nurse Call rule.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Node cell style event information.</param>
        private void OnTreeNodeCellStyle(object sender, DevExpress.XtraTreeList.GetCustomNodeCellStyleEventArgs e)
        {
            // The style applies only when the focused node is a rule or a field. For a focused
            // rule, the rule and its children qualify. For a focused field, its parent rule and
            // all of that rule's fields qualify. For example, focusing any field of rule R
            // highlights R and every field of R, while group rows are never restyled.
            if ((e.Node != null) && (this.tree.FocusedNode != null) && (this.tree.FocusedNode.TreeList != null) &&
                (((this.tree.FocusedNode.Level == RuleLevel) && ((e.Node == this.tree.FocusedNode) || (e.Node.ParentNode == this.tree.FocusedNode))) ||
                 ((this.tree.FocusedNode.Level == FieldLevel) && ((e.Node == this.tree.FocusedNode.ParentNode) || (e.Node.ParentNode == this.tree.FocusedNode.ParentNode)))))
            {
                // The rule row gets the system selection colors and its field rows get the lighter
                // field color, so the whole rule block stands out while the rule itself stays
                // distinct.
                if (e.Node.Level == RuleLevel)
                {
                    e.Appearance.BackColor = System.Drawing.SystemColors.Highlight;
                    e.Appearance.ForeColor = System.Drawing.SystemColors.HighlightText;
                }
                else if (e.Node.Level == FieldLevel)
                {
                    e.Appearance.BackColor = this.FieldBackgroundColor;
                    e.Appearance.ForeColor = SystemColors.WindowText;
                }
            }

        }

        /// <summary>
        /// Resizes the header and blank column when the rule detail tree gets or loses a 
        /// scrollbar.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Node event information.</param>
        private void OnTreeAfterFocusNode(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            ResizeElements();
            // Refresh repaints every row so OnTreeNodeCellStyle can move the highlight to the
            // newly focused rule block; without it, rows outside the focus change would keep their
            // old colors.
            this.tree.Refresh();
        }

        /// <summary>
        /// Resizes the header and blank column when the rule detail tree gets or loses a 
        /// scrollbar.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event arguments.</param>
        private void OnTreeResize(object sender, EventArgs e)
        {
            this.ResizeElements();
        }

        /// <summary>
        /// Resizes the header and blank column when the rule detail tree gets or loses a 
        /// scrollbar.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Column change event information.</param>
        private void OnTreeColumnWidthChanged(object sender, DevExpress.XtraTreeList.ColumnChangedEventArgs e)
        {
            this.ResizeElements();
        }

        /// <summary>
        /// Resizes the header and blank column when the rule detail tree gets or loses a 
        /// scrollbar.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Node event information.</param>
        private void OnTreeAfterCollapse(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            this.ResizeElements();
        }

        /// <summary>
        /// Resizes the header and blank column when the rule detail tree gets or loses a 
        /// scrollbar.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Node event information.</param>
        private void OnTreeAfterExpand(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            this.ResizeElements();
        }

        /// <summary>
        /// Reacts to connection to the Nurse Call service.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event arguments.</param>
        private void OnNurseCallClientOpened(object sender, EventArgs e)
        {
            // The service client raises events off the UI thread, so the handler re-posts itself
            // through BeginInvoke and returns. The second, UI-thread call does the actual work.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler(this.OnNurseCallClientOpened), new object[] {sender, e});
                return;
            }

            // Hiding the panel uncovers the lists. Recomputing the header widths here makes them
            // match the current scrollbar state once the view is shown.
            this.deviceNotRespondingLiveCtrlPanel.Visible = false;
            this.ResizeElements();
        }

        /// <summary>
        /// Reacts to errors in the communication with the Nurse Call service.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event arguments.</param>
        private void OnNurseCallServiceError(object sender, NurseCallErrorMessageEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler<NurseCallErrorMessageEventArgs>(this.OnNurseCallServiceError), new object[] {sender, e});
                return;
            }

            // Apparantly, the client already failed the call to which this method handling
            // is related. Therefore, there is no need to close the client...
            this.nurseCallClient = null;

            // BringToFront puts the panel above the lists in z-order so it covers them until a
            // retry succeeds.
            this.deviceNotRespondingLiveCtrlPanel.Visible = true;
            this.deviceNotRespondingLiveCtrlPanel.BringToFront();
        }

        /// <summary>
        /// Reacts to messages arriving from the Nurse Calls service.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event arguments.</param>
        private void OnNurseCallServiceMessageArrived(object sender, NurseCallRuleMatchingEventArgs e)
        {
            // The handler is marshalled to the UI thread the same way as the Opened handler, since
            // it changes the tree nodes and selection.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler<NurseCallRuleMatchingEventArgs>(this.OnNurseCallServiceMessageArrived), new object[] {sender, e});
                return;
            }

            NurseCallGroup group = null;
            NurseCallRule rule = null;

            // Group and rule ids are 1-based indexes into the device's lists, and a value of zero
            // or below means nothing matched. For example, GroupId 2 and RuleId 1 select
            // NurseCallGroups[1].Rules[0]. If either id is not positive, both stay null and the
            // row is later painted as unmatched.
            if ((e.GroupId > 0) && (e.RuleId > 0))
            {
                group = this.device.NurseCallGroups[e.GroupId - 1];
                rule = group.Rules[e.RuleId - 1];
            }

            string fields = string.Empty;
            // The field data is joined as key=value pairs separated by a comma and a space. For
            // example, pairs A→1 and B→2 give "A=1, B=2", and an empty collection leaves the
            // string empty.
            foreach (var item in e.FieldData)
            {
                if ((fields.Length > 0) && (e.FieldData.Count > 1))
                {
                    fields += ", ";
                }

                fields = fields + item.Key + "=" + item.Value;
            }

            // Create a new nurse call rule match for the arrived message and add it to the list of matches
            var match = new NurseCallRuleMatch
            {
                Time = e.PageArrivalTime, 
                Fields = fields,
                Group = group,
                Rule = rule
            };
            // The array order follows the matches columns: time, fields, group name, rule name.
            // The match object is kept as Tag so the focus and style handlers can read its group
            // and rule.
            this.matches.AppendNode(new object[] { match.TimeString, match.Fields, match.GroupName, match.RuleName }, null, match);
            
            // While "track new messages" is checked, the newest row, always the last one appended,
            // is marked selected so the list follows incoming messages.
            if (uxpTrackNewMessages.Checked == true)
            {
                matches.Nodes[matches.Nodes.Count - 1].Selected = true;
            }

        }

        /// <summary>
        /// Starts the communication with the Nurse Call service when the control gains 
        /// visibility.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event arguments.</param>
        private void OnNurseCallTroubleShootingInterfaceVisibleChanged(object sender, EventArgs e)
        {
            // The design-time check keeps the designer from opening a network connection. Hiding
            // the control does not disconnect; only Disconnect or a service error drops the
            // client.
            if ((this.DesignMode == false) && (this.Visible == true))
            {
                this.Connect();
            }
        }

        /// <summary>
        /// Reacts to a user selection of the 'Retry' link on the 
        /// 'DeviceNotRespondingLiveControlPanel' by opening the Nurse Call client again.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event arguments.</param>
        private void OnRetryLinkClick(object sender, EventArgs e)
        {
            // The retry reopens a client that is still held, or connects anew when none is held.
            if (this.nurseCallClient != null)
            {
                this.nurseCallClient.Open();
            }
            else
            {
                this.Connect();
            }
        }

        /// <summary>
        /// Clears all visualized nurse call rule matche and rule detail tree nodes.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event arguments.</param>
        private void OnClearEventsClick(object sender, EventArgs e)
        {
            // Clearing both lists keeps the detail tree from showing a rule for a row that no
            // longer exists.
            matches.ClearNodes();
            tree.ClearNodes();
        }
        #endregion
        #region Constants
        /// <summary>
        /// Light background for field rows of the focused rule block, set in the constructor.
        /// </summary>
        private readonly System.Drawing.Color FieldBackgroundColor;
        private readonly System.Drawing.Color FieldBackgroundColorInverse;
        /// <summary>
        /// Background and text colors used for rows of messages that matched no rule.
        /// </summary>
        private readonly System.Drawing.Color UnmatchedNurseCallEventBackColor;
        private readonly System.Drawing.Color UnmatchedNurseCallEventColor;
        #endregion
        #region Attributes
        /// <summary>
        /// Device model supplied by SetControlDetail; its primary IP address and nurse call groups
        /// are read by Connect and the message handler.
        /// </summary>
        private TTS1 device;
        /// <summary>
        /// Null when not connected, after Disconnect, or after a service error. Connect only builds
        /// a new client while this is null.
        /// </summary>
        private NurseCallClient nurseCallClient;
        
        /// <summary>
        /// Panel shown over the view whenever no connection is open. It is supplied by
        /// LayoutControl, and its retry request leads to OnRetryLinkClick.
        /// </summary>
        private DeviceNotRespondingLiveControlPanel deviceNotRespondingLiveCtrlPanel;
        #endregion
        /// <summary>
        /// Releases the designer component container when disposing explicitly, then lets the base
        /// control dispose its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The three panels are added in an order that WinForms docking relies on. The last-added
        /// detail panel docks at the very bottom, the button panel docks above it, and the matches
        /// panel fills the remaining space. The AppendNode value arrays elsewhere depend on the
        /// column order set up here.
        /// </summary>
        private void InitializeComponent()
        {
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.uxpTrackNewMessages = new System.Windows.Forms.CheckBox();
            this.matches = new DevExpress.XtraTreeList.TreeList();
            this.colTime = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colFields = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colGroup = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colRule = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.uxpClearEvents = new System.Windows.Forms.Button();
            this.ruleDetailsPanel = new System.Windows.Forms.Panel();
            this.tree = new DevExpress.XtraTreeList.TreeList();
            this.colItem = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colStartsWith = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colContains = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colEndsWith = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colEqualTo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colAction = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListHeader = new DevExpress.XtraTreeList.TreeList();
            this.colItemHeader = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colFiltersHeader = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colActionHeader = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colBlank = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.middleButtonPanel = new System.Windows.Forms.Panel();
            this.topMatchedRulesPanel = new System.Windows.Forms.Panel();
            this.topLabelPanel = new System.Windows.Forms.Panel();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            ((System.ComponentModel.ISupportInitialize)(this.matches)).BeginInit();
            this.ruleDetailsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListHeader)).BeginInit();
            this.middleButtonPanel.SuspendLayout();
            this.topMatchedRulesPanel.SuspendLayout();
            this.topLabelPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 43);
            this.label2.Margin = new System.Windows.Forms.Padding(3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(115, 13);
            this.label2.TabIndex = 66;
            this.label2.Text = "IdNurseCallRuleDetails";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 9);
            this.label1.Margin = new System.Windows.Forms.Padding(3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(85, 13);
            this.label1.TabIndex = 64;
            this.label1.Text = "IdMatchedRules";
            // 
            // uxpTrackNewMessages
            // 
            this.uxpTrackNewMessages.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.uxpTrackNewMessages.AutoSize = true;
            this.uxpTrackNewMessages.Checked = true;
            this.uxpTrackNewMessages.CheckState = System.Windows.Forms.CheckState.Checked;
            this.uxpTrackNewMessages.Location = new System.Drawing.Point(3, 6);
            this.uxpTrackNewMessages.Name = "uxpTrackNewMessages";
            this.uxpTrackNewMessages.Size = new System.Drawing.Size(133, 17);
            this.uxpTrackNewMessages.TabIndex = 67;
            this.uxpTrackNewMessages.Text = "IdTrackNewMessages";
            this.uxpTrackNewMessages.UseVisualStyleBackColor = true;
            // 
            // matches
            // 
            this.matches.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colTime,
            this.colFields,
            this.colGroup,
            this.colRule});
            this.matches.Dock = System.Windows.Forms.DockStyle.Fill;
            this.matches.Location = new System.Drawing.Point(0, 30);
            this.matches.Name = "matches";
            this.matches.OptionsBehavior.Editable = false;
            this.matches.OptionsBehavior.ImmediateEditor = false;
            this.matches.OptionsBehavior.ResizeNodes = false;
            this.matches.OptionsMenu.EnableColumnMenu = false;
            this.matches.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.matches.OptionsView.ShowFocusedFrame = false;
            this.matches.OptionsView.ShowIndicator = false;
            this.matches.OptionsView.ShowRoot = false;
            this.matches.Size = new System.Drawing.Size(1250, 480);
            this.matches.TabIndex = 58;
            this.matches.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(this.OnMatchesNodeCellStyle);
            this.matches.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.OnMatchesFocusedNodeChanged);
            // 
            // colTime
            // 
            this.colTime.Caption = "IdTime";
            this.colTime.FieldName = "IdTime";
            this.colTime.Name = "colTime";
            this.colTime.Visible = true;
            this.colTime.VisibleIndex = 0;
            this.colTime.Width = 164;
            // 
            // colFields
            // 
            this.colFields.Caption = "IdFields";
            this.colFields.FieldName = "Fields";
            this.colFields.Name = "colFields";
            this.colFields.Visible = true;
            this.colFields.VisibleIndex = 1;
            this.colFields.Width = 619;
            // 
            // colGroup
            // 
            this.colGroup.Caption = "IdGroup";
            this.colGroup.FieldName = "GroupName";
            this.colGroup.Name = "colGroup";
            this.colGroup.Visible = true;
            this.colGroup.VisibleIndex = 2;
            this.colGroup.Width = 228;
            // 
            // colRule
            // 
            this.colRule.Caption = "IdRule";
            this.colRule.FieldName = "RuleName";
            this.colRule.Name = "colRule";
            this.colRule.Visible = true;
            this.colRule.VisibleIndex = 3;
            this.colRule.Width = 229;
            // 
            // uxpClearEvents
            // 
            this.uxpClearEvents.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.uxpClearEvents.Location = new System.Drawing.Point(1159, 2);
            this.uxpClearEvents.Name = "uxpClearEvents";
            this.uxpClearEvents.Size = new System.Drawing.Size(88, 23);
            this.uxpClearEvents.TabIndex = 67;
            this.uxpClearEvents.Text = "IdClearEvents";
            this.uxpClearEvents.UseVisualStyleBackColor = true;
            this.uxpClearEvents.Click += new System.EventHandler(this.OnClearEventsClick);
            // 
            // ruleDetailsPanel
            // 
            this.ruleDetailsPanel.BackColor = System.Drawing.SystemColors.Control;
            this.ruleDetailsPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ruleDetailsPanel.Controls.Add(this.tree);
            this.ruleDetailsPanel.Controls.Add(this.treeListHeader);
            this.ruleDetailsPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ruleDetailsPanel.Location = new System.Drawing.Point(0, 575);
            this.ruleDetailsPanel.Name = "ruleDetailsPanel";
            this.ruleDetailsPanel.Size = new System.Drawing.Size(1250, 180);
            this.ruleDetailsPanel.TabIndex = 69;
            // 
            // tree
            // 
            this.tree.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colItem,
            this.colStartsWith,
            this.colContains,
            this.colEndsWith,
            this.colEqualTo,
            this.colAction});
            this.tree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tree.Location = new System.Drawing.Point(0, 22);
            this.tree.Name = "tree";
            this.tree.OptionsBehavior.Editable = false;
            this.tree.OptionsBehavior.ImmediateEditor = false;
            this.tree.OptionsBehavior.ResizeNodes = false;
            this.tree.OptionsFilter.AllowFilterEditor = false;
            this.tree.OptionsMenu.EnableColumnMenu = false;
            this.tree.OptionsMenu.EnableFooterMenu = false;
            this.tree.OptionsView.ShowFocusedFrame = false;
            this.tree.OptionsView.ShowIndicator = false;
            this.tree.Size = new System.Drawing.Size(1248, 156);
            this.tree.TabIndex = 57;
            this.tree.ColumnWidthChanged += new DevExpress.XtraTreeList.ColumnWidthChangedEventHandler(this.OnTreeColumnWidthChanged);
            this.tree.AfterExpand += new DevExpress.XtraTreeList.NodeEventHandler(this.OnTreeAfterExpand);
            this.tree.AfterCollapse += new DevExpress.XtraTreeList.NodeEventHandler(this.OnTreeAfterCollapse);
            this.tree.AfterFocusNode += new DevExpress.XtraTreeList.NodeEventHandler(this.OnTreeAfterFocusNode);
            this.tree.Resize += new System.EventHandler(this.OnTreeResize);
            // 
            // colItem
            // 
            this.colItem.Caption = "IdNurseCallRuleMatchTreeFieldHeader";
            this.colItem.FieldName = "Item";
            this.colItem.MinWidth = 100;
            this.colItem.Name = "colItem";
            this.colItem.OptionsColumn.AllowEdit = false;
            this.colItem.OptionsColumn.AllowFocus = false;
            this.colItem.OptionsColumn.AllowMove = false;
            this.colItem.OptionsColumn.AllowSort = false;
            this.colItem.OptionsColumn.ReadOnly = true;
            this.colItem.Visible = true;
            this.colItem.VisibleIndex = 0;
            this.colItem.Width = 100;
            // 
            // colStartsWith
            // 
            this.colStartsWith.AppearanceCell.Options.UseTextOptions = true;
            this.colStartsWith.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colStartsWith.AppearanceHeader.Options.UseTextOptions = true;
            this.colStartsWith.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colStartsWith.Caption = "IdStartsWith";
            this.colStartsWith.FieldName = "StartsWith";
            this.colStartsWith.MinWidth = 45;
            this.colStartsWith.Name = "colStartsWith";
            this.colStartsWith.OptionsColumn.AllowEdit = false;
            this.colStartsWith.OptionsColumn.AllowFocus = false;
            this.colStartsWith.OptionsColumn.AllowMove = false;
            this.colStartsWith.OptionsColumn.AllowSort = false;
            this.colStartsWith.OptionsColumn.ReadOnly = true;
            this.colStartsWith.Visible = true;
            this.colStartsWith.VisibleIndex = 1;
            this.colStartsWith.Width = 45;
            // 
            // colContains
            // 
            this.colContains.AppearanceCell.Options.UseTextOptions = true;
            this.colContains.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colContains.AppearanceHeader.Options.UseTextOptions = true;
            this.colContains.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colContains.Caption = "IdContains";
            this.colContains.FieldName = "Contains";
            this.colContains.MinWidth = 45;
            this.colContains.Name = "colContains";
            this.colContains.OptionsColumn.AllowEdit = false;
            this.colContains.OptionsColumn.AllowFocus = false;
            this.colContains.OptionsColumn.AllowMove = false;
            this.colContains.OptionsColumn.AllowSort = false;
            this.colContains.OptionsColumn.ReadOnly = true;
            this.colContains.Visible = true;
            this.colContains.VisibleIndex = 2;
            this.colContains.Width = 45;
            // 
            // colEndsWith
            // 
            this.colEndsWith.AppearanceCell.Options.UseTextOptions = true;
            this.colEndsWith.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colEndsWith.AppearanceHeader.Options.UseTextOptions = true;
            this.colEndsWith.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colEndsWith.Caption = "IdEndsWith";
            this.colEndsWith.FieldName = "EndsWith";
            this.colEndsWith.MinWidth = 45;
            this.colEndsWith.Name = "colEndsWith";
            this.colEndsWith.OptionsColumn.AllowEdit = false;
            this.colEndsWith.OptionsColumn.AllowFocus = false;
            this.colEndsWith.OptionsColumn.AllowMove = false;
            this.colEndsWith.OptionsColumn.AllowSort = false;
            this.colEndsWith.OptionsColumn.ReadOnly = true;
            this.colEndsWith.Visible = true;
            this.colEndsWith.VisibleIndex = 3;
            this.colEndsWith.Width = 45;
            // 
            // colEqualTo
            // 
            this.colEqualTo.AppearanceCell.Options.UseTextOptions = true;
            this.colEqualTo.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colEqualTo.AppearanceHeader.Options.UseTextOptions = true;
            this.colEqualTo.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colEqualTo.Caption = "IdEquals";
            this.colEqualTo.FieldName = "EqualTo";
            this.colEqualTo.MinWidth = 45;
            this.colEqualTo.Name = "colEqualTo";
            this.colEqualTo.OptionsColumn.AllowEdit = false;
            this.colEqualTo.OptionsColumn.AllowFocus = false;
            this.colEqualTo.OptionsColumn.AllowMove = false;
            this.colEqualTo.OptionsColumn.AllowSort = false;
            this.colEqualTo.OptionsColumn.ReadOnly = true;
            this.colEqualTo.Visible = true;
            this.colEqualTo.VisibleIndex = 4;
            this.colEqualTo.Width = 45;
            // 
            // colAction
            // 
            this.colAction.AppearanceCell.Options.UseTextOptions = true;
            this.colAction.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colAction.AppearanceHeader.Options.UseTextOptions = true;
            this.colAction.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colAction.Caption = " ";
            this.colAction.FieldName = "Action";
            this.colAction.MinWidth = 45;
            this.colAction.Name = "colAction";
            this.colAction.OptionsColumn.AllowEdit = false;
            this.colAction.OptionsColumn.AllowFocus = false;
            this.colAction.OptionsColumn.AllowMove = false;
            this.colAction.OptionsColumn.AllowSort = false;
            this.colAction.OptionsColumn.ReadOnly = true;
            this.colAction.Visible = true;
            this.colAction.VisibleIndex = 5;
            this.colAction.Width = 45;
            // 
            // treeListHeader
            // 
            this.treeListHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.treeListHeader.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colItemHeader,
            this.colFiltersHeader,
            this.colActionHeader,
            this.colBlank});
            this.treeListHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.treeListHeader.HorzScrollVisibility = DevExpress.XtraTreeList.ScrollVisibility.Never;
            this.treeListHeader.Location = new System.Drawing.Point(0, 0);
            this.treeListHeader.Name = "treeListHeader";
            this.treeListHeader.OptionsLayout.AddNewColumns = false;
            this.treeListHeader.OptionsMenu.EnableColumnMenu = false;
            this.treeListHeader.OptionsMenu.EnableFooterMenu = false;
            this.treeListHeader.OptionsPrint.UsePrintStyles = true;
            this.treeListHeader.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeListHeader.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.treeListHeader.OptionsView.ShowIndicator = false;
            this.treeListHeader.Size = new System.Drawing.Size(1248, 22);
            this.treeListHeader.TabIndex = 58;
            this.treeListHeader.VertScrollVisibility = DevExpress.XtraTreeList.ScrollVisibility.Never;
            // 
            // colItemHeader
            // 
            this.colItemHeader.Caption = "IdPriorityGroup";
            this.colItemHeader.FieldName = "Item";
            this.colItemHeader.Name = "colItemHeader";
            this.colItemHeader.OptionsColumn.AllowEdit = false;
            this.colItemHeader.OptionsColumn.AllowFocus = false;
            this.colItemHeader.OptionsColumn.AllowMove = false;
            this.colItemHeader.OptionsColumn.AllowSize = false;
            this.colItemHeader.OptionsColumn.AllowSort = false;
            this.colItemHeader.Visible = true;
            this.colItemHeader.VisibleIndex = 0;
            this.colItemHeader.Width = 252;
            // 
            // colFiltersHeader
            // 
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
            this.colFiltersHeader.Width = 788;
            // 
            // colActionHeader
            // 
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
            this.colActionHeader.Width = 196;
            // 
            // colBlank
            // 
            this.colBlank.Caption = " ";
            this.colBlank.FieldName = " ";
            this.colBlank.MinWidth = 16;
            this.colBlank.Name = "colBlank";
            this.colBlank.Width = 16;
            // 
            // middleButtonPanel
            // 
            this.middleButtonPanel.Controls.Add(this.uxpTrackNewMessages);
            this.middleButtonPanel.Controls.Add(this.uxpClearEvents);
            this.middleButtonPanel.Controls.Add(this.label2);
            this.middleButtonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.middleButtonPanel.Location = new System.Drawing.Point(0, 510);
            this.middleButtonPanel.Name = "middleButtonPanel";
            this.middleButtonPanel.Size = new System.Drawing.Size(1250, 65);
            this.middleButtonPanel.TabIndex = 71;
            // 
            // topMatchedRulesPanel
            // 
            this.topMatchedRulesPanel.Controls.Add(this.matches);
            this.topMatchedRulesPanel.Controls.Add(this.topLabelPanel);
            this.topMatchedRulesPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.topMatchedRulesPanel.Location = new System.Drawing.Point(0, 0);
            this.topMatchedRulesPanel.Name = "topMatchedRulesPanel";
            this.topMatchedRulesPanel.Size = new System.Drawing.Size(1250, 510);
            this.topMatchedRulesPanel.TabIndex = 72;
            // 
            // topLabelPanel
            // 
            this.topLabelPanel.Controls.Add(this.label1);
            this.topLabelPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topLabelPanel.Location = new System.Drawing.Point(0, 0);
            this.topLabelPanel.Name = "topLabelPanel";
            this.topLabelPanel.Size = new System.Drawing.Size(1250, 30);
            this.topLabelPanel.TabIndex = 65;
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.Caption = "IdNurseCallRuleTreeFieldHeader";
            this.treeListColumn1.FieldName = "Field";
            this.treeListColumn1.MinWidth = 100;
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.OptionsColumn.AllowMove = false;
            this.treeListColumn1.OptionsColumn.AllowSort = false;
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 0;
            this.treeListColumn1.Width = 100;
            // 
            // NurseCallTroubleShootingInterface
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.topMatchedRulesPanel);
            this.Controls.Add(this.middleButtonPanel);
            this.Controls.Add(this.ruleDetailsPanel);
            this.Name = "NurseCallTroubleShootingInterface";
            this.Size = new System.Drawing.Size(1250, 755);
            this.VisibleChanged += new System.EventHandler(this.OnNurseCallTroubleShootingInterfaceVisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.matches)).EndInit();
            this.ruleDetailsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListHeader)).EndInit();
            this.middleButtonPanel.ResumeLayout(false);
            this.middleButtonPanel.PerformLayout();
            this.topMatchedRulesPanel.ResumeLayout(false);
            this.topLabelPanel.ResumeLayout(false);
            this.topLabelPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #region Helper classes

        /// <summary>
        /// One row of the matches list, made per arrived message and stored as that row's Tag.
        /// Group and Rule are both null for a message that matched nothing, and the name properties
        /// then return empty strings.
        /// </summary>
        private class NurseCallRuleMatch
        {
            
            public System.DateTime Time
            {
                get
                {
                    return time;
                }
                set
                {
                    time = value;
                }
            }

            public string TimeString
            {
                get
                {
                    // The result is the short date, a separator and the long time, both formatted
                    // with the current culture.
                    return time.ToShortDateString() + " - " + time.ToLongTimeString();
                }
            }

            public string Fields
            {
                get
                {
                    return fields;
                }
                set
                {
                    fields = value;
                }
            }

            public NurseCallGroup Group
            {
                get
                {
                    return group;
                }
                set
                {
                    group = value;
                }
            }

            /// <summary>
            /// Returns an empty string instead of null so an unmatched row shows a blank group
            /// cell.
            /// </summary>
            public string GroupName
            {
                get
                {
                    if (group != null)
                    {
                        return this.group.Name;
                    }
                    return string.Empty;
                }
            }
            
            public NurseCallRule Rule
            {
                get
                {
                    return rule;
                }
                set
                {
                    rule = value;
                }
            }

            /// <summary>
            /// Returns an empty string instead of null so an unmatched row shows a blank rule cell.
            /// </summary>
            public string RuleName
            {
                get
                {
                    if (rule != null)
                    {
                        return this.rule.Name;
                    }
                    return string.Empty;
                }
            }
            private System.DateTime time;
            private string fields;
            private NurseCallGroup group;
            private NurseCallRule rule;
        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox uxpTrackNewMessages;
        private System.Windows.Forms.Button uxpClearEvents;
        /// <summary>
        /// One row per arrived message. It has no child nodes, so the root lines are hidden.
        /// </summary>
        private DevExpress.XtraTreeList.TreeList matches;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colTime;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colGroup;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colRule;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colFields;
        private System.Windows.Forms.Panel ruleDetailsPanel;
        /// <summary>
        /// Detail tree rebuilt on each focus change in the matches list. Its styling and column
        /// widths are driven by the handlers above.
        /// </summary>
        private DevExpress.XtraTreeList.TreeList tree;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colItem;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colStartsWith;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colContains;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colEndsWith;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colEqualTo;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colAction;
        /// <summary>
        /// Header-only tree with both scrollbars disabled. Its columns group the detail tree's
        /// columns under item, filters and action headings, and ResizeElements keeps their widths
        /// aligned.
        /// </summary>
        private DevExpress.XtraTreeList.TreeList treeListHeader;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colItemHeader;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colFiltersHeader;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colActionHeader;
        /// <summary>
        /// Spacer column kept hidden unless the detail tree shows a vertical scrollbar.
        /// </summary>
        private DevExpress.XtraTreeList.Columns.TreeListColumn colBlank;
        private System.Windows.Forms.Panel middleButtonPanel;
        private System.Windows.Forms.Panel topMatchedRulesPanel;
        private System.Windows.Forms.Panel topLabelPanel;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
    }
}
