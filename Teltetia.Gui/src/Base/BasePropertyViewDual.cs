/*
 * Extends the base property dialog with a second tab page, whose panel holds a gradient strip on
 * the left and a second property tab control filling the rest. After the base's own permissions,
 * it applies three more: one opens saving, and two others decide which of the two pages are shown.
 * Subclasses fill the live control page and can hide or show it through the protected methods.
 */
namespace Teltetia.Gui.Base
{
    using System.Windows.Forms;
    using DevExpress.XtraTab;

    using Teltetia.Core;
    using Teltetia.Gui.Services;
    using SecurityService = Teltetia.Gui.Services.SecurityService;
    using Teltetia.Gui.Security;

    /// <summary>
    /// Property dialog with a second "live control" tab beside the base configuration tab. Each tab
    /// is hidden when the current user lacks the matching view permission.
    /// </summary>
    public class BasePropertyViewDual : BasePropertyView
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Protected internal, so derived dialogs and the assembly can place their controls on
        /// these pages and panels.
        /// </summary>
        protected internal XtraTabPage tabLiveControl;
        protected internal PropertyTabControl propertyTabControl2;
        protected internal GradientPanel gradientUserControl6;
        protected internal System.Windows.Forms.Panel liveControlPanel;
        protected internal System.Windows.Forms.Panel fillerPanel;

        //--------------------------------------------------------------------------------
        public BasePropertyViewDual()
            : base()
        {
            InitializeComponent();
        }
       
        //--------------------------------------------------------------------------------
        public BasePropertyViewDual(UniverseEntity entity)
            : base(entity)
        {
            InitializeComponent();
        }

        protected XtraTabPage LiveControlTab
        {
            get { return this.tabLiveControl; }
        }

        //--------------------------------------------------------------------------------
        protected void HideAudioLiveControlTab()
        {
            // PageVisible hides the page but leaves it in the tab control, so
            // ShowAudioLiveControlTab can bring it back.
            this.tabLiveControl.PageVisible = false;
        }

        //--------------------------------------------------------------------------------
        protected void ShowAudioLiveControlTab()
        {
            // No permission check is made here, so calling this after ApplySecuritySettings shows
            // the page even for a user without the live control view permission.
            this.tabLiveControl.PageVisible = true;
        }

