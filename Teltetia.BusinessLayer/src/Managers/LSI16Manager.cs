using System;
using System.Collections.Generic;
using System.Linq;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Resource;

namespace Teltetia.BusinessLayer.Managers
{
    /// <summary>
    /// Manages the emergency interface units of a world. Each world keeps at most one master LSI;
    /// the first LSI added becomes master and deleting the master hands the role to the first
    /// remaining LSI.
    /// </summary>
    public class LSI16Manager : DeviceManager<LSI>, IEVariantDeviceManager<LSI>
    {
        /// <summary>
        /// Without large master/slave support a world takes at most 5 LSIs; with it, the limit is
        /// SystemLimits.MaxLSIs.
        /// </summary>
        protected override int SystemLimit
        {
            get
            {
                if (Project.Universe.ProjectInfo.SupportLargeMasterSlaveEmergencySystems)
                    return SystemLimits.MaxLSIs;

                return 5;
            }
        }

        public override bool CanAdd(World world)
        {
            // Checks the small-system cap of 5 before the general cap, so without large-system
            // support a sixth LSI is refused even when MaxLSIs is higher.
            if (world.LSIs.Count >= 5 && !Project.Universe.ProjectInfo.SupportLargeMasterSlaveEmergencySystems)
                return false;

            return world.LSIs.Count < SystemLimits.MaxLSIs;
        }

        /// <summary>
        /// Add this LSI to the specified world
        /// </summary>
        /// <param name="world"></param>
        /// <returns></returns>
        public override LSI Add(World world)
        {
            return Add(world, false);
        }

        /// <summary>
        /// Create new LSI independent of anything.
        /// </summary>
        /// <returns></returns>
        public override LSI Create()
        {
            return Create(false);
        }

        /// <summary>
        /// Create a new LSI WITH generated Id accordingly to the given world.
        /// LSI is created INDEPENDENT from the world.
        /// </summary>
        /// <param name="world"></param>
        /// <returns></returns>
        public override LSI CreateAndAssignId(World world)
        {
            return CreateAndAssignId(world, false);
        }

        #region Methods

        /// <summary>
        /// Add this LSI to the specified world
        /// </summary>
        /// <param name="world"></param>
        /// <param name="isEVariant">Is an E-variant LSI (connect peer to an LSI or MS16)</param>
        /// <returns></returns>
        public virtual LSI Add(World world, bool isEVariant)
        {
            // Create and assign ID according to the given world
            LSI lsi = CreateAndAssignId(world, isEVariant);

            // The LSI count is read before the device is added, so a count of zero means this is
            // the first LSI and it becomes master.
            if (world.LSIs.Count == 0)
                lsi.IsMaster = true;

            AddExistingDeviceToWorld(world, lsi);
            return lsi;
        }

        /// <summary>
        /// Must run before the LSI is put into world.LSIs, because the master check relies on the
        /// list still being empty.
        /// </summary>
        protected override void AddDeviceToWorld(World world, LSI lsi)
        {
            // If first LSI in the world, then automatically set as master to implicitly guarantee that
            // each emergency system will have a master LSI
            if (world.LSIs.Count == 0)
            {
                lsi.IsMaster = true;
                // A master always gets system fault reset enabled; SetMaster applies the same rule
                // when the role moves.
                lsi.EnableSystemFaultReset = true;
            }

            world.LSIs.Add(lsi);

            // Observers are told only after the LSI is in the world list, so handlers see it
            // there.
            BaseManager.OnEntityAdded(this, lsi);
        }

