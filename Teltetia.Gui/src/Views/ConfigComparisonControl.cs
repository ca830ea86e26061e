/*
 * Shows the result of a configuration comparison as a DevExpress tree grid and lets the user
 * choose, per item, whether it is imported into the project. LoadController walks the entity tree
 * held in ConfigComparisonResultsModel.RootTreeEntity and appends one node per entity, keeping the
 * entity in the node's Tag and filling the columns by entity type. ImportSelectedItems and
 * IgnoreSelectedItems gather the selected nodes and pass them to SelectImportActionForComparisons.
 * That method dispatches on the Tag's type to setters, which write the action onto the entity's
 * status object and refresh the Action cell. Two switch helpers turn the status and action enums
 * into localised text for display.
 */
namespace Teltetia.Gui.Views
{
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList.Nodes;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Teltetia.Gui.Config.Comparison;
    using Teltetia.Gui.Config.Extraction;
    using Teltetia.Gui.Models;
    using Teltetia.Gui.Services;
    using Teltetia.Resource;

    public class ConfigComparisonControl : UserControl
    {
        /// <summary>
        /// Container for designer components; Dispose releases it only when it is non-null.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// The single tree grid that fills the control; every node it holds carries its
        /// ConfigComparisonEntity in Tag, which all later handlers read back.
        /// </summary>
        private DevExpress.XtraTreeList.TreeList tree;
        /// <summary>
        /// Columns in display order Item, Id, Type, Status, NetworkDate, Action; cell values are
        /// read and written by indexing a node with these column objects, and the six-slot array in
        /// ProcessComparisonEntity follows the same order.
        /// </summary>
        private DevExpress.XtraTreeList.Columns.TreeListColumn colItem;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colId;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colType;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colStatus;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colNetworkDate;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colAction;

        /// <summary>
        /// Sets AllowMove on every column, so a true argument lets the user drag headers and false
        /// fixes their order; the null check makes the call a no-op if the tree has not been
        /// created.
        /// </summary>
        public void AllowColumnReorder(bool enable)
        {
            if (this.tree != null)
            {
                foreach (TreeListColumn column in this.tree.Columns)
                {
                    column.OptionsColumn.AllowMove = enable;
                }
            }
        }

        /// <summary>
        /// InitializeComponent must run first because every other member uses the tree and column
        /// fields it creates.
        /// </summary>
        public ConfigComparisonControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Rebuilds the whole tree from the model, so calling it again discards the previous nodes.
        /// Import actions already stored on the entities are shown again, because each node's
        /// Action cell is read from its entity. When the root entity is null the tree is left
        /// empty. ExpandAll then opens every level, so nested devices and files are visible without
        /// clicking.
        /// </summary>
        public void LoadController()
        {
            // The image list is assigned before any node is appended so that the ImageIndex values
            // set on each node resolve against it.
            tree.SelectImageList = ImageService.ImageList16x16;

            // Clear tree
            this.tree.Nodes.Clear();

            // Create top level config managment item
            if (ConfigComparisonResultsModel.RootTreeEntity != null)
            {
                // A null parent makes the root entity a top-level node; all other nodes hang
                // beneath it.
                this.ProcessComparisonEntity(ConfigComparisonResultsModel.RootTreeEntity, null);
            }

            // Expand all top level nodes
            this.tree.ExpandAll();
        }

        /// <summary>
        /// Depth-first build: the node for an entity is appended before its children, so each child
        /// can be attached to it as parent. Only the first of the six cell values, the name, is set
        /// here; the rest stay null until UpdateNodeFromConfigComparison fills those its entity
        /// type supplies. The recursion goes as deep as the entity tree, and an entity with an
        /// empty child collection ends its branch.
        /// </summary>
        private void ProcessComparisonEntity(ConfigComparisonEntity entity, TreeListNode parent)
        {
            // Create node to represent this entity in the tree view
            TreeListNode thisNode = this.tree.AppendNode(new object[] { entity.Name, null, null, null, null, null }, parent);
            // Storing the entity in Tag is what lets the import and ignore handlers recover it
            // from a selected node.
            thisNode.Tag = entity;
            thisNode.ImageIndex = entity.ImageIndex;
            // Using the same index when selected keeps the node's icon unchanged as the selection
            // moves.
            thisNode.SelectImageIndex = thisNode.ImageIndex;

            // Update column values for this node
            UpdateNodeFromConfigComparison(thisNode);

            // Discover, create and configure child nodes from the children of this entity
            foreach (ConfigComparisonEntity subEntity in entity.ConfigComparisonEntities)
            {
                // Each child becomes a child node of thisNode, so the tree shape mirrors the
                // entity hierarchy.
                this.ProcessComparisonEntity(subEntity, thisNode);
            }
        }

