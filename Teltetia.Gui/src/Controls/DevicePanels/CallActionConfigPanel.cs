/*
 * Connects the four line panels and tab pages laid out in the designer to the base panel's
 * entityPanels and entityTabPages lists, in matching order, so that the same index in both lists
 * refers to one telephone line. LayoutControl picks the tab icon by device type, Refresh passes on
 * to each line panel, and SetControlDetail gives every line panel the same control-input list
 * before handing the lines to the base overload.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls.DevicePanels
{
    /// <summary><see cref="CallActionConfigPanel"/> is a <see cref="BaseTelcoDeviceConfigPanel"/> that lets the user browse and set the call action configuration for a set of telephone lines.</summary>
    public partial class CallActionConfigPanel : BaseTelcoDeviceConfigPanel
    {
        #region Constructors
        /// <summary>Creates a new instance of <see cref="CallActionConfigPanel"/>.</summary>
        public CallActionConfigPanel()
        {
            // This must run first: it creates the panels and tab pages, and until then the fields
            // added to the lists below are still null.
            InitializeComponent();

            // Prepare the list of panels and tab pages.
            entityPanels.Add(callActionLinePanel1);
            entityPanels.Add(callActionLinePanel2);
            entityPanels.Add(callActionLinePanel3);
            entityPanels.Add(callActionLinePanel4);

            entityTabPages.Add(callActionTabPage1);
            entityTabPages.Add(callActionTabPage2);
            entityTabPages.Add(callActionTabPage3);
            entityTabPages.Add(callActionTabPage4);

            duplicateConfigLabel.Text = Resources.IdDuplicateCallActionSettings;
            // This panel does not use the shared audio length label, so it is hidden.
            audioLengthLabel.Visible = false;
        }
        #endregion

        #region Overrides
        public override void LayoutControl()
        {
            base.LayoutControl();

            // A VoIP1 device gets the VoIP line icon on all four tabs; any other device type gets
            // the phone line icon.
            if (deviceType == global::Teltetia.Devices.DeviceType.VoIP1)
            {
                callActionTabPage1.NavIconId = ImageService.GetBitmap24x24("Single_Voip_Line.png");
                callActionTabPage2.NavIconId = ImageService.GetBitmap24x24("Single_Voip_Line.png");
                callActionTabPage3.NavIconId = ImageService.GetBitmap24x24("Single_Voip_Line.png");
                callActionTabPage4.NavIconId = ImageService.GetBitmap24x24("Single_Voip_Line.png");
            }
            else
            {
                callActionTabPage1.NavIconId = ImageService.GetBitmap24x24("Single_Phone_Line.png");
                callActionTabPage2.NavIconId = ImageService.GetBitmap24x24("Single_Phone_Line.png");
                callActionTabPage3.NavIconId = ImageService.GetBitmap24x24("Single_Phone_Line.png");
                callActionTabPage4.NavIconId = ImageService.GetBitmap24x24("Single_Phone_Line.png");
            }
        }

        public override void Refresh()
        {
            // The foreach cast expects entityPanels to hold only CallActionLinePanel items, which
            // is what the constructor adds.
            foreach (CallActionLinePanel entityPanel in entityPanels)
                entityPanel.Refresh();
        }

        public void SetControlDetail(global::Teltetia.Core.BaseList<global::Teltetia.Core.TelcoLine> lines,
            List<VirtualControlInputLogicEventProxy> controlInputs)
        {
            // Every line panel gets the same list reference, or null if null is passed. This
            // happens before SetControlDetail(lines), so the panels already have their control
            // inputs when the line details are applied.
            foreach (CallActionLinePanel callActionPanel in entityPanels)
            {
                callActionPanel.ControlInputs = controlInputs;
            }
            SetControlDetail(lines);
        }
        #endregion
    }
}
