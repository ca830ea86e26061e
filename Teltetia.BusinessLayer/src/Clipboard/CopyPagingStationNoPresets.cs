/*
 * Copier for paging stations that can use either free-form page codes or button-based assignments.
 * GetPasteSpecialItems puts only the page code set that matches Source.PageCodeAssignmentMode into
 * its items. CopyData copies both sets and the mode itself, so the target matches the source
 * whichever mode is active. Preambles and the input channel are copied in both paths.
 */
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.BusinessLayer.Managers;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyPagingStationNoPresets<T> : CopyHardwareDevice<T> where T : PagingStationNoPresets
    {        
        CopyDeviceAudioInputChannel copyDeviceAudioInputChannel;
        CopyPreamble copyPreamble;
        CopyPageCode copyPageCode;
        CopyEmergencyPageCode copyEmergencyPageCode;
        CopyPinGroup copyPinGroup;
        CopyDevicePageCode copyDevicePageCode;
        CopyDeviceEmergencyPageCode copyDeviceEmergencyPageCode;

        public CopyPagingStationNoPresets(T source, IDeviceManager<T> deviceManager) : base(source, deviceManager) 
        {
            copyDeviceAudioInputChannel = new CopyDeviceAudioInputChannel();            
            copyPreamble = new CopyPreamble();
            copyPageCode = new CopyPageCode();
            copyEmergencyPageCode = new CopyEmergencyPageCode();
            copyPinGroup = new CopyPinGroup();
            copyDevicePageCode = new CopyDevicePageCode();
            copyDeviceEmergencyPageCode = new CopyDeviceEmergencyPageCode();
        }

        /// <summary>
        /// Builds three items in all: the preambles with their mode, one page code item chosen by
        /// mode, and the input channel.
        /// </summary>
        protected override List<PasteSpecialItem> GetPasteSpecialItems()
        {
            List<PasteSpecialItem> items = new List<PasteSpecialItem>();

            List<Preamble> preambles = copyPreamble.Copy(Source.Preambles);
            items.Add(new PreamblePasteItem(preambles, Source.PreambleMode));
                            
            // When the mode is PageCodeBasedAssignment, the item holds copies of PageCodes and
            // EmergencyPageCodes. Any other mode gives a DevicePageCodePasteItem built from the
            // button-based assignments.
            if (Source.PageCodeAssignmentMode == PageCodeAssignmentModes.PageCodeBasedAssignment)
            {
                // for base station which uses free form page codes (non presets) copy them
                List<PageCode> pageCodes = copyPageCode.Copy(Source.PageCodes);
                List<EmergencyPageCode> emergencyPageCodes = copyEmergencyPageCode.Copy(Source.EmergencyPageCodes);

                items.Add(new PageCodePasteItem(pageCodes, emergencyPageCodes));
            }
            else
            {
                // for preset station we use presets.
                List<DevicePageCode> devicepageCodes = copyDevicePageCode.Copy(Source.ButtonBasedPageCodeAssignments);
                List<DeviceEmergencyPageCode> deviceEmergencyPageCodes = copyDeviceEmergencyPageCode.Copy(Source.ButtonBasedEmergencyPageCodeAssignments);

                items.Add(new DevicePageCodePasteItem(devicepageCodes, deviceEmergencyPageCodes));
            }

            // The cast selects the overload whose last parameter is a HardwareDevice. Here it is
            // passed as null, where CopyData passes the target device.
            DeviceAudioInputChannelPasteItem inputChannelItem = new DeviceAudioInputChannelPasteItem(copyDeviceAudioInputChannel.Copy(Source.InputChannel, (HardwareDevice)null));
            items.Add(inputChannelItem);
            
            return items;
        }

        /// <summary>
        /// Fills an existing station from Source. Its scalar settings are set directly, and its
        /// lists are copied into the target's own list instances.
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
            // The assignment mode is copied together with both page code sets below, so that the
            // target's mode and its data stay consistent.
            target.PageCodeAssignmentMode = Source.PageCodeAssignmentMode;
            
            // A null source VAM1PageCode leaves the target's VAM1PageCode unchanged. Otherwise the
            // target gets a new copy.
            if (Source.VAM1PageCode != null)
            {
                target.VAM1PageCode = copyPageCode.Copy(Source.VAM1PageCode);
            }

            // Both the free-form and the button-based sets are copied, whatever the current
            // assignment mode is.
            copyPinGroup.Copy(Source.PinGroups, target.PinGroups);
            copyEmergencyPageCode.Copy(Source.EmergencyPageCodes, target.EmergencyPageCodes);
            copyDeviceEmergencyPageCode.Copy(Source.ButtonBasedEmergencyPageCodeAssignments, target.ButtonBasedEmergencyPageCodeAssignments);
            copyPageCode.Copy(Source.PageCodes, target.PageCodes);
            // The target device is passed so the copied input channel is linked to the station it
            // is being pasted into.
            copyDeviceAudioInputChannel.Copy(Source.InputChannel, target.InputChannel, target);
            copyDevicePageCode.Copy(Source.ButtonBasedPageCodeAssignments, target.ButtonBasedPageCodeAssignments);

            copyPreamble.Copy(Source.Preambles, target.Preambles);
        }
    }
}
