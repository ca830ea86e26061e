/*
 * Copies a VI8 device for the clipboard. CopyData moves the device-level flags and the bundle
 * across, then hands the input channels, control inputs and control outputs to three helper
 * copiers that the constructor creates once. GetPasteSpecialItems builds the paste-special payload
 * and splits the control inputs and outputs so that the last entry of each travels separately in a
 * VI8PasteItem.
 */
using System.Collections.Generic;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyVI8 : CopyHardwareDevice<VI8>
    {
        #region Private members

        /// <summary>
        /// These helpers are shared by GetPasteSpecialItems and CopyData, so both build copies the
        /// same way.
        /// </summary>
        private CopyDigitalControlInput copyDigitalControlInput;
        private CopyDeviceControlOutput copyDeviceControlOutput;
        private CopyDeviceAudioInputChannel copyDeviceAudioInputChannel; 

        #endregion

        public CopyVI8(VI8 source) : base(source, Manager.VI8)
        {
            copyDigitalControlInput = new CopyDigitalControlInput();
            copyDeviceControlOutput  = new CopyDeviceControlOutput();
            copyDeviceAudioInputChannel = new CopyDeviceAudioInputChannel();
        }

        #region Overridden methods

        /// <summary>
        /// Get specific to paste when paste special is requested.
        /// </summary>
        /// <returns></returns>
        protected override List<PasteSpecialItem> GetPasteSpecialItems()
        {
            List<PasteSpecialItem> items = new List<PasteSpecialItem>();
            BaseList<DigitalControlInput> inputs = new BaseList<DigitalControlInput>();
            // The loop stops one short of the end, so the list holds every control input except
            // the last; for example, with 9 inputs, indexes 0 to 7 are copied here and index 8
            // goes into the VI8PasteItem below.
            for (int i = 0; i < Source.ControlInputs.Count -1 ; i++)
            {
                inputs.Add(copyDigitalControlInput.Copy(Source.ControlInputs[i]));
            }

            items.Add(new DigitalControlInputPasteItem(inputs));


            List<DeviceControlOutput> outputs = new List<DeviceControlOutput>();
            // Same split as the inputs: every output except the last goes into the
            // ControlOutputPasteItem.
            for (int i = 0; i < Source.ControlOutputs.Count - 1; i++)
            {
                outputs.Add(copyDeviceControlOutput.Copy(Source.ControlOutputs[i]));
            }

            items.Add(new ControlOutputPasteItem(outputs));

            // Packs the last control input and the last output on their own; this indexing
            // requires both collections to hold at least one entry.
            items.Add(new VI8PasteItem(copyDigitalControlInput.Copy(Source.ControlInputs[Source.ControlInputs.Count - 1]), copyDeviceControlOutput.Copy(Source.ControlOutputs[Source.ControlOutputs.Count - 1])));

            return items;
        }

        /// <summary>
        /// Perform the copy of the passed in data.
        /// </summary>
        /// <param name="target"></param>
        protected override void CopyData(VI8 target)
        {
            target.SecondaryNetworkFaultTriggersAlarm = Source.SecondaryNetworkFaultTriggersAlarm;
            target.SecondaryPSUFaultTriggersAlarm = Source.SecondaryPSUFaultTriggersAlarm;
            target.StatusMonitoringEnabled = Source.StatusMonitoringEnabled;
            target.SIDaisyChainingConfiguration = Source.SIDaisyChainingConfiguration;
            target.SODaisyChainingConfiguration = Source.SODaisyChainingConfiguration;
            target.Bundle = Source.Bundle;

            // Unlike the control inputs, the channel and output copiers also receive the target
            // device.
            copyDeviceAudioInputChannel.Copy(Source.InputChannels, target.InputChannels, target);
            copyDigitalControlInput.Copy(Source.ControlInputs, target.ControlInputs);
            copyDeviceControlOutput.Copy(Source.ControlOutputs, target.ControlOutputs, target);
        }

        #endregion

    }
}
