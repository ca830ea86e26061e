/*
 * Builds a four-tab voice prompt editor in which each tab page hosts one VoicePromptLinePanel. The
 * constructor registers panels and pages with the base class in matching order, and LayoutControl
 * picks the tab icons from the device type. Each line panel delegates to an inner VoicePromptPanel
 * and shares that panel's prompt list as its own data source. Copy and paste rebuild every prompt
 * proxy, and edits in the inner panel are forwarded to OnChanging.
 */
using System;
using System.Collections.Generic;
using Teltetia.Devices;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Services;

namespace Teltetia.Gui.Controls.DevicePanels
{
    public partial class VoicePromptConfigPanel : BaseTelcoDeviceConfigPanel
    {
        public VoicePromptConfigPanel()
        {
            InitializeComponent();

            // Panels and pages are added in the same order, so index n of each list holds a panel
            // and the tab page that contains it.
            entityPanels.Add(voicePromptLinePanel1);
            entityPanels.Add(voicePromptLinePanel2);
            entityPanels.Add(voicePromptLinePanel3);
            entityPanels.Add(voicePromptLinePanel4);
            entityTabPages.Add(voicePromptTabPage1);
            entityTabPages.Add(voicePromptTabPage2);
            entityTabPages.Add(voicePromptTabPage3);
            entityTabPages.Add(voicePromptTabPage4);
            duplicateConfigLabel.Text = Teltetia.Resource.Resources.IdDuplicateVoicePrompts;
            this.audioLengthLabel.Visible = true;
        }

        public override void LayoutControl()
        {
            // deviceType is tested only after the base layout has run.
            base.LayoutControl();

            // Set the tab picture for each panel.
            if (deviceType == DeviceType.VoIP1)
            {
                this.voicePromptTabPage1.NavIconId = ImageService.GetBitmap24x24("Single_Voip_Line.png");
                this.voicePromptTabPage2.NavIconId = ImageService.GetBitmap24x24("Single_Voip_Line.png");
                this.voicePromptTabPage3.NavIconId = ImageService.GetBitmap24x24("Single_Voip_Line.png");
                this.voicePromptTabPage4.NavIconId = ImageService.GetBitmap24x24("Single_Voip_Line.png");
            }
            else
            {
                this.voicePromptTabPage1.NavIconId = ImageService.GetBitmap24x24("Single_Phone_Line.png");
                this.voicePromptTabPage2.NavIconId = ImageService.GetBitmap24x24("Single_Phone_Line.png");
                this.voicePromptTabPage3.NavIconId = ImageService.GetBitmap24x24("Single_Phone_Line.png");
                this.voicePromptTabPage4.NavIconId = ImageService.GetBitmap24x24("Single_Phone_Line.png");
            }
        }
    }

    public class VoicePromptLinePanel : BaseTelcoDeviceEntityPanel
    {
        Core.TelcoLine line;
        List<VoicePromptProxy> dataSource;
        private System.ComponentModel.IContainer components;
        private VoicePromptPanel voicePromptPanel;

        public VoicePromptLinePanel() : base()
        {
            InitializeComponent();
            // This is the same list object the grid uses, so Clear and AddRange in PasteClipboard
            // change what the grid shows, and RefreshDataSource is then needed to redraw it.
            this.dataSource = voicePromptPanel.DataSource;
            voicePromptPanel.ToolStripLabel.Text = Teltetia.Resource.Resources.IdVoicePrompts;
            voicePromptPanel.AudioLengthColumn.Width = 125;
            voicePromptPanel.AudioLengthColumn.MaxWidth = 125;
            voicePromptPanel.AudioLengthColumn.MinWidth = 125;
        }

        public override void AddEventHandlers()
        {
            voicePromptPanel.AddEventHandlers();
            voicePromptPanel.Modified += OnVoicePromptPanelModified;
        }

        public override void RemoveEventHandlers()
        {
            voicePromptPanel.RemoveEventHandlers();
            voicePromptPanel.Modified -= OnVoicePromptPanelModified;
        }

        public override void SetControlDetail(Core.DeviceEntity entity)
        {
            this.line = entity as Core.TelcoLine;
            // A non-TelcoLine entity leaves line null and the grid untouched.
            if (this.line != null)
                voicePromptPanel.SetControlDetail(line.VoicePrompts, this.line.HardwareDevice.DeviceType);
        }

