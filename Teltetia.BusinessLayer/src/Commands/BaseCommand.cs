/*
 * Turns add, update and delete operations on universe entities into notifications. Each path first
 * updates project state through UpdateProjectState, then raises a generic core-entity event on
 * ObserverService, then, for hardware, one or two per-model events chosen by DeviceType. Updates
 * also send universe and world entities to their own events. All shared state lives statically on
 * Project and ObserverService, so subclasses use these protected helpers from their Execute
 * overrides. The project flags are set before any observer is called, so when a universe is
 * loaded, handlers already see the project as dirty.
 */
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.BusinessLayer.Commands
{
    // Public class contains simple event handlers
    public class BaseCommand
    {
        /// <summary>
        /// The constructor is protected, so outside code cannot create a BaseCommand directly; only
        /// a derived command can.
        /// </summary>
        protected BaseCommand()
        { }


        /// <summary>
        /// Shared add path: marks the project changed, raises the generic event, then the per-model
        /// device events when the entity is hardware.
        /// </summary>
        protected static void OnEntityAdded(object sender, UniverseEntity entity)
        {
            // Called with the default configChangeMade of true, so an add always sets
            // ConfigChangeMade when a universe is loaded.
            UpdateProjectState();

            // There is no null check on this path: a null entity still raises the generic event
            // with a null UniverseEntity, and the hardware test below is then false.
            var eventArgs = new UniverseEntityEventArgs { UniverseEntity = entity };
            ObserverService.OnCoreEntityAdded(sender, eventArgs);
            // Special case -- hardware device added -- trigger additional events
            if (entity as HardwareDevice != null)
            {
                // The generic added event is raised before the per-model event, so the two always
                // reach observers in that order.
                OnHardwareDeviceAdded(sender, entity as HardwareDevice);
            }
            
        }

        /// <summary>
        /// configChangeMade set to false still marks the project dirty but leaves ConfigChangeMade
        /// unchanged, for edits that do not alter the configuration.
        /// </summary>
        protected static void OnEntityUpdated(object sender, UniverseEntity entity, bool configChangeMade = true)
        {
            // The flag is passed on unchanged. For example, updating a VA4030 with false while a
            // universe is loaded sets the dirty flag, leaves ConfigChangeMade as it was, and then
            // raises OnCoreEntityUpdated, OnVA4030Updated and
            // OnNetworkedAmplifierProcessorUpdated.
            UpdateProjectState(configChangeMade);

            // A null entity only updates project state; no event is raised.
            if (entity != null)
            {
                var eventArgs = new UniverseEntityEventArgs { UniverseEntity = entity };
                // The generic update is raised for every non-null entity, before any of the
                // special cases below.
                ObserverService.OnCoreEntityUpdated(sender, eventArgs);
                // Special case -- hardware device updated -- trigger additional events
                if (entity as HardwareDevice != null)
                {
                    // The branches form an else-if chain tested in this order. A hardware device
                    // gets only its model events, never the universe or world ones. An entity that
                    // is both a World and has IsUniverse set raises only OnUniverseUpdated.
                    OnHardwareDeviceUpdated(sender, entity as HardwareDevice);
                }
                // Special case -- update Universe -- trigger additional events
                else if (entity.IsUniverse)
                {
                    // Unlike the generic event, the universe event receives the entity itself
                    // rather than a UniverseEntityEventArgs.
                    ObserverService.OnUniverseUpdated(sender, entity);
                }
                else if (entity as World != null)
	            {
		            // The world event gets the entity cast to World; this branch runs only when
		            // the cast succeeds and the earlier branches did not match.
		            ObserverService.OnWorldUpdated(sender, entity as World);
	            }
            }
            
        }

        /// <summary>
        /// Deletes mirror the add path: the project flags are set, the generic deleted event is
        /// raised, then the model events for hardware. There is no null check here either.
        /// </summary>
        protected static void OnEntityDeleted(object sender, UniverseEntity entity)
        {
            // Uses the default of true, so a delete marks both the dirty flag and ConfigChangeMade
            // when a universe is loaded.
            UpdateProjectState();

            var eventArgs = new UniverseEntityEventArgs { UniverseEntity = entity };
            ObserverService.OnCoreEntityDeleted(sender, eventArgs);
            // Special case -- hardware device deleted -- trigger additional events
            if (entity as HardwareDevice != null)
            {
                OnHardwareDeviceDeleted(sender, entity as HardwareDevice);
            }
            
        }

        /// <summary>
        /// Does nothing while no universe is loaded, so commands run before a project opens leave
        /// the dirty flag unchanged.
        /// </summary>
        private static void UpdateProjectState(bool configChangeMade = true)
        {
            // With no universe, both the dirty flag and ConfigChangeMade are left alone. The check
            // also keeps the ConfigChangeMade write below from touching a null Universe.
            if (Project.Universe != null)
            {
                // The dirty flag is set whatever configChangeMade says. Only the second flag
                // depends on the argument.
                Project.SetDirty(true);

                if (configChangeMade)
                {
                    // This class only ever sets ConfigChangeMade to true; nothing here clears it.
                    Project.Universe.ConfigChangeMade = true;
                }
            }
        }

        /// <summary>
        /// Raises the per-model added event; the amplifier processor models also raise the shared
        /// networked amplifier processor event, after their own. A model without a case raises
        /// nothing here.
        /// </summary>
        private static void OnHardwareDeviceAdded(object sender, HardwareDevice hardwareDevice)
        {
            // The choice rests only on the DeviceType value, not on the object's runtime class.
            // There is no default branch, so a model without a case falls through without an
            // error.
            switch (hardwareDevice.DeviceType)
            {
                case DeviceType.DS4:
                    ObserverService.OnDS4Added(sender, hardwareDevice);
                    break;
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
                case DeviceType.VO4:
                    ObserverService.OnVO4Added(sender, hardwareDevice);
                    break;
                case DeviceType.VO4e:
                    ObserverService.OnVO4eAdded(sender, hardwareDevice);
                    // The shared networked amplifier processor event is raised by six models in
                    // this switch: VO4e and the five VA models.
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
                case DeviceType.MS1:
                    ObserverService.OnMS1Added(sender, hardwareDevice);
                    break;
                case DeviceType.TTS1:
                    // The TTS1 model maps to the OnTTSAdded handler, which has no 1 in its name;
                    // the update and delete switches follow the same pattern.
                    ObserverService.OnTTSAdded(sender, hardwareDevice);
                    break;
                case DeviceType.VA8600:
                    ObserverService.OnVA8600Added(sender, hardwareDevice);
                    // Each VA model raises its own event first and the shared one second, so a
                    // listener to both sees the model event first.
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
                case DeviceType.VA2060:
                    ObserverService.OnVA2060Added(sender, hardwareDevice);
                    ObserverService.OnNetworkedAmplifierProcessorAdded(sender, hardwareDevice);
                    break;
                case DeviceType.POTS1:
                    ObserverService.OnPOTS1Added(sender, hardwareDevice);
                    break;
                case DeviceType.VoIP1:
                    ObserverService.OnVoIP1Added(sender, hardwareDevice);
                    break;
            }
        }

        /// <summary>
        /// Same mapping as the added events; both tables must be kept matching when a model is
        /// added.
        /// </summary>
        private static void OnHardwareDeviceUpdated(object sender, HardwareDevice hardwareDevice)
        {
            // This switch is reached only after the generic updated event, and only for non-null
            // hardware entities.
            switch (hardwareDevice.DeviceType)
            {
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
                case DeviceType.VO4:
                    ObserverService.OnVO4Updated(sender, hardwareDevice);
                    break;
                case DeviceType.VO4e:
                    ObserverService.OnVO4eUpdated(sender, hardwareDevice);
                    // As in the added switch, the same six models also raise the shared networked
                    // amplifier processor update, after their own update.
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
                    // TTS1 again maps to the OnTTS handler name, matching the added and deleted
                    // switches.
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
                    break;
                case DeviceType.POTS1:
                    ObserverService.OnPOTS1Updated(sender, hardwareDevice);
                    break;
                case DeviceType.VoIP1:
                    ObserverService.OnVoIP1Updated(sender, hardwareDevice);
                    break;
            }
        }



        /// <summary>
        /// Same mapping for deletes; the amplifier processor models again raise the shared event
        /// second.
        /// </summary>
        private static void OnHardwareDeviceDeleted(object sender, HardwareDevice hardwareDevice)
        {
            // This switch is reached only after the generic deleted event. A model without a case
            // raises nothing beyond that generic event.
            switch (hardwareDevice.DeviceType)
            {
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
                case DeviceType.VO4:
                    ObserverService.OnVO4Deleted(sender, hardwareDevice);
                    break;
                case DeviceType.VO4e:
                    ObserverService.OnVO4eDeleted(sender, hardwareDevice);
                    // The shared delete follows the VO4e delete, so listeners to both see the
                    // model event first.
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
                    // TTS1 again maps to the OnTTS handler name, matching the other two switches.
                    ObserverService.OnTTSDeleted(sender, hardwareDevice);
                    break;
                case DeviceType.VA8600:
                    ObserverService.OnVA8600Deleted(sender, hardwareDevice);
                    // The same six models as in the other two switches raise the shared deleted
                    // event; a model added to one list must be added to all three.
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
                    ObserverService.OnNetworkedAmplifierProcessorDeleted(sender, hardwareDevice);
                    break;
                case DeviceType.POTS1:
                    ObserverService.OnPOTS1Deleted(sender, hardwareDevice);
                    break;
                case DeviceType.VoIP1:
                    ObserverService.OnVoIP1Deleted(sender, hardwareDevice);
                    break;
            }
        }

        /// <summary>
        /// The base Execute does nothing, so running a command that does not override it changes no
        /// state and raises no events.
        /// </summary>
        public virtual void Execute()
        { }
    }
}
