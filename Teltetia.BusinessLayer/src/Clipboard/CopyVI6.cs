/*
 * Copier for VI6 devices, using the VI6 device manager to create new targets. CopyData carries the
 * four RMP modes and the preamble mode, then copies input channels, control inputs, control
 * outputs and preambles, passing the new device as their owner where needed. GetPasteSpecialItems
 * builds paste items from copies of the current source's control inputs, control outputs and
 * preambles. The preamble item also carries the preamble mode.
 */
using System.Collections.Generic;

using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using BL = Teltetia.BusinessLayer.Clipboard;
using Teltetia.Devices;

namespace Teltetia.BusinessLayer.Clipboard
{
    //===================================================================================================
    public class CopyVI6 : CopyHardwareDevice<VI6>
    {
        #region Variables

        private CopyDeviceControlInput copyDeviceControlInput;
        private CopyDeviceControlOutput copyDeviceControlOutput;
        private CopyDeviceAudioInputChannel copyDeviceAudioInputChannel;
        private CopyPreamble copyPreamble;

        #endregion


        #region Construction

        /// <summary>
        /// The per-part copiers are created once and reused for every copy made by this instance.
        /// </summary>
        public CopyVI6(VI6 source)
            : base(source, Manager.VI6)
        {
            this.copyDeviceControlInput = new CopyDeviceControlInput();
            this.copyDeviceControlOutput = new CopyDeviceControlOutput();
            this.copyDeviceAudioInputChannel = new CopyDeviceAudioInputChannel();
            this.copyPreamble = new CopyPreamble();
        }

        #endregion


        #region Methods

        protected override List<PasteSpecialItem> GetPasteSpecialItems()
        {
            List<PasteSpecialItem> items = new List<PasteSpecialItem>();

            // The two-argument Copy with null returns a list of copied control inputs, which is
            // wrapped as one paste item. Control outputs follow the same pattern.
            List<DeviceControlInput> inputs = copyDeviceControlInput.Copy(this.Source.ControlInputs, null);
            items.Add(new ControlInputPasteItem(inputs));

            List<DeviceControlOutput> outputs = copyDeviceControlOutput.Copy(this.Source.ControlOutputs, null);
            items.Add(new ControlOutputPasteItem(outputs));

            List<Preamble> preambles = copyPreamble.Copy(this.Source.Preambles);
            // The preamble mode travels with the preambles, so pasting them can also restore the
            // mode they were set for.
            items.Add(new PreamblePasteItem(preambles, this.Source.PreambleMode));

            return items;
        }

        // Copy the VI6 specific data.
        protected override void CopyData(VI6 target)
        {
            target.CH1RMPMode = Source.CH1RMPMode;
            target.CH2RMPMode = Source.CH2RMPMode;
            target.CH3RMPMode = Source.CH3RMPMode;
            target.CH4RMPMode = Source.CH4RMPMode;
            target.PreambleMode = Source.PreambleMode;

            // The new device is passed as the owner, so the copied input channels, control inputs
            // and control outputs point at it and not at the source device.
            this.copyDeviceAudioInputChannel.Copy(this.Source.InputChannels, target.InputChannels, target);

            this.copyDeviceControlInput.Copy(this.Source.ControlInputs, target.ControlInputs, target);
            this.copyDeviceControlOutput.Copy(this.Source.ControlOutputs, target.ControlOutputs, target);

            // Preambles are copied without an owning device argument.
            this.copyPreamble.Copy(this.Source.Preambles, target.Preambles);
        }

        #endregion

    } // END class -----------------------------------------------------------------------------------

} // END namespace -------------------------------------------------------------------------------