        /// <summary>
        /// Fills the Id, Type, Status, Date and Action cells from the entity in Tag. The is-tests
        /// run in order and only the first match is used; entity types not listed, such as
        /// containers, keep only their name. Dates use the "f" pattern, a full date with short time
        /// in the current culture.
        /// </summary>
        private void UpdateNodeFromConfigComparison(TreeListNode node)
        {
            // Update row values and colors
            ConfigComparisonEntity entity = node.Tag as ConfigComparisonEntity;

            // Device and TTS1 entities are the only ones that fill the Id and Type columns; the
            // others leave them blank.
            if (entity is DeviceConfigComparisonEntity)
            {
                DeviceConfigComparisonEntity deviceConfigComparisonEntity = entity as DeviceConfigComparisonEntity;

                node[this.colId] = deviceConfigComparisonEntity.IdString;
                node[this.colType] = deviceConfigComparisonEntity.TypeString;
                node[this.colStatus] = this.GenerateLocalisedStringFromConfigComparisonStatus(deviceConfigComparisonEntity.DeviceConfigStatus.Status);
                // A device's date comes from the compilation time in its root block's config id
                // structure, not from a generation date.
                node[this.colNetworkDate] = deviceConfigComparisonEntity.DeviceConfigStatus.RootBlock.ConfigIdStructure.CompilationTime.ToString("f");
                node[this.colAction] = this.GenerateLocalisedStringFromConfigImportActionType(deviceConfigComparisonEntity.DeviceConfigStatus.ImportAction);
            }
            else if (entity is AudioFileConfigComparisonEntity)
            {
                AudioFileConfigComparisonEntity audioFileComparison = entity as AudioFileConfigComparisonEntity;

                // Audio files keep their comparison result in ConfigComparison rather than in
                // Status.
                node[this.colStatus] = this.GenerateLocalisedStringFromConfigComparisonStatus(audioFileComparison.AudioFileConfigStatus.ConfigComparison);
                node[this.colNetworkDate] = audioFileComparison.AudioFileConfigStatus.CompilationTime.ToString("f");
                node[this.colAction] = this.GenerateLocalisedStringFromConfigImportActionType(audioFileComparison.AudioFileConfigStatus.ImportAction);
            }
            else if (entity is UniverseMS1ConfigFileConfigComparisonEntity)
            {
                UniverseMS1ConfigFileConfigComparisonEntity ms1ConfigFileComparison = entity as UniverseMS1ConfigFileConfigComparisonEntity;

                node[this.colStatus] = this.GenerateLocalisedStringFromConfigComparisonStatus(ms1ConfigFileComparison.MS1ConfigFileComparison.Status);
                node[this.colNetworkDate] = ms1ConfigFileComparison.MS1ConfigFileComparison.DateOfGeneration.ToString("f");
                node[this.colAction] = this.GenerateLocalisedStringFromConfigImportActionType(ms1ConfigFileComparison.MS1ConfigFileComparison.ImportAction);
            }
            else if (entity is WorldMS1ConfigFileConfigComparisonEntity)
            {
                WorldMS1ConfigFileConfigComparisonEntity ms1ConfigFileComparison = entity as WorldMS1ConfigFileConfigComparisonEntity;

                node[this.colStatus] = this.GenerateLocalisedStringFromConfigComparisonStatus(ms1ConfigFileComparison.MS1ConfigFileComparison.Status);
                node[this.colNetworkDate] = ms1ConfigFileComparison.MS1ConfigFileComparison.DateOfGeneration.ToString("f");
                node[this.colAction] = this.GenerateLocalisedStringFromConfigImportActionType(ms1ConfigFileComparison.MS1ConfigFileComparison.ImportAction);
            }
            else if (entity is MS1ConfigFileConfigComparisonEntity)
            {
                MS1ConfigFileConfigComparisonEntity ms1ConfigFileComparison = entity as MS1ConfigFileConfigComparisonEntity;

                node[this.colStatus] = this.GenerateLocalisedStringFromConfigComparisonStatus(ms1ConfigFileComparison.MS1ConfigFileComparison.Status);
                node[this.colNetworkDate] = ms1ConfigFileComparison.MS1ConfigFileComparison.DateOfGeneration.ToString("f");
                node[this.colAction] = this.GenerateLocalisedStringFromConfigImportActionType(ms1ConfigFileComparison.MS1ConfigFileComparison.ImportAction);
            }
            else if (entity is TTS1ConfigComparisonEntity)
            {
                // TTS1 entities share the DeviceConfigStatus name with devices but take their date
                // from DateOfGeneration.
                TTS1ConfigComparisonEntity ttsConfigComparisonEntity = entity as TTS1ConfigComparisonEntity;

                node[this.colId] = ttsConfigComparisonEntity.IdString;
                node[this.colType] = ttsConfigComparisonEntity.TypeString;
                node[this.colStatus] = this.GenerateLocalisedStringFromConfigComparisonStatus(ttsConfigComparisonEntity.DeviceConfigStatus.Status);
                node[this.colNetworkDate] = ttsConfigComparisonEntity.DeviceConfigStatus.DateOfGeneration.ToString("f");
                node[this.colAction] = this.GenerateLocalisedStringFromConfigImportActionType(ttsConfigComparisonEntity.DeviceConfigStatus.ImportAction);
            }
        }

