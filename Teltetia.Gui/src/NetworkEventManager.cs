using System.Collections.Generic;
using Teltetia.Devices;

namespace Teltetia.Gui
{
    /// <summary>
    /// Coalesces alarm and device status events into one pending entry per device per world, so a
    /// burst of events for one device is handled once with the latest values.
    /// </summary>
    public class NetworkEventManager
    {
        /// <summary>
        /// Each entry stays in this map after being dequeued; its Queued flag, not its presence,
        /// says whether it is still waiting in the queue.
        /// </summary>
        private Dictionary<byte, Dictionary<DeviceTypeId, EventPair>> events = new Dictionary<byte, Dictionary<DeviceTypeId, EventPair>>(); // world / dictionary of device event args
        private Queue<EventPair> eventArgs = new Queue<EventPair>(); // list of device event args for each world
        private object lockObject = new object();

        /// <summary>
        /// Read without taking the lock, so the count can be stale by the time the caller acts on
        /// it.
        /// </summary>
        public int EventCount
        {
            get { return eventArgs.Count; }
        }

        /// <summary>
        /// Add event args to the manager and queue it if necessary
        /// </summary>
        public void Add(Teltetia.Network.Services.AlarmEventArgs args)
        {
            // Add calls Enqueue while holding this lock; the C# lock is re-entrant, so the nested
            // lock in Enqueue does not deadlock.
            lock(lockObject)
            {
                // A null args is ignored silently.
                if (args != null)
                {
                    // create the key
                    byte world = args.World;
                    // args.Device must not be null here, or this throws inside the lock.
                    DeviceTypeId id = new DeviceTypeId(args.Device.DeviceType, args.Device.DeviceId);

                    // create the event to be stored/enqueued
                    EventPair newEvent = new EventPair(args);

                    // check if the key exists
                    if (events.ContainsKey(world))
                    {
                        // try to find the event
                        if (events[args.World].ContainsKey(id))
                        {
                            // check if null
                            if (events[world][id] != null)
                            {
                                // set the status only if already queued
                                if (events[world][id].Queued)
                                {
                                    // Already waiting in the queue, so only the stored alarm is
                                    // replaced; the consumer sees the newest alarm without a
                                    // duplicate entry.
                                    events[world][id].Alarm = args;
                                }
                                else
                                {
                                    events[world][id].Alarm = args;
                                    // Re-enqueues the same stored object rather than the new one,
                                    // so later updates to it before dequeue still reach the
                                    // consumer.
                                    Enqueue(events[world][id]);
                                    events[world][id].Queued = true;
                                }
                            }
                            else
                            {
                                // if they are null, queue them up
                                events[world][id] = newEvent;
                                // Queued is not set on this path or the two new-entry paths below,
                                // so the next event for this device enqueues the same entry a
                                // second time.
                                Enqueue(newEvent);
                            }
                        }
                        else
                        {
                            // id doesn't exist so add everything
                            events[world].Add(id, newEvent);
                            Enqueue(newEvent);
                        }
                    }
                    else
                    {
                        events.Add(world, new Dictionary<DeviceTypeId, EventPair>());
                        events[world].Add(id, newEvent);
                        Enqueue(newEvent);
                    }
                }
            }
        }

