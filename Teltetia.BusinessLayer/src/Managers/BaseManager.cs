/*
 * Derived managers report entity changes through the three protected static OnEntity methods, and
 * no instance state is kept here. Each call first runs UpdateProjectState, then builds a
 * UniverseEntityEventArgs for the generic core-entity event, then casts the entity with as to pick
 * any narrower notification. Hardware devices go through one of three parallel switches on
 * DeviceType, and the six amplifier types VO4e, VA8600, VA8150CV, VA4300CV, VA4030 and VA2060 also
 * raise a shared NetworkedAmplifierProcessor event. Only updates add universe and world events;
 * adds and deletes of non-device entities stop after the generic event.
 */
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Network.Services;

namespace Teltetia.BusinessLayer.Managers {
   /// <summary>
   /// Static notification hub. Each change marks the project dirty first, then raises the generic
   /// core-entity event, then any device-type-specific event.
   /// </summary>
   public abstract class BaseManager {
      /// <summary>
      /// Adds have no universe or world branch, so only hardware devices get a second, typed
      /// notification after the generic one.
      /// </summary>
      protected static void OnEntityAdded(object sender, UniverseEntity entity) {
         // Runs before observers are told, so handlers already see the project marked as changed.
         UpdateProjectState();
         // The args object carries the entity to generic observers only; the typed events below
         // receive the device directly.
         UniverseEntityEventArgs eventArgs = new UniverseEntityEventArgs();
         eventArgs.UniverseEntity = entity;
         ObserverService.OnCoreEntityAdded(sender, eventArgs);
         // The as cast yields null for worlds, the universe and any other non-device entity, so
         // those stop after the generic added event.
         HardwareDevice hardwareDevice = entity as HardwareDevice;
         if (hardwareDevice != null) {
            OnHardwareDeviceAdded(sender, hardwareDevice);
         }
      }

      /// <summary>
      /// At most one specific notification follows the generic one, checked in the order device,
      /// universe, world. The early returns keep a device from also being reported as a universe or
      /// world change.
      /// </summary>
      protected static void OnEntityUpdated(object sender, UniverseEntity entity) {
         // Same order as for adds, so update observers also see the project already marked dirty.
         UpdateProjectState();
         UniverseEntityEventArgs eventArgs = new UniverseEntityEventArgs();
         eventArgs.UniverseEntity = entity;
         ObserverService.OnCoreEntityUpdated(sender, eventArgs);
         // Trace for a World: the device cast gives null, IsUniverse is tested next, and if false
         // the World cast succeeds and OnWorldUpdated fires. An entity that is none of the three
         // gets only the generic update.
         HardwareDevice hardwareDevice = entity as HardwareDevice;
         if (hardwareDevice != null) {
            OnHardwareDeviceUpdated(sender, hardwareDevice);
            return;
         }
         // IsUniverse is a flag on the entity rather than a type test, and it is checked before
         // the World cast, so an entity with the flag set gets the universe event and returns even
         // if it is also a World.
         if (entity.IsUniverse) {
            ObserverService.OnUniverseUpdated(sender, entity);
            return;
         }
         // No return is needed on this last branch; anything that is not a World simply ends with
         // the generic event alone.
         World world = entity as World;
         if (world != null) {
            ObserverService.OnWorldUpdated(sender, world);
         }
      }

      /// <summary>
      /// Deletes mirror adds: there is no universe or world delete event, so removing a world is
      /// reported only through the generic core-entity event.
      /// </summary>
      protected static void OnEntityDeleted(object sender, UniverseEntity entity) {
         UpdateProjectState();
         UniverseEntityEventArgs eventArgs = new UniverseEntityEventArgs();
         eventArgs.UniverseEntity = entity;
         ObserverService.OnCoreEntityDeleted(sender, eventArgs);
         HardwareDevice hardwareDevice = entity as HardwareDevice;
         if (hardwareDevice != null) {
            // The generic delete is raised before the typed one, so typed delete observers run
            // after generic observers have already been told.
            OnHardwareDeviceDeleted(sender, hardwareDevice);
         }
      }

