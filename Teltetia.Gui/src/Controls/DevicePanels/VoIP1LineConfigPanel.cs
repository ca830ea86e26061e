/*
 * Builds a VoIP configuration panel with four line tabs on top of the shared device config base.
 * The constructor adds the designer-built line panels and their tab pages to the base's
 * entityPanels and entityTabPages lists in the same order, so one index names the same line in
 * both. LayoutControl sets the tab icons after the base layout runs. The update methods push VLAN,
 * QoS and SIP transport values into the panel at a given index, and GetCurrentVoIPLineConfigList
 * reads each panel's current config in list order.
 */
using DevExpress.XtraEditors;
using System.Collections.Generic;
using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls.DevicePanels
{
    public partial class VoIP1LineConfigPanel : BaseTelcoDeviceConfigPanel
    {        
        public VoIP1LineConfigPanel(): base()
        {
            InitializeComponent();
            // Panels and tab pages are added in matching order, so entityPanels[i] and
            // entityTabPages[i] refer to the same line; ShowOrHideDisabledPanels and the update
            // methods depend on this.
            this.entityPanels.Add(this.voipLinePanel1);
            this.entityPanels.Add(this.voipLinePanel2);
            this.entityPanels.Add(this.voipLinePanel3);
            this.entityPanels.Add(this.voipLinePanel4);
            this.entityTabPages.Add(voipLineTabPage1);
            this.entityTabPages.Add(voipLineTabPage2);
            this.entityTabPages.Add(voipLineTabPage3);
            this.entityTabPages.Add(voipLineTabPage4);

            this.duplicateConfigLabel.Text = Resources.IdDuplicateVoIPLineSettings;
            this.audioLengthLabel.Visible = false;
        }

        public override void LayoutControl()
        {
            base.LayoutControl();
            voipLineTabPage1.NavIconId = ImageService.GetBitmap24x24("Single_Voip_Line.png");
            voipLineTabPage2.NavIconId = ImageService.GetBitmap24x24("Single_Voip_Line.png");
            voipLineTabPage3.NavIconId = ImageService.GetBitmap24x24("Single_Voip_Line.png");
            voipLineTabPage4.NavIconId = ImageService.GetBitmap24x24("Single_Voip_Line.png");
        }        

        public override void ShowOrHideDisabledPanels(int entityIndex, bool show)
        {
            base.ShowOrHideDisabledPanels(entityIndex, show);
            // When show is true, the page gets 4 pixels of padding on every side; otherwise it
            // gets back the designer padding of 8, 4, 8, 8.
            this.entityTabPages[entityIndex].Padding = show ? new Padding(4) : new Padding(8, 4, 8, 8);
        }

        public void UpdateVLanEnableOption(int lineIndex, bool vlanEnable)
        {
            // An entry that is not a VoIP1LinePanel gives null and the update is skipped, but an
            // index outside the list still throws.
            VoIP1LinePanel voiPLinePanel = this.entityPanels[lineIndex] as VoIP1LinePanel;
            if (voiPLinePanel != null)
            {
                voiPLinePanel.VLanEnable = vlanEnable;
            }
        }

        public void UpdateQoSMode(int lineIndex, QoS qosMode)
        {
            VoIP1LinePanel voiPLinePanel = this.entityPanels[lineIndex] as VoIP1LinePanel;
            if (voiPLinePanel != null)
            {
                voiPLinePanel.QoSMode = qosMode;
            }
        }

        public void UpdateSipTransport(int lineIndex, SIPTransport sipTransport)
        {
            VoIP1LinePanel voiPLinePanel = this.entityPanels[lineIndex] as VoIP1LinePanel;
            if (voiPLinePanel != null)
            {
                voiPLinePanel.SipTransport = sipTransport;
            }
        }

        public List<VoIP1Line> GetCurrentVoIPLineConfigList()
        {
            List<VoIP1Line> ret = new List<VoIP1Line>();
            // The foreach casts every entry to VoIP1LinePanel, so the list must hold only such
            // panels; the result follows tab order.
            foreach (VoIP1LinePanel panel in this.entityPanels)
            {
                ret.Add(panel.CurrentVoIPLineConfig);
            }
            return ret;
        }
    }
}
