/*
 * Lets the user pick regular and emergency page codes from the world and turns each picked code
 * into a virtual control input. The constructor copies both code lists, and OnLoad fills the two
 * checked trees, disabling any page whose list is empty. Each page's checkbox both enables its
 * tree and decides whether that kind of code produces inputs. Next on the first page and Finish on
 * the last page refuse to go on when a ticked page has codes but none are selected. Only a Finish
 * that passes this check fills the list exposed by VirtualInputs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Network;
using Teltetia.Resource;
using Teltetia.Gui.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Teltetia.Gui.Controls.DevicePanels;

namespace Teltetia.Gui.Wizards
{
    /// <summary>
    /// Wizard that turns chosen regular and emergency page codes into virtual control inputs. The
    /// first page handles regular page codes and the second handles emergency codes. Callers read
    /// VirtualInputs after the wizard finishes.
    /// </summary>
    public class VirtualControlInputWizard : BaseWindowView
    {
        /// <summary>
        /// Passed with each code list to SetControlDetail when OnLoad fills the trees.
        /// </summary>
        private World world;
        private List<PageCode> pageCodes;
        private List<EmergencyPageCode> emergencyPageCodes;
        /// <summary>
        /// Only OnWizardControlFinishClicked appends to this list, and VirtualInputs hands it out
        /// by reference. Nothing here clears it, so entries from every successful Finish add up.
        /// </summary>
        private List<VirtualControlInputLogicEventProxy> virtualInputs;

        /// <summary>
        /// InitializeComponent runs first, so its handler wiring is in place before OnLoad changes
        /// any checkbox.
        /// </summary>
        public VirtualControlInputWizard(World world)
        {
            InitializeComponent();

            this.world = world;
            // The lists are snapshots taken at construction time. Page codes added to the world
            // afterwards will not show up in the trees.
            this.pageCodes = world.PageCodes.ToList();
            this.emergencyPageCodes = world.EmergencyPageCodes.ToList();
            this.virtualInputs = new List<VirtualControlInputLogicEventProxy>();
        }

        #region Properties

        /// <summary>
        /// Stays empty until Finish passes validation. Each selected code then adds one entry.
        /// </summary>
        public List<VirtualControlInputLogicEventProxy> VirtualInputs
        {
            get { return virtualInputs; }
        }

        #endregion

        #region overrides

        /// <summary>
        /// Runs the base load first and then sets up each page the same way. A non-empty list fills
        /// its tree and keeps the page active. An empty list unchecks and disables the checkbox,
        /// the instruction label and the tree, so the Next and Finish checks pass for that page.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Initialize page code tree view
            if (pageCodes.Count > 0)
            {
                pageCodeTree.SetControlDetail(world, pageCodes, true);
                checkBoxCreatePageCodeInputs.Checked = true;
                // Explicitly syncs the tree with the checkbox. Setting Checked to true when the
                // designer already set it does not raise CheckedChanged.
                pageCodeTree.Enabled = checkBoxCreatePageCodeInputs.Checked;
            }
            else
            {
                // The designer starts this box checked, so clearing it here does raise
                // CheckedChanged. That handler already disables the tree, and the later assignment
                // does the same thing explicitly.
                checkBoxCreatePageCodeInputs.Checked = false;
                checkBoxCreatePageCodeInputs.Enabled = false;

                labelPageCodeInputInstruction.Enabled = false;
                pageCodeTree.Enabled = false;
            }

            if (emergencyPageCodes.Count > 0)
            {
                emergencyCodeTree.SetControlDetail(world, emergencyPageCodes, true);
                checkBoxCreateEmergencyCodeInputs.Checked = true;
                // Same sync as for the page code tree. The designer also sets this checkbox to
                // checked, so no change event fires here.
                emergencyCodeTree.Enabled = checkBoxCreateEmergencyCodeInputs.Checked;
            }
            else
            {
                checkBoxCreateEmergencyCodeInputs.Checked = false;
                checkBoxCreateEmergencyCodeInputs.Enabled = false;
                emergencyCodeTree.Enabled = false;

                labelEmergencyCodeInputInstruction.Enabled = false;
            }
        }
       
        #endregion
        #region Event handling

        /// <summary>
        /// Unticking the box leaves any codes ticked in the tree. Finish still ignores them,
        /// because it tests the checkbox before reading the selection.
        /// </summary>
        private void OnCheckBoxCreatePageCodeInputsCheckedChanged(object sender, EventArgs e)
        {
            pageCodeTree.Enabled = checkBoxCreatePageCodeInputs.Checked;
        }

        private void OnCheckBoxCreateEmergencyCodeInputsCheckedChanged(object sender, EventArgs e)
        {
            emergencyCodeTree.Enabled = checkBoxCreateEmergencyCodeInputs.Checked;
        }

        /// <summary>
        /// For any other page, e.Handled is left untouched and the wizard moves on normally. For
        /// example, with the box ticked, three codes in the list and none selected, one message is
        /// shown and the start page stays up.
        /// </summary>
        private void OnWizardControlNextClicked(object sender, DevExpress.XtraWizard.WizardCommandButtonClickEventArgs e)
        {
            // Only the first page is validated on Next. Emergency code selection is checked on
            // Finish instead.
            if (e.Page.Equals(wizardStartPage))
            {
                List<String> errMsg = new List<string>();

                // Validate that there is at least one page code selected when the checkbox is checked
                if (checkBoxCreatePageCodeInputs.Checked && pageCodes.Count > 0 && pageCodeTree.SelectedPageCodes.Count == 0)
                    errMsg.Add(Resources.IdControlInputWizardNoPageCodeSelected);

                if (errMsg.Count > 0)
                {
                    FormValidationWindow errDlg = new FormValidationWindow(errMsg);
                    errDlg.ShowDialog();
                    // Setting Handled keeps the wizard on the current page until at least one page
                    // code is ticked.
                    e.Handled = true;
                }
                else
                    e.Handled = false;
            }

        }

        /// <summary>
        /// Uses the same rule as Next, applied to emergency codes. For example, with both boxes
        /// ticked, two page codes and one emergency code selected, three entries are added, with
        /// the two page-code inputs first. With the page box unticked, only the emergency entry is
        /// added.
        /// </summary>
        private void OnWizardControlFinishClicked(object sender, CancelEventArgs e)
        {
            List<String> errMsg = new List<string>();

            // Validate that there is at least one emergency page code selected when the checkbox is checked
            if (checkBoxCreateEmergencyCodeInputs.Checked && emergencyPageCodes.Count > 0 && emergencyCodeTree.SelectedPageCodes.Count == 0)
                errMsg.Add(Resources.IdControlInputWizardNoEmergencyCodeSelected);

            if (errMsg.Count > 0)
            {
                FormValidationWindow errDlg = new FormValidationWindow(errMsg);
                errDlg.ShowDialog();
                // Cancelling keeps the wizard open and adds no inputs. This means the list is only
                // filled after every check passes.
                e.Cancel = true;
            }
            else
            {
                // Creates the inputs indicated by the user
                if (checkBoxCreatePageCodeInputs.Checked)
                {
                    // Creates the page code control inputs
                    foreach (PageCode p in pageCodeTree.SelectedPageCodes)
                    {
                        // The logic event holds the selected PageCode, and the input carries the
                        // matching event type. The emergency loop below builds the same pair with
                        // the emergency type and event.
                        DeviceControlInput di = new DeviceControlInput(LogicInputEventType.PageCode, new PageCodeLogicEvent(p));
                        // One input is created for each selected code. Picking the same code again
                        // in a later wizard session creates another input.
                        virtualInputs.Add(new VirtualControlInputLogicEventProxy(di, true));
                    }
                }

                // Creates the emergency code control inputs
                if (checkBoxCreateEmergencyCodeInputs.Checked)
                {
                    // Creates the emergency page code control inputs
                    foreach (EmergencyPageCode p in emergencyCodeTree.SelectedPageCodes)
                    {
                        DeviceControlInput di = new DeviceControlInput(LogicInputEventType.EmergencyPageCode, new EmergencyPageCodeLogicEvent(p));
                        virtualInputs.Add(new VirtualControlInputLogicEventProxy(di, true));
                    }
                }
            }
        }

        #endregion
        #region Windows Form Designer generated code

        /// <summary>
        /// The components container is released only on an explicit dispose, and only if it exists.
        /// The base class then releases the rest.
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
        /// Builds two pages, each with a checkbox and an instruction label in a top panel above a
        /// group box that holds the tree. It also wires the Next, Finish and both CheckedChanged
        /// handlers that the rest of the class relies on. Both checkboxes start checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.wizardControl = new DevExpress.XtraWizard.WizardControl();
            this.wizardStartPage = new DevExpress.XtraWizard.WizardPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pageCodeTree = new Teltetia.Gui.Controls.PageCodeCheckedTree();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelPageCodeInputInstruction = new DevExpress.XtraEditors.LabelControl();
            this.checkBoxCreatePageCodeInputs = new System.Windows.Forms.CheckBox();
            this.wizardEndPage = new DevExpress.XtraWizard.WizardPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.emergencyCodeTree = new Teltetia.Gui.Controls.PageCodeCheckedTree();
            this.panel2 = new System.Windows.Forms.Panel();
            this.labelEmergencyCodeInputInstruction = new DevExpress.XtraEditors.LabelControl();
            this.checkBoxCreateEmergencyCodeInputs = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl)).BeginInit();
            this.wizardControl.SuspendLayout();
            this.wizardStartPage.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.wizardEndPage.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizardControl
            // 
            this.wizardControl.Appearance.PageTitle.Options.UseTextOptions = true;
            this.wizardControl.Appearance.PageTitle.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.wizardControl.CancelText = "IdCancel";
            this.wizardControl.Controls.Add(this.wizardStartPage);
            this.wizardControl.Controls.Add(this.wizardEndPage);
            this.wizardControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControl.FinishText = "IdFinish";
            this.wizardControl.Location = new System.Drawing.Point(0, 0);
            this.wizardControl.Name = "wizardControl";
            this.wizardControl.NextText = "IdNext";
            this.wizardControl.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.wizardStartPage,
            this.wizardEndPage});
            this.wizardControl.PreviousText = "IdBack";
            this.wizardControl.Size = new System.Drawing.Size(555, 539);
            this.wizardControl.Text = "wizardControl1";
            this.wizardControl.FinishClick += new System.ComponentModel.CancelEventHandler(this.OnWizardControlFinishClicked);
            this.wizardControl.NextClick += new DevExpress.XtraWizard.WizardCommandButtonClickEventHandler(this.OnWizardControlNextClicked);
            // 
            // wizardStartPage
            // 
            this.wizardStartPage.Controls.Add(this.groupBox1);
            this.wizardStartPage.Controls.Add(this.panel1);
            this.wizardStartPage.DescriptionText = "";
            this.wizardStartPage.Name = "wizardStartPage";
            this.wizardStartPage.Size = new System.Drawing.Size(523, 394);
            this.wizardStartPage.Text = "IdControlInputWizardPageCode";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.pageCodeTree);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 60);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(8);
            this.groupBox1.Size = new System.Drawing.Size(523, 334);
            this.groupBox1.TabIndex = 15;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "IdPageCodesSelection";
            // 
            // pageCodeTree
            // 
            this.pageCodeTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pageCodeTree.Location = new System.Drawing.Point(8, 21);
            this.pageCodeTree.Name = "pageCodeTree";
            this.pageCodeTree.Size = new System.Drawing.Size(507, 305);
            this.pageCodeTree.TabIndex = 13;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.labelPageCodeInputInstruction);
            this.panel1.Controls.Add(this.checkBoxCreatePageCodeInputs);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(523, 60);
            this.panel1.TabIndex = 14;
            // 
            // labelPageCodeInputInstruction
            // 
            this.labelPageCodeInputInstruction.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic);
            this.labelPageCodeInputInstruction.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelPageCodeInputInstruction.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelPageCodeInputInstruction.Location = new System.Drawing.Point(0, 23);
            this.labelPageCodeInputInstruction.Name = "labelPageCodeInputInstruction";
            this.labelPageCodeInputInstruction.Padding = new System.Windows.Forms.Padding(6);
            this.labelPageCodeInputInstruction.Size = new System.Drawing.Size(523, 25);
            this.labelPageCodeInputInstruction.TabIndex = 59;
            this.labelPageCodeInputInstruction.Text = "IdControlInputWizardPageCodeInstruction";
            // 
            // checkBoxCreatePageCodeInputs
            // 
            this.checkBoxCreatePageCodeInputs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxCreatePageCodeInputs.AutoSize = true;
            this.checkBoxCreatePageCodeInputs.Checked = true;
            this.checkBoxCreatePageCodeInputs.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxCreatePageCodeInputs.Location = new System.Drawing.Point(0, 0);
            this.checkBoxCreatePageCodeInputs.Name = "checkBoxCreatePageCodeInputs";
            this.checkBoxCreatePageCodeInputs.Size = new System.Drawing.Size(227, 17);
            this.checkBoxCreatePageCodeInputs.TabIndex = 12;
            this.checkBoxCreatePageCodeInputs.Text = "IdCreateVirtualControlInputsForPageCodes";
            this.checkBoxCreatePageCodeInputs.UseVisualStyleBackColor = true;
            this.checkBoxCreatePageCodeInputs.CheckedChanged += new System.EventHandler(this.OnCheckBoxCreatePageCodeInputsCheckedChanged);
            // 
            // wizardEndPage
            // 
            this.wizardEndPage.Controls.Add(this.groupBox2);
            this.wizardEndPage.Controls.Add(this.panel2);
            this.wizardEndPage.DescriptionText = "";
            this.wizardEndPage.Name = "wizardEndPage";
            this.wizardEndPage.Size = new System.Drawing.Size(523, 394);
            this.wizardEndPage.Text = "IdControlInputWizardEmergencyPageCode";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.emergencyCodeTree);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 60);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(8);
            this.groupBox2.Size = new System.Drawing.Size(523, 334);
            this.groupBox2.TabIndex = 18;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "IdEmergencyPageCodesSelection";
            // 
            // emergencyCodeTree
            // 
            this.emergencyCodeTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.emergencyCodeTree.Location = new System.Drawing.Point(8, 21);
            this.emergencyCodeTree.Name = "emergencyCodeTree";
            this.emergencyCodeTree.Size = new System.Drawing.Size(507, 305);
            this.emergencyCodeTree.TabIndex = 17;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.labelEmergencyCodeInputInstruction);
            this.panel2.Controls.Add(this.checkBoxCreateEmergencyCodeInputs);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(523, 60);
            this.panel2.TabIndex = 16;
            // 
            // labelEmergencyCodeInputInstruction
            // 
            this.labelEmergencyCodeInputInstruction.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic);
            this.labelEmergencyCodeInputInstruction.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelEmergencyCodeInputInstruction.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelEmergencyCodeInputInstruction.Location = new System.Drawing.Point(0, 23);
            this.labelEmergencyCodeInputInstruction.Name = "labelEmergencyCodeInputInstruction";
            this.labelEmergencyCodeInputInstruction.Padding = new System.Windows.Forms.Padding(6);
            this.labelEmergencyCodeInputInstruction.Size = new System.Drawing.Size(523, 25);
            this.labelEmergencyCodeInputInstruction.TabIndex = 60;
            this.labelEmergencyCodeInputInstruction.Text = "IdControlInputWizardEmergencyPageCodeInstruction";
            // 
            // checkBoxCreateEmergencyCodeInputs
            // 
            this.checkBoxCreateEmergencyCodeInputs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxCreateEmergencyCodeInputs.AutoSize = true;
            this.checkBoxCreateEmergencyCodeInputs.Checked = true;
            this.checkBoxCreateEmergencyCodeInputs.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxCreateEmergencyCodeInputs.Location = new System.Drawing.Point(0, 0);
            this.checkBoxCreateEmergencyCodeInputs.Name = "checkBoxCreateEmergencyCodeInputs";
            this.checkBoxCreateEmergencyCodeInputs.Size = new System.Drawing.Size(280, 17);
            this.checkBoxCreateEmergencyCodeInputs.TabIndex = 12;
            this.checkBoxCreateEmergencyCodeInputs.Text = "IdCreateVirtualControlInputsForEmergencyPageCodes";
            this.checkBoxCreateEmergencyCodeInputs.UseVisualStyleBackColor = true;
            this.checkBoxCreateEmergencyCodeInputs.CheckedChanged += new System.EventHandler(this.OnCheckBoxCreateEmergencyCodeInputsCheckedChanged);
            // 
            // VirtualControlInputWizard
            // 
            this.ClientSize = new System.Drawing.Size(555, 539);
            this.Controls.Add(this.wizardControl);
            this.Name = "VirtualControlInputWizard";
            this.Text = "IdVirtualControlInputWizard";
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl)).EndInit();
            this.wizardControl.ResumeLayout(false);
            this.wizardStartPage.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.wizardEndPage.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private DevExpress.XtraWizard.WizardControl wizardControl;
        private DevExpress.XtraWizard.WizardPage wizardStartPage;
        private DevExpress.XtraWizard.WizardPage wizardEndPage;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Controls whether the page-code tree is enabled and whether Finish creates page-code
        /// inputs at all.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxCreatePageCodeInputs;
        /// <summary>
        /// Supplies SelectedPageCodes to the Next check and to the Finish loop over regular codes.
        /// </summary>
        private PageCodeCheckedTree pageCodeTree;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.CheckBox checkBoxCreateEmergencyCodeInputs;
        /// <summary>
        /// Same tree type as pageCodeTree. The Finish foreach casts each selected entry to
        /// EmergencyPageCode.
        /// </summary>
        private PageCodeCheckedTree emergencyCodeTree;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private LabelControl labelPageCodeInputInstruction;
        private LabelControl labelEmergencyCodeInputInstruction;
    }
}
