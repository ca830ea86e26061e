/*
 * Rebuilds a multi-select DevExpress tree from the static ValidationResultsModel. AddEntity walks
 * RootTreeEntity depth-first and skips any entity that is not TreeVisible, together with all of
 * its children. The label then reads "caption: result". SetAutoCorrectionResult uses FindNode, a
 * depth-first search of the node Tags, to write into an existing row. Right-click and double-click
 * both act on the focused node's CommandList, and both do nothing unless
 * AllowValidationResultsToBeCorrected is true.
 */
namespace Teltetia.Gui.Views
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList.Nodes;
    using Teltetia.Gui.Config;
    using Teltetia.Gui.Models;
    using Teltetia.Gui.Services;
    using Teltetia.Resource;

    /// <summary>
    /// Shows the results of the last validation (ValidationResultsModel) as a tree: one node per
    /// ValidationEntity, whose Tag holds the entity, with the overall result above the tree. When
    /// corrections are allowed, a node's context menu offers the entity's commands (jump to
    /// location, auto-correct), which act on SelectedValidationMessages.
    /// </summary>
    public class ValidationResultsTreeView : UserControl
    {
        private IContainer components;
        private Label resultLabel;
        private DevExpress.XtraTreeList.TreeList tree;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colItem;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colId;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colType;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colMessage;

        /// <summary>
        /// Starts true, so the context menu and double-click are active until a caller turns them
        /// off.
        /// </summary>
        private bool allowValidationResultsToBeCorrected = true;
        /// <summary>
        /// Starts empty, so until a caller sets it the label begins with ": ".
        /// </summary>
        private string resultOfLastValidationMessage = string.Empty;

        public ValidationResultsTreeView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Whether the context menu offers the commands that correct the selected results.
        /// </summary>
        public bool AllowValidationResultsToBeCorrected
        {
            get { return this.allowValidationResultsToBeCorrected; }
            set { this.allowValidationResultsToBeCorrected = value; }
        }

        /// <summary>
        /// Caption put before the overall result of the last validation.
        /// </summary>
        public string ResultOfLastValidationMessage
        {
            get { return this.resultOfLastValidationMessage; }
            set { this.resultOfLastValidationMessage = value; }
        }

        /// <summary>
        /// The validation messages of the selected nodes; folder nodes carry none.
        /// </summary>
        public List<ValidationMessage> SelectedValidationMessages
        {
            get
            {
                List<ValidationMessage> messages = new List<ValidationMessage>();
                // Walks the selection in its own order. Nodes whose Tag is a plain
                // ValidationEntity, such as folders, add nothing, so the list can be shorter than
                // the selection or empty.
                foreach (TreeListNode node in this.tree.Selection)
                {
                    CoreValidationEntity entity = node.Tag as CoreValidationEntity;
                    if (entity != null)
                    {
                        messages.Add(entity.ValidationMessage);
                    }
                }
                return messages;
            }
        }

        public void AllowColumnReorder(bool enable)
        {
            foreach (TreeListColumn column in this.tree.Columns)
            {
                column.OptionsColumn.AllowMove = enable;
            }
        }

        /// <summary>
        /// Rebuilds the tree from ValidationResultsModel.RootTreeEntity and shows the overall result.
        /// </summary>
        public void LoadValidationResults()
        {
            this.tree.SelectImageList = ImageService.ImageList16x16;
            // Clearing first makes a reload replace the previous results instead of adding to
            // them.
            this.tree.Nodes.Clear();

            // With no root entity the tree stays empty, but the result label below is still
            // rewritten.
            if (ValidationResultsModel.RootTreeEntity != null)
            {
                this.AddEntity(ValidationResultsModel.RootTreeEntity, null);
            }
            // Runs after the whole tree is built, so every level is expanded.
            this.tree.ExpandAll();

            // With the caption "Result" and a result whose enum name is Passed, this reads the
            // resource IdPassed and shows "Result: " followed by that text. If no such resource
            // exists, string.Format prints the null as empty, giving "Result: ".
            this.resultLabel.Text = string.Format("{0}: {1}", this.resultOfLastValidationMessage,
                Resources.ResourceManager.GetString("Id" + ValidationResultsModel.ResultOfLastValidation));
        }

        /// <summary>
        /// Shows the outcome of an auto-correction in the message column of the message's node.
        /// </summary>
        public void SetAutoCorrectionResult(ValidationMessage validationMessage, ValidationAutoCorrectionResult result)
        {
            TreeListNode node = this.FindNode(this.tree.Nodes, validationMessage);
            // Does nothing if the message is in no node (for example after a reload or when its
            // entity was hidden) or if result is null.
            if (node != null && result != null)
            {
                node[this.colMessage] = result.Message;
            }
        }

        private void AddEntity(ValidationEntity entity, TreeListNode parent)
        {
            // Returning here also skips the whole subtree, because the recursion into the children
            // below is never reached.
            if (!entity.TreeVisible)
            {
                return;
            }

            CoreValidationEntity coreEntity = entity as CoreValidationEntity;
            // Values are in column order. An entity that is not a CoreValidationEntity fills only
            // the name column. A core entity needs a non-null ValidationMessage here, because its
            // Message is read.
            TreeListNode node = this.tree.AppendNode(new object[]
                {
                    entity.Name,
                    coreEntity == null ? null : coreEntity.IdString,
                    coreEntity == null ? null : coreEntity.TypeString,
                    coreEntity == null ? null : coreEntity.ValidationMessage.Message
                }, parent);
            node.Tag = entity;
            node.ImageIndex = entity.ImageIndex;
            node.SelectImageIndex = entity.ImageIndex;

            // Children are appended under this node in list order, giving a depth-first build.
            foreach (ValidationEntity child in entity.ValidationEntities)
            {
                this.AddEntity(child, node);
            }
        }

        private TreeListNode FindNode(TreeListNodes nodes, ValidationMessage validationMessage)
        {
            foreach (TreeListNode node in nodes)
            {
                CoreValidationEntity entity = node.Tag as CoreValidationEntity;
                // Messages are compared with ==. The search is pre-order: it checks a node before
                // its children and returns the first match.
                if (entity != null && entity.ValidationMessage == validationMessage)
                {
                    return node;
                }

                TreeListNode found = this.FindNode(node.Nodes, validationMessage);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        private void OnTreeMouseUp(object sender, MouseEventArgs e)
        {
            // Only the release of the right button opens a menu, and only while corrections are
            // allowed.
            if (e.Button != MouseButtons.Right || !this.allowValidationResultsToBeCorrected)
            {
                return;
            }

            // The menu is built for the focused node, not for the node under the pointer.
            TreeListNode node = this.tree.FocusedNode;
            ValidationEntity entity = node == null ? null : node.Tag as ValidationEntity;
            if (entity == null || entity.CommandList == null)
            {
                return;
            }

            // A new menu is built on each right-click from the entity's current command list.
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Font = Teltetia.Gui.BaseWindowView.TeltetiaDialogFont;
            // A null entry in ContextMenuCommands becomes a separator. The finished menu is then
            // passed to SanitizeSeparators before it is shown.
            foreach (Commands.BaseCommand command in entity.CommandList.ContextMenuCommands)
            {
                if (command == null)
                {
                    menu.Items.Add(new ToolStripSeparator());
                }
                else
                {
                    menu.Items.Add(ToolStripService.BuildToolStripItem(command, null));
                }
            }
            ToolStripService.SanitizeSeparators(menu);
            // The location is relative to the tree, so the menu opens at the pointer.
            menu.Show(this.tree, e.Location);
        }

        private void OnTreeDoubleClick(object sender, System.EventArgs e)
        {
            TreeListNode node = this.tree.FocusedNode;
            ValidationEntity entity = node == null ? null : node.Tag as ValidationEntity;
            // Every condition must hold. A missing or disabled default command makes the
            // double-click do nothing.
            if (this.allowValidationResultsToBeCorrected && entity != null && entity.CommandList != null
                && entity.CommandList.DefaultCommand != null && entity.CommandList.DefaultCommand.Enabled)
            {
                entity.CommandList.DefaultCommand.Execute();
            }
        }

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// MultiSelect is what lets SelectedValidationMessages return several messages. The MouseUp
        /// and DoubleClick handlers are attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.resultLabel = new System.Windows.Forms.Label();
            this.tree = new DevExpress.XtraTreeList.TreeList();
            this.colItem = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colMessage = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            ((System.ComponentModel.ISupportInitialize)(this.tree)).BeginInit();
            this.SuspendLayout();
            // 
            // resultLabel
            // 
            this.resultLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.resultLabel.Name = "resultLabel";
            this.resultLabel.Size = new System.Drawing.Size(939, 20);
            this.resultLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tree
            // 
            this.tree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colItem,
            this.colId,
            this.colType,
            this.colMessage});
            this.tree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tree.Name = "tree";
            this.tree.OptionsBehavior.Editable = false;
            this.tree.OptionsSelection.MultiSelect = true;
            this.tree.OptionsView.ShowIndicator = false;
            this.tree.TabIndex = 0;
            this.tree.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnTreeMouseUp);
            this.tree.DoubleClick += new System.EventHandler(this.OnTreeDoubleClick);
            // 
            // colItem
            // 
            this.colItem.Caption = "IdItem";
            this.colItem.FieldName = "IdItem";
            this.colItem.MinWidth = 50;
            this.colItem.Name = "colItem";
            this.colItem.Visible = true;
            this.colItem.VisibleIndex = 0;
            this.colItem.Width = 250;
            // 
            // colId
            // 
            this.colId.Caption = "IdId";
            this.colId.FieldName = "IdId";
            this.colId.MinWidth = 30;
            this.colId.Name = "colId";
            this.colId.Visible = true;
            this.colId.VisibleIndex = 1;
            this.colId.Width = 40;
            // 
            // colType
            // 
            this.colType.Caption = "IdType";
            this.colType.FieldName = "IdType";
            this.colType.MinWidth = 50;
            this.colType.Name = "colType";
            this.colType.Visible = true;
            this.colType.VisibleIndex = 2;
            this.colType.Width = 80;
            // 
            // colMessage
            // 
            this.colMessage.Caption = "IdMessage";
            this.colMessage.FieldName = "IdMessage";
            this.colMessage.MinWidth = 100;
            this.colMessage.Name = "colMessage";
            this.colMessage.Visible = true;
            this.colMessage.VisibleIndex = 3;
            this.colMessage.Width = 500;
            // 
            // ValidationResultsTreeView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tree);
            this.Controls.Add(this.resultLabel);
            this.Name = "ValidationResultsTreeView";
            this.Size = new System.Drawing.Size(939, 385);
            ((System.ComponentModel.ISupportInitialize)(this.tree)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
