/*
 * Runs a two-page wizard that turns the page codes ticked in a tree into new VoIPExtension
 * objects, each with a numbered extension and the same call options. Pressing Next on the start
 * page parses the base number into a field and checks that page codes exist and are selected. It
 * then builds a trial list and compares its extension strings with the existing ones, asking the
 * user at the first clash. The end page sets the ring count and option check boxes, and conference
 * synchronisation there clears and locks the others. Finish rebuilds the list from the controls
 * and stores it in VoIPExtensionList, using the base number parsed earlier at Next.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Framework;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Services;
using Teltetia.Resource;
using Teltetia.Win32Controls;

namespace Teltetia.Gui.Wizards 
{
    /// <summary>
    /// A form holding one wizard control. Callers pass the world, the page codes to offer and the
    /// existing extensions, then read VoIPExtensionList once Finish has run.
    /// </summary>
    public class VoIPExtensionWizard : BaseWindowView
    {
        /// <summary>
        /// Put into the base number box on each load. Its four characters also set the default pad
        /// width of generated numbers.
        /// </summary>
        private const string DefaultBaseExtensionNumber = "1000";

        /// <summary>
        /// Handed to the page code tree when the tree is loaded.
        /// </summary>
        private World                       world;
        /// <summary>
        /// Parsed from the base text when Next is pressed on the start page, and read by the
        /// generator. The embedded-mode overflow path can reset it to 0.
        /// </summary>
        private long                        baseExtensionNumber;
        /// <summary>
        /// Page codes offered in the tree. An empty list keeps the wizard on the start page.
        /// </summary>
        private List<PageCode>              supportedPageCodes;
        /// <summary>
        /// Result of the wizard, replaced at Finish. It is null until the form loads.
        /// </summary>
        private List<VoIPExtension>         voipExtensionList;
        /// <summary>
        /// Extensions already defined. Each proposed number is compared with these by exact string.
        /// </summary>
        private List<VoIPExtension>         existingExtensions;


        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Holds the start and end pages. Its Next, Finish and page-changed events drive the
        /// handlers below.
        /// </summary>
        private DevExpress.XtraWizard.WizardControl     wizardControl;
        private DevExpress.XtraEditors.CheckEdit        checkEdit1;
        private DevExpress.XtraEditors.CheckEdit        checkEdit2;
        private DevExpress.XtraWizard.WizardPage        wizardStartPage;
        private System.Windows.Forms.GroupBox           groupBox1;
        /// <summary>
        /// Source of SelectedPageCodes for both validation and generation.
        /// </summary>
        private PageCodeCheckedTree                     pageCodeTreeControl;
        /// <summary>
        /// Chooses between embedding page numbers in the extension and numbering incrementally.
        /// </summary>
        private DevExpress.XtraEditors.RadioGroup       radioGroup;
        private System.Windows.Forms.Label              labelWelcomePageInstructionDetails;
        /// <summary>
        /// Base number text. Its length sets the pad width, and its MaxLength sets the overflow
        /// limit.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit         txtBaseExtensionNumber;
        private DevExpress.XtraEditors.LabelControl     labelControl;
        private DevExpress.XtraWizard.WizardPage        wizardEndPage;
        private System.Windows.Forms.Label              labelConference;
        /// <summary>
        /// When checked, clears and disables the other six option boxes.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit        cbxConference;
        private System.Windows.Forms.Label              labelContinuous;
        private System.Windows.Forms.Label              labelTransmit;
        private System.Windows.Forms.Label              labelPageRecorded;
        private System.Windows.Forms.Label              labelPageNow;
        private System.Windows.Forms.Label              labelWelcome;
        private System.Windows.Forms.Label              label3;
        private System.Windows.Forms.Label              labelPinAccess;
        private DevExpress.XtraEditors.CheckEdit        cbxContinuous;
        private DevExpress.XtraEditors.CheckEdit        cbxTransmit;
        private DevExpress.XtraEditors.CheckEdit        cbxPageRecorded;
        private DevExpress.XtraEditors.CheckEdit        cbxPageNow;
        private DevExpress.XtraEditors.CheckEdit        cbxWelcome;
        private DevExpress.XtraEditors.CheckEdit        cbxPinAccess;
        private System.Windows.Forms.Label              labelRingCount;
        /// <summary>
        /// Ring count copied into each extension's RingDuration.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit         spinEditRingCount;
        private System.Windows.Forms.Label              label10;


        #region Public Properties

        /// <summary>
        /// The wizard assigns this at Finish. The setter also lets callers replace the list.
        /// </summary>
        public List<VoIPExtension> VoIPExtensionList
        {
            get { return voipExtensionList; }
            set { voipExtensionList = value; }
        }

        /// <summary>
        /// Read only by the clash check on Next, so a list set here before then is the one
        /// compared.
        /// </summary>
        public List<VoIPExtension> ExistingExtensions
        {
            get 
            { 
                return existingExtensions;
            }
            set 
            {
                existingExtensions = value;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// The lists are kept as given, not copied. existingExtensions is read only in the clash
        /// check.
        /// </summary>
        public VoIPExtensionWizard(World world, List<PageCode> supportedPageCodes, List<VoIPExtension> existingExtensions)
        {
            // Creates the controls and wires the wizard events. The tree stays empty until OnLoad.
            InitializeComponent();
            this.world              = world;
            this.supportedPageCodes = supportedPageCodes;
            this.existingExtensions = existingExtensions;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The list exists only after load. Until then VoIPExtensionList is null.
            this.voipExtensionList = new List<VoIPExtension>();

            this.txtBaseExtensionNumber.Text = DefaultBaseExtensionNumber;
            // Overrides the designer value of 1. The spin edit limits the ring count to 1..60.
            this.spinEditRingCount.Value     = 2;
            // The tree is filled here, after the constructor has stored the supported codes.
            LoadPageCodeTree();
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// This method loads the page codes into the voip extension tree
        /// </summary>
        private void LoadPageCodeTree()
        {
            // Passes the world and the supported codes to the tree, which later supplies
            // SelectedPageCodes for validation and generation.
            pageCodeTreeControl.SetControlDetail(world, this.supportedPageCodes, true);
        }

        /// <summary>
        /// This function gets the key for the " No category" category
        /// </summary>
        /// <param name="world"></param>
        /// <returns></returns>
        private string GetNoCategoryKey(byte world)
        {
            // Builds the tree key for the no-category node as "world:name", e.g. world 3 gives
            // "3:" followed by Resources.IdNoCategory.
            return string.Format("{0}:{1}", world, Resources.IdNoCategory);
        }

        /// <summary>
        /// This function generates extensions using the selected settings
        /// </summary>
        /// <returns></returns>
        private List<VoIPExtension> GenerateNewExtensionsFromWizard()
        {
            // A fresh list on each call, so Next and Finish each build their own. The list built
            // at Next is used only for the clash check.
            List<VoIPExtension> newExtensionList       = new List<VoIPExtension>();
            // Every number is left-padded with zeros to the length of the typed base text, so
            // leading zeros survive: a base of "0100" with page number 5 gives "0105".
            int                 baseNumberLength       = txtBaseExtensionNumber.Text.Length;
            // False means incremental numbering. That applies whenever the selected radio item's
            // description differs from the embedded-mode resource text.
            bool                embedPageCodeInExtNum  = false;
            // See if we want to embed the page code in the extension number
            if (radioGroup.Properties.Items[radioGroup.SelectedIndex].Description.Equals(Resources.IdCreateExtensionsWithEmbeddedPageCodeNo)) 
            {
                embedPageCodeInExtNum = true;
            }
            // Any extensions added will be recorded and if incremental extensions then will increase
            long extensionNumberCounter = this.baseExtensionNumber;

            // One extension per selected page code, in the order the tree returns them. No
            // selection gives an empty list.
            foreach (PageCode item in pageCodeTreeControl.SelectedPageCodes) 
            {
                // Every extension takes the same ring count and options from the end page. The
                // spin value is a decimal cast to int.
                VoIPExtension ext = new VoIPExtension(item)
                {
                    RingDuration                 = (int) this.spinEditRingCount.Value,
                    IsPinAccessEnabled           = this.cbxPinAccess.Checked,
                    IsWelcomePromptEnabled       = this.cbxWelcome.Checked,
                    IsPageNowPromptEnabled       = this.cbxPageNow.Checked,
                    IsPageRecordedPromptEnabled  = this.cbxPageRecorded.Checked,
                    IsTransmitPageAfterHangUp    = this.cbxTransmit.Checked,
                    IsContinuousPaging           = this.cbxContinuous.Checked,
                    IsConferenceSyncRequired     = this.cbxConference.Checked
                };
                if (embedPageCodeInExtNum) 
                {
                    // Check to see if we've overflowed our base number
                    if ((baseExtensionNumber + item.PageNo).ToString().Length > txtBaseExtensionNumber.Properties.MaxLength) 
                    {
                        // With MaxLength 15, a base of 999999999999999 plus page 1 has 16 digits.
                        // The base field then becomes 0, so that page gets 1 padded to fifteen
                        // characters, 000000000000001, and later items in the loop add their page
                        // numbers to 0.
                        baseExtensionNumber = 0;
                    }
                    // Embedded mode adds the page number to the base. Base 1000 with pages 5 and
                    // 12 gives "1005" and "1012", so two selected pages with the same page number
                    // get the same extension.
                    ext.Extension                = (baseExtensionNumber + item.PageNo).ToString().PadLeft(baseNumberLength, '0');
                } 
                else 
                {
                    // Check to see if we've overflowed our base number
                    if (extensionNumberCounter.ToString().Length > txtBaseExtensionNumber.Properties.MaxLength) 
                    {
                        // The counter only wraps after it reaches 16 digits. Base 999999999999999
                        // gives that number to the first page and 000000000000000 to the second.
                        extensionNumberCounter = 0;
                    }
                    // Base 1000 with three selected pages gives 1000, 1001 and 1002, whatever page
                    // numbers those pages carry.
                    ext.Extension                = extensionNumberCounter.ToString().PadLeft(baseNumberLength, '0');
                    extensionNumberCounter++;
                }
                newExtensionList.Add(ext);
            }
            return newExtensionList;
        }

        #endregion

        #region Event Handlers
        /// <summary>
        /// This is called when the wizard is completed (by pressing Finish)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnWizardControlFinishClicked(object sender, CancelEventArgs e)
        {
            // Extensions are rebuilt from the controls as they are at Finish. The callers read
            // them through VoIPExtensionList.
            this.VoIPExtensionList = GenerateNewExtensionsFromWizard();
        }

        /// <summary>
        /// This method traps the "next" event and then generated and validates extensions
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnWizardControlNextClicked(object sender, DevExpress.XtraWizard.WizardCommandButtonClickEventArgs e)
        {
            // Only the start page is validated. Next from any other page passes through untouched.
            if (e.Page.Equals(wizardStartPage))
            {
                //Check validity of base extension number
                List<string> validationMessagesList = new List<string>();
                // The field must be set before GenerateNewExtensionsFromWizard runs below. A
                // failed parse also leaves it at 0, and the wizard then blocks through the
                // validation window.
                this.baseExtensionNumber = 0;
                // The mask allows at most 15 digits, which always fit in a long. An empty box
                // fails to parse and adds a message.
                if (!long.TryParse(this.txtBaseExtensionNumber.Text, out this.baseExtensionNumber)) 
                {
                    validationMessagesList.Add(string.Format(Resources.IdExtensionWizardInvalidBaseExtensionNumber,
                        this.txtBaseExtensionNumber.Text));
                }
                // Without supported page codes the selection and clash checks are skipped, since
                // nothing could be generated.
                if (this.supportedPageCodes.Count == 0) 
                {
                    validationMessagesList.Add(Resources.IdExtensionWizardNoSupportedPageCode);
                }
                else 
                {
                    // Check if any page codes are selected wish at least one extension
                    if (pageCodeTreeControl.SelectedPageCodes.Count == 0) 
                    {
						validationMessagesList.Add(Resources.IdExtensionWizardNoPageCodeSelected);
					} 
                    else 
                    {
                        // Check against the extensions list for overrides
                        var proposedExtensions = GenerateNewExtensionsFromWizard();
                        // Set at the first clash, so the outer loop stops once the user has
                        // answered.
                        var doDuplicatesExist  = false;

                        foreach (var newExt in proposedExtensions) 
                        {
                            // ExistingExtensions must not be null here. The user is asked only
                            // once, at the first clash found; the outer loop then stops, so no
                            // other clashes are checked.
                            foreach (var oldExt in ExistingExtensions) 
                            {
                                // The comparison is on padded strings, so 01000 and 1000 do not
                                // clash.
                                if (newExt.Extension == oldExt.Extension) 
                                {
                                    doDuplicatesExist = true;
                                    // Yes, No and Cancel are handled below. Any other result
                                    // leaves e.Handled as it was but still ends the search.
                                    var result = MessageService.AskQuestionWithCancel(
                                        Resources.IdOverrideOrKeepDuplicateExtensions, 
                                        Resources.IdExtensionConflictDetected);

                                    switch (result) 
                                    {
                                        // Yes keeps the proposed extensions and lets the wizard go
                                        // on to the next page.
                                        case DialogResult.Yes:
                                            e.Handled = false;
                                            break;

                                        case DialogResult.Cancel:
                                        case DialogResult.No:
                                            // No and Cancel both keep the wizard on the start page
                                            // and return without showing any validation messages
                                            // collected so far.
                                            e.Handled = true;
                                            return;
                                    }
                                    // Leaves the inner loop after a Yes. The flag then breaks the
                                    // outer loop, and any validation messages below can still
                                    // block the page.
                                    break;
                                }
                            }
                            if (doDuplicatesExist) 
                            {
                                break;
                            }
                        } // End for each
                    }
                }
                // Any collected message blocks the move to the next page.
                if (validationMessagesList.Count > 0) 
                {
                    // The window lists every collected message, and Next stays blocked after it
                    // closes.
                    FormValidationWindow vw = new FormValidationWindow(validationMessagesList);
                    vw.ShowDialog();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// This method traps the selectedPageChanged event to configure the first tab
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnWizardControlSelectedPageChanged(object sender, DevExpress.XtraWizard.WizardPageChangedEventArgs e)
        {
            // Puts focus on the base number whenever the start page is shown, including on
            // returning with Back.
            if (e.Page.Equals(wizardStartPage))
            {
                // Set default bind focus to this control
                this.txtBaseExtensionNumber.Focus();
            }
        }

        /// <summary>
        /// Event handler to trap when the conference synchronisation option is checked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnConferenceSynchronisationCheckedChanged(object sender, EventArgs e)
        {
            // Conference synchronisation excludes every other call option, so they are cleared as
            // well as disabled. Unchecking it enables them again but leaves them unchecked.
            if (this.cbxConference.Checked) 
            {
                this.cbxPinAccess.Checked       = false;
                this.cbxWelcome.Checked         = false;
                this.cbxPageNow.Checked         = false;
                this.cbxPageRecorded.Checked    = false;
                this.cbxTransmit.Checked        = false;
                this.cbxContinuous.Checked      = false;

                // The matching labels are disabled in the next block as well, so each option and
                // its explanation change state together.
                this.cbxPinAccess.Enabled       = false;
                this.cbxWelcome.Enabled         = false;
                this.cbxPageNow.Enabled         = false;
                this.cbxPageRecorded.Enabled    = false;
                this.cbxTransmit.Enabled        = false;
                this.cbxContinuous.Enabled      = false;

                this.labelPinAccess.Enabled     = false;
                this.labelWelcome.Enabled       = false;
                this.labelPageNow.Enabled       = false;
                this.labelPageRecorded.Enabled  = false;
                this.labelTransmit.Enabled      = false;
                this.labelContinuous.Enabled    = false;
            }
            else 
            {
                this.cbxPinAccess.Enabled       = true;
                this.cbxWelcome.Enabled         = true;
                this.cbxPageNow.Enabled         = true;
                this.cbxPageRecorded.Enabled    = true;
                this.cbxTransmit.Enabled        = true;
                this.cbxContinuous.Enabled      = true;

                this.labelPinAccess.Enabled     = true;
                this.labelWelcome.Enabled       = true;
                this.labelPageNow.Enabled       = true;
                this.labelPageRecorded.Enabled  = true;
                this.labelTransmit.Enabled      = true;
                this.labelContinuous.Enabled    = true;
            }
        }
        #endregion

        /// <summary>
        /// Standard designer disposal: the container is disposed only when disposing is true, and
        /// the base form is always disposed afterwards.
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
        /// Designer-built layout. Captions are resource key names such as IdNext. The base box
        /// takes 1 to 15 digits by mask, the ring spin takes whole numbers from 1 to 60, and every
        /// option box except conference starts checked. The radio group's EditValue true selects
        /// the embedded-page-number item. The three wizard events and the conference CheckedChanged
        /// handler are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.wizardControl = new DevExpress.XtraWizard.WizardControl();
            this.wizardStartPage = new DevExpress.XtraWizard.WizardPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pageCodeTreeControl = new Teltetia.Gui.Controls.PageCodeCheckedTree();
            this.radioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.labelWelcomePageInstructionDetails = new System.Windows.Forms.Label();
            this.txtBaseExtensionNumber = new DevExpress.XtraEditors.TextEdit();
            this.labelControl = new DevExpress.XtraEditors.LabelControl();
            this.wizardEndPage = new DevExpress.XtraWizard.WizardPage();
            this.label10 = new System.Windows.Forms.Label();
            this.labelRingCount = new System.Windows.Forms.Label();
            this.spinEditRingCount = new DevExpress.XtraEditors.SpinEdit();
            this.labelConference = new System.Windows.Forms.Label();
            this.cbxConference = new DevExpress.XtraEditors.CheckEdit();
            this.labelContinuous = new System.Windows.Forms.Label();
            this.labelTransmit = new System.Windows.Forms.Label();
            this.labelPageRecorded = new System.Windows.Forms.Label();
            this.labelPageNow = new System.Windows.Forms.Label();
            this.labelWelcome = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.labelPinAccess = new System.Windows.Forms.Label();
            this.cbxContinuous = new DevExpress.XtraEditors.CheckEdit();
            this.cbxTransmit = new DevExpress.XtraEditors.CheckEdit();
            this.cbxPageRecorded = new DevExpress.XtraEditors.CheckEdit();
            this.cbxPageNow = new DevExpress.XtraEditors.CheckEdit();
            this.cbxWelcome = new DevExpress.XtraEditors.CheckEdit();
            this.cbxPinAccess = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit2 = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl)).BeginInit();
            this.wizardControl.SuspendLayout();
            this.wizardStartPage.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBaseExtensionNumber.Properties)).BeginInit();
            this.wizardEndPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditRingCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxConference.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxContinuous.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxTransmit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxPageRecorded.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxPageNow.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxWelcome.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxPinAccess.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // wizardControl
            // 
            this.wizardControl.Appearance.PageTitle.Options.UseTextOptions = true;
            this.wizardControl.Appearance.PageTitle.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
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
            this.wizardControl.Size = new System.Drawing.Size(709, 654);
            this.wizardControl.Text = "VoIP Extension Creation";
            this.wizardControl.SelectedPageChanged += new DevExpress.XtraWizard.WizardPageChangedEventHandler(this.OnWizardControlSelectedPageChanged);
            this.wizardControl.FinishClick += new System.ComponentModel.CancelEventHandler(this.OnWizardControlFinishClicked);
            this.wizardControl.NextClick += new DevExpress.XtraWizard.WizardCommandButtonClickEventHandler(this.OnWizardControlNextClicked);
            // 
            // wizardStartPage
            // 
            this.wizardStartPage.Controls.Add(this.groupBox1);
            this.wizardStartPage.Controls.Add(this.radioGroup);
            this.wizardStartPage.Controls.Add(this.labelWelcomePageInstructionDetails);
            this.wizardStartPage.Controls.Add(this.txtBaseExtensionNumber);
            this.wizardStartPage.Controls.Add(this.labelControl);
            this.wizardStartPage.DescriptionText = "";
            this.wizardStartPage.Name = "wizardStartPage";
            this.wizardStartPage.Size = new System.Drawing.Size(677, 509);
            this.wizardStartPage.Text = "IdExtensionWizardWelcomePageInstruction";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.pageCodeTreeControl);
            this.groupBox1.Location = new System.Drawing.Point(6, 64);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(668, 385);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "IdPageCodesSelection";
            // 
            // pageCodeTreeControl
            // 
            this.pageCodeTreeControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pageCodeTreeControl.Location = new System.Drawing.Point(3, 16);
            this.pageCodeTreeControl.Name = "pageCodeTreeControl";
            this.pageCodeTreeControl.Size = new System.Drawing.Size(662, 366);
            this.pageCodeTreeControl.TabIndex = 2;
            this.pageCodeTreeControl.Text = "checkedTreeControl1";
            // 
            // radioGroup
            // 
            this.radioGroup.EditValue = true;
            this.radioGroup.Location = new System.Drawing.Point(9, 455);
            this.radioGroup.Name = "radioGroup";
            this.radioGroup.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.radioGroup.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "IdCreateExtensionsWithEmbeddedPageCodeNo"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "IdCreateExtensionsIncrementally")});
            this.radioGroup.Size = new System.Drawing.Size(652, 51);
            this.radioGroup.TabIndex = 10;
            // 
            // labelWelcomePageInstructionDetails
            // 
            this.labelWelcomePageInstructionDetails.AutoEllipsis = true;
            this.labelWelcomePageInstructionDetails.BackColor = System.Drawing.Color.Transparent;
            this.labelWelcomePageInstructionDetails.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelWelcomePageInstructionDetails.Location = new System.Drawing.Point(6, 26);
            this.labelWelcomePageInstructionDetails.Name = "labelWelcomePageInstructionDetails";
            this.labelWelcomePageInstructionDetails.Size = new System.Drawing.Size(652, 39);
            this.labelWelcomePageInstructionDetails.TabIndex = 11;
            this.labelWelcomePageInstructionDetails.Text = "IdExtensionWizardWelcomePageInstructionDetails";
            // 
            // txtBaseExtensionNumber
            // 
            this.txtBaseExtensionNumber.Location = new System.Drawing.Point(142, 3);
            this.txtBaseExtensionNumber.Name = "txtBaseExtensionNumber";
            this.txtBaseExtensionNumber.Properties.Mask.BeepOnError = true;
            this.txtBaseExtensionNumber.Properties.Mask.EditMask = "\\d{1,15}";
            this.txtBaseExtensionNumber.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtBaseExtensionNumber.Properties.MaxLength = 15;
            this.txtBaseExtensionNumber.Size = new System.Drawing.Size(100, 20);
            this.txtBaseExtensionNumber.TabIndex = 7;
            // 
            // labelControl
            // 
            this.labelControl.Location = new System.Drawing.Point(9, 6);
            this.labelControl.Name = "labelControl";
            this.labelControl.Size = new System.Drawing.Size(222, 13);
            this.labelControl.TabIndex = 8;
            this.labelControl.Text = "IdExtensionWizardBaseExtensionNumberLabel";
            // 
            // wizardEndPage
            // 
            this.wizardEndPage.Controls.Add(this.label10);
            this.wizardEndPage.Controls.Add(this.labelRingCount);
            this.wizardEndPage.Controls.Add(this.spinEditRingCount);
            this.wizardEndPage.Controls.Add(this.labelConference);
            this.wizardEndPage.Controls.Add(this.cbxConference);
            this.wizardEndPage.Controls.Add(this.labelContinuous);
            this.wizardEndPage.Controls.Add(this.labelTransmit);
            this.wizardEndPage.Controls.Add(this.labelPageRecorded);
            this.wizardEndPage.Controls.Add(this.labelPageNow);
            this.wizardEndPage.Controls.Add(this.labelWelcome);
            this.wizardEndPage.Controls.Add(this.label3);
            this.wizardEndPage.Controls.Add(this.labelPinAccess);
            this.wizardEndPage.Controls.Add(this.cbxContinuous);
            this.wizardEndPage.Controls.Add(this.cbxTransmit);
            this.wizardEndPage.Controls.Add(this.cbxPageRecorded);
            this.wizardEndPage.Controls.Add(this.cbxPageNow);
            this.wizardEndPage.Controls.Add(this.cbxWelcome);
            this.wizardEndPage.Controls.Add(this.cbxPinAccess);
            this.wizardEndPage.DescriptionText = "";
            this.wizardEndPage.Name = "wizardEndPage";
            this.wizardEndPage.Size = new System.Drawing.Size(677, 509);
            this.wizardEndPage.Text = "IdExtensionWizardFinalPageInstruction";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(10, 26);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(66, 13);
            this.label10.TabIndex = 33;
            this.label10.Text = "IdRingDuration";
            // 
            // labelRingCount
            // 
            this.labelRingCount.AutoEllipsis = true;
            this.labelRingCount.BackColor = System.Drawing.Color.Transparent;
            this.labelRingCount.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRingCount.Location = new System.Drawing.Point(22, 48);
            this.labelRingCount.Name = "labelRingCount";
            this.labelRingCount.Size = new System.Drawing.Size(638, 19);
            this.labelRingCount.TabIndex = 32;
            this.labelRingCount.Text = "IdExtensionOptionRingCountExplanation";
            // 
            // spinEditRingCount
            // 
            this.spinEditRingCount.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinEditRingCount.Location = new System.Drawing.Point(82, 23);
            this.spinEditRingCount.Name = "spinEditRingCount";
            this.spinEditRingCount.Properties.Appearance.Options.UseTextOptions = true;
            this.spinEditRingCount.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.spinEditRingCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditRingCount.Properties.IsFloatValue = false;
            this.spinEditRingCount.Properties.Mask.EditMask = "N00";
            this.spinEditRingCount.Properties.MaxValue = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.spinEditRingCount.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinEditRingCount.Size = new System.Drawing.Size(100, 20);
            this.spinEditRingCount.TabIndex = 31;
            // 
            // labelConference
            // 
            this.labelConference.AutoEllipsis = true;
            this.labelConference.BackColor = System.Drawing.Color.Transparent;
            this.labelConference.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelConference.Location = new System.Drawing.Point(22, 464);
            this.labelConference.Name = "labelConference";
            this.labelConference.Size = new System.Drawing.Size(638, 37);
            this.labelConference.TabIndex = 30;
            this.labelConference.Text = "IdExtensionOptionConferenceSynchronisationExplanation";
            // 
            // cbxConference
            // 
            this.cbxConference.Location = new System.Drawing.Point(11, 443);
            this.cbxConference.Name = "cbxConference";
            this.cbxConference.Properties.Caption = "IdConferenceSynchronisation";
            this.cbxConference.Size = new System.Drawing.Size(543, 18);
            this.cbxConference.TabIndex = 29;
            this.cbxConference.CheckedChanged += new System.EventHandler(this.OnConferenceSynchronisationCheckedChanged);
            // 
            // labelContinuous
            // 
            this.labelContinuous.AutoEllipsis = true;
            this.labelContinuous.BackColor = System.Drawing.Color.Transparent;
            this.labelContinuous.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelContinuous.Location = new System.Drawing.Point(22, 394);
            this.labelContinuous.Name = "labelContinuous";
            this.labelContinuous.Size = new System.Drawing.Size(638, 28);
            this.labelContinuous.TabIndex = 28;
            this.labelContinuous.Text = "IdExtensionOptionContinuousPagingExplanation";
            // 
            // labelTransmit
            // 
            this.labelTransmit.AutoEllipsis = true;
            this.labelTransmit.BackColor = System.Drawing.Color.Transparent;
            this.labelTransmit.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTransmit.Location = new System.Drawing.Point(22, 327);
            this.labelTransmit.Name = "labelTransmit";
            this.labelTransmit.Size = new System.Drawing.Size(638, 28);
            this.labelTransmit.TabIndex = 27;
            this.labelTransmit.Text = "IdExtensionOptionHangUpExplanation";
            // 
            // labelPageRecorded
            // 
            this.labelPageRecorded.AutoEllipsis = true;
            this.labelPageRecorded.BackColor = System.Drawing.Color.Transparent;
            this.labelPageRecorded.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPageRecorded.Location = new System.Drawing.Point(22, 259);
            this.labelPageRecorded.Name = "labelPageRecorded";
            this.labelPageRecorded.Size = new System.Drawing.Size(638, 28);
            this.labelPageRecorded.TabIndex = 26;
            this.labelPageRecorded.Text = "IdExtensionOptionPageRecordedPromptExplanation";
            // 
            // labelPageNow
            // 
            this.labelPageNow.AutoEllipsis = true;
            this.labelPageNow.BackColor = System.Drawing.Color.Transparent;
            this.labelPageNow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPageNow.Location = new System.Drawing.Point(22, 207);
            this.labelPageNow.Name = "labelPageNow";
            this.labelPageNow.Size = new System.Drawing.Size(638, 19);
            this.labelPageNow.TabIndex = 25;
            this.labelPageNow.Text = "IdExtensionOptionPageNowPromptExplanation";
            // 
            // labelWelcome
            // 
            this.labelWelcome.AutoEllipsis = true;
            this.labelWelcome.BackColor = System.Drawing.Color.Transparent;
            this.labelWelcome.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelWelcome.Location = new System.Drawing.Point(22, 154);
            this.labelWelcome.Name = "labelWelcome";
            this.labelWelcome.Size = new System.Drawing.Size(638, 19);
            this.labelWelcome.TabIndex = 24;
            this.labelWelcome.Text = "IdExtensionOptionWelcomePromptExplanation";
            // 
            // label3
            // 
            this.label3.AutoEllipsis = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Dock = System.Windows.Forms.DockStyle.Top;
            this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(0, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(677, 20);
            this.label3.TabIndex = 23;
            this.label3.Text = "IdExtensionWizardFinalPageInstructionDetails";
            // 
            // labelPinAccess
            // 
            this.labelPinAccess.AutoEllipsis = true;
            this.labelPinAccess.BackColor = System.Drawing.Color.Transparent;
            this.labelPinAccess.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPinAccess.Location = new System.Drawing.Point(22, 102);
            this.labelPinAccess.Name = "labelPinAccess";
            this.labelPinAccess.Size = new System.Drawing.Size(638, 19);
            this.labelPinAccess.TabIndex = 22;
            this.labelPinAccess.Text = "IdExtensionOptionPinAccessExplanation";
            // 
            // cbxContinuous
            // 
            this.cbxContinuous.EditValue = true;
            this.cbxContinuous.Location = new System.Drawing.Point(11, 373);
            this.cbxContinuous.Name = "cbxContinuous";
            this.cbxContinuous.Properties.Caption = "IdContinuousPaging";
            this.cbxContinuous.Size = new System.Drawing.Size(543, 18);
            this.cbxContinuous.TabIndex = 21;
            // 
            // cbxTransmit
            // 
            this.cbxTransmit.EditValue = true;
            this.cbxTransmit.Location = new System.Drawing.Point(11, 306);
            this.cbxTransmit.Name = "cbxTransmit";
            this.cbxTransmit.Properties.Caption = "IdTransmitPageAfterHangUp";
            this.cbxTransmit.Size = new System.Drawing.Size(543, 18);
            this.cbxTransmit.TabIndex = 20;
            // 
            // cbxPageRecorded
            // 
            this.cbxPageRecorded.EditValue = true;
            this.cbxPageRecorded.Location = new System.Drawing.Point(11, 238);
            this.cbxPageRecorded.Name = "cbxPageRecorded";
            this.cbxPageRecorded.Properties.Caption = "IdPageRecordedPrompt";
            this.cbxPageRecorded.Size = new System.Drawing.Size(543, 18);
            this.cbxPageRecorded.TabIndex = 19;
            // 
            // cbxPageNow
            // 
            this.cbxPageNow.EditValue = true;
            this.cbxPageNow.Location = new System.Drawing.Point(11, 186);
            this.cbxPageNow.Name = "cbxPageNow";
            this.cbxPageNow.Properties.Caption = "IdPageNowPrompt";
            this.cbxPageNow.Size = new System.Drawing.Size(543, 18);
            this.cbxPageNow.TabIndex = 18;
            // 
            // cbxWelcome
            // 
            this.cbxWelcome.EditValue = true;
            this.cbxWelcome.Location = new System.Drawing.Point(11, 133);
            this.cbxWelcome.Name = "cbxWelcome";
            this.cbxWelcome.Properties.Caption = "IdWelcomePrompt";
            this.cbxWelcome.Size = new System.Drawing.Size(543, 18);
            this.cbxWelcome.TabIndex = 17;
            // 
            // cbxPinAccess
            // 
            this.cbxPinAccess.EditValue = true;
            this.cbxPinAccess.Location = new System.Drawing.Point(11, 81);
            this.cbxPinAccess.Name = "cbxPinAccess";
            this.cbxPinAccess.Properties.Caption = "IdPinAccess";
            this.cbxPinAccess.Size = new System.Drawing.Size(543, 18);
            this.cbxPinAccess.TabIndex = 16;
            // 
            // checkEdit1
            // 
            this.checkEdit1.Location = new System.Drawing.Point(12, 12);
            this.checkEdit1.Name = "checkEdit1";
            this.checkEdit1.Properties.Caption = "Require pin access";
            this.checkEdit1.Properties.LookAndFeel.UseWindowsXPTheme = true;
            this.checkEdit1.Size = new System.Drawing.Size(553, 18);
            this.checkEdit1.TabIndex = 0;
            // 
            // checkEdit2
            // 
            this.checkEdit2.Location = new System.Drawing.Point(12, 36);
            this.checkEdit2.Name = "checkEdit2";
            this.checkEdit2.Properties.Caption = "Play \"Welcome\" prompt";
            this.checkEdit2.Properties.LookAndFeel.UseWindowsXPTheme = true;
            this.checkEdit2.Size = new System.Drawing.Size(553, 18);
            this.checkEdit2.TabIndex = 1;
            // 
            // VoIPExtensionWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(709, 654);
            this.Controls.Add(this.wizardControl);
            this.Name = "VoIPExtensionWizard";
            this.Text = "IdVoIPExtensionCreationWizard";
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl)).EndInit();
            this.wizardControl.ResumeLayout(false);
            this.wizardStartPage.ResumeLayout(false);
            this.wizardStartPage.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBaseExtensionNumber.Properties)).EndInit();
            this.wizardEndPage.ResumeLayout(false);
            this.wizardEndPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditRingCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxConference.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxContinuous.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxTransmit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxPageRecorded.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxPageNow.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxWelcome.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxPinAccess.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