        /// <summary>
        /// Maps the two known actions to resource strings. Any other value falls through to a
        /// non-localised text carrying the enum name, so an unmapped action shows up in the grid
        /// instead of throwing.
        /// </summary>
        private string GenerateLocalisedStringFromConfigImportActionType(ConfigImportActionTypes configImportActionType)
        {
            switch (configImportActionType)
            {
                case ConfigImportActionTypes.NoAction:
                    return Resources.IdNoAction;
                case ConfigImportActionTypes.ImportIntoProject:
                    return Resources.IdImportIntoProject;
                default:
                    return "ACTION NOT LOCALISED? " + configImportActionType.ToString();
            }
        }

        /// <summary>
        /// Maps each of the nine known comparison statuses to its resource string; an unmapped
        /// value yields an unlocalised message with the enum name instead of an exception.
        /// </summary>
        private string GenerateLocalisedStringFromConfigComparisonStatus(ConfigComparisonStatus status)
        {
            switch (status)
            {
                case ConfigComparisonStatus.DifferentNetworkNewer:
                    return Resources.IdNetworkNewer;
                case ConfigComparisonStatus.DifferentNetworkOlder:
                    return Resources.IdNetworkOlder;
                case ConfigComparisonStatus.DifferentContents:
                    return Resources.IdDifferentContents;
                case ConfigComparisonStatus.GUIOnly:
                    return Resources.IdGUIOnly;
                case ConfigComparisonStatus.NetworkOnly:
                    return Resources.IdNetworkOnly;
                case ConfigComparisonStatus.NoDifference:
                    return Resources.IdNoDifference;
                case ConfigComparisonStatus.SameContentsDifferentConfigVersion:
                    return Resources.IdSameContentsDifferentConfigVersion;
                case ConfigComparisonStatus.UnconfiguredNetwork:
                    return Resources.IdUnconfiguredNetwork;
                case ConfigComparisonStatus.UnconfiguredBoth:
                    return Resources.IdUnconfiguredBoth;
                default:
                    return "Error localising status: " + status.ToString();
            }
        }

