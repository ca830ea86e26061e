/*
 * Copier for VO4 devices, using the VO4 device manager to create new targets. CopyData carries the
 * CobraNet output flag and copies output channels, control inputs and control outputs, passing the
 * new device as their owner. GetPasteSpecialItems offers copies of the current source's control
 * inputs and control outputs as paste items; output channels are not among them.
 */
using System.Collections.Generic;

using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using BL = Teltetia.BusinessLayer.Clipboard;
using Teltetia.Devices;

namespace Teltetia.BusinessLayer.Clipboard
{
    //===================================================================================================
    public class CopyVO4 : CopyHardwareDevice<VO4>
    {
        #region Variables

        private CopyDeviceControlInput copyDeviceControlInput;
        private CopyDeviceControlOutput copyDeviceControlOutput;
        private CopyDeviceAudioOutputChannel copyDeviceAudioOutputChannel;

        #endregion


        #region Construction

        /// <summary>
        /// The control input, control output and audio output channel copiers are created once and
        /// reused for every copy made by this instance.
        /// </summary>
        public CopyVO4(VO4 source)
            : base(source, Manager.VO4)
        {
            this.copyDeviceControlInput = new CopyDeviceControlInput();
            this.copyDeviceControlOutput = new CopyDeviceControlOutput();
            this.copyDeviceAudioOutputChannel = new CopyDeviceAudioOutputChannel();
        }

        #endregion


        #region Methods

        protected override List<PasteSpecialItem> GetPasteSpecialItems()
        {
            List<PasteSpecialItem> items = new List<PasteSpecialItem>();

            // Each list is copied from the current source at the time of the call and wrapped in
            // its own paste item.
            List<DeviceControlInput> inputs = copyDeviceControlInput.Copy(this.Source.ControlInputs, null);
            items.Add(new ControlInputPasteItem(inputs));

            List<DeviceControlOutput> outputs = copyDeviceControlOutput.Copy(this.Source.ControlOutputs, null);
            items.Add(new ControlOutputPasteItem(outputs));

            return items;
        }

        // Copy the VO4 specific data.
        protected override void CopyData(VO4 target)
        {
            target.CobraNetOutputEnabled = Source.CobraNetOutputEnabled;
            // Output channels are copied through the output channel copier, which includes
            // crossover data and sets the new VO4 as their hardware device.
            this.copyDeviceAudioOutputChannel.Copy(this.Source.OutputChannels, target.OutputChannels, target);
            this.copyDeviceControlInput.Copy(this.Source.ControlInputs, target.ControlInputs, target);
            this.copyDeviceControlOutput.Copy(this.Source.ControlOutputs, target.ControlOutputs, target);
        }

        #endregion

    } // END class -----------------------------------------------------------------------------------

} // END namespace -------------------------------------------------------------------------------
