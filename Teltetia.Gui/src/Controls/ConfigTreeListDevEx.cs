/*
 * Tracks configuration-stage progress as a two-level TreeList: a universe row with one child row
 * per world, each child tagged with its world id as a byte. Initialise builds the rows from
 * Project.Universe. Both update methods call it lazily if no rows exist yet, and
 * UpdateWorldProgress adds a row for an id it has not seen before. Every update stores the row's
 * value and then recomputes an integer mean over the rows that ProgressMode selects.
 * OverallProgressChanged is raised only when that mean differs from the last value raised.
 */
namespace Teltetia.Gui.Controls
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList.Nodes;
    using Teltetia.BusinessLayer;
    using Teltetia.Core;
    using Teltetia.Gui.Config;
    using Teltetia.Resource;

    /// <summary>
    /// Shows the progress of a configuration stage (compile, download, acquire, import) as a tree:
    /// one row for the universe and one row per world under it. The stage reports progress for
    /// world 0 (the universe) or for a world id; the overall progress of the stage, taken from the
    /// rows that the ProgressMode names, is passed on through OverallProgressChanged.
    /// </summary>
    public class ConfigTreeListDevEx : UserControl
    {
        /// <summary>
        /// Which rows make up the overall progress.
        /// </summary>
        public enum ProgressModes
        {
            UniverseOnly,
            WorldsOnly,
            UniverseAndWorlds
        }

        private IContainer components;
        private DevExpress.XtraTreeList.TreeList tree;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colItem;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colProgress;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar progressBar;
        private TreeListNode universeNode;
        /// <summary>
        /// -1 means no overall value has been raised yet. Any first mean, including 0, therefore
        /// differs and is raised.
        /// </summary>
        private int overallProgress = -1;

        public event ConfigUniverseProgressChangedEventHandler OverallProgressChanged;

        public ConfigTreeListDevEx()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Defaults to UniverseOnly, the first enum value, until the owner sets it.
        /// </summary>
        public ProgressModes ProgressMode { get; set; }

        public void AllowColumnReorder(bool enable)
        {
            foreach (TreeListColumn column in this.tree.Columns)
            {
                column.OptionsColumn.AllowMove = enable;
            }
        }

        /// <summary>
        /// Builds the universe row and a row for each world of the loaded project.
        /// </summary>
        public void Initialise()
        {
            this.tree.Nodes.Clear();
            // The values follow the column order: the caption goes in colItem and a progress of 0
            // goes in colProgress.
            this.universeNode = this.tree.AppendNode(new object[] { Resources.IdUniverse, 0 }, null);
            // With no project universe, only the universe row exists until UpdateWorldProgress
            // adds world rows on demand.
            if (Project.Universe != null)
            {
                foreach (World world in Project.Universe.Worlds)
                {
                    this.AddWorldNode(world.Id, world.Name);
                }
            }
            this.tree.ExpandAll();
            // Resetting the marker makes the next update raise OverallProgressChanged again.
            this.overallProgress = -1;
        }

        public void ResetAllProgress()
        {
            // Before Initialise there are no rows to reset.
            if (this.universeNode == null)
            {
                return;
            }
            this.universeNode.SetValue(this.colProgress, 0);
            foreach (TreeListNode node in this.universeNode.Nodes)
            {
                node.SetValue(this.colProgress, 0);
            }
            this.overallProgress = -1;
        }

        public void UpdateUniverseProgress(int progress)
        {
            if (this.universeNode == null)
            {
                // The first update builds the rows itself, so callers need not call Initialise
                // first.
                this.Initialise();
            }
            this.universeNode.SetValue(this.colProgress, progress);
            this.UpdateOverallProgress();
        }

        public void UpdateWorldProgress(byte world, int progress)
        {
            if (this.universeNode == null)
            {
                this.Initialise();
            }
            TreeListNode worldNode = null;
            foreach (TreeListNode node in this.universeNode.Nodes)
            {
                // Every world row gets a byte tag from AddWorldNode, so this unboxing cast holds.
                // The loop does not stop at the first match, so with duplicate ids the last
                // matching row wins.
                if ((byte)node.Tag == world)
                {
                    worldNode = node;
                }
            }
            // A world that the network holds but the project does not yet (extraction) gets its row now.
            if (worldNode == null)
            {
                // For example, an unknown world 7 gets the caption IdWorld followed by " 7".
                worldNode = this.AddWorldNode(world, Resources.IdWorld + " " + world);
            }
            worldNode.SetValue(this.colProgress, progress);
            this.UpdateOverallProgress();
        }

        private TreeListNode AddWorldNode(byte id, string name)
        {
            TreeListNode node = this.tree.AppendNode(new object[] { name, 0 }, this.universeNode);
            // Stored as a byte so that UpdateWorldProgress can unbox it with a byte cast.
            node.Tag = id;
            return node;
        }

        /// <summary>
        /// The overall progress is the mean of the rows the ProgressMode names.
        /// </summary>
        private void UpdateOverallProgress()
        {
            int total = 0;
            int count = 0;
            if (this.ProgressMode != ProgressModes.WorldsOnly)
            {
                // Rows are only ever given int values, so this unboxing cast matches.
                total += (int)this.universeNode.GetValue(this.colProgress);
                count++;
            }
            if (this.ProgressMode != ProgressModes.UniverseOnly)
            {
                foreach (TreeListNode node in this.universeNode.Nodes)
                {
                    total += (int)node.GetValue(this.colProgress);
                    count++;
                }
            }
            // Integer division truncates the mean. For example, in UniverseAndWorlds mode with a
            // universe at 100 and worlds at 50 and 0, the result is 150 / 3 = 50. WorldsOnly mode
            // with no world rows gives count 0 and a result of 0.
            int progress = count == 0 ? 0 : total / count;
            // Repeated updates that leave the mean unchanged raise nothing.
            if (progress != this.overallProgress)
            {
                this.overallProgress = progress;
                if (this.OverallProgressChanged != null)
                {
                    this.OverallProgressChanged(this, progress);
                }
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

        private void InitializeComponent()
        {
            this.tree = new DevExpress.XtraTreeList.TreeList();
            this.colItem = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colProgress = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.progressBar = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.tree)).BeginInit();
            this.SuspendLayout();
            // 
            // tree
            // 
            this.tree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colItem,
            this.colProgress});
            this.tree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tree.Name = "tree";
            this.tree.OptionsBehavior.Editable = false;
            this.tree.OptionsView.ShowIndicator = false;
            this.tree.TabIndex = 0;
            // 
            // colItem
            // 
            this.colItem.Caption = "IdItem";
            this.colItem.FieldName = "IdItem";
            this.colItem.MinWidth = 50;
            this.colItem.Name = "colItem";
            this.colItem.Visible = true;
            this.colItem.VisibleIndex = 0;
            this.colItem.Width = 300;
            // 
            // colProgress
            // 
            this.colProgress.Caption = "IdProgress";
            this.colProgress.ColumnEdit = this.progressBar;
            this.colProgress.FieldName = "IdProgress";
            this.colProgress.MinWidth = 100;
            this.colProgress.Name = "colProgress";
            this.colProgress.Visible = true;
            this.colProgress.VisibleIndex = 1;
            this.colProgress.Width = 300;
            // 
            // progressBar
            // 
            this.progressBar.ShowTitle = true;
            // 
            // ConfigTreeListDevEx
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tree);
            this.Name = "ConfigTreeListDevEx";
            this.Size = new System.Drawing.Size(939, 383);
            ((System.ComponentModel.ISupportInitialize)(this.tree)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