        /// <summary>
        /// Applies one action to each given node, choosing a setter by the Tag's type. Container
        /// nodes fan out to their children: a universe reaches its world and universe-level MS1
        /// children, and a world reaches its device and world-level MS1 children. Nodes whose type
        /// matches no branch are skipped. A selection holding both a world and one of its devices
        /// sets that device twice with the same action, which leaves the same result.
        /// </summary>
        public void SelectImportActionForComparisons(List<TreeListNode> configComparisonNodes, ConfigImportActionTypes importAction)
        {
            // Process all nodes to update import action accordingly
            foreach (TreeListNode node in configComparisonNodes)
            {
                ConfigComparisonEntity entity = node.Tag as ConfigComparisonEntity;

                // Only direct children of a universe node are visited here; deeper nodes are
                // reached through SetWorldImportAction.
                if (entity is UniverseConfigComparisonEntity)
                {
                    foreach (TreeListNode childNode in node.Nodes)
                    {
                        if (childNode.Tag is WorldConfigComparisonEntity)
                        {
                            this.SetWorldImportAction(childNode, importAction);
                        }
                        else if (childNode.Tag is UniverseMS1ConfigFileConfigComparisonEntity)
                        {
                            this.SetUniverseMS1ConfigFileImportAction(childNode, importAction);
                        }
                    }
                }
                else if (node.Tag is AudioFilesFolderConfigComparisonEntity)
                {
                    this.SetAudioFilesFolderImportAction(node, importAction);
                }
                else if (node.Tag is WorldConfigComparisonEntity)
                {
                    this.SetWorldImportAction(node, importAction);
                }
                else if (node.Tag is AudioFileConfigComparisonEntity)
                {
                    this.SetAudioFileImportAction(node, importAction);
                }
                else if (node.Tag is DeviceConfigComparisonEntity)
                {
                    this.SetDeviceImportAction(node, importAction);
                }
                    // MS1s within a world
                else if (node.Tag is WorldMS1ConfigFileConfigComparisonEntity)
                {
                    this.SetWorldMS1ConfigFileImportAction(node, importAction);
                }
                else if (node.Tag is PinGroupConfigComparisonEntity)
                {
                    this.SetPinGroupImportAction(node, importAction);
                }
                else if (node.Tag is VoIPConfigurationConfigComparisonEntity)
                {
                    this.SetVoIPConfigImportAction(node, importAction);
                }
            }
        }

        /// <summary>
        /// Unlike the other leaf setters, this one has no status filter, so the action is written
        /// whatever the file's comparison status is.
        /// </summary>
        private void SetUniverseMS1ConfigFileImportAction(TreeListNode comparisonNode, ConfigImportActionTypes importAction)
        {
            // Get definition of this entity from node
            UniverseMS1ConfigFileConfigComparisonEntity ms1ConfigFileComparisonEntity = comparisonNode.Tag as UniverseMS1ConfigFileConfigComparisonEntity;

            // Update import action for this entity
            ms1ConfigFileComparisonEntity.MS1ConfigFileComparison.ImportAction = importAction;

            // Update display
            comparisonNode[this.colAction] = this.GenerateLocalisedStringFromConfigImportActionType(importAction);
        }

        private void SetAudioFilesFolderImportAction(TreeListNode comparisonNode, ConfigImportActionTypes importAction)
        {
        }

        /// <summary>
        /// Entities whose status is NoDifference, GUIOnly, UnconfiguredNetwork or UnconfiguredBoth
        /// keep their current action and cell text. For example, an audio file with NoDifference
        /// stays as it was after Import, while one with DifferentNetworkNewer switches to
        /// ImportIntoProject. The entity is updated before the cell, so the displayed text always
        /// reflects the stored action.
        /// </summary>
        private void SetAudioFileImportAction(TreeListNode comparisonNode, ConfigImportActionTypes importAction)
        {
            // Get definition of this entity from node
            AudioFileConfigComparisonEntity audioFileComparisonEntity = comparisonNode.Tag as AudioFileConfigComparisonEntity;

            if (audioFileComparisonEntity.AudioFileConfigStatus.ConfigComparison == ConfigComparisonStatus.NoDifference ||
                audioFileComparisonEntity.AudioFileConfigStatus.ConfigComparison == ConfigComparisonStatus.GUIOnly ||
                audioFileComparisonEntity.AudioFileConfigStatus.ConfigComparison == ConfigComparisonStatus.UnconfiguredNetwork ||
                audioFileComparisonEntity.AudioFileConfigStatus.ConfigComparison == ConfigComparisonStatus.UnconfiguredBoth)
            {
                return;
            }

            // Update import action for this entity
            audioFileComparisonEntity.AudioFileConfigStatus.ImportAction = importAction;

            // Update display
            comparisonNode[this.colAction] = this.GenerateLocalisedStringFromConfigImportActionType(importAction);
        }