      /// <summary>
      /// With no universe loaded, nothing is marked dirty and no config change is signalled.
      /// </summary>
      internal static void UpdateProjectState() {
         // Both flags are only ever set to true here, never cleared, so repeated changes leave
         // them set until other code resets them.
         if (Project.Universe != null) {
            Project.SetDirty(true);
            Project.Universe.ConfigChangeMade = true;
            // Called last, after the local flags are set. Every entity change runs this method, so
            // a batch of five changes notifies the config server five times.
            ConfigServerService.ConfigChangeMade();
         }
      }

      /// <summary>
      /// Device types not listed raise only the generic added event. Amplifier types (VO4e,
      /// VAS5000, VA1081, both VA4300s and VA2060) also raise the NetworkedAmplifierProcessor
      /// event, after their own. A new amplifier type needs both calls here and in the updated and
      /// deleted handlers.
      /// </summary>
      private static void OnHardwareDeviceAdded(object sender, HardwareDevice hardwareDevice) {
         // The switch has no default case, so a DeviceType value without a case raises nothing
         // beyond the generic event and throws no error.
         switch (hardwareDevice.DeviceType) {
            case DeviceType.DS4:
               ObserverService.OnDS4Added(sender, hardwareDevice);
               break;
            // Some observer event names differ from the enum name. Keep each pairing exactly as it
            // is across all three switches.
            case DeviceType.WS4:
               ObserverService.OnWS4Added(sender, hardwareDevice);
               break;
            case DeviceType.DS10:
               ObserverService.OnDS10Added(sender, hardwareDevice);
               break;
            case DeviceType.WS10:
               ObserverService.OnWS10Added(sender, hardwareDevice);
               break;
            case DeviceType.ANC:
               ObserverService.OnANCAdded(sender, hardwareDevice);
               break;
            case DeviceType.VI6:
               ObserverService.OnVI6Added(sender, hardwareDevice);
               break;
            case DeviceType.VI8:
               ObserverService.OnVI8Added(sender, hardwareDevice);
               break;
            case DeviceType.VoIP1:
               ObserverService.OnVoIP1Added(sender, hardwareDevice);
               break;
            case DeviceType.POTS1:
               ObserverService.OnPOTS1Added(sender, hardwareDevice);
               break;
            case DeviceType.VO4:
               ObserverService.OnVO4Added(sender, hardwareDevice);
               break;
            // The type-specific event fires before the shared amplifier event, so amplifier
            // observers run after type observers.
            case DeviceType.VO4e:
               ObserverService.OnVO4eAdded(sender, hardwareDevice);
               ObserverService.OnNetworkedAmplifierProcessorAdded(sender, hardwareDevice);
               break;
            case DeviceType.WR1:
               ObserverService.OnWR1Added(sender, hardwareDevice);
               break;
            case DeviceType.GPIO1:
               ObserverService.OnGPIO1Added(sender, hardwareDevice);
               break;
            case DeviceType.LSI:
               ObserverService.OnLSIAdded(sender, hardwareDevice);
               break;
            // MS1 devices get their own added event here; the VTP sessions in
            // AutoRepeatMessageManager are created separately, only when its Connect runs.
            case DeviceType.MS1:
               ObserverService.OnMS1Added(sender, hardwareDevice);
               break;
            case DeviceType.TTS1:
               ObserverService.OnTTSAdded(sender, hardwareDevice);
               break;
            // Worked trace for a VA8600 add: generic core-entity added, then OnVA8600Added, then
            // OnNetworkedAmplifierProcessorAdded, three events in total for one device.
            case DeviceType.VA8600:
               ObserverService.OnVA8600Added(sender, hardwareDevice);
               ObserverService.OnNetworkedAmplifierProcessorAdded(sender, hardwareDevice);
               break;
            case DeviceType.VA8150CV:
               ObserverService.OnVA8150CVAdded(sender, hardwareDevice);
               ObserverService.OnNetworkedAmplifierProcessorAdded(sender, hardwareDevice);
               break;
            case DeviceType.VA4300CV:
               ObserverService.OnVA4300CVAdded(sender, hardwareDevice);
               ObserverService.OnNetworkedAmplifierProcessorAdded(sender, hardwareDevice);
               break;
            case DeviceType.VA4030:
               ObserverService.OnVA4030Added(sender, hardwareDevice);
               ObserverService.OnNetworkedAmplifierProcessorAdded(sender, hardwareDevice);
               break;
            // VA2060 is the last amplifier case; its two calls follow the same order as every
            // other amplifier case above.
            case DeviceType.VA2060:
               ObserverService.OnVA2060Added(sender, hardwareDevice);
               ObserverService.OnNetworkedAmplifierProcessorAdded(sender, hardwareDevice);
               break;
         }
      }