        /// <summary>
        /// Create new LSI independent of anything
        /// </summary>
        /// <param name="isEVariant">Is an E-variant LSI (connect peer to an LSI or MS16)</param>
        /// <returns></returns>
        public LSI Create(bool isEVariant)
        {
            LSI lsi = new LSI();

            lsi.Description = isEVariant ? Resources.IdLSI16e : Resources.IdLSI;
            // This name is only a placeholder; CreateAndAssignId replaces it with one that
            // includes the Id.
            lsi.Name = string.Format("{0}", isEVariant ? Resources.IdLSI16e : Resources.IdLSI);
            lsi.EnablePoE1FaultAlarm = true;
            lsi.EnablePoE2FaultAlarm = true;
            lsi.IsAnEVariant = isEVariant;

            // Enable the local RS-232 port by default
            lsi.RS232IsLocal = true;

            // By default, the 16e has an IM16 for the option module
            if (isEVariant)
                lsi.OptionModule = new IM16();

            // Add four emergency zone inputs
            for (int i = 1; i <= 4; i++)
            {
                DeviceEmergencyZoneInput emergencyInput = new DeviceEmergencyZoneInput();
                emergencyInput.Name = Resources.IdInputChannel + " " + i;
                emergencyInput.Description = Resources.IdInputChannel;

                lsi.EmergencyZoneInputs.Add(emergencyInput);
            }

            // Add 4 Default Connection Names
            for (int i = 0; i < 4; i++)
            {
                // Four empty entries, one for each of the four connection names, so later code can
                // index into them without adding first.
                lsi.ConnectionNames.Add(String.Empty);
            }

            // Insert indicator assignments in the list in the right order
            for (byte id = 2; id <= 16; id++)
            {
                LSI16eIndicatorAssignment irAssignment = new LSI16eIndicatorAssignment(lsi, id);
                lsi.LSI16eIndicatorAssignments.Add(irAssignment);
            }

            return lsi;
        }

        /// <summary>
        /// Create a new LSI WITH generated Id accordingly to the given world.
        /// LSI is created INDEPENDENT from the world.
        /// </summary>
        /// <param name="world">world to calculate equipment Id</param>
        /// <param name="isEVariant">Is an E-variant LSI (connect peer to an LSI or MS16)</param>
        /// <returns></returns>
        public LSI CreateAndAssignId(World world, bool isEVariant)
        {
            // NOTE: Create() will add the world as a parent to the new LSI thus some methods
            // which utilized IParent.GetParent() will take the wrong world into consideration. 
            // We need to create and set the world first prior invoking the Create() method.
            LSI lsi = Create(isEVariant);
            // The world must be set before the Id is assigned, because Ids are unique only within
            // a world.
            lsi.World = world;

            IdManager.AssignNextAvailableId(lsi);
            // The name uses the new Id, for example "LSI (3)" for Id 3.
            lsi.Name = string.Format("{0} ({1})", isEVariant ? Resources.IdLSI16e : Resources.IdLSI, lsi.Id);

            return lsi;
        }

        public void Update(LSI lsi)
        {
            // Revalidates emergency message events in the whole world after an LSI changes.
            LogicEventManager.ValidateEmegencyMessageEvents(lsi.World);
        }