        /// <summary>
        /// Same status filter as the audio file setter, applied to the pin group's
        /// PinGroupConfigStatus.ConfigComparison.
        /// </summary>
        private void SetPinGroupImportAction(TreeListNode comparisonNode, ConfigImportActionTypes importAction)
        {
            // Get definition of this entity from node
            PinGroupConfigComparisonEntity pinGroupComparisonEntity = comparisonNode.Tag as PinGroupConfigComparisonEntity;

            if (pinGroupComparisonEntity.PinGroupConfigStatus.ConfigComparison == ConfigComparisonStatus.NoDifference ||
                pinGroupComparisonEntity.PinGroupConfigStatus.ConfigComparison == ConfigComparisonStatus.GUIOnly ||
                pinGroupComparisonEntity.PinGroupConfigStatus.ConfigComparison == ConfigComparisonStatus.UnconfiguredNetwork ||
                pinGroupComparisonEntity.PinGroupConfigStatus.ConfigComparison == ConfigComparisonStatus.UnconfiguredBoth)
            {
                return;
            }

            // Update import action for this entity
            pinGroupComparisonEntity.PinGroupConfigStatus.ImportAction = importAction;

            // Update display
            comparisonNode[this.colAction] = this.GenerateLocalisedStringFromConfigImportActionType(importAction);
        }

        /// <summary>
        /// Uses the same filter on the VoIP entity, which keeps its status and action in
        /// MS1ConfigFileComparison.
        /// </summary>
        private void SetVoIPConfigImportAction(TreeListNode comparisonNode, ConfigImportActionTypes importAction)
        {
            // Get definition of this entity from node
            VoIPConfigurationConfigComparisonEntity voipConfigComparisonEntity = comparisonNode.Tag as VoIPConfigurationConfigComparisonEntity;

            if (voipConfigComparisonEntity.MS1ConfigFileComparison.Status == ConfigComparisonStatus.NoDifference ||
                voipConfigComparisonEntity.MS1ConfigFileComparison.Status == ConfigComparisonStatus.GUIOnly ||
                voipConfigComparisonEntity.MS1ConfigFileComparison.Status == ConfigComparisonStatus.UnconfiguredNetwork ||
                voipConfigComparisonEntity.MS1ConfigFileComparison.Status == ConfigComparisonStatus.UnconfiguredBoth)
            {
                return;
            }

            // Update import action for this entity
            voipConfigComparisonEntity.MS1ConfigFileComparison.ImportAction = importAction;

            // Update display
            comparisonNode[this.colAction] = this.GenerateLocalisedStringFromConfigImportActionType(importAction);
        }

        /// <summary>
        /// A world has no action of its own; it forwards the action to its direct device and world
        /// MS1 children, and each of those applies its own status filter.
        /// </summary>
        private void SetWorldImportAction(TreeListNode comparisonNode, ConfigImportActionTypes importAction)
        {
            foreach (TreeListNode childNode in comparisonNode.Nodes)
            {
                if (childNode.Tag is DeviceConfigComparisonEntity)
                {
                    this.SetDeviceImportAction(childNode, importAction);
                }
                else if (childNode.Tag is WorldMS1ConfigFileConfigComparisonEntity)
                {
                    this.SetWorldMS1ConfigFileImportAction(childNode, importAction);
                }
            }
        }

        /// <summary>
        /// Applies the shared status filter to a world-level MS1 file before storing the action and
        /// refreshing the cell.
        /// </summary>
        private void SetWorldMS1ConfigFileImportAction(TreeListNode comparisonNode, ConfigImportActionTypes importAction)
        {
            // Get definition of this entity from node
            WorldMS1ConfigFileConfigComparisonEntity ms1ConfigFileComparisonEntity = comparisonNode.Tag as WorldMS1ConfigFileConfigComparisonEntity;

            if (ms1ConfigFileComparisonEntity.MS1ConfigFileComparison.Status == ConfigComparisonStatus.NoDifference ||
                ms1ConfigFileComparisonEntity.MS1ConfigFileComparison.Status == ConfigComparisonStatus.GUIOnly ||
                ms1ConfigFileComparisonEntity.MS1ConfigFileComparison.Status == ConfigComparisonStatus.UnconfiguredNetwork ||
                ms1ConfigFileComparisonEntity.MS1ConfigFileComparison.Status == ConfigComparisonStatus.UnconfiguredBoth)
            {
                return;
            }

            // Update import action for this entity
            ms1ConfigFileComparisonEntity.MS1ConfigFileComparison.ImportAction = importAction;

            // Update display
            comparisonNode[this.colAction] = this.GenerateLocalisedStringFromConfigImportActionType(importAction);
        }

