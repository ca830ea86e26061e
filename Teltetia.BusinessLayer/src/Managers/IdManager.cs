/*
 * Hands out and changes byte ids for device and zone entities, byte ids for worlds and uint ids
 * for control handles. Each kind searches its own scope: an entity's type selects, through a table
 * filled in the static constructor, the World collection to scan; worlds are scanned across
 * Project.Universe.Worlds; control handles across their World's ControlHandles. The search always
 * takes the lowest unused id in the range and returns 0 when every id is taken, which the
 * AssignNextAvailableId overloads treat as failure. The ChangeId overloads set the new id and, for
 * entities and worlds, raise an observer event carrying the old id when it actually changed.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Managers
{
    /// <summary>
    /// Helper functions.
    /// </summary>
    public static class IdManager
    {
        /// <summary>
        /// Used by 'GetNextAvailableId' to compare an element with the
        /// available id.
        /// </summary>
        private delegate byte GetNextAvailableIdHandler(World world);

        /// <summary>
        /// These hashtables will store the min and max id for a device type.
        /// </summary>
        private static readonly Dictionary<Type, byte> minimumIds;
        /// <summary>
        /// Holds 255, the largest byte value, for every registered type.
        /// </summary>
        private static readonly Dictionary<Type, byte> maximumIds;
        /// <summary>
        /// Maps an entity's exact runtime type to the function that picks that type's collection
        /// out of a World; a type missing here makes the public GetNextAvailableId throw
        /// KeyNotFoundException, and a second Add of the same type in the static constructor would
        /// make the class fail to initialize.
        /// </summary>
        private static readonly Dictionary<Type, GetNextAvailableIdHandler> getNextAvailableIdGetters;
        /// <summary>
        /// Static Constructor.
        /// </summary>
        static IdManager()
        {
            /// min id for a device
            minimumIds = new Dictionary<Type, byte>();

            // Every type starts at 1, keeping 0 free as the value that GetNextAvailableId returns
            // when no id is left and that AssignNextAvailableId treats as an unassigned entity.
            minimumIds.Add(typeof(DS4),   (byte)1);
            minimumIds.Add(typeof(WS4),   (byte)1);
            minimumIds.Add(typeof(DS10),  (byte)1);
            minimumIds.Add(typeof(WS10),  (byte)1);
            minimumIds.Add(typeof(VI6),   (byte)1);
            minimumIds.Add(typeof(VI8),   (byte)1);
            minimumIds.Add(typeof(VO4),   (byte)1);
            minimumIds.Add(typeof(LSI),   (byte)1);
            minimumIds.Add(typeof(MS1),   (byte)1);
            minimumIds.Add(typeof(TTS1),  (byte)1);
            minimumIds.Add(typeof(WR1),   (byte)1);
            minimumIds.Add(typeof(VA8600), (byte)1);
            minimumIds.Add(typeof(VA8150CV), (byte)1);
            minimumIds.Add(typeof(VA4300CV), (byte)1);
            minimumIds.Add(typeof(VA4030), (byte)1);
            minimumIds.Add(typeof(VA2060), (byte)1);
            minimumIds.Add(typeof(VO4e),  (byte)1);
            minimumIds.Add(typeof(ANC),   (byte)1);
            minimumIds.Add(typeof(GPIO1), (byte)1);
            minimumIds.Add(typeof(VoIP1), (byte)1);
            minimumIds.Add(typeof(POTS1), (byte)1);

            // Zones and emergency zones use the same 1 to 255 range as devices but are searched in
            // their own World collections, so a zone and a device may hold the same number.
            minimumIds.Add(typeof(Zone),  (byte)1);
            minimumIds.Add(typeof(EmergencyZone),  (byte)1);

            // max id for a device
            maximumIds = new Dictionary<Type, byte>();

            maximumIds.Add(typeof(DS4),   (byte)255);
            maximumIds.Add(typeof(WS4),   (byte)255);
            maximumIds.Add(typeof(DS10),  (byte)255);
            maximumIds.Add(typeof(WS10),  (byte)255);
            maximumIds.Add(typeof(VI6),   (byte)255);
            maximumIds.Add(typeof(VI8),   (byte)255);
            maximumIds.Add(typeof(VO4),   (byte)255);
            maximumIds.Add(typeof(LSI),   (byte)255);
            maximumIds.Add(typeof(MS1),   (byte)255);
            maximumIds.Add(typeof(TTS1),  (byte)255);
            maximumIds.Add(typeof(WR1),   (byte)255);
            maximumIds.Add(typeof(VA8600), (byte)255);
            maximumIds.Add(typeof(VA8150CV), (byte)255);
            maximumIds.Add(typeof(VA4300CV), (byte)255);
            maximumIds.Add(typeof(VA4030), (byte)255);
            maximumIds.Add(typeof(VA2060), (byte)255);
            maximumIds.Add(typeof(VO4e),  (byte)255);
            maximumIds.Add(typeof(ANC),   (byte)255);
            maximumIds.Add(typeof(GPIO1), (byte)255);
            maximumIds.Add(typeof(VoIP1), (byte)255);
            maximumIds.Add(typeof(POTS1), (byte)255);

            maximumIds.Add(typeof(Zone),  (byte)255);
            maximumIds.Add(typeof(EmergencyZone),  (byte)255);

            getNextAvailableIdGetters = new Dictionary<Type, GetNextAvailableIdHandler>();

            // Each getter passes 1 and 255 directly instead of reading minimumIds or maximumIds,
            // so editing those tables does not change the range searched.
            getNextAvailableIdGetters.Add(typeof(DS4),   new GetNextAvailableIdHandler(GetNextAvailableDS4Id));
            getNextAvailableIdGetters.Add(typeof(WS4),   new GetNextAvailableIdHandler(GetNextAvailableWS4Id));
            getNextAvailableIdGetters.Add(typeof(DS10),  new GetNextAvailableIdHandler(GetNextAvailableDS10Id));
            getNextAvailableIdGetters.Add(typeof(WS10),  new GetNextAvailableIdHandler(GetNextAvailableWS10Id));
            getNextAvailableIdGetters.Add(typeof(VI6),   new GetNextAvailableIdHandler(GetNextAvailableVI6Id));
            getNextAvailableIdGetters.Add(typeof(VI8),   new GetNextAvailableIdHandler(GetNextAvailableVI8Id));
            getNextAvailableIdGetters.Add(typeof(VO4),   new GetNextAvailableIdHandler(GetNextAvailableVO4Id));
            getNextAvailableIdGetters.Add(typeof(LSI),   new GetNextAvailableIdHandler(GetNextAvailableLSIId));
            getNextAvailableIdGetters.Add(typeof(MS1),   new GetNextAvailableIdHandler(GetNextAvailableMS1Id));
            getNextAvailableIdGetters.Add(typeof(WR1),   new GetNextAvailableIdHandler(GetNextAvailableWR1Id));
            getNextAvailableIdGetters.Add(typeof(TTS1),  new GetNextAvailableIdHandler(GetNextAvailableTTSId));
            getNextAvailableIdGetters.Add(typeof(VA8600), new GetNextAvailableIdHandler(GetNextAvailableVA8600Id));
            getNextAvailableIdGetters.Add(typeof(VA8150CV), new GetNextAvailableIdHandler(GetNextAvailableVA8150CVId));
            getNextAvailableIdGetters.Add(typeof(VA4300CV), new GetNextAvailableIdHandler(GetNextAvailableVA4300CVId));
            getNextAvailableIdGetters.Add(typeof(VA4030), new GetNextAvailableIdHandler(GetNextAvailableVA4030Id));
            getNextAvailableIdGetters.Add(typeof(VA2060), new GetNextAvailableIdHandler(GetNextAvailableVA2060Id));
            getNextAvailableIdGetters.Add(typeof(VO4e),  new GetNextAvailableIdHandler(GetNextAvailableVO4eId));
            getNextAvailableIdGetters.Add(typeof(ANC),   new GetNextAvailableIdHandler(GetNextAvailableANCId));
            getNextAvailableIdGetters.Add(typeof(GPIO1), new GetNextAvailableIdHandler(GetNextAvailableGPIO1Id));
            getNextAvailableIdGetters.Add(typeof(VoIP1), new GetNextAvailableIdHandler(GetNextAvailableVoIP1Id));
            getNextAvailableIdGetters.Add(typeof(POTS1), new GetNextAvailableIdHandler(GetNextAvailablePOTS1Id));

            getNextAvailableIdGetters.Add(typeof(Zone),  new GetNextAvailableIdHandler(GetNextAvailableZoneId));
            getNextAvailableIdGetters.Add(typeof(EmergencyZone),  new GetNextAvailableIdHandler(GetNextAvailableEmergencyZoneId));
        }
        
        /// <summary>
        /// Ids are unique only within one collection of one World; the same POTS1 id may exist in
        /// another world or in another device collection.
        /// </summary>
        private static byte GetNextAvailablePOTS1Id(World world)
        {
            return GetNextAvailableId(world.POTS1s, (byte)1, (byte)255);
        }

        private static byte GetNextAvailableVoIP1Id(World world)
        {
            return GetNextAvailableId(world.VoIP1s, (byte)1, (byte)255);
        }

        private static byte GetNextAvailableTTSId(World world)
        {
            return GetNextAvailableId(world.TTS1s, (byte)1, (byte)255);
        }

        private static byte GetNextAvailableDS10Id(World world)
        {
            return GetNextAvailableId(world.DS10s, (byte)1, (byte)255);
        }

        private static byte GetNextAvailableLSIId(World world)
        {
            return GetNextAvailableId(world.LSIs, (byte)1, (byte)255);
        }

        private static byte GetNextAvailableWR1Id(World world)
        {
            return GetNextAvailableId(world.WR1s, (byte)1, (byte)255);
        }

        private static byte GetNextAvailableANCId(World world)
        {
            return GetNextAvailableId(world.ANCs, (byte)1, (byte)255);
        }

        private static byte GetNextAvailableVI6Id(World world)
        {
            return GetNextAvailableId(world.VI6s, (byte)1, (byte)255);
        }

        private static byte GetNextAvailableVI8Id(World world)
        {
            return GetNextAvailableId(world.VI8s, (byte)1, (byte)255);
        }

        private static byte GetNextAvailableDS4Id(World world)
        {
            return GetNextAvailableId(world.DS4s, (byte)1, (byte)255);
        }

        private static byte GetNextAvailableWS4Id(World world)
        {
            return GetNextAvailableId(world.WS4s, (byte)1, (byte)255);
        }
        
        private static byte GetNextAvailableWS10Id(World world)
        {
            return GetNextAvailableId(world.WS10s, (byte)1, (byte)255);
        }
        
        private static byte GetNextAvailableMS1Id(World world)
        {
            return GetNextAvailableId(world.MS1s, (byte)1, (byte)255);
        }
        
        private static byte GetNextAvailableVO4Id(World world)
        {
            return GetNextAvailableId(world.VO4s, (byte)1, (byte)255);
        }

        private static byte GetNextAvailableVO4eId(World world)
        {
            return GetNextAvailableId(world.VO4es, (byte)1, (byte)255);
        }

        private static byte GetNextAvailableVA2060Id(World world)
        {
            return GetNextAvailableId(world.VA2060s, (byte)1, (byte)255);
        }

        private static byte GetNextAvailableVA4030Id(World world)
        {
            return GetNextAvailableId(world.VA4030s, (byte)1, (byte)255);
        }

        private static byte GetNextAvailableVA8600Id(World world)
        {
            return GetNextAvailableId(world.VA8600s, (byte)1, (byte)255);
        }

        private static byte GetNextAvailableVA8150CVId(World world)
        {
            return GetNextAvailableId(world.VA8150CVs, (byte)1, (byte)255);
        }

        private static byte GetNextAvailableVA4300CVId(World world)
        {
            return GetNextAvailableId(world.VA4300CVs, (byte)1, (byte)255);
        }

        private static byte GetNextAvailableGPIO1Id(World world)
        {
            return GetNextAvailableId(world.GPIO1s, (byte)1, (byte)255);
        }

        private static byte GetNextAvailableZoneId(World world)
        {
            return GetNextAvailableId(world.Zones, (byte)1, (byte)255);
        }

        private static byte GetNextAvailableEmergencyZoneId(World world)
        {
            return GetNextAvailableId(world.EmergencyZones, (byte)1, (byte)255);
        }

        private static uint GetNextAvailableControlHandleId(World world)
        {
            // Control handle ids start at 1000, not 1, and run up to uint.MaxValue.
            return FindTheNextAvailableControlHandleId(world, (uint)1000, uint.MaxValue);
        }
        
        /// <summary>
        /// Tries each candidate from minId upward and scans all handles for it, so the first id no
        /// handle holds wins; with handles 1000, 1001 and 1003 the result is 1002. The work grows
        /// with the number of handles times the candidates tried.
        /// </summary>
        private static uint FindTheNextAvailableControlHandleId(World world, uint minId, uint maxId)
        {
            IEnumerator enumerator = world.ControlHandles.GetEnumerator();

            /// loop through all handles
            for (uint targetId = minId; targetId <= maxId; targetId++)
            {
                bool idMatched = false;

                // Reset restarts the scan at the first handle for every candidate, since the
                // single enumerator is reused across candidates.
                enumerator.Reset();

                /// check if any handle has the target id
                while (enumerator.MoveNext())
                {
                    if (((ControlHandle)enumerator.Current).HandleId == targetId)
                    {
                        idMatched = true;
                    }
                }

                /// if we made it thru without a matchup, that's out new id, lets reset and start over
                if (idMatched == false)
                {
                    /// return the new id for this control handle
                    return targetId;
                }
            }

            // 0 means no free id was found and lies below the 1000 start, so it cannot be mistaken
            // for a real handle id.
            return 0;
        }
        
        public static byte GetNextAvailableId(IdEntity idEntity)
        {
            Type type = idEntity.GetType();

            // The lookup uses the exact runtime type, not a base class, and the entity's own World
            // supplies the collection that is searched.
            return (getNextAvailableIdGetters[type]).Invoke(idEntity.World);
        }
        
        public static byte GetMaximumId(IdEntity idEntity)
        {
            Type type = idEntity.GetType();

            // Like GetMinimimId below, this throws KeyNotFoundException for any type not
            // registered in the static constructor.
            return maximumIds[type];
        }
        
        public static byte GetMinimimId(IdEntity idEntity)
        {
            Type type = idEntity.GetType();

            return minimumIds[type];
        }
        
        public static bool ChangeId(object sender, IdEntity idEntity, byte newId)
        {
            // The old id is captured first because the event below needs it and it is overwritten
            // on the next step.
            byte originalId = idEntity.Id;

            /// set the new id
            idEntity.Id = newId;

            /// if the ids are different, call the event
            if (originalId != newId)
            {
                // Observers and the dirty flag are touched only on a real change, so setting an id
                // to its current value returns false and has no side effects.
                ObserverService.OnCoreEntityIdChanged(sender, idEntity, originalId);

                /// set state to dirty
                Project.SetDirty(true);

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// An entity with id 0 gets the lowest free id quietly, with no event and no dirty flag;
        /// one already holding a different non-zero id goes through ChangeId and raises the event.
        /// For example, with DS4 ids 1, 2 and 4 in the world, a new DS4 with id 0 becomes 3. When
        /// all 255 ids are used the entity is left as it was and false is returned.
        /// </summary>
        public static bool AssignNextAvailableId(IdEntity idEntity)
        {
            // get the next available id
            byte newId = GetNextAvailableId(idEntity);

            // if we have an available id
            if (newId != 0)
            {
                // if the id is zero, set it
                if (idEntity.Id == 0)
                {
                    idEntity.Id = newId;
                }
                // if it's different, set it
                else if (idEntity.Id != newId)
                {
                    ChangeId(null, idEntity, newId);
                }

                return true;
            }
            else
            {
                return false;
            }
        }

        public static byte GetNextAvailableWorldId()
        {
            // The loop counter is an int, so it can pass 255 and end the loop instead of wrapping
            // as a byte would.
            byte maxId = (byte)255;

            /// loop through all worlds
            for (int targetId = 1; targetId <= maxId; targetId++)
            {
                bool idMatched = false;

                // Every world is checked for each candidate; with worlds 1 and 3 present,
                // candidate 1 matches, 2 does not, and 2 is returned.
                foreach (World world in Project.Universe.Worlds)
                {
                    /// check if any world has the target id
                    if (world.Id == targetId)
                    {
                        idMatched = true;
                    }
                }

                /// if we made it thru without a matchup
                if (idMatched == false)
                {
                    /// return the new id for this world
                    return (byte)targetId;
                }
            }

            // Only reached when all ids 1 to 255 are taken by worlds.
            return (byte)0;
        }

        public static bool ChangeId(object sender, World world, byte newId)
        {
            byte originalId = world.Id;

            /// set the new id
            world.Id = newId;

            /// if the ids are different, call the event
            if (originalId != newId)
            {
                // Only OnWorldIdChanged is raised here; this overload does not call
                // Project.SetDirty.
                ObserverService.OnWorldIdChanged(sender, world, originalId);

                return true;
            }
            else
            {
                return false;
            }
        }

        public static bool AssignNextAvailableId(World world)
        {
            // get the next available id
            byte newId = IdManager.GetNextAvailableWorldId();

            // if we have an available id
            if (newId != 0)
            {
                // if the id is zero, set it
                if (world.Id == 0)
                {
                    world.Id = newId;
                }
                // if it's differnet, set it
                else if (world.Id != newId)
                {
                    // A world already holding a different non-zero id is moved to the lowest free
                    // world id through ChangeId, which raises the world event.
                    IdManager.ChangeId(null, world, newId);
                }

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Change ControlHandle's id.
        /// </summary>
        public static bool ChangeId(object sender, ControlHandle controlHandle, uint newId)
        {
            // Only the return value reports the change; no observer event is raised and the
            // project is not marked dirty.
            uint originalId = controlHandle.HandleId;

            /// set the new id
            controlHandle.HandleId = newId;

            /// if the ids are different
            if (originalId != newId)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Assign available ControlHandle id.
        /// </summary>
        public static bool AssignNextAvailableId(ControlHandle controlHandle)
        {
            // get the next available id
            uint newId = GetNextAvailableControlHandleId(controlHandle.World);

            // if we have an available id
            if (newId != 0)
            {
                // if the id is zero, set it
                if (controlHandle.HandleId == 0)
                {
                    // A handle with HandleId 0 takes the lowest free id from 1000 up; with handles
                    // 1000 and 1002 present it gets 1001, and a 0 result leaves the handle
                    // unchanged and returns false.
                    controlHandle.HandleId = newId;
                }
                // if it's differnet, set it
                else if (controlHandle.HandleId != newId)
                {
                    ChangeId(null, controlHandle, newId);
                }

                return true;
            }
            else
            {
                return false;
            }
        }
        
        /// <summary>
        /// Uses an int counter so targetId can reach 256 and leave the loop when maxId is 255.
        /// Every item in the collection must be an IdEntity, or the cast below throws
        /// InvalidCastException. With ids 1, 2 and 5 present the result is 3.
        /// </summary>
        private static byte GetNextAvailableId(IEnumerable enumerable, byte minId, byte maxId)
        {
            IEnumerator enumerator = enumerable.GetEnumerator();

            /// loop through from min to max
            for (int targetId = minId; targetId <= maxId; targetId++)
            {
                bool idMatched = false;

                enumerator.Reset();

                /// loop through all of the items
                while (enumerator.MoveNext())
                {
                    /// is this id the target id?
                    if (((IdEntity)enumerator.Current).Id == targetId)
                    {
                        // The scan continues after a match; the outcome is the same, since one
                        // match is enough to reject the candidate.
                        idMatched = true;
                    }
                }

                if (idMatched == false)
                {
                    /// return the new id
                    return (byte)targetId;
                }
            }

            // 0 lies outside every registered range, so callers read it as no id available.
            return (byte)0;
        }
    }
}