        public override void SetEntityDetail()
        {
            // Precondition: SetControlDetail must already have received a TelcoLine, because line
            // is used here without a null check.
            voicePromptPanel.SetEntityDetail(line.VoicePrompts, false);
        }

        public override void SetEntityDetail(Core.DeviceEntity entity)
        {
            Core.TelcoLine line = entity as Core.TelcoLine;
            // This overload passes true, whereas the parameterless one passes false for the same
            // list.
            if (line != null)
                voicePromptPanel.SetEntityDetail(line.VoicePrompts, true);
        }

        public override void ShowOrHideDisabledPanel(bool show)
        {
            // Shows the grid and menu only while the disabled overlay is hidden, and the reverse.
            voicePromptPanel.GridControl.Visible = !show;
            voicePromptPanel.MenuStrip.Visible = !show;
            base.ShowOrHideDisabledPanel(show);
        }

        public override BaseClipboardData CopyClipboard()
        {
            // Snapshots the current rows so that later grid edits do not alter what was copied.
            return new VoicePromptClipboardData(DuplicateVoicePromptProxyList(dataSource));
        }

        public override void PasteClipboard(BaseClipboardData clipboardData)
        {
            VoicePromptClipboardData voicePromptClipboardData = clipboardData as VoicePromptClipboardData;
            if (voicePromptClipboardData != null)
            {
                // Duplicated again on paste so that pasting one clipboard into several lines gives
                // each line its own proxies.
                List<VoicePromptProxy> proxies = DuplicateVoicePromptProxyList(voicePromptClipboardData.VoicePrompts);
                dataSource.Clear();
                dataSource.AddRange(proxies);
                voicePromptPanel.GridControl.RefreshDataSource();
                // Raised after the refresh so that listeners see the pasted rows as a change.
                OnChanging();
            }
        }

        public override List<Core.AudioFile> GetAudioFileList()
        {
            List<Core.AudioFile> result = new List<Core.AudioFile>();
            foreach (VoicePromptProxy proxy in dataSource)
            {
                // Rows without an audio file are skipped, so the result can be shorter than the
                // prompt list or empty.
                Core.AudioFile audioFile = proxy.GetAudioFile();
                if (audioFile != null)
                    result.Add(audioFile);
            }
            return result;
        }

        private VoicePromptProxy DuplicateVoicePromptProxy(VoicePromptProxy proxy)
        {
            // Builds a fresh VoicePrompt from the proxy's current values, so the copy is detached
            // from the source prompt.
            VoicePromptProxy newProxy = new VoicePromptProxy(new Core.VoicePrompt() { AudioFile = proxy.AudioFile, PromptName = proxy.PromptName, PromptNumber = proxy.PromptNumber });
            // These two values are not part of the VoicePrompt initializer and must be copied onto
            // the proxy separately.
            newProxy.AudioPartialRelativePath = proxy.AudioPartialRelativePath;
            newProxy.AudioLength = proxy.AudioLength;
            return newProxy;
        }

        private List<VoicePromptProxy> DuplicateVoicePromptProxyList(List<VoicePromptProxy> proxyList)
        {
            List<VoicePromptProxy> result = new List<VoicePromptProxy>();
            foreach (VoicePromptProxy proxy in proxyList)
            {
                VoicePromptProxy newProxy = DuplicateVoicePromptProxy(proxy);
                result.Add(newProxy);
            }
            return result;
        }

        void OnVoicePromptPanelModified(object sender, EventArgs e)
        {
            // Forwards every inner-panel edit, so the config panel learns of grid changes the same
            // way as it learns of pastes.
            OnChanging();
        }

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
            this.voicePromptPanel = new VoicePromptPanel();
            this.SuspendLayout();
            // 
            // disabledPanel
            // 
            this.disabledPanel.Size = new System.Drawing.Size(641, 382);
            // 
            // voicePromptPanel
            // 
            this.voicePromptPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.voicePromptPanel.Location = new System.Drawing.Point(0, 0);
            this.voicePromptPanel.Name = "voicePromptPanel";
            this.voicePromptPanel.Size = new System.Drawing.Size(641, 382);
            this.voicePromptPanel.TabIndex = 1;
            // 
            // VoicePromptLinePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.voicePromptPanel);
            this.Name = "VoicePromptLinePanel";
            this.Size = new System.Drawing.Size(641, 382);
            this.Controls.SetChildIndex(this.disabledPanel, 0);
            this.Controls.SetChildIndex(this.voicePromptPanel, 0);
            this.ResumeLayout(false);
        }
    }
}
