/*
 * Builds a settings window whose left tree has category roots, each with child nodes whose Tag
 * holds a settings panel; selecting a node shows that panel in the right pane. The environment
 * panels are created on every construction, and the project panels only when a project Universe is
 * loaded, so the project fields may stay null. When the dialog closes with OK, the environment
 * panel is validated and Save then writes each changed panel back to application settings or
 * project info. It can switch the bundle allocation algorithm and cycle the network offline and
 * online. The NIC panels' static event handlers are released only when the close is not cancelled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Teltetia.Gui.Main;
using Teltetia.Resource;

namespace Teltetia.Gui.Settings
{
    /// <summary>
    /// Displays and manages the application settings and the current open Project's settings.
    /// </summary>
    public class SettingsDialog : BaseWindowView
    {
        #region Private Dlcaration

        /// <summary>
        /// Seeded with the stored application default MAC address; its Changed flag decides whether
        /// Save writes that setting back.
        /// </summary>
        private NetworkInterfaceCardSettingsPanel defaultNicSettings;
        /// <summary>
        /// Null when no project Universe was loaded at construction, so Save and FormClosing check
        /// for null first.
        /// </summary>
        private NetworkInterfaceCardSettingsPanel projectNicSettings;
        private EnvironmentSettingsPanel envrionmentSettings;
        private LogSettingsPanel logSettings;
        /// <summary>
        /// Also null without a loaded project; Save skips the whole project block in that case.
        /// </summary>
        private PerProjectGeneralPanel projectSettingsPanel;

        #endregion

        /// <summary>
        /// Creates a new instance of the <see cref="SettingsDialog"/> and populates the form.
        /// </summary>
        public SettingsDialog() : base()
        {
            InitializeComponent();
            this.StartPosition = FormStartPosition.CenterParent;
            // Must follow InitializeComponent, because it adds nodes to uxpTree.
            this.CreateTree();
            // Selecting the first root raises AfterSelect, which shows that root's first child
            // panel so the right pane is not empty on open. Nodes[0] exists because CreateTree
            // always adds the Environment category.
            this.uxpTree.SelectedNode = this.uxpTree.Nodes[0];
        }

        /// <summary>
        /// Dynamically creates the settings TreeView and populates the settings panels where necessary.
        /// </summary>
        private void CreateTree()
        {
            this.defaultNicSettings = new NetworkInterfaceCardSettingsPanel();
            this.defaultNicSettings.Initialise(Services.SettingsService.ApplicationSettings.Environment.DefaultNicMacAddress);
            this.envrionmentSettings = new EnvironmentSettingsPanel();
            this.logSettings = new LogSettingsPanel();

            // The first call creates the Environment root and later calls with the same key reuse
            // it, so the order of these calls sets the display order.
            CreateNode(Resources.IdEnvironment, Resources.IdGeneral, envrionmentSettings);
            CreateNode(Resources.IdEnvironment, Resources.IdDefaultNetworkCard, this.defaultNicSettings);
            CreateNode(Resources.IdEnvironment, Resources.IdLogViewer, logSettings);

            // Project nodes appear only when a Universe is loaded; otherwise the project panel
            // fields stay null.
            if (BusinessLayer.Project.Universe != null)
            {
                this.projectSettingsPanel = new PerProjectGeneralPanel();
                CreateNode(Resources.IdProject, Resources.IdGeneral, projectSettingsPanel);
                this.projectNicSettings = new NetworkInterfaceCardSettingsPanel();
                this.projectNicSettings.Initialise(Teltetia.BusinessLayer.Project.Universe.ProjectInfo.NicMacAddress);
                CreateNode(Resources.IdProject, Resources.IdNetworkCard, this.projectNicSettings);
            }

            this.uxpTree.ExpandAll();
        }

        private void CreateNode(string category, string name, UserControl panel)
        {
            // With searchAllChildren false, Find matches root nodes by their Name key. Roots added
            // below use the category as both key and text, so later calls find them again.
            TreeNode[] nodeCategory = this.uxpTree.Nodes.Find(category, false);
            TreeNode tempNode = null;

            if (nodeCategory.Length != 0)
            {
                tempNode = nodeCategory[0];
            }
            else
            {
                tempNode = this.uxpTree.Nodes.Add(category, category);
            }

            TreeNode newNode = new TreeNode(name);
            // Tag carries the panel so AfterSelect can display it.
            newNode.Tag = panel;

            tempNode.Nodes.Add(newNode);
        }

        /// <summary>
        /// Updates the local settings and the project settings
        /// </summary>
        private void Save()
        {
            envrionmentSettings.SaveSettings();
            // The recent-files menu is rebuilt only when that text actually changed.
            if (envrionmentSettings.HasRecentFileTextChanged)
            {
                MainWindowView.MainWindow.RefreshRecentMenuCommands();
            }

            logSettings.SaveSettings();

            // With no card selected, the stored MAC address becomes an empty string.
            if (defaultNicSettings.Changed)
            {
                if (defaultNicSettings.NetworkAdapterControl.SelectedCard != null)
                {
                    Teltetia.Gui.Services.SettingsService.ApplicationSettings.Environment.DefaultNicMacAddress = this.defaultNicSettings.NetworkAdapterControl.SelectedCard.MACAddress;
                }
                else Teltetia.Gui.Services.SettingsService.ApplicationSettings.Environment.DefaultNicMacAddress = string.Empty;
            }

            if (this.projectSettingsPanel != null && this.projectSettingsPanel.SettingsChanged)
            {
                bool BundleAllocationChange = false;
                // The panel value is compared with the stored ProjectInfo before the panel's
                // SaveSettings runs at the end of this block, so only a real toggle switches the
                // algorithm.
                if (this.projectSettingsPanel.SupportLargeMasterSlaveEmergencySystems != BusinessLayer.Project.Universe.ProjectInfo.SupportLargeMasterSlaveEmergencySystems)
                {
                    // True selects MasterSlave and false selects LegacyTeltetia1p6; either way,
                    // bundle numbers of non-Teltetia CobraNet devices are then reassigned.
                    if (this.projectSettingsPanel.SupportLargeMasterSlaveEmergencySystems)
                    {
                        Teltetia.Network.BundleAllocation.ChangeAllocationAlgorithm(Teltetia.Network.BundleAllocation.AllocationAlgorithms.MasterSlave);
                    }
                    else
                    {
                        Teltetia.Network.BundleAllocation.ChangeAllocationAlgorithm(Teltetia.Network.BundleAllocation.AllocationAlgorithms.LegacyTeltetia1p6);

                    }

                    BusinessLayer.Managers.Manager.NonTeltetiaCobraNetDeviceManager.ReassignBundleNumbersAsAlgorithmHasChanged();
                    BundleAllocationChange = true;
                }

                // A change to the optimisation flag alone leaves the algorithm as it is but still
                // triggers the config-change steps below.
                if (this.projectSettingsPanel.OptimiseCobraNetBackgroundAllocation != BusinessLayer.Project.Universe.ProjectInfo.OptimiseBackgroundCobraNetBundleAllocation)
                {
                    BundleAllocationChange = true;
                }

                if (BundleAllocationChange)
                {
                    // Marks the Universe as changed, notifies the config server, and runs
                    // UpdateCoreCommand with true.
                    BusinessLayer.Project.Universe.ConfigChangeMade = true;
                    Teltetia.Network.Services.ConfigServerService.ConfigChangeMade();
                    BusinessLayer.Commands.UpdateCoreCommand.Execute(BusinessLayer.Project.Universe, true);
                }

                this.projectSettingsPanel.SaveSettings();
                Teltetia.BusinessLayer.Project.SaveSettings();
            }

            if (this.projectNicSettings != null && this.projectNicSettings.Changed)
            {
                if (projectNicSettings.NetworkAdapterControl.SelectedCard != null)
                {
                    Teltetia.BusinessLayer.Project.Universe.ProjectInfo.NicMacAddress = this.projectNicSettings.NetworkAdapterControl.SelectedCard.MACAddress;
                }
                else Teltetia.BusinessLayer.Project.Universe.ProjectInfo.NicMacAddress = string.Empty;

                // May run a second project save when both the general and NIC project settings
                // changed.
                Teltetia.BusinessLayer.Project.SaveSettings();

                // When online, the user is informed, then the offline and online commands run in
                // that order. Each runs only if CanExecute, and the main window is refreshed after
                // each.
                if (Teltetia.Network.Services.NetworkService.Online)
                {
                    Services.MessageService.ShowInformation(Resources.IdChangingTheNetworkCardRequiresGoingOfflineAndOnlineAgain);
                    if (Services.CommandCacheService.NetworkOffline.CanExecute)
                    {
                        Services.CommandCacheService.NetworkOffline.Execute();
                        MainWindowView.MainWindow.Refresh();
                    }

                    if (Services.CommandCacheService.NetworkOnline.CanExecute)
                    {
                        Services.CommandCacheService.NetworkOnline.Execute();
                        MainWindowView.MainWindow.Refresh();
                    }
                }
            }
        }

        #region Event Handlers

        private void uxpTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode node = this.uxpTree.SelectedNode;
            object control = node.Tag;
            if (node != null)
            {
                // Roots carry no panel of their own, so a root shows its first child's panel.
                // Every root made by CreateNode has at least one child.
                if (node.Level == 0)
                {
                    control = node.Nodes[0].Tag;
                }
                else
                {
                    control = node.Tag;
                }
            }
            if (control != null)
            {
                // The pane is swapped only when a different panel is chosen. Clear detaches the
                // old panel without disposing it, and the fields and tags keep it for reuse.
                if ((this.uxpSettingsPanel.Controls.Count == 0) || ((this.uxpSettingsPanel.Controls.Count > 0) && this.uxpSettingsPanel.Controls[0] != control))
                {
                    this.uxpSettingsPanel.Controls.Clear();
                    this.uxpSettingsPanel.Controls.Add(control as Control);
                    (control as Control).Dock = DockStyle.Fill;
                }
            }
        }


        private void SettingsDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only an OK close validates and saves, and only the environment panel is validated. A
            // failed validation cancels the close and keeps the dialog open with the user's edits.
            if (this.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                if (!this.envrionmentSettings.ValidateControl())
                {
                    e.Cancel = true;
                }
                else
                {
                    this.Save();
                }
            }
            
            // Handlers are released only when the form really closes, so a cancelled close leaves
            // the panels working. The project NIC panel may be null.
            if (!e.Cancel)
            {
                this.defaultNicSettings.ReleaseStaticEventHandlers();

                if (this.projectNicSettings != null)
                {
                    this.projectNicSettings.ReleaseStaticEventHandlers();
                }
            }
        }

        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.uxpTree = new System.Windows.Forms.TreeView();
            this.uxpSettingsPanel = new System.Windows.Forms.Panel();
            this.dialogButtons1 = new Teltetia.Gui.Controls.DialogButtons();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.splitContainer1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(8, 8, 8, 0);
            this.panel1.Size = new System.Drawing.Size(736, 378);
            this.panel1.TabIndex = 0;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(8, 8);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.uxpTree);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.uxpSettingsPanel);
            this.splitContainer1.Size = new System.Drawing.Size(720, 370);
            this.splitContainer1.SplitterDistance = 236;
            this.splitContainer1.TabIndex = 0;
            // 
            // uxpTree
            // 
            this.uxpTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxpTree.Location = new System.Drawing.Point(0, 0);
            this.uxpTree.Name = "uxpTree";
            this.uxpTree.Size = new System.Drawing.Size(236, 370);
            this.uxpTree.TabIndex = 0;
            this.uxpTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.uxpTree_AfterSelect);
            // 
            // uxpSettingsPanel
            // 
            this.uxpSettingsPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uxpSettingsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxpSettingsPanel.Location = new System.Drawing.Point(0, 0);
            this.uxpSettingsPanel.Name = "uxpSettingsPanel";
            this.uxpSettingsPanel.Padding = new System.Windows.Forms.Padding(8);
            this.uxpSettingsPanel.Size = new System.Drawing.Size(480, 370);
            this.uxpSettingsPanel.TabIndex = 0;
            // 
            // dialogButtons1
            // 
            this.dialogButtons1.ButtonWidth = 75;
            this.dialogButtons1.DialogController = true;
            this.dialogButtons1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dialogButtons1.Location = new System.Drawing.Point(0, 378);
            this.dialogButtons1.Name = "dialogButtons1";
            this.dialogButtons1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.dialogButtons1.Size = new System.Drawing.Size(736, 37);
            this.dialogButtons1.TabIndex = 1;
            this.dialogButtons1.VisibleButtons = Teltetia.Gui.Controls.StandardButtons.Ok | Teltetia.Gui.Controls.StandardButtons.Cancel;
            // 
            // SettingsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(736, 415);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.dialogButtons1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.helpProvider.SetHelpKeyword(this, "Place Holder");
            this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsDialog";
            this.helpProvider.SetShowHelp(this, true);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "IdOptions";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SettingsDialog_FormClosing);
            this.panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion


        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// Left pane; AfterSelect drives which panel is shown.
        /// </summary>
        private TreeView uxpTree;
        /// <summary>
        /// Host for exactly one settings panel at a time, docked to fill.
        /// </summary>
        private Panel uxpSettingsPanel;
        private SplitContainer splitContainer1;
        private Teltetia.Gui.Controls.DialogButtons dialogButtons1;
        private Panel panel1;

        #endregion
    }
}
