/*
 * Hosts a tab control whose pages pair by index with entity panels, and passes layout, event
 * wiring, data transfer, validation and audio-file collection on to each panel in list order.
 * entityPanels and entityTabPages are parallel lists that start empty and are filled outside this
 * class; the tab at position i must belong to the panel at position i, because the selected tab is
 * matched to its panel by position. One clipboard object is shared by all tabs: copy stores what
 * the selected panel returns, and paste hands that object to whichever panel is selected then. The
 * copy/paste strip's enabled state is recalculated after a tab change, after a copy, and after a
 * disabled overlay is shown or hidden. Change notifications from the panels reach this control's
 * listeners only after AddEventHandlers has run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Base;

namespace Teltetia.Gui.Controls.DevicePanels
{
    /// <summary>
    /// Base class for handling the layout and validation of tabbed configuration panels 
    /// that configure telco devices.
    /// </summary>
    public class BaseTelcoDeviceConfigPanel : UserControl
    {
        #region public data members

        /// <summary>
        /// Raised with the entity panel as sender. It fires only for panels that were in
        /// entityPanels when AddEventHandlers ran.
        /// </summary>
        public event EventHandler Changing;
 
        #endregion

        #region protected data members

        protected DeviceType deviceType;
        /// <summary>
        /// One clipboard for all tabs of this panel, so settings copied on one tab can be pasted
        /// onto another.
        /// </summary>
        protected BaseClipboardData clipboardData;
        /// <summary>
        /// Index i here must match index i in entityTabPages. GetSelectedEntityPanel,
        /// ShowOrHideTabPages and the index-based SetControlDetail and SetEntityDetail all rely on
        /// this pairing.
        /// </summary>
        protected List<BaseTelcoDeviceEntityPanel> entityPanels;
        protected List<PropertyTabPage> entityTabPages;

        #endregion

        #region construction

        public BaseTelcoDeviceConfigPanel()
        {
            // The designer controls are created before the lists, so menu and tab events can be
            // wired before any panel exists.
            InitializeComponent();

            entityPanels = new List<BaseTelcoDeviceEntityPanel>();
            entityTabPages = new List<PropertyTabPage>();
        }

        #endregion

        #region public properties

        public DeviceType DeviceType
        {
            get { return deviceType;}
            set { deviceType = value;}
        }

        #endregion

        #region public methods

        public virtual void LayoutControl()
        {
            foreach (BaseTelcoDeviceEntityPanel panel in entityPanels)
            {
                panel.LayoutControl();
            }
        }

        /// <summary>
        /// Calling this twice without RemoveEventHandlers in between subscribes OnChanging twice on
        /// each panel. Changing would then fire twice for every change.
        /// </summary>
        public virtual void AddEventHandlers()
        {
            foreach (BaseTelcoDeviceEntityPanel panel in entityPanels)
            {
                panel.Changing += OnChanging;
                panel.AddEventHandlers();
            }
        }

        public virtual void RemoveEventHandlers()
        {
            foreach (BaseTelcoDeviceEntityPanel panel in entityPanels)
            {
                panel.Changing -= OnChanging;
                panel.RemoveEventHandlers();
            }
        }

        /// <summary>
        /// Assumes entities has no more items than entityPanels; extra items go out of range. Items
        /// that are not DeviceEntity are passed on as null.
        /// </summary>
        public void SetControlDetail(IList entities)
        {
            for (int i = 0; i < entities.Count; i++)
            {
                entityPanels[i].SetControlDetail(entities[i] as DeviceEntity);
            }
        }

        /// <summary>
        /// entityIndex must be a valid position in entityPanels. No range check is made here.
        /// </summary>
        public virtual void ShowOrHideDisabledPanels(int entityIndex, bool show)
        {
            // The menu state is refreshed because copy and paste are turned off while the disabled
            // overlay is shown.
            entityPanels[entityIndex].ShowOrHideDisabledPanel(show);

            SetMenuStripState();
        }
 
        /// <summary>
        /// Each panel writes back to the entity it holds itself. The overload below writes to the
        /// entities passed in instead.
        /// </summary>
        public void SetEntityDetail()
        {
            foreach (BaseTelcoDeviceEntityPanel panel in entityPanels)
            {
                panel.SetEntityDetail();
            }
        }

        /// <summary>
        /// Same index pairing and size rule as SetControlDetail.
        /// </summary>
        public void SetEntityDetail(IList entities)
        {
            for (int i = 0; i < entities.Count; i++)
            {
                entityPanels[i].SetEntityDetail(entities[i] as DeviceEntity);
            }
        }

        /// <summary>
        /// Collects the errors from every panel, hidden ones too; each panel decides whether to
        /// skip itself.
        /// </summary>
        public List<string> PerformValidation()
        {
            List<string> errorList = new List<string>();

            foreach (BaseTelcoDeviceEntityPanel panel in entityPanels)
            {
                errorList.AddRange(panel.PerformValidation());
            }

            return errorList;
        }
        
        /// <summary>
        /// The first numberOfEnabledEntities tabs are shown and the rest removed, so enabled
        /// entities are always the leading ones. A count of zero or less removes all tabs.
        /// </summary>
        public void ShowOrHideTabPages(int numberOfEnabledEntities)
        {
            // For example, with four tabs and a count of 2, pages 0 and 1 are added and pages 2
            // and 3 are removed. A count larger than the number of tabs shows them all.
            for (int i = 0; i < entityTabPages.Count; i++)
            {
                if (i < numberOfEnabledEntities)
                {
                    propertyTabControl.AddPage(entityTabPages[i]);
                }
                else
                {
                    propertyTabControl.RemovePage(entityTabPages[i]);
                }
            }
        }

        public void RefreshTabPageButtonText(int tabPageIndex, string name)
        {
            // An index at or past the end is ignored without an error.
            if (tabPageIndex < entityTabPages.Count)
            {
                entityTabPages[tabPageIndex].NavFlatButton.Text = name;
            }
        }

        public void UpdateTotalAudioLengthLabel(string labelText, Color labelColor)
        {
            audioLengthLabel.Text = labelText;
            audioLengthLabel.ForeColor = labelColor;
        }

        /// <summary>
        /// Search all of the entities for attached audio files and return 
        /// a list of them.
        /// </summary>
        public List<AudioFile> GetAudioFileList()
        {
            // Lists are joined in panel order with no removal of duplicates, so a clip used by two
            // entities appears twice.
            List<AudioFile> fileList = new List<AudioFile>();

            foreach (BaseTelcoDeviceEntityPanel panel in entityPanels)
            {
                fileList.AddRange(panel.GetAudioFileList());
            }

            return fileList;
        }

        #endregion

        #region private methods

        private void OnButtonCopyClipBoardClicked(object sender, EventArgs e)
        {
            // The menu strip can stay enabled while no tab is selected, so the panel may be null.
            BaseTelcoDeviceEntityPanel panel = GetSelectedEntityPanel();

            if (panel == null)
            {
                return;
            }

            // Replaces any earlier copy, because only one clipboard entry is kept. The following
            // state refresh enables paste now that data exists.
            clipboardData = panel.CopyClipboard();

            SetMenuStripState();
        }

        private void OnButtonPasteClipBoardClicked(object sender, EventArgs e)
        {
            BaseTelcoDeviceEntityPanel panel = GetSelectedEntityPanel();

            // Paste does nothing until something has been copied, or while no tab is selected.
            if (clipboardData != null && panel != null)
            {
                panel.PasteClipboard(clipboardData);
            }
        }

        private void OnActivePropertyTabPageChanged(object sender, EventArgs e)
        {
            SetMenuStripState();
        }

        protected void SetMenuStripState()
        {
            BaseTelcoDeviceEntityPanel panel = GetSelectedEntityPanel();

            // With no tab selected the menu strip keeps its previous state.
            if (panel != null)
            {
                // The whole strip, copy and paste together, is disabled while the selected panel's
                // overlay is up. Paste additionally needs a prior copy.
                duplicateConfigMenuStrip.Enabled = panel.IsDisabledPanelVisible == false;
                pasteConfigButton.Enabled = clipboardData != null;
            }
        }

        private BaseTelcoDeviceEntityPanel GetSelectedEntityPanel()
        {
            BaseTelcoDeviceEntityPanel selectedPanel = null;
            // When SelectedTabPage is null or is not in entityTabPages, the loop finds no match
            // and null is returned.
            PropertyTabPage selectedTabPage = propertyTabControl.SelectedTabPage;

            // Compares by reference, so the tab page must be the same object stored in
            // entityTabPages.
            for (int i = 0; i < entityTabPages.Count; i++)
            {
                if (entityTabPages[i] == selectedTabPage)
                {
                    selectedPanel = entityPanels[i];
                    break;
                }
            }

            return selectedPanel;
        }

        /// <summary>
        /// Sends the original sender on, so listeners see which entity panel changed.
        /// </summary>
        protected void OnChanging(object sender, EventArgs e)
        {
            // The null check lets the event be raised safely when no listener is attached.
            if (Changing != null)
            {
                Changing(sender, e);
            }
        }

        #endregion

        #region: Visual Studio generated code

        /// <summary>
        /// Clean up any resources being used.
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseTelcoDeviceConfigPanel));
            this.duplicateConfigMenuStrip = new System.Windows.Forms.MenuStrip();
            this.duplicateConfigLabel = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.audioLengthLabel = new System.Windows.Forms.ToolStripLabel();
            this.propertyTabControl = new Teltetia.Gui.Base.PropertyTabControl();
            this.copyConfigButton = new Teltetia.Gui.Menu.ToolStripButtonEx();
            this.pasteConfigButton = new Teltetia.Gui.Menu.ToolStripButtonEx();
            this.propertyTabButton1 = new Teltetia.Gui.Base.PropertyTabButton();
            this.propertyTabButton2 = new Teltetia.Gui.Base.PropertyTabButton();
            this.duplicateConfigMenuStrip.SuspendLayout();
            this.SuspendLayout();
//             
//             duplicateConfigMenuStrip
//             
            this.duplicateConfigMenuStrip.BackColor = System.Drawing.SystemColors.Control;
            this.duplicateConfigMenuStrip.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.duplicateConfigMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.duplicateConfigLabel,
            this.toolStripSeparator3,
            this.copyConfigButton,
            this.audioLengthLabel,
            this.pasteConfigButton});
            this.duplicateConfigMenuStrip.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.duplicateConfigMenuStrip.Location = new System.Drawing.Point(0, 497);
            this.duplicateConfigMenuStrip.Name = "duplicateConfigMenuStrip";
            this.duplicateConfigMenuStrip.Padding = new System.Windows.Forms.Padding(2, 4, 2, 0);
            this.duplicateConfigMenuStrip.Size = new System.Drawing.Size(854, 27);
            this.duplicateConfigMenuStrip.TabIndex = 44;
            this.duplicateConfigMenuStrip.Text = "menuStripDuplicateVoicePrompts";
//             
//             duplicateConfigLabel
//             
            this.duplicateConfigLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.duplicateConfigLabel.Name = "duplicateConfigLabel";
            this.duplicateConfigLabel.Size = new System.Drawing.Size(109, 20);
            this.duplicateConfigLabel.Text = "Duplicate Settings";
//             
//             toolStripSeparator3
//             
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 23);
//             
//             audioLengthLabel
//             
            this.audioLengthLabel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.audioLengthLabel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.audioLengthLabel.Name = "audioLengthLabel";
            this.audioLengthLabel.Size = new System.Drawing.Size(121, 20);
            this.audioLengthLabel.Text = "IdAudioCapacityUsed";
//             
//             propertyTabControl
//             
            this.propertyTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyTabControl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.propertyTabControl.Location = new System.Drawing.Point(0, 0);
            this.propertyTabControl.Name = "propertyTabControl";
            this.propertyTabControl.NavBorderColor = System.Drawing.Color.Black;
            this.propertyTabControl.NavButtonHeight = 60;
            this.propertyTabControl.NavButtonWidth = 120;
            this.propertyTabControl.NavEndColor = System.Drawing.Color.SteelBlue;
            this.propertyTabControl.NavGradientAngle = 0;
            this.propertyTabControl.NavGradientInset = 1;
            this.propertyTabControl.NavShadowColor = System.Drawing.Color.Gray;
            this.propertyTabControl.NavShadowWidth = 0;
            this.propertyTabControl.NavStartColor = System.Drawing.Color.Azure;
            this.propertyTabControl.NavToolStripPosition = Teltetia.Gui.Base.PropertyTabControl.NavPosition.Top;
            this.propertyTabControl.NavUseGradient = true;
            this.propertyTabControl.SelectNewTabPages = true;
            this.propertyTabControl.Size = new System.Drawing.Size(854, 497);
            this.propertyTabControl.TabIndex = 0;
            this.propertyTabControl.ActiveTabPageChanged += new System.EventHandler(this.OnActivePropertyTabPageChanged);
//             
//             copyConfigButton
//             
            this.copyConfigButton.Command = null;
            this.copyConfigButton.Image = ((System.Drawing.Image)(resources.GetObject("copyConfigButton.Image")));
            this.copyConfigButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.copyConfigButton.Name = "copyConfigButton";
            this.copyConfigButton.Size = new System.Drawing.Size(65, 20);
            this.copyConfigButton.Text = "IdCopy";
            this.copyConfigButton.Click += new System.EventHandler(this.OnButtonCopyClipBoardClicked);
//             
//             pasteConfigButton
//             
            this.pasteConfigButton.Command = null;
            this.pasteConfigButton.Image = ((System.Drawing.Image)(resources.GetObject("pasteConfigButton.Image")));
            this.pasteConfigButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.pasteConfigButton.Name = "pasteConfigButton";
            this.pasteConfigButton.Size = new System.Drawing.Size(65, 20);
            this.pasteConfigButton.Text = "IdPaste";
            this.pasteConfigButton.Click += new System.EventHandler(this.OnButtonPasteClipBoardClicked);
//             
//             propertyTabButton1
//             
            this.propertyTabButton1.Appearance = System.Windows.Forms.Appearance.Button;
            this.propertyTabButton1.BackColor = System.Drawing.Color.Transparent;
            this.propertyTabButton1.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.propertyTabButton1.FlatAppearance.BorderSize = 0;
            this.propertyTabButton1.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.propertyTabButton1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.propertyTabButton1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.propertyTabButton1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.propertyTabButton1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.propertyTabButton1.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.propertyTabButton1.Location = new System.Drawing.Point(2, 2);
            this.propertyTabButton1.Name = "propertyTabButton1";
            this.propertyTabButton1.Size = new System.Drawing.Size(70, 60);
            this.propertyTabButton1.TabIndex = 0;
            this.propertyTabButton1.Text = "New Page";
            this.propertyTabButton1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton1.UseVisualStyleBackColor = false;
//             
//             propertyTabButton2
//             
            this.propertyTabButton2.Appearance = System.Windows.Forms.Appearance.Button;
            this.propertyTabButton2.BackColor = System.Drawing.Color.Transparent;
            this.propertyTabButton2.Checked = true;
            this.propertyTabButton2.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.propertyTabButton2.FlatAppearance.BorderSize = 0;
            this.propertyTabButton2.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.propertyTabButton2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.propertyTabButton2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.propertyTabButton2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.propertyTabButton2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.propertyTabButton2.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.propertyTabButton2.Location = new System.Drawing.Point(74, 2);
            this.propertyTabButton2.Name = "propertyTabButton2";
            this.propertyTabButton2.Size = new System.Drawing.Size(70, 60);
            this.propertyTabButton2.TabIndex = 1;
            this.propertyTabButton2.TabStop = true;
            this.propertyTabButton2.Text = "New Page";
            this.propertyTabButton2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton2.UseVisualStyleBackColor = false;
//             
//             BaseTelcoDeviceConfigPanel
//             
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.propertyTabControl);
            this.Controls.Add(this.duplicateConfigMenuStrip);
            this.Name = "BaseTelcoDeviceConfigPanel";
            this.Size = new System.Drawing.Size(854, 524);
            this.duplicateConfigMenuStrip.ResumeLayout(false);
            this.duplicateConfigMenuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private IContainer components;

        private ToolStripSeparator toolStripSeparator3;
        private PropertyTabButton propertyTabButton1;
        private PropertyTabButton propertyTabButton2;
        /// <summary>
        /// Protected so that derived classes can reach the tab control directly.
        /// </summary>
        protected PropertyTabControl propertyTabControl;
        private Menu.ToolStripButtonEx copyConfigButton;
        private Menu.ToolStripButtonEx pasteConfigButton;
        private MenuStrip duplicateConfigMenuStrip;
        protected ToolStripLabel duplicateConfigLabel;
        /// <summary>
        /// Shows its designer text until UpdateTotalAudioLengthLabel sets both its text and its
        /// colour.
        /// </summary>
        protected ToolStripLabel audioLengthLabel;
    }
}
