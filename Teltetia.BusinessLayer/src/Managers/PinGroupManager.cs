namespace Teltetia.BusinessLayer.Managers
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using Teltetia.Core;
    using Teltetia.Resource;

    /// <summary>
    /// The Pin Group Manager
    /// </summary>
    public static class PinGroupManager
    {
        /// <summary>
        /// Creates this instance.
        /// </summary>
        /// <returns>A Pin Group</returns>
        public static PinGroup Create()
        {
            PinGroup result = new PinGroup();
            result.Name = Resources.IdNewPinGroup;
            result.Description = Resources.IdNewPinGroup;
            return result;
        }

        /// <summary>
        /// Adds the pin group to the universe.
        /// </summary>
        /// <param name="pinGroup">The pin group.</param>
        public static void AddPinGroupToUniverse(PinGroup pinGroup)
        {
            // The id is assigned before the group is added, so the search for a free id never sees
            // the new group.
            pinGroup.GroupId = GetNextAvailablePinGroupId();
            Project.Universe.PinGroups.Add(pinGroup);
            // Observers are told only after the group is in the universe, so handlers can find it
            // there.
            ObserverService.OnPinGroupAdded(null, pinGroup);
        }

        /// <summary>
        /// Updates the pin group.
        /// </summary>
        /// <param name="pinGroup">The pin group.</param>
        public static void UpdatePinGroup(PinGroup pinGroup)
        {
            // Only the notification is raised here; the changes must already be applied to the
            // object.
            ObserverService.OnPinGroupUpdated(null, pinGroup);
        }

        /// <summary>
        /// Deletes the specified pin group.
        /// </summary>
        /// <param name="pinGroup">The pin group.</param>
        /// <returns><c>true</c> if deleted; otherwise, <c>false</c></returns>
        public static bool Delete(PinGroup pinGroup)
        {
            if (Project.Universe.PinGroups.Contains(pinGroup))
            {
                // The group is removed from the universe before device references are cleared;
                // observers see both done.
                Project.Universe.PinGroups.Remove(pinGroup);
                RemovePinGroupReferences(pinGroup);
                ObserverService.OnPinGroupDeleted(null, pinGroup);
                return true;
            }
            // A group that is not in the universe is left alone and no event is raised.
            return false;
        }

        /// <summary>
        /// Removes the pin group references.
        /// </summary>
        /// <param name="pinGroup">The pin group.</param>
        private static void RemovePinGroupReferences(PinGroup pinGroup)
        {
            foreach (World world in Project.Universe.Worlds)
            {
                // Remove the Pin Group from Paging Station->PinGroups;
                // If the PagingStation->PinGroups ends up empty; turn off pinCodeAllowed
                foreach (PagingStation pagingStation in world.PagingStations)
                {
                    // Removing a group that a station does not hold has no effect, so every
                    // station can be visited.
                    pagingStation.PinGroups.Remove(pinGroup);                        
                    // A station left with no groups has PIN entry turned off, so PIN access is
                    // never enabled with nothing to check against.
                    if (pagingStation.PinGroups.Count == 0 && pagingStation.PinCodeEnabled == true)
                    {
                        pagingStation.PinCodeEnabled = false;
                    }
                }

                // Remove the Pin Group from MS1->PinGroups
                foreach (MS1 ms1 in world.MS1s)
                {
                    // MS1 devices have no PIN enable flag, so only the reference is removed.
                    ms1.PinGroups.Remove(pinGroup);
                }

                // Remove the Pin Group from all the VoIP1Lines->Pin Groups
                // If the VoIP1Line->PinGroup ends up empty; turn off pinCodeAllowed
                foreach (VoIP1 voip1 in world.VoIP1s)
                {
                    foreach (VoIP1Line voip1Line in voip1.Lines)
                    {
                        voip1Line.PinGroups.Remove(pinGroup);
                        if (voip1Line.PinGroups.Count == 0 && voip1Line.IsPinAccessEnabled == true)
                        {
                            voip1Line.IsPinAccessEnabled = false;
                        }
                    }
                }

                // Remove the Pin Group from all the POTS1Lines->Pin Groups
                // If the POTS1Line->PinGroup ends up empty; turn off pinCodeAllowed
                foreach (POTS1 pots1 in world.POTS1s)
                {
                    foreach (POTS1Line pots1Line in pots1.Lines)
                    {
                        pots1Line.PinGroups.Remove(pinGroup);
                        if (pots1Line.PinGroups.Count == 0 && pots1Line.IsPinAccessEnabled == true)
                        {
                            pots1Line.IsPinAccessEnabled = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the next available pin group id.
        /// </summary>
        /// <returns>A Pin Group Id</returns>
        private static ushort GetNextAvailablePinGroupId()
        {
            // Pin Groups have a one based groupId. First we start with the assumption that no pin groups exist, and we initialize the group id as one.
            ushort groupId = 1;
            // Running at most Count passes is enough: with n groups, at most n ids from 1 upward
            // can be taken, so the id Count + 1 is always free. For example, with ids {1,2,4}, 1
            // and 2 are taken and 3 is returned.
            for (int i = 0; i < Project.Universe.PinGroups.Count; i++)
            {
                bool thisIsABadId = false;
                foreach (PinGroup pinGroup in Project.Universe.PinGroups)
                {
                    // If we find a pin group with our groupId; we mark it as a BadId,increment the groupId and break out of this for loop.
                    // We continue on with the original for loop until we have an id that no pin group is using.
                    if (pinGroup.GroupId == groupId)
                    {
                        // The search moves on to the next id and rescans every group.
                        groupId++;
                        thisIsABadId = true;
                        break;
                    }
                }

                // Once we have an id that is not being used, we break out of the for loop and return the groupId.
                if (thisIsABadId == false)
                {
                    // A full pass with no clash means the current id is free.
                    break;
                }
            }
            return groupId;
        }

        /// <summary>
        /// Determines whether the pin group is in use.
        /// </summary>
        /// <param name="pinGroup">The pin group.</param>
        /// <returns><c>true</c> if the pin group is in use; otherwise, <c>false</c>.</returns>
        public static bool IsPinGroupInUse(PinGroup pinGroup)
        {
            // This returns on the first reference found and checks the same four device kinds that
            // RemovePinGroupReferences clears.
            foreach (World world in Project.Universe.Worlds)
            {
                foreach (PagingStation pagingStation in world.PagingStations)
                {
                    if (pagingStation.PinGroups.Contains(pinGroup) == true)
                    {
                        return true;
                    }
                }
                foreach (MS1 ms1 in world.MS1s)
                {
                    if (ms1.PinGroups.Contains(pinGroup) == true)
                    {
                        return true;
                    }
                }
                foreach (VoIP1 voip1 in world.VoIP1s)
                {
                    foreach (VoIP1Line voip1Line in voip1.Lines)
                    {
                        if (voip1Line.PinGroups.Contains(pinGroup) == true)
                        {
                            return true;
                        }
                    }
                }
                foreach (POTS1 pots1 in world.POTS1s)
                {
                    foreach (POTS1Line pots1Line in pots1.Lines)
                    {
                        if (pots1Line.PinGroups.Contains(pinGroup) == true)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Finds the pin group.
        /// </summary>
        /// <param name="pinCode">The pin code.</param>
        /// <param name="name">The display name.</param>
        /// <returns>The Pin Group; or null if there are no matches.</returns>
        public static PinGroup FindPinGroup(string pinCode, string name)
        {
            foreach (PinGroup pinGroup in Project.Universe.PinGroups)
            {
                // Both the code and the name must match exactly, with case counted, and the first
                // match in list order wins.
                if (pinCode == pinGroup.PinCode && name == pinGroup.Name)
                {
                    return pinGroup;
                }                
            }
            return null;
        }

        /// <summary>
        /// Finds the pin group by pin code.
        /// </summary>
        /// <param name="pinCode">The pin code.</param>
        /// <returns>The pin group.</returns>
        public static PinGroup FindPinGroupByPinCode(string pinCode)
        {
            foreach (PinGroup pinGroup in Project.Universe.PinGroups)
            {
                // If several groups share a code, only the first is returned.
                if (pinCode == pinGroup.PinCode)
                {
                    return pinGroup;
                }
            }
            return null;
        }

        /// <summary>
        /// Finds the pin group by name.
        /// </summary>
        /// <param name="name">The display name.</param>
        /// <returns>The pin group.</returns>
        public static PinGroup FindPinGroupByName(string name)
        {
            foreach (PinGroup pinGroup in Project.Universe.PinGroups)
            {
                if (name == pinGroup.Name)
                {
                    return pinGroup;
                }
            }
            return null;
        }
    }
}