        /// <summary>
        /// Add event args to the manager and queue it if necessary
        /// </summary>
        public void Add(Teltetia.Network.Services.DeviceStatusEventArgs args)
        {
            // Same coalescing as the alarm overload, except that a device not currently queued is
            // re-enqueued only when its status actually changed.
            lock (lockObject)
            {
                if (args != null)
                {
                    // create the key
                    byte world = args.World;
                    DeviceTypeId id = new DeviceTypeId(args.Device.DeviceType, args.Device.DeviceId);

                    // create the event to be stored/enqueued
                    EventPair newEvent = new EventPair(args);

                    // check if the key exists
                    if (events.ContainsKey(world))
                    {
                        // try to find the event
                        if (events[args.World].ContainsKey(id))
                        {
                            // check if null
                            if (events[world][id] != null)
                            {
                                // set the status only if already queued
                                if (events[world][id].Queued)
                                {
                                    events[world][id].DeviceStatus = args;
                                }
                                else // check that our device status is different than the new args
                                {
                                    // Suppresses repeat status events that carry no change, so an
                                    // idle device does not keep queueing work.
                                    if (DeviceStateChanged(events[world][id].DeviceStatus, args))
                                    {
                                        events[world][id].DeviceStatus = args;
                                        Enqueue(events[world][id]);
                                        events[world][id].Queued = true;
                                    }
                                }
                            }
                            else
                            {
                                // if they are null, queue them up
                                events[world][id] = newEvent;
                                Enqueue(newEvent);
                            }
                        }
                        else
                        {
                            // id doesn't exist so add everything
                            events[world].Add(id, newEvent);
                            Enqueue(newEvent);
                        }
                    }
                    else
                    {
                        events.Add(world, new Dictionary<DeviceTypeId, EventPair>());
                        events[world].Add(id, newEvent);
                        Enqueue(newEvent);
                    }
                }
            }
        }

        /// <summary>
        /// Get the next event in the queue in a thread-safe way
        /// </summary>
        public EventPair Next()
        {
            // Dequeue and clearing Queued below run under the same lock, so an Add cannot run
            // between the two.
            lock (lockObject)
            {
                EventPair eventArg = Dequeue();
                if(eventArg != null)
                    events[eventArg.World][eventArg.TypeId].Queued = false;
                return eventArg;
            }
        }

        /// <summary>
        /// Not locked; calling this while another thread adds or takes events can race with that
        /// thread.
        /// </summary>
        public void ClearEvents()
        {
            events.Clear();
            eventArgs.Clear();
        }

        /// <summary>
        /// True when there is no earlier status; false when the new args are null, so a null status
        /// never triggers a re-enqueue.
        /// </summary>
        private bool DeviceStateChanged(Teltetia.Network.Services.DeviceStatusEventArgs currentArgs, Teltetia.Network.Services.DeviceStatusEventArgs newArgs)
        {
            if (currentArgs == null)
                return true;

            if (newArgs != null)
            {
                if (currentArgs.ConfigIsValid != newArgs.ConfigIsValid)
                    return true;

                if (currentArgs.ConfigId != newArgs.ConfigId)
                    return true;

                // Compares Device by reference unless its type overloads !=, so a new but equal
                // device object counts as a change.
                if (currentArgs.Device != newArgs.Device)
                    return true;

                if (currentArgs.DeviceConfigMatchesLocalConfig != newArgs.DeviceConfigMatchesLocalConfig)
                    return true;

                if (currentArgs.DeviceIsConfiguring != newArgs.DeviceIsConfiguring)
                    return true;

                if (currentArgs.DeviceIsDisabled != newArgs.DeviceIsDisabled)
                    return true;

                if (currentArgs.DeviceIsUpdatingFirmware != newArgs.DeviceIsUpdatingFirmware)
                    return true;

                if (currentArgs.DeviceLiveControlDiffersFromConfig != newArgs.DeviceLiveControlDiffersFromConfig)
                    return true;

                if (currentArgs.FirmwareVersion != newArgs.FirmwareVersion)
                    return true;

                if (currentArgs.IsOnline != newArgs.IsOnline)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Returns null rather than throwing when the queue is empty.
        /// </summary>
        EventPair Dequeue()
        {
            EventPair eventArg = null;
            lock (lockObject)
            {
                if (eventArgs.Count > 0)
                {
                    eventArg = eventArgs.Dequeue();
                }
            }
            return eventArg;
        }

        void Enqueue(EventPair eventPair)
        {
            lock (lockObject)
            {
                if (eventPair != null)
                {
                    eventArgs.Enqueue(eventPair);
                }
            }
        }
    }
}
