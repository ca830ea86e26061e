/*
 * Base logic for audio output device managers. Deleting a device unlinks paging activity events
 * that reference it and asks the CobraNet device manager to re-resolve the transmitters and
 * receivers tied to it. A static helper checks a channel list for local CobraNet input.
 */
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.BusinessLayer.Managers {
   /// <summary>
   /// Implements logic specific to all audio output device managers.
   /// </summary>
   public abstract class AudioOutputDeviceManager<T> : DeviceManager<T> where T : HardwareDevice {
      public override bool Delete(T device) {
         var deviceTypeId = device.GetDeviceTypeId();
         foreach (var pagingActivity in LogicEventManager.GetAllLogicOutputEventsOfTypeInWorld<PagingActivityLogicEvent>(device.World, LogicOutputEventType.PagingActivity)) {
            // Only device-sourced paging activities whose type id equals the deleted device's are
            // cleared. The default id and channel 0 mean they no longer point at the removed
            // device.
            if (pagingActivity.PagingActivitySource == PagingActivitySource.Device && pagingActivity.DeviceTypeId == deviceTypeId) {
               pagingActivity.DeviceTypeId = default(DeviceTypeId);
               pagingActivity.AudioChannelNumber = 0;
            }
         }
         Manager.NonTeltetiaCobraNetDeviceManager.ResolveLocalCobraNetInputTransmitters(device, true);
         Manager.NonTeltetiaCobraNetDeviceManager.ResolveCobraNetOutputReceivers(device, true);

         // Always reports success.
         return true;
      }

      public static bool IsLocalCobraNetInputEnabled(SortedDeviceAudioOutputChannelList channels) {
         bool isLocalInputEnabled = false;
         foreach (var channel in channels) {
            // A channel counts only if local input is enabled and it has a zone; an empty list
            // yields false.
            if (channel.LocalCobraNetInputEnabled && channel.Zone != null) {
               isLocalInputEnabled = true;
               break;
            }
         }
         return isLocalInputEnabled;
      }
   }
}