      /// <summary>
      /// Must match OnHardwareDeviceAdded case for case, so every observer gets matching add,
      /// update and delete events for a type.
      /// </summary>
      private static void OnHardwareDeviceUpdated(object sender, HardwareDevice hardwareDevice) {
         // Reached only from OnEntityUpdated, whose return right after this call keeps a device
         // from reaching the universe and world checks.
         switch (hardwareDevice.DeviceType) {
            case DeviceType.DS4:
               ObserverService.OnDS4Updated(sender, hardwareDevice);
               break;
            case DeviceType.WS4:
               ObserverService.OnWS4Updated(sender, hardwareDevice);
               break;
            case DeviceType.DS10:
               ObserverService.OnDS10Updated(sender, hardwareDevice);
               break;
            case DeviceType.WS10:
               ObserverService.OnWS10Updated(sender, hardwareDevice);
               break;
            case DeviceType.ANC:
               ObserverService.OnANCUpdated(sender, hardwareDevice);
               break;
            case DeviceType.VI6:
               ObserverService.OnVI6Updated(sender, hardwareDevice);
               break;
            case DeviceType.VI8:
               ObserverService.OnVI8Updated(sender, hardwareDevice);
               break;
            case DeviceType.VoIP1:
               ObserverService.OnVoIP1Updated(sender, hardwareDevice);
               break;
            case DeviceType.POTS1:
               ObserverService.OnPOTS1Updated(sender, hardwareDevice);
               break;
            case DeviceType.VO4:
               ObserverService.OnVO4Updated(sender, hardwareDevice);
               break;
            // An observer subscribed to both the VO4e and the shared amplifier update events is
            // called twice for one VO4e change, type event first.
            case DeviceType.VO4e:
               ObserverService.OnVO4eUpdated(sender, hardwareDevice);
               ObserverService.OnNetworkedAmplifierProcessorUpdated(sender, hardwareDevice);
               break;
            case DeviceType.WR1:
               ObserverService.OnWR1Updated(sender, hardwareDevice);
               break;
            case DeviceType.GPIO1:
               ObserverService.OnGPIO1Updated(sender, hardwareDevice);
               break;
            case DeviceType.LSI:
               ObserverService.OnLSIUpdated(sender, hardwareDevice);
               break;
            case DeviceType.MS1:
               ObserverService.OnMS1Updated(sender, hardwareDevice);
               break;
            case DeviceType.TTS1:
               ObserverService.OnTTSUpdated(sender, hardwareDevice);
               break;
            case DeviceType.VA8600:
               ObserverService.OnVA8600Updated(sender, hardwareDevice);
               ObserverService.OnNetworkedAmplifierProcessorUpdated(sender, hardwareDevice);
               break;
            case DeviceType.VA8150CV:
               ObserverService.OnVA8150CVUpdated(sender, hardwareDevice);
               ObserverService.OnNetworkedAmplifierProcessorUpdated(sender, hardwareDevice);
               break;
            case DeviceType.VA4300CV:
               ObserverService.OnVA4300CVUpdated(sender, hardwareDevice);
               ObserverService.OnNetworkedAmplifierProcessorUpdated(sender, hardwareDevice);
               break;
            case DeviceType.VA4030:
               ObserverService.OnVA4030Updated(sender, hardwareDevice);
               ObserverService.OnNetworkedAmplifierProcessorUpdated(sender, hardwareDevice);
               break;
            case DeviceType.VA2060:
               ObserverService.OnVA2060Updated(sender, hardwareDevice);
               ObserverService.OnNetworkedAmplifierProcessorUpdated(sender, hardwareDevice);
               // Without this break the case would not compile, since C# does not allow falling
               // through from one case section to the next.
               break;
         }
      }

