using System;
using System.Collections.Generic;

using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.BusinessLayer.Managers
{
    /// <summary>
    /// This class contains methods for performing actions relating to Emergency Page Codes.
    /// </summary>
    public class EmergencyPageCodeManager : BaseManager
    {
        /// <summary>
        /// Adds the supplied EmergencyPageCode to the World.
        /// </summary>
        /// <param name="emergencyPageCode">The EmergencyPageCode to add.</param>
        public void AddEmergencyPageCodeToWorld(EmergencyPageCode emergencyPageCode)
        {
            // The World reference must already be set, since the code is added to the collection
            // reached through it.
            emergencyPageCode.World.EmergencyPageCodes.Add(emergencyPageCode);

            // Both the generic entity notification and the code-specific observer notification are
            // raised, generic first.
            OnEntityAdded(this, emergencyPageCode);
            ObserverService.OnEmergencyPageCodeAdded(this, emergencyPageCode);
        }

        /// <summary>
        /// Deletes the supplied EmergencyPageCode from the World.
        /// </summary>
        /// <param name="emergencyPageCode">The EmergencyPageCode to delete.</param>
        /// <returns>True if the EmergencyPageCode was deleted, otherwise false.</returns>
        public bool Delete(EmergencyPageCode emergencyPageCode)
        {
            // Remove returns false when the code is not in its World, so deleting twice, or
            // deleting a code never added, touches nothing and returns false.
            if (emergencyPageCode.World.EmergencyPageCodes.Remove(emergencyPageCode))
            {
                // Remove references to the EmergencyPageCode
                RemoveEmergencyPageCodeReferences(emergencyPageCode);

                // This runs after the references are cleared so that the telco call action options
                // are rebuilt from the world without the deleted code.
                CallActionManager.UpdateTelcoDeviceCallActionOptions(emergencyPageCode.World);

                OnEntityDeleted(this, emergencyPageCode);
                ObserverService.OnEmergencyPageCodeDeleted(this, emergencyPageCode);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns true if the specified EmergencyPageCode instance is assigned to any devices
        /// in the WS4, WS10, or VI8, or to an EmergencyPageCode LogicEvent.
        /// </summary>
        public static bool IsEmergencyPageCodeAssigned(EmergencyPageCode emergencyPageCode)
        {
            // Every loop below also tests this flag, so the search stops at the first match found
            // in any device group.
            bool used = false;

            // Search the WS4s
            for (int i = 0; (i < emergencyPageCode.World.WS4s.Count) && (!used); i++)
            {
                WS4 ws4 = emergencyPageCode.World.WS4s[i];

                for (int j = 0; (j < ws4.EmergencyPageCodes.Count) && (!used); j++)
                {
                    // A WS4 holds wrapper assignments, so the comparison is against the wrapped
                    // code. A wrapper with a null code never matches.
                    used = (ws4.EmergencyPageCodes[j].EmergencyPageCode == emergencyPageCode);
                }
            }

            // Search the WS10s
            for (int i = 0; (i < emergencyPageCode.World.WS10s.Count) && (!used); i++)
            {
                WS10 ws10 = emergencyPageCode.World.WS10s[i];

                // A WS10 holds the codes directly, so list membership is enough.
                used = (ws10.EmergencyPageCodes.Contains(emergencyPageCode));
            }

            // Search the VI8s
            for (int i = 0; (i < emergencyPageCode.World.VI8s.Count) && (!used); i++)
            {
                VI8 vi8 = emergencyPageCode.World.VI8s[i];

                for (int j = 0; (j < vi8.InputChannels.Count) && (!used); j++)
                {
                    used = (vi8.InputChannels[j].EmergencyPageCode == emergencyPageCode);
                }
            }

            // Search EmergencyPageCode LogicEvents (else the deletion or modification of
            // EmergencyPageCode would cause the LogicEvent referencing it to remain invalid)
            List<EmergencyPageCodeLogicEvent> allLogicEvents =
                LogicEventManager.GetAllLogicInputEventsOfTypeInWorld<EmergencyPageCodeLogicEvent>(
                    emergencyPageCode.World, LogicInputEventType.EmergencyPageCode);

            for (int i = 0; (i < allLogicEvents.Count) && (!used); i++)
            {
                EmergencyPageCodeLogicEvent logicEvent = allLogicEvents[i];

                // User-supplied paging should be enabled whenever EmergencyPageCodes exist,
                // so this counts as being 'used' when the last EmergencyPageCode is specified
                if (LogicEventManager.IsUserSuppliedPagingEvent(logicEvent))
                {
                    // Any user-supplied paging event makes every code count as assigned, even one
                    // that the event does not reference.
                    used = true;
                }
                else
                {
                    used = (logicEvent.EmergencyPageCode == emergencyPageCode);
                }
            }

            // Returns false when the World has no WS4s, WS10s, VI8s or matching logic events.
            return used;
        }

        /// <summary>
        /// Removes all references to the specified EmergencyPageCode.
        /// </summary>
        /// <param name="emergencyPageCode">The EmergencyPageCode whose references are removed.</param>
        private static void RemoveEmergencyPageCodeReferences(EmergencyPageCode emergencyPageCode)
        {
            // WS4s
            foreach (WS4 ws4 in emergencyPageCode.World.WS4s)
            {
                // WS4 slots are kept and only their code is cleared, so the number of slots stays
                // the same after a delete.
                foreach (DeviceEmergencyPageCode dpc in ws4.EmergencyPageCodes)
                {
                    if (dpc.EmergencyPageCode == emergencyPageCode)
                    {
                        dpc.EmergencyPageCode = null;
                    }
                }
            }

            // WS10s
            foreach (WS10 ws10 in emergencyPageCode.World.WS10s)
            {
                // On a WS10 the code is removed from the direct list, while button assignments
                // below keep their slot with a null code.
                ws10.EmergencyPageCodes.Remove(emergencyPageCode);

                foreach (DeviceEmergencyPageCode dpc in ws10.ButtonBasedEmergencyPageCodeAssignments)
                {
                    if (dpc.EmergencyPageCode == emergencyPageCode)
                    {
                        dpc.EmergencyPageCode = null;
                    }
                }
            }

            // VI8s
            foreach (VI8 vi8 in emergencyPageCode.World.VI8s)
            {
                foreach (DeviceAudioInputChannel ic in vi8.InputChannels)
                {
                    if (ic.EmergencyPageCode == emergencyPageCode)
                    {
                        ic.EmergencyPageCode = null;
                    }
                }
            }

            // EmergencyPageCode LogicEvents
            List<EmergencyPageCodeLogicEvent> allLogicEvents =
                LogicEventManager.GetAllLogicInputEventsOfTypeInWorld<EmergencyPageCodeLogicEvent>(
                emergencyPageCode.World, LogicInputEventType.EmergencyPageCode);

            // This runs after the code has left World.EmergencyPageCodes, so the Count test below
            // already reflects the deletion.
            foreach (EmergencyPageCodeLogicEvent logicEvent in allLogicEvents)
            {
                if (logicEvent.EmergencyPageCode == emergencyPageCode)
                {
                    logicEvent.EmergencyPageCode = null;
                }

                // In the case that user-supplied paging events exist only when there are
                // EmergencyPageCodes defined we need to erase the EmergencyPageCode that
                // is related to User-Supplied Paging since no EmergencyPageCodes are 
                // defined at this point. We need to do this so that when EmergencyPageCodes
                // are moved between worlds, the EmergencyPageCode that was associated with
                // User-Supplied Paging doesn't have a World reference that points to the
                // wrong world.
                if (LogicEventManager.IsUserSuppliedPagingEvent(logicEvent) &&
                    (emergencyPageCode.World.EmergencyPageCodes.Count == 0))
                {
                    // When the last code is deleted, this clears the user-supplied paging event's
                    // code even if it referenced a different code.
                    logicEvent.EmergencyPageCode = null;
                }
            }
        }
    }
}
