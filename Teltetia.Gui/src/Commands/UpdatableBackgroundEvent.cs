/*
 * Wraps a core BackgroundEvent for editing and keeps a working list of editable zone-to-source
 * assignments beside it. It can be built from an XML proxy, from scratch, or from an existing
 * event; the first and third constructors map CobraNet channels onto the editable copies held by
 * the world's open property dialog. Execute writes edits back: it removes a deleted event from the
 * world, adds a new one, or updates an existing one. It then reconciles the core assignment list
 * with the working list and rebuilds the working list from the core event. CreateCopy produces an
 * unsaved duplicate with its own core event and zone copies.
 */
using System;
using System.Collections.Generic;
using Teltetia.BusinessLayer.Commands;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Dialogs;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// Updatable background event object
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("{DebugDisplay}")]
    [Serializable()]
    public class UpdatableBackgroundEvent : UpdatableScheduleEvent
    {
        /// <summary>Gets the schedule event.</summary>
        public BackgroundEvent BackgroundEvent { get { return ScheduleEvent as BackgroundEvent; } }

        /// <summary>Gets or sets the background zone list.</summary>
        public List<UpdatableBackgroundEventSourceZone> BackgroundZoneList { get { return mBackgroundZoneAssignmentList; } set { mBackgroundZoneAssignmentList = value; } }

        /// <summary>
        /// Constructor for xml file conversion
        /// </summary>
        /// <param name="world">The world.</param>
        /// <param name="xml">The XML.</param>
        public UpdatableBackgroundEvent(World world, BackgroundEventXmlProxy xml)
            : base(world, xml)
        {
            // A fresh core event is created here; each proxy assignment is resolved to an
            // updatable zone and to the input channel found by bundle and bundle channel.
            BackgroundEvent backgroundEvent = new BackgroundEvent();
            mScheduleEvent = backgroundEvent;

            foreach (BackgroundEventSourceZoneXmlProxy ubrzap in xml.BackgroundZoneAssignmentList)
            {
                mBackgroundZoneAssignmentList.Add(new UpdatableBackgroundEventSourceZone(world, WorldAdapter.GetUpdatableZone(world, world, ubrzap.Zone), GetEditableChannel(world, world.FindAudioInputChannelByBundle(ubrzap.Bundle, ubrzap.BundleChannel))));
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public UpdatableBackgroundEvent(World world)
            : base(world)
        {
            mScheduleEvent = new BackgroundEvent();
            mDescription = Resources.IdBackgroundEvent;
            mEventType = ScheduleEventType.Background;
        }

        /// <summary>
        /// Constructor that takes a BackgroundEvent object
        /// </summary>
        /// <param name="world"></param>
        /// <param name="backgroundEvent"></param>
        public UpdatableBackgroundEvent(World world, BackgroundEvent backgroundEvent)
            : base(world, backgroundEvent)
        {
            // This calls the base version directly, skipping this class's override, which would
            // clear the list and rebuild it without mapping channels through GetEditableChannel.
            base.PrepareForEditing();

            foreach (BackgroundEventSourceZone bez in backgroundEvent.BackgroundZoneAssignmentList)
            {
                UpdatableZone zone = WorldAdapter.GetUpdatableZone(world, world, bez.Zone);

                IAudioInputChannel channel = GetEditableChannel(this.mWorld, bez.BackgroundSourceChannel);

                UpdatableBackgroundEventSourceZone ubrza = new UpdatableBackgroundEventSourceZone(this.mWorld, zone, channel);
                this.mBackgroundZoneAssignmentList.Add(ubrza);
            }
        }

        /// <summary>
        /// Null and non-CobraNet channels are returned unchanged. A CobraNet bundle channel is
        /// swapped for the entry at the same BundleChannel index in the matching input of the
        /// world's open property dialog. If there is no match, the original channel is returned.
        /// For CobraNet channels this expects a WorldPropertyDialog to be open for the world;
        /// otherwise the as cast yields null and the enumeration throws.
        /// </summary>
        private static IAudioInputChannel GetEditableChannel(World world, IAudioInputChannel channel)
        {
            if (channel != null && channel.SourceType == InputChannelSourceTypes.CobraNet)
            {
                foreach (UpdatableCobraNetBackgroundInput backgroundInput in (DialogController.GetOpenedPropertyDialogFor(world) as WorldPropertyDialog).AudiaBackgroundInputs)
                {
                    if (channel is CobraNetAudioInputBundleChannel && backgroundInput.AudiaBackgroundInput == ((CobraNetAudioInputBundleChannel)channel).CobraNetBackgroundInput)
                    {
                        channel = backgroundInput.InputChannels[channel.BundleChannel];
                        break;
                    }
                }
            }
            return channel;
        }

        /// <summary>
        /// Executes this instance.
        /// </summary>
        public override void Execute()
        {
            // A deleted event that was never added is simply dropped, because the world never held
            // it.
            if (this.mIsDeleted)
            {
                if (!this.mIsNew)
                {
                    this.mWorld.ScheduleEvents.Remove(this.BackgroundEvent);
                }
            }
            else
            {
                // Rebuild runs first so the core event carries the edited values before it is
                // added or updated.
                Rebuild();

                if (this.mIsNew)
                {
                    this.mWorld.ScheduleEvents.Add(this.BackgroundEvent);
                    // The flag is cleared so that a later Execute updates the event instead of
                    // adding it a second time.
                    this.mIsNew = false;
                }
                else
                {
                    UpdateCoreCommand.Execute(this.BackgroundEvent, false);
                }

                // This consumes the working zone list, which is why PrepareForEditing refills it
                // afterwards.
                RebuildCollections();

                PrepareForEditing();
            }
        }

        /// <summary>
        /// Sets up member objects to reflect the background event's
        /// properties and its zone assignments.
        /// </summary>
        protected override void PrepareForEditing()
        {
            base.PrepareForEditing();

            // Clear the zone assignments since they are refreshed from scratch
            mBackgroundZoneAssignmentList.Clear();

            foreach (BackgroundEventSourceZone bez in this.BackgroundEvent.BackgroundZoneAssignmentList)
            {
                this.BackgroundZoneList.Add(new UpdatableBackgroundEventSourceZone(mWorld, bez));
            }
        }

        /// <summary>
        /// Rebuilds this instance.
        /// </summary>
        protected override void Rebuild()
        {
            base.Rebuild();
        }

        /// <summary>
        /// Rebuilds the collections.
        /// </summary>
        private void RebuildCollections()
        {
            // The counter i advances only when an entry is kept, because RemoveAt shifts the later
            // entries down. Example: core [A,B,C] with working wrappers for A, C and a new D gives
            // core [A,C], and the working list is left holding D.
            for (int i = 0; i < this.BackgroundEvent.BackgroundZoneAssignmentList.Count; )
            {
                UpdatableBackgroundEventSourceZone zone = this.ContainsZone(this.BackgroundEvent.BackgroundZoneAssignmentList[i]);
                if (zone != null)
                {
                    this.mBackgroundZoneAssignmentList.Remove(zone);
                    i++;
                }
                else
                {
                    this.BackgroundEvent.BackgroundZoneAssignmentList.RemoveAt(i);
                }
            }

            // Only wrappers that matched no existing core assignment remain here. Each one is
            // executed, linked to this event and appended to the core list.
            foreach (UpdatableBackgroundEventSourceZone zone in this.mBackgroundZoneAssignmentList)
            {
                zone.Execute();
                zone.BackgroundEventSourceZone.BackgroundEvent = this.BackgroundEvent;
                this.BackgroundEvent.BackgroundZoneAssignmentList.Add(zone.BackgroundEventSourceZone);
            }
        }

        private UpdatableBackgroundEventSourceZone ContainsZone(BackgroundEventSourceZone besza)
        {
            foreach (UpdatableBackgroundEventSourceZone ubsza in this.mBackgroundZoneAssignmentList)
            {
                // Matching is by reference. Wrappers with no core assignment yet never match.
                if (ubsza.BackgroundEventSourceZone != null && ubsza.BackgroundEventSourceZone == besza)
                {
                    return ubsza;
                }
            }

            return null;
        }

        public UpdatableBackgroundEvent CreateCopy()
        {
            UpdatableBackgroundEvent newUpdatableBackgroundEvent;

            // MemberwiseClone copies fields shallowly. The core event and zone list are then
            // replaced so the copy shares neither with the original, and marking it new makes its
            // Execute add it rather than update.
            newUpdatableBackgroundEvent = MemberwiseClone() as UpdatableBackgroundEvent;
            newUpdatableBackgroundEvent.mScheduleEvent = new BackgroundEvent();
            newUpdatableBackgroundEvent.mBackgroundZoneAssignmentList = new List<UpdatableBackgroundEventSourceZone>();
            foreach (UpdatableBackgroundEventSourceZone ubsz in this.mBackgroundZoneAssignmentList)
            {
                newUpdatableBackgroundEvent.mBackgroundZoneAssignmentList.Add(ubsz.CreateCopy());
            }

            newUpdatableBackgroundEvent.mIsNew = true;

            return newUpdatableBackgroundEvent;
        }

        /// <summary>
        /// Gets the debug display string.
        /// </summary>
        /// <value>The debug display.</value>
        public string DebugDisplay
        {
            get
            {
                // This string is shown by the DebuggerDisplay attribute, for example
                // "[<UpdatableBackgroundEvent> Hash: 42]".
                return String.Format("[<{0}> Hash: {1}]",
                             this.GetType().Name,
                             this.GetHashCode());
            }
        }

        /// <summary>
        /// Field initializers run before any constructor body, including the base one, so the list
        /// already exists whenever a constructor or override touches it.
        /// </summary>
        private List<UpdatableBackgroundEventSourceZone> mBackgroundZoneAssignmentList = new List<UpdatableBackgroundEventSourceZone>();
    }
}