      /// <summary>
      /// Must match the added and updated switches. A type missing here would leave observers
      /// holding a deleted device.
      /// </summary>
      private static void OnHardwareDeviceDeleted(object sender, HardwareDevice hardwareDevice) {
         // Runs after UpdateProjectState and the generic delete, so typed delete observers see the
         // project already marked dirty.
         switch (hardwareDevice.DeviceType) {
            case DeviceType.DS4:
               ObserverService.OnDS4Deleted(sender, hardwareDevice);
               break;
            case DeviceType.WS4:
               ObserverService.OnWS4Deleted(sender, hardwareDevice);
               break;
            case DeviceType.DS10:
               ObserverService.OnDS10Deleted(sender, hardwareDevice);
               break;
            case DeviceType.WS10:
               ObserverService.OnWS10Deleted(sender, hardwareDevice);
               break;
            case DeviceType.ANC:
               ObserverService.OnANCDeleted(sender, hardwareDevice);
               break;
            case DeviceType.VI6:
               ObserverService.OnVI6Deleted(sender, hardwareDevice);
               break;
            case DeviceType.VI8:
               ObserverService.OnVI8Deleted(sender, hardwareDevice);
               break;
            case DeviceType.VoIP1:
               ObserverService.OnVoIP1Deleted(sender, hardwareDevice);
               break;
            case DeviceType.POTS1:
               ObserverService.OnPOTS1Deleted(sender, hardwareDevice);
               break;
            case DeviceType.VO4:
               ObserverService.OnVO4Deleted(sender, hardwareDevice);
               break;
            // For amplifiers the shared delete fires after the type delete, the same order as adds
            // and updates, so observers tracking both lists see a consistent sequence.
            case DeviceType.VO4e:
               ObserverService.OnVO4eDeleted(sender, hardwareDevice);
               ObserverService.OnNetworkedAmplifierProcessorDeleted(sender, hardwareDevice);
               break;
            case DeviceType.WR1:
               ObserverService.OnWR1Deleted(sender, hardwareDevice);
               break;
            case DeviceType.GPIO1:
               ObserverService.OnGPIO1Deleted(sender, hardwareDevice);
               break;
            case DeviceType.LSI:
               ObserverService.OnLSIDeleted(sender, hardwareDevice);
               break;
            case DeviceType.MS1:
               ObserverService.OnMS1Deleted(sender, hardwareDevice);
               break;
            case DeviceType.TTS1:
               ObserverService.OnTTSDeleted(sender, hardwareDevice);
               break;
            case DeviceType.VA8600:
               ObserverService.OnVA8600Deleted(sender, hardwareDevice);
               ObserverService.OnNetworkedAmplifierProcessorDeleted(sender, hardwareDevice);
               break;
            case DeviceType.VA8150CV:
               ObserverService.OnVA8150CVDeleted(sender, hardwareDevice);
               ObserverService.OnNetworkedAmplifierProcessorDeleted(sender, hardwareDevice);
               break;
            case DeviceType.VA4300CV:
               ObserverService.OnVA4300CVDeleted(sender, hardwareDevice);
               ObserverService.OnNetworkedAmplifierProcessorDeleted(sender, hardwareDevice);
               break;
            case DeviceType.VA4030:
               ObserverService.OnVA4030Deleted(sender, hardwareDevice);
               ObserverService.OnNetworkedAmplifierProcessorDeleted(sender, hardwareDevice);
               break;
            case DeviceType.VA2060:
               ObserverService.OnVA2060Deleted(sender, hardwareDevice);
               // For a VA2060 delete, observers receive three events in order: generic core
               // delete, VA2060 delete, then shared amplifier delete.
               ObserverService.OnNetworkedAmplifierProcessorDeleted(sender, hardwareDevice);
               break;
         }
      }
   }
}
