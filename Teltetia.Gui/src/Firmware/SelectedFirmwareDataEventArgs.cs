/*
 * Carries event data that pairs a tree row's FirmwareTreeNodeData, kept by the base class, with
 * the firmware entry chosen for that row; FirmwareDialog raises it when the combo box value is
 * about to change.
 */
using Teltetia.Gui.Models;

namespace Teltetia.Gui.Firmware
{    
    public class SelectedFirmwareDataEventArgs : FirmwareNodeEventArgs
    {
         private readonly SelectedFirmwareData selectedNodeData;

        public SelectedFirmwareDataEventArgs(FirmwareTreeNodeData nodeData, SelectedFirmwareData selectedNodeData)
            : base(nodeData)
        {
            this.selectedNodeData = selectedNodeData;
        }

        public SelectedFirmwareDataEventArgs(FirmwareTreeNodeData nodeData)
            : base(nodeData)
        {
            
        }

        public SelectedFirmwareDataEventArgs()
        {
            
        }

        /// <summary>
        /// Null when the object was built by either of the two shorter constructors.
        /// </summary>
        public SelectedFirmwareData SelectedFirmwareData
        {
            get
            {
                return selectedNodeData;
            }
        }
        
    }
}