        /// <summary>
        /// A device is changed only when its DeviceConfigStatus.Status is outside the four statuses
        /// filtered out here; otherwise both the stored action and the cell stay as they were.
        /// </summary>
        private void SetDeviceImportAction(TreeListNode comparisonNode, ConfigImportActionTypes importAction)
        {
            // Get definition of this entity from node
            DeviceConfigComparisonEntity deviceComparisonEntity = comparisonNode.Tag as DeviceConfigComparisonEntity;

            if (deviceComparisonEntity.DeviceConfigStatus.Status == ConfigComparisonStatus.NoDifference ||
                deviceComparisonEntity.DeviceConfigStatus.Status == ConfigComparisonStatus.GUIOnly ||
                deviceComparisonEntity.DeviceConfigStatus.Status == ConfigComparisonStatus.UnconfiguredNetwork ||
                deviceComparisonEntity.DeviceConfigStatus.Status == ConfigComparisonStatus.UnconfiguredBoth)
            {
                return;
            }

            // Update import action for this entity
            deviceComparisonEntity.DeviceConfigStatus.ImportAction = importAction;

            // Update display
            comparisonNode[this.colAction] = this.GenerateLocalisedStringFromConfigImportActionType(importAction);
        }

        private void OnTreeMouseDoubleClick(object sender, MouseEventArgs e)
        {
        }

        private void ToggleImportAction(ConfigImportActionTypes action, TreeListNode configComparisonNode)
        {
            // Toggle the action
            if (action == ConfigImportActionTypes.NoAction)
            {
                action = ConfigImportActionTypes.ImportIntoProject;
            }
            else
            {
                action = ConfigImportActionTypes.NoAction;
            }

            // Apply the action
            List<TreeListNode> singleNodeList = new List<TreeListNode>();
            singleNodeList.Add(configComparisonNode);
            this.SelectImportActionForComparisons(singleNodeList, action);
        }

        /// <summary>
        /// With nothing selected it shows an information message and changes nothing. Otherwise it
        /// copies the selection into a list and marks it ImportIntoProject; selected worlds and
        /// universes pass the action down to their children, subject to each child's status filter.
        /// </summary>
        public void ImportSelectedItems()
        {
            if (this.tree.Selection.Count == 0)
            {
                MessageService.ShowInformation(Resources.IdNothingSelected);
                return;
            }

            // The selection is copied into a List because SelectImportActionForComparisons takes a
            // List rather than the tree's selection collection.
            List<TreeListNode> selectedNodes = new List<TreeListNode>();

            foreach (TreeListNode node in this.tree.Selection)
            {
                selectedNodes.Add(node);
            }

            this.SelectImportActionForComparisons(selectedNodes, ConfigImportActionTypes.ImportIntoProject);
        }

