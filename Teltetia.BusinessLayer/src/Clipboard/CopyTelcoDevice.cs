/*
 * Copies telco devices on top of the hardware device copier, which is built from a source device
 * and its device manager. CopyData writes country, card quantity, secondary network port, power
 * supply alarm settings and control inputs onto a target. GetPasteSpecialItems instead offers the
 * source's control inputs and lines as separate paste special items.
 */
using System.Collections.Generic;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyTelcoDevice<T> : CopyHardwareDevice<T> where T : TelcoDevice
    {
        CopyDeviceControlInput copyDeviceControlInput;
        CopyTelcoLine copyTelcoLine;

        public CopyTelcoDevice(T source, IDeviceManager<T> deviceManager)
           : base(source, deviceManager)
        {
            copyDeviceControlInput = new CopyDeviceControlInput();
            copyTelcoLine = new CopyTelcoLine();
        }
        /// <summary>
        /// Gets the paste items.
        /// </summary>
        protected override List<PasteSpecialItem> GetPasteSpecialItems()
        {
            List<PasteSpecialItem> pasteSpecialItems = new List<PasteSpecialItem>();

            // Copies here come from the return value, with null given as the target list, rather
            // than being written into an existing list.
            List<DeviceControlInput> deviceControlInputItems = copyDeviceControlInput.Copy(Source.ControlInputs, null);
            pasteSpecialItems.Add(new ControlInputPasteItem(deviceControlInputItems));

            List<TelcoLine> linesCopy = copyTelcoLine.Copy(Source.Lines, null);
            // The lines item also carries the source's card quantity alongside the copied lines.
            pasteSpecialItems.Add(new TelcoLinePasteItem(linesCopy, Source.CardQty));

            return pasteSpecialItems;
        }

        /// <summary>
        /// Copies the data of the source to the target.
        /// </summary>
        /// <param name="target">The target.</param>
        protected override void CopyData(T target)
        {
            target.Country = Source.Country;
            target.CardQty = Source.CardQty;
            target.SecondaryNetworkPortEnabled = Source.SecondaryNetworkPortEnabled;
            target.PowerSupply1FaultTriggersAlarms = Source.PowerSupply1FaultTriggersAlarms;
            target.PowerSupply2FaultTriggersAlarms = Source.PowerSupply2FaultTriggersAlarms;
            // Lines are not copied here. The POTS1 copier rebuilds them itself before calling this
            // method.
            copyDeviceControlInput.Copy(Source.ControlInputs, target.ControlInputs, target);
        }
    }
}
