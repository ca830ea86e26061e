namespace Teltetia.Gui.Controls
{
    partial class NurseCallControl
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

        private void InitializeComponent()
        {
            this.uxpNurseCallRuleSplitContainer = new System.Windows.Forms.SplitContainer();
            this.uxpNurseCallRuleTree = new NurseCallRuleTree();
            this.uxpNurseCallRuleSettings = new NurseCallRuleSettings();
            this.uxpNurseCallSequenceList = new NurseCallSequenceList();
            this.uxpNurseCallRuleSplitContainer.Panel1.SuspendLayout();
            this.uxpNurseCallRuleSplitContainer.Panel2.SuspendLayout();
            this.uxpNurseCallRuleSplitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // uxpNurseCallRuleSplitContainer
            // 
            this.uxpNurseCallRuleSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxpNurseCallRuleSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.uxpNurseCallRuleSplitContainer.IsSplitterFixed = true;
            this.uxpNurseCallRuleSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.uxpNurseCallRuleSplitContainer.Name = "uxpNurseCallRuleSplitContainer";
            this.uxpNurseCallRuleSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.uxpNurseCallRuleSplitContainer.Panel1.Controls.Add(this.uxpNurseCallRuleTree);
            this.uxpNurseCallRuleSplitContainer.Panel1.Controls.Add(this.uxpNurseCallRuleSettings);
            this.uxpNurseCallRuleSplitContainer.Panel2.Controls.Add(this.uxpNurseCallSequenceList);
            this.uxpNurseCallRuleSplitContainer.Panel2MinSize = 140;
            this.uxpNurseCallRuleSplitContainer.Size = new System.Drawing.Size(931, 577);
            this.uxpNurseCallRuleSplitContainer.SplitterDistance = 390;
            this.uxpNurseCallRuleSplitContainer.TabIndex = 4;
            // 
            // uxpNurseCallRuleTree
            // 
            this.uxpNurseCallRuleTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxpNurseCallRuleTree.Location = new System.Drawing.Point(0, 0);
            this.uxpNurseCallRuleTree.Name = "uxpNurseCallRuleTree";
            this.uxpNurseCallRuleTree.Size = new System.Drawing.Size(606, 390);
            this.uxpNurseCallRuleTree.TabIndex = 0;
            this.uxpNurseCallRuleTree.Modified += new System.Action(this.uxpNurseCallRuleTree_Modified);
            this.uxpNurseCallRuleTree.RuleAdded += new System.Action<Teltetia.Core.NurseCallRule>(this.uxpNurseCallRuleTree_RuleAdded);
            this.uxpNurseCallRuleTree.RuleUpdated += new System.Action<Teltetia.Core.NurseCallRule>(this.uxpNurseCallRuleTree_RuleUpdated);
            this.uxpNurseCallRuleTree.RuleDeleted += new System.Action<Teltetia.Core.NurseCallRule>(this.uxpNurseCallRuleTree_RuleDeleted);
            this.uxpNurseCallRuleTree.SelectedRuleChanged += new System.Action<Teltetia.Core.NurseCallGroup, Teltetia.Core.NurseCallRule>(this.uxpNurseCallRuleTree_SelectedRuleChanged);
            this.uxpNurseCallRuleTree.ActionTypeChanged += new System.Action<Teltetia.Core.NurseCallActionType, Teltetia.Core.PageCode>(this.uxpNurseCallRuleTree_ActionTypeChanged);
            this.uxpNurseCallRuleTree.FieldUpdated += new System.Action<Teltetia.Core.NurseCallRule, Teltetia.Core.NurseCallField>(this.uxpNurseCallRuleTree_FieldUpdated);
            // 
            // uxpNurseCallRuleSettings
            // 
            this.uxpNurseCallRuleSettings.Dock = System.Windows.Forms.DockStyle.Right;
            this.uxpNurseCallRuleSettings.Location = new System.Drawing.Point(606, 0);
            this.uxpNurseCallRuleSettings.MinimumSize = new System.Drawing.Size(325, 300);
            this.uxpNurseCallRuleSettings.Name = "uxpNurseCallRuleSettings";
            this.uxpNurseCallRuleSettings.Size = new System.Drawing.Size(325, 390);
            this.uxpNurseCallRuleSettings.TabIndex = 2;
            this.uxpNurseCallRuleSettings.Modified += new System.Action(this.uxpNurseCallRuleSettings_Modified);
            // 
            // uxpNurseCallSequenceList
            // 
            this.uxpNurseCallSequenceList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxpNurseCallSequenceList.Location = new System.Drawing.Point(0, 0);
            this.uxpNurseCallSequenceList.Name = "uxpNurseCallSequenceList";
            this.uxpNurseCallSequenceList.Size = new System.Drawing.Size(931, 183);
            this.uxpNurseCallSequenceList.TabIndex = 1;
            this.uxpNurseCallSequenceList.Modified += new System.Action(this.uxpNurseCallSequenceList_Modified);
            // 
            // NurseCallControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.uxpNurseCallRuleSplitContainer);
            this.Name = "NurseCallControl";
            this.Size = new System.Drawing.Size(931, 577);
            this.uxpNurseCallRuleSplitContainer.Panel1.ResumeLayout(false);
            this.uxpNurseCallRuleSplitContainer.Panel2.ResumeLayout(false);
            this.uxpNurseCallRuleSplitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private NurseCallRuleTree uxpNurseCallRuleTree;
        private NurseCallSequenceList uxpNurseCallSequenceList;
        private NurseCallRuleSettings uxpNurseCallRuleSettings;
        private System.Windows.Forms.SplitContainer uxpNurseCallRuleSplitContainer;
    }
}