        /// <summary>
        /// Works like ImportSelectedItems but sets NoAction, so filtered items keep their current
        /// action here too.
        /// </summary>
        public void IgnoreSelectedItems()
        {
            if (this.tree.Selection.Count == 0)
            {
                MessageService.ShowInformation(Resources.IdNothingSelected);
                return;
            }

            List<TreeListNode> selectedNodes = new List<TreeListNode>();

            foreach (TreeListNode node in this.tree.Selection)
            {
                selectedNodes.Add(node);
            }

            this.SelectImportActionForComparisons(selectedNodes, ConfigImportActionTypes.NoAction);
        }
        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are disposed, and only when called through Dispose rather
            // than from a finalizer; the base call then releases the control itself.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tree = new DevExpress.XtraTreeList.TreeList();
            this.colItem = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colStatus = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colNetworkDate = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colAction = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            ((System.ComponentModel.ISupportInitialize)(this.tree)).BeginInit();
            this.SuspendLayout();
            // 
            // tree
            // 
            this.tree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colItem,
            this.colId,
            this.colType,
            this.colStatus,
            this.colNetworkDate,
            this.colAction});
            this.tree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tree.Location = new System.Drawing.Point(0, 0);
            this.tree.Name = "tree";
            this.tree.OptionsBehavior.Editable = false;
            this.tree.OptionsLayout.AddNewColumns = false;
            this.tree.OptionsMenu.EnableColumnMenu = false;
            this.tree.OptionsMenu.EnableFooterMenu = false;
            this.tree.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.tree.OptionsView.ShowFocusedFrame = false;
            this.tree.OptionsView.ShowIndicator = false;
            this.tree.Size = new System.Drawing.Size(999, 568);
            this.tree.TabIndex = 0;
            this.tree.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.OnTreeMouseDoubleClick);
            // 
            // colItem
            // 
            this.colItem.Caption = "IdItem";
            this.colItem.FieldName = "IdItem";
            this.colItem.MinWidth = 50;
            this.colItem.Name = "colItem";
            this.colItem.Visible = true;
            this.colItem.VisibleIndex = 0;
            this.colItem.Width = 350;
            // 
            // colId
            // 
            this.colId.AppearanceCell.Options.UseTextOptions = true;
            this.colId.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colId.AppearanceHeader.Options.UseTextOptions = true;
            this.colId.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colId.Caption = "IdId";
            this.colId.FieldName = "IdId";
            this.colId.MinWidth = 30;
            this.colId.Name = "colId";
            this.colId.Visible = true;
            this.colId.VisibleIndex = 1;
            this.colId.Width = 30;
            // 
            // colType
            // 
            this.colType.AppearanceCell.Options.UseTextOptions = true;
            this.colType.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colType.AppearanceHeader.Options.UseTextOptions = true;
            this.colType.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colType.Caption = "IdType";
            this.colType.FieldName = "IdType";
            this.colType.MinWidth = 50;
            this.colType.Name = "colType";
            this.colType.Visible = true;
            this.colType.VisibleIndex = 2;
            this.colType.Width = 50;
            // 
            // colStatus
            // 
            this.colStatus.AppearanceCell.Options.UseTextOptions = true;
            this.colStatus.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colStatus.AppearanceHeader.Options.UseTextOptions = true;
            this.colStatus.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colStatus.Caption = "IdStatus";
            this.colStatus.FieldName = "IdStatus";
            this.colStatus.MinWidth = 100;
            this.colStatus.Name = "colStatus";
            this.colStatus.Visible = true;
            this.colStatus.VisibleIndex = 3;
            this.colStatus.Width = 100;
            // 
            // colNetworkDate
            // 
            this.colNetworkDate.AppearanceCell.Options.UseTextOptions = true;
            this.colNetworkDate.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colNetworkDate.AppearanceHeader.Options.UseTextOptions = true;
            this.colNetworkDate.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colNetworkDate.Caption = "IdNetworkDate";
            this.colNetworkDate.FieldName = "IdNetworkDate";
            this.colNetworkDate.MinWidth = 250;
            this.colNetworkDate.Name = "colNetworkDate";
            this.colNetworkDate.Visible = true;
            this.colNetworkDate.VisibleIndex = 4;
            this.colNetworkDate.Width = 250;
            // 
            // colAction
            // 
            this.colAction.AppearanceCell.Options.UseTextOptions = true;
            this.colAction.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colAction.AppearanceHeader.Options.UseTextOptions = true;
            this.colAction.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colAction.Caption = "IdAction";
            this.colAction.FieldName = "IdAction";
            this.colAction.MinWidth = 100;
            this.colAction.Name = "colAction";
            this.colAction.Visible = true;
            this.colAction.VisibleIndex = 5;
            this.colAction.Width = 100;
            // 
            // ConfigComparisonControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tree);
            this.Name = "ConfigComparisonControl";
            this.Size = new System.Drawing.Size(999, 568);
            ((System.ComponentModel.ISupportInitialize)(this.tree)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
