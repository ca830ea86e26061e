/*
 * Copier for paging stations that use only preset, button-based page codes. There is no mode
 * check: PageCodes and EmergencyPageCodes hold device page code assignments and are always copied
 * as such. GetPasteSpecialItems returns preambles, presets and the input channel as three items.
 * CopyData copies the same data, plus the scalar settings, PIN groups and VAM1 page code, into an
 * existing station.
 */
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.BusinessLayer.Managers;


namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyPagingStationPreset<T> : CopyHardwareDevice<T> where T : PagingStationPreset
    {
        CopyDeviceAudioInputChannel copyDeviceAudioInputChannel;
        CopyPreamble copyPreamble;
        CopyDevicePageCode copyDevicePageCode;
        /// <summary>
        /// Despite its name, this field holds the copier for device emergency page codes, which
        /// matches the type of EmergencyPageCodes on a preset station.
        /// </summary>
        CopyDeviceEmergencyPageCode copyEmergencyPageCode;
        CopyPinGroup copyPinGroup;
        /// <summary>
        /// Used only for VAM1PageCode, which is a free-form PageCode even on preset stations.
        /// </summary>
        CopyPageCode copyPageCode;

        public CopyPagingStationPreset(T source, IDeviceManager<T> deviceManager) : base(source, deviceManager) 
        {
            copyDeviceAudioInputChannel = new CopyDeviceAudioInputChannel();
            copyPreamble = new CopyPreamble();
            copyDevicePageCode = new CopyDevicePageCode();
            copyEmergencyPageCode = new CopyDeviceEmergencyPageCode();
            copyPinGroup = new CopyPinGroup();
            copyPageCode = new CopyPageCode();
        }

        /// <summary>
        /// The item order is preambles, then presets, then the input channel. Each item holds new
        /// copies rather than Source's objects.
        /// </summary>
        protected override List<PasteSpecialItem> GetPasteSpecialItems()
        { 
			List<PasteSpecialItem> items = new List<PasteSpecialItem>(); 
                List<Preamble> preambles = copyPreamble.Copy(Source.Preambles);
                items.Add(new PreamblePasteItem(preambles, Source.PreambleMode));                
 
                  // for preset station we use presets.
                List<DevicePageCode> devicepageCodes = copyDevicePageCode.Copy(Source.PageCodes);
                List<DeviceEmergencyPageCode> deviceEmergencyPageCodes = copyEmergencyPageCode.Copy(Source.EmergencyPageCodes);

                items.Add(new DevicePageCodePasteItem(devicepageCodes, deviceEmergencyPageCodes));                

                // Add Input Channel
                DeviceAudioInputChannelPasteItem inputChannelItem = new DeviceAudioInputChannelPasteItem(copyDeviceAudioInputChannel.Copy(Source.InputChannel, (HardwareDevice)null));
                items.Add(inputChannelItem);

                return items;
        }


        /// <summary>
        /// Scalar settings are set directly. The nested lists are cleared and refilled in the
        /// target's existing instances.
        /// </summary>
        protected override void CopyData(T target)
        {
            target.IsEmergencyPagingStation = Source.IsEmergencyPagingStation;
            target.StoreAndForwardPagingBundle = Source.StoreAndForwardPagingBundle;                        
            target.PinCodeEnabled = Source.PinCodeEnabled;
            target.AuxPortMode = Source.AuxPortMode;
            target.PTTSource = Source.PTTSource;
            target.AudioSource = Source.AudioSource;
            target.VAM1PageCodeOption = Source.VAM1PageCodeOption;
            target.SecurityLockingMethod = Source.SecurityLockingMethod;
            target.RevertToRepeatScreenTimeout = Source.RevertToRepeatScreenTimeout;
            target.PreambleMode = Source.PreambleMode;

            // A null source VAM1PageCode leaves the target's value unchanged.
            if (Source.VAM1PageCode != null)
            {
                target.VAM1PageCode = copyPageCode.Copy(Source.VAM1PageCode);
            }

            // for preset base stations only preset based assignments.
            copyPinGroup.Copy(Source.PinGroups, target.PinGroups);
            copyEmergencyPageCode.Copy(Source.EmergencyPageCodes, target.EmergencyPageCodes);
            copyDevicePageCode.Copy(Source.PageCodes, target.PageCodes);
            // The target station is passed so the copied input channel is linked to the device
            // being pasted into.
            copyDeviceAudioInputChannel.Copy(Source.InputChannel, target.InputChannel, target);

            copyPreamble.Copy(Source.Preambles, target.Preambles);            
        }
    }
}