        public override bool Delete(LSI lsi16)
        {
            // Clean-up runs only when the LSI was really in the list; deleting an LSI that is not
            // there returns false and changes nothing.
            if (lsi16.World.LSIs.Remove(lsi16))
            {
                // Reset the indicator assignments that might have used this device
                LogicEventManager.ValidateEmegencyMessageEvents(lsi16.World);

                // Need to assign another master if exists
                if (lsi16.IsMaster && lsi16.World.LSIs.Count > 0)
                    this.SetMaster(lsi16.World.LSIs[0]);

                BaseManager.OnEntityDeleted(this, lsi16);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Used by (S)MDC to delete LSI and its sub-devices.
        /// </summary>
        /// <param name="lsi16"></param>
        /// <returns></returns>
        public virtual bool DeleteSubDevices(LSI lsi16)
        {
            // Devices belonging to this LSI's emergency system are deleted first; after that, the
            // LSI itself is removed in the same way as in Delete.
            if (lsi16.World.EmergencySystemConfiguration.Contains(lsi16))
            {
                IList<HardwareDevice> devicesInEmergencySystem = lsi16.World.EmergencySystemConfiguration.GetDevices(lsi16);

                foreach (HardwareDevice device in devicesInEmergencySystem)
                {
                    Manager.DeleteHardware(device);
                }
            }

            if (lsi16.World.LSIs.Remove(lsi16))
            {
                // Reset the indicator assignments that might have used this device
                LogicEventManager.ValidateEmegencyMessageEvents(lsi16.World);

                // Need to assign another master if exists
                if (lsi16.IsMaster && lsi16.World.LSIs.Count > 0)
                    this.SetMaster(lsi16.World.LSIs[0]);

                BaseManager.OnEntityDeleted(this, lsi16);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Retrieve all emergency messages assigned to the given emergency zone among the emergency
        /// inputs of the given LSI.
        /// </summary>
        /// <param name="emergencyZone">may be null, will return empty list in this case</param>
        /// <param name="includeMuteMessage">include/not include the mute messages in the returned list</param>
        /// <returns></returns>
        public static List<EmergencyMessage> GetAssignedEmergencyMessages(EmergencyZone emergencyZone, Boolean includeMuteMessage, LSI lsi)
        {
            List<EmergencyMessage> emergencyMessages = new List<EmergencyMessage>();

            if (emergencyZone != null)
            {
                // Get device level emergency messages
                foreach (DeviceEmergencyZoneInput eInput in lsi.EmergencyZoneInputs)
                {
                    if (eInput.EmergencyZone == emergencyZone && eInput.EmergencyMessage != null)
                    {
                        if (includeMuteMessage || !eInput.EmergencyMessage.IsMuteMessage)
                        {
                            if (!emergencyMessages.Contains(eInput.EmergencyMessage))
                                emergencyMessages.Add(eInput.EmergencyMessage);
                        }
                    }
                }

                // Get option module input emergency messages
                IM16 optionModuleAsIM16 = lsi.OptionModule as IM16;
                if (optionModuleAsIM16 != null) // We have an IM16 module
                {
                    foreach (LSIInput iInput in optionModuleAsIM16.Inputs)
                    {
                        if (iInput.EmergencyZone == emergencyZone && iInput.EmergencyMessage != null)
                        {
                            if (includeMuteMessage || !iInput.EmergencyMessage.IsMuteMessage)
                            {
                                if (iInput.Function == LSIInputFunctions.Alarm && !emergencyMessages.Contains(iInput.EmergencyMessage))
                                    emergencyMessages.Add(iInput.EmergencyMessage);
                            }
                        }
                    }
                }

                // Get virtual input emergency messages
                foreach (LSIInput iInput in lsi.VirtualInputs)
                {
                    if (iInput.EmergencyZone == emergencyZone && iInput.EmergencyMessage != null)
                    {
                        if (includeMuteMessage || !iInput.EmergencyMessage.IsMuteMessage)
                        {
                            if (iInput.Function == LSIInputFunctions.Alarm && !emergencyMessages.Contains(iInput.EmergencyMessage))
                                emergencyMessages.Add(iInput.EmergencyMessage);
                        }
                    }
                }
            }

            return emergencyMessages;
        }

        /// <summary>
        /// Returns true if any LSI in the world has this zone and message pair on one of its
        /// inputs.
        /// </summary>
        public static Boolean IsEmergencyMessageAssignedToEmergencyInput(EmergencyZone emergencyZone, EmergencyMessage emergencyMessage, World world)
        {
            foreach(LSI lsi in world.LSIs)
            {
                if(IsEmergencyMessageAssignedToEmergencyInput(emergencyZone, emergencyMessage, lsi))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A null zone and null message will also match an input where both are unset, because
        /// there is no null guard here.
        /// </summary>
        public static Boolean IsEmergencyMessageAssignedToEmergencyInput(EmergencyZone emergencyZone, EmergencyMessage emergencyMessage, LSI lsi)
        {
            // check device level emergency messages
            foreach (DeviceEmergencyZoneInput eInput in lsi.EmergencyZoneInputs)
            {
                if(eInput.EmergencyZone == emergencyZone && eInput.EmergencyMessage == emergencyMessage)
                {
                    return true;
                }
            }

            // check option module input emergency messages
            IM16 optionModuleAsIM16 = lsi.OptionModule as IM16;
            if(optionModuleAsIM16 != null)
            {
                foreach(LSIInput iInput in optionModuleAsIM16.Inputs)
                {
                    if(iInput.Function == LSIInputFunctions.Alarm
                        && iInput.EmergencyZone == emergencyZone
                        && iInput.EmergencyMessage == emergencyMessage)
                    {
                        return true;
                    }
                }
            }

            // check virtual input emergency messages
            foreach(LSIInput iInput in lsi.VirtualInputs)
            {
                if(iInput.Function == LSIInputFunctions.Alarm
                    && iInput.EmergencyZone == emergencyZone
                    && iInput.EmergencyMessage == emergencyMessage)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Check whether the given emergency zone is currently used in any of the emergency inputs
        /// of the given LSI.
        /// </summary>
        /// <param name="emergencyZone"></param>
        /// <returns></returns>
        public static Boolean IsEmergencyZoneUsed(EmergencyZone emergencyZone, LSI lsi)
        {
            // A null zone is treated as unused.
            if (emergencyZone != null)
            {
                // Check inputs at device level
                foreach (DeviceEmergencyZoneInput eInput in lsi.EmergencyZoneInputs)
                {
                    if (eInput.EmergencyZone == emergencyZone)
                        return true;
                }

                // Check inputs at option module level
                IM16 optionModuleAsIM16 = lsi.OptionModule as IM16;
                if (optionModuleAsIM16 != null) // We have an IM16 module
                {
                    foreach (LSIInput iInput in optionModuleAsIM16.Inputs)
                    {
                        if (iInput.EmergencyZone == emergencyZone && iInput.Function == LSIInputFunctions.Alarm)
                            return true;
                    }
                }

                // Check inputs at virtual input level
                foreach (LSIInput iInput in lsi.VirtualInputs)
                {
                    if (iInput.EmergencyZone == emergencyZone && iInput.Function == LSIInputFunctions.Alarm)
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the first LSI marked as master, or null if no LSI is master.
        /// </summary>
        public static LSI GetMaster(World world)
        {
            foreach (LSI lsi in world.LSIs)
            {
                if (lsi.IsMaster)
                    return lsi;
            }
            return null;
        }

        public void SetMaster(LSI lsi)
        {
            // Does nothing if lsi is null or already master, so no update events fire in those
            // cases.
            if (lsi != null && lsi.IsMaster == false)
            {
                // Clear previous master in world if set
                foreach (LSI curLSI in lsi.World.LSIs)
                {
                    if (curLSI != lsi && curLSI.IsMaster)
                    {
                        curLSI.IsMaster = false;

                        // Reset the "all emergency zones" checkbox on logic inputs because only a master supports this
                        // Device level
                        foreach (LSIInput iInput in curLSI.VirtualInputs)
                        {
                            // Only a master supports "all system emergency zones", so a demoted
                            // LSI must have this cleared on its virtual inputs and its IM16
                            // inputs.
                            iInput.AllSystemEmergencyZones = false;
                        }

                        // Option (IM) module level
                        if (curLSI.OptionModule != null)
                        {
                            IM16 optionModuleAsIM16 = curLSI.OptionModule as IM16;
                            if (optionModuleAsIM16 != null) // We have an IM16 module
                            {
                                foreach (LSIInput iInput in optionModuleAsIM16.Inputs)
                                {
                                    iInput.AllSystemEmergencyZones = false;
                                }
                            }
                        }

                        BaseManager.OnEntityUpdated(this, curLSI);
                    }
                }

                lsi.IsMaster = true;
                lsi.EnableSystemFaultReset = true;
                BaseManager.OnEntityUpdated(this, lsi);
            }
        }

        #endregion
    }
}
