namespace Teltetia.Gui.Config
{
    partial class ConfigurationUpgradeDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigurationUpgradeDialog));
            this.updateResultsListView = new System.Windows.Forms.ListView();
            this.overallProgressBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.overallProgressLabel = new System.Windows.Forms.Label();
            this.upgradeButton = new System.Windows.Forms.Button();
            this.infoPanel = new DevExpress.XtraTab.XtraTabControl();
            this.validationTab = new DevExpress.XtraTab.XtraTabPage();
            this.validationResultsTreeView = new Teltetia.Gui.Views.ValidationResultsTreeView();
            this.compilationTab = new DevExpress.XtraTab.XtraTabPage();
            this.configProgressTree = new Teltetia.Gui.Controls.ConfigTreeListDevEx();
            this.interrogationTab = new DevExpress.XtraTab.XtraTabPage();
            this.interrogationResultsTree = new Teltetia.Gui.Views.InterrogationResultsTreeViewDevEx();
            this.downloadTab = new DevExpress.XtraTab.XtraTabPage();
            this.progressTree = new Teltetia.Gui.Controls.ConfigTreeListDevEx();
            this.cancelButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.overallProgressBar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoPanel)).BeginInit();
            this.infoPanel.SuspendLayout();
            this.validationTab.SuspendLayout();
            this.compilationTab.SuspendLayout();
            this.interrogationTab.SuspendLayout();
            this.downloadTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // updateResultsListView
            // 
            this.updateResultsListView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.updateResultsListView.GridLines = true;
            this.updateResultsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.updateResultsListView.Location = new System.Drawing.Point(15, 483);
            this.updateResultsListView.MultiSelect = false;
            this.updateResultsListView.Name = "updateResultsListView";
            this.updateResultsListView.ShowGroups = false;
            this.updateResultsListView.Size = new System.Drawing.Size(957, 124);
            this.updateResultsListView.TabIndex = 2;
            this.updateResultsListView.UseCompatibleStateImageBehavior = false;
            this.updateResultsListView.View = System.Windows.Forms.View.Details;
            // 
            // overallProgressBar
            // 
            this.overallProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.overallProgressBar.Location = new System.Drawing.Point(15, 25);
            this.overallProgressBar.Name = "overallProgressBar";
            this.overallProgressBar.Size = new System.Drawing.Size(957, 23);
            this.overallProgressBar.TabIndex = 2;
            // 
            // overallProgressLabel
            // 
            this.overallProgressLabel.AutoSize = true;
            this.overallProgressLabel.Location = new System.Drawing.Point(12, 9);
            this.overallProgressLabel.Name = "overallProgressLabel";
            this.overallProgressLabel.Size = new System.Drawing.Size(90, 13);
            this.overallProgressLabel.TabIndex = 3;
            this.overallProgressLabel.Text = "IdOverallProgress";
            // 
            // upgradeButton
            // 
            this.upgradeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.upgradeButton.Location = new System.Drawing.Point(732, 613);
            this.upgradeButton.Name = "upgradeButton";
            this.upgradeButton.Size = new System.Drawing.Size(117, 23);
            this.upgradeButton.TabIndex = 0;
            this.upgradeButton.Text = "IdBeginUpgrade";
            this.upgradeButton.UseVisualStyleBackColor = true;
            this.upgradeButton.Visible = false;
            this.upgradeButton.Click += new System.EventHandler(this.OnBeginButtonClicked);
            // 
            // infoPanel
            // 
            this.infoPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.infoPanel.AppearancePage.Header.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.infoPanel.AppearancePage.Header.Options.UseBackColor = true;
            this.infoPanel.AppearancePage.HeaderActive.BackColor = System.Drawing.Color.Blue;
            this.infoPanel.AppearancePage.HeaderActive.Options.UseBackColor = true;
            this.infoPanel.Location = new System.Drawing.Point(15, 54);
            this.infoPanel.Name = "infoPanel";
            this.infoPanel.SelectedTabPage = this.validationTab;
            this.infoPanel.Size = new System.Drawing.Size(957, 423);
            this.infoPanel.TabIndex = 1;
            this.infoPanel.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.validationTab,
            this.compilationTab,
            this.interrogationTab,
            this.downloadTab});
            // 
            // validationTab
            // 
            this.validationTab.Controls.Add(this.validationResultsTreeView);
            this.validationTab.Name = "validationTab";
            this.validationTab.Padding = new System.Windows.Forms.Padding(4, 5, 6, 4);
            this.validationTab.PageVisible = false;
            this.validationTab.Size = new System.Drawing.Size(949, 394);
            this.validationTab.Text = "IdValidation";
            // 
            // validationResultsTreeView
            // 
            this.validationResultsTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.validationResultsTreeView.Location = new System.Drawing.Point(4, 5);
            this.validationResultsTreeView.Name = "validationResultsTreeView";
            this.validationResultsTreeView.ResultOfLastValidationMessage = resources.GetString("validationResultsTreeView.ResultOfLastValidationMessage");
            this.validationResultsTreeView.Size = new System.Drawing.Size(939, 385);
            this.validationResultsTreeView.TabIndex = 0;
            // 
            // compilationTab
            // 
            this.compilationTab.Controls.Add(this.configProgressTree);
            this.compilationTab.Name = "compilationTab";
            this.compilationTab.Padding = new System.Windows.Forms.Padding(4);
            this.compilationTab.PageVisible = false;
            this.compilationTab.Size = new System.Drawing.Size(949, 394);
            this.compilationTab.Text = "IdCompilation";
            // 
            // configProgressTree
            // 
            this.configProgressTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.configProgressTree.Location = new System.Drawing.Point(4, 4);
            this.configProgressTree.Name = "configProgressTree";
            this.configProgressTree.ProgressMode = Teltetia.Gui.Controls.ConfigTreeListDevEx.ProgressModes.UniverseOnly;
            this.configProgressTree.Size = new System.Drawing.Size(941, 386);
            this.configProgressTree.TabIndex = 1;
            this.configProgressTree.OverallProgressChanged += new ConfigUniverseProgressChangedEventHandler(this.OnOverallConfigUpgradeProgressChanged);
            // 
            // interrogationTab
            // 
            this.interrogationTab.Controls.Add(this.interrogationResultsTree);
            this.interrogationTab.Name = "interrogationTab";
            this.interrogationTab.Padding = new System.Windows.Forms.Padding(4, 5, 6, 6);
            this.interrogationTab.PageVisible = false;
            this.interrogationTab.Size = new System.Drawing.Size(949, 394);
            this.interrogationTab.Text = "IdInterrogation";
            // 
            // interrogationResultsTree
            // 
            this.interrogationResultsTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.interrogationResultsTree.Location = new System.Drawing.Point(4, 5);
            this.interrogationResultsTree.Name = "interrogationResultsTree";
            this.interrogationResultsTree.Size = new System.Drawing.Size(939, 383);
            this.interrogationResultsTree.TabIndex = 0;
            // 
            // downloadTab
            // 
            this.downloadTab.Controls.Add(this.progressTree);
            this.downloadTab.Name = "downloadTab";
            this.downloadTab.Padding = new System.Windows.Forms.Padding(4);
            this.downloadTab.PageVisible = false;
            this.downloadTab.Size = new System.Drawing.Size(949, 394);
            this.downloadTab.Text = "IdTransfer";
            // 
            // progressTree
            // 
            this.progressTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressTree.Location = new System.Drawing.Point(4, 4);
            this.progressTree.Name = "progressTree";
            this.progressTree.ProgressMode = Teltetia.Gui.Controls.ConfigTreeListDevEx.ProgressModes.UniverseOnly;
            this.progressTree.Size = new System.Drawing.Size(941, 386);
            this.progressTree.TabIndex = 0;
            this.progressTree.OverallProgressChanged += new ConfigUniverseProgressChangedEventHandler(this.OnOverallConfigUpgradeProgressChanged);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.Location = new System.Drawing.Point(855, 613);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(117, 23);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "IdCancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.OnCancelButtonClicked);
            // 
            // ConfigurationUpgradeDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 647);
            this.Controls.Add(this.updateResultsListView);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.infoPanel);
            this.Controls.Add(this.overallProgressLabel);
            this.Controls.Add(this.overallProgressBar);
            this.Controls.Add(this.upgradeButton);
            this.helpProvider.SetHelpKeyword(this, "Place Holder");
            this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.Name = "ConfigurationUpgradeDialog";
            this.helpProvider.SetShowHelp(this, true);
            this.Text = "IdSendConfigToSystem";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ConfigurationUpgradeDialog_FormClosed);
            this.Shown += new System.EventHandler(this.OnFormShown);
            this.Resize += new System.EventHandler(this.ConfigurationUpgradeDialog_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.overallProgressBar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoPanel)).EndInit();
            this.infoPanel.ResumeLayout(false);
            this.validationTab.ResumeLayout(false);
            this.compilationTab.ResumeLayout(false);
            this.interrogationTab.ResumeLayout(false);
            this.downloadTab.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListView updateResultsListView;
        private DevExpress.XtraEditors.ProgressBarControl overallProgressBar;
        private System.Windows.Forms.Label overallProgressLabel;
        private System.Windows.Forms.Button upgradeButton;
        private DevExpress.XtraTab.XtraTabControl infoPanel;
        private DevExpress.XtraTab.XtraTabPage validationTab;
        private DevExpress.XtraTab.XtraTabPage interrogationTab;
        private Teltetia.Gui.Views.ValidationResultsTreeView validationResultsTreeView;
        private Teltetia.Gui.Views.InterrogationResultsTreeViewDevEx interrogationResultsTree;
        private System.Windows.Forms.Button cancelButton;
        private DevExpress.XtraTab.XtraTabPage downloadTab;
        private Teltetia.Gui.Controls.ConfigTreeListDevEx progressTree;
        private DevExpress.XtraTab.XtraTabPage compilationTab;
        private Teltetia.Gui.Controls.ConfigTreeListDevEx configProgressTree;
    }
}