        //--------------------------------------------------------------------------------
        protected override void ApplySecuritySettings()        
        {
            // The base runs first, so the state indicator values set below override whatever the
            // base chose.
            base.ApplySecuritySettings();

            // There is no else branch: without this permission the indicator keeps the base's save
            // settings.
            if (SecurityService.CurrentUserHasPermissionForFeature(typeof(PropertyDialogsEditLiveControlFeature)))
            {
                this.deviceDialogStateIndicator.SaveEnabled = true;
                this.deviceDialogStateIndicator.SaveRestricted = false;
            }

            // If no rights for this tab, then remove
            //-------------------------------------------------------------------
            if (!SecurityService.CurrentUserHasPermissionForFeature(typeof(PropertyDialogsViewConfigurationFeature)))
            {
                // tabMain is the base class's page, hidden here by the same PageVisible switch
                // used for the live control page.
                this.tabMain.PageVisible = false;
            }

            // Both checks are independent, so a user with neither permission ends up with no
            // visible tab pages.
            if (!SecurityService.CurrentUserHasPermissionForFeature(typeof(PropertyDialogsViewLiveControlFeature)))
            {
                this.tabLiveControl.PageVisible = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The container is only disposed when called with disposing true and a container
            // exists; base.Dispose then runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docking runs from the last added child to the first. With 3 px padding, the gradient
        /// takes x 3..146, the filler 147..150, and the tab control fills from 151 (783 - 151 - 3 =
        /// 629 wide).
        /// </summary>
        private void InitializeComponent()
        {
            this.tabLiveControl = new DevExpress.XtraTab.XtraTabPage();
            this.liveControlPanel = new System.Windows.Forms.Panel();
            this.propertyTabControl2 = new Teltetia.Gui.Base.PropertyTabControl();
            this.fillerPanel = new System.Windows.Forms.Panel();
            this.gradientUserControl6 = new Teltetia.Gui.Base.GradientPanel();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabLiveControl.SuspendLayout();
            this.liveControlPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.SelectedTabPage = this.tabMain;
            this.tabControl.Size = new System.Drawing.Size(791, 513);
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabLiveControl});
            this.tabControl.Controls.SetChildIndex(this.tabLiveControl, 0);
            this.tabControl.Controls.SetChildIndex(this.tabMain, 0);
            // 
            // tabMain
            // 
            this.tabMain.Size = new System.Drawing.Size(783, 484);
            this.tabMain.Text = "Configuration && Settings";
            // 
            // propertyTabControl1
            // 
            this.propertyTabControl1.Size = new System.Drawing.Size(777, 423);
            // 
            // propertyTabPage1
            // 
            this.propertyTabPage1.Size = new System.Drawing.Size(694, 421);
            // 
            // propertyTabButton1
            // 
            this.propertyTabButton1.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.propertyTabButton1.FlatAppearance.BorderSize = 0;
            this.propertyTabButton1.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.propertyTabButton1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.propertyTabButton1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            // 
            // deviceDialogStateIndicator
            // 
            this.deviceDialogStateIndicator.Location = new System.Drawing.Point(0, 513);
            this.deviceDialogStateIndicator.Size = new System.Drawing.Size(791, 70);
            // 
            // cbId
            // 
            this.cbId.Location = new System.Drawing.Point(639, 23);
            // 
            // descriptionTextBox
            // 
            this.descriptionTextBox.Size = new System.Drawing.Size(443, 20);
            // 
            // tabLiveControl
            // 
            this.tabLiveControl.Controls.Add(this.liveControlPanel);
            this.tabLiveControl.Name = "tabLiveControl";
            this.tabLiveControl.Size = new System.Drawing.Size(783, 484);
            this.tabLiveControl.Text = "IdAudioLiveControl";
            // 
            // liveControlPanel
            // 
            this.liveControlPanel.Controls.Add(this.propertyTabControl2);
            this.liveControlPanel.Controls.Add(this.fillerPanel);
            this.liveControlPanel.Controls.Add(this.gradientUserControl6);
            this.liveControlPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.liveControlPanel.Location = new System.Drawing.Point(0, 0);
            this.liveControlPanel.Name = "liveControlPanel";
            this.liveControlPanel.Padding = new System.Windows.Forms.Padding(3);
            this.liveControlPanel.Size = new System.Drawing.Size(783, 484);
            this.liveControlPanel.TabIndex = 9;
            // 
            // propertyTabControl2
            // 
            this.propertyTabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyTabControl2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.propertyTabControl2.Location = new System.Drawing.Point(151, 3);
            this.propertyTabControl2.Name = "propertyTabControl2";
            this.propertyTabControl2.NavBorderColor = System.Drawing.Color.Black;
            this.propertyTabControl2.NavButtonHeight = 60;
            this.propertyTabControl2.NavButtonWidth = 70;
            this.propertyTabControl2.NavEndColor = System.Drawing.Color.SteelBlue;
            this.propertyTabControl2.NavGradientAngle = 90;
            this.propertyTabControl2.NavGradientInset = 1;
            this.propertyTabControl2.NavShadowColor = System.Drawing.Color.Gray;
            this.propertyTabControl2.NavShadowWidth = 0;
            this.propertyTabControl2.NavStartColor = System.Drawing.Color.Azure;
            this.propertyTabControl2.NavToolStripPosition = Teltetia.Gui.Base.PropertyTabControl.NavPosition.Top;
            this.propertyTabControl2.NavUseGradient = true;
            this.propertyTabControl2.SelectNewTabPages = true;
            this.propertyTabControl2.Size = new System.Drawing.Size(629, 478);
            this.propertyTabControl2.TabIndex = 6;
            // 
            // fillerPanel
            // 
            this.fillerPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.fillerPanel.Location = new System.Drawing.Point(147, 3);
            this.fillerPanel.Name = "fillerPanel";
            this.fillerPanel.Size = new System.Drawing.Size(4, 478);
            this.fillerPanel.TabIndex = 8;
            // 
            // gradientUserControl6
            // 
            this.gradientUserControl6.BorderColor = System.Drawing.Color.Black;
            this.gradientUserControl6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gradientUserControl6.Dock = System.Windows.Forms.DockStyle.Left;
            this.gradientUserControl6.EndColor = System.Drawing.Color.DarkGoldenrod;
            this.gradientUserControl6.GradientAngle = 90;
            this.gradientUserControl6.GradientInset = 1;
            this.gradientUserControl6.Location = new System.Drawing.Point(3, 3);
            this.gradientUserControl6.Name = "gradientUserControl6";
            this.gradientUserControl6.ShadowColor = System.Drawing.Color.Gray;
            this.gradientUserControl6.ShadowWidth = 0;
            this.gradientUserControl6.Size = new System.Drawing.Size(144, 478);
            this.gradientUserControl6.StartColor = System.Drawing.Color.Cornsilk;
            this.gradientUserControl6.TabIndex = 5;
            this.gradientUserControl6.UseGradient = true;
            // 
            // BasePropertyViewDual
            // 
            this.ClientSize = new System.Drawing.Size(791, 583);
            this.helpProvider.SetHelpKeyword(this, "Place Holder");
            this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.Name = "BasePropertyViewDual";
            this.helpProvider.SetShowHelp(this, true);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabLiveControl.ResumeLayout(false);
            this.liveControlPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
