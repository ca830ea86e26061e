/*
 * Editable wrapper for a user audio input event. Besides the shared schedule settings, it holds
 * the input channel, duration, priority, background mode, duck level, signage settings and a list
 * of zone wrappers. Execute either removes the core event from the world, or writes the fields
 * into it, adds or updates it, reconciles its zone list with the wrappers and then reloads
 * everything from the event. The constructors start from an XML proxy, from nothing, or from an
 * existing event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Teltetia.BusinessLayer.Commands;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
    public class UpdatableUserAudioInputEvent : UpdatableScheduleEvent
    {
        /// <summary>
        /// Zone wrappers being edited; RebuildChildCollections empties it of matched entries, and
        /// PrepareForEditing then refills it from the core event.
        /// </summary>
        private List<UpdatableUserAudioInputEventZone> mZoneList = new List<UpdatableUserAudioInputEventZone>();
        private IAudioInputChannel mInputChannel;
        private int mDuration;
        /// <summary>
        /// Priority starts at 1 unless a constructor or PrepareForEditing sets it.
        /// </summary>
        private byte mPriority = 1;
        private BackGroundMode mBgmMode;
        private float mDuckLevel;
        private bool mSignageEnabled;
        private string mSignageText;

        public UserAudioInputEvent UserAudioInputEvent
        {
            get
            {
                return this.mScheduleEvent as UserAudioInputEvent;
            }
        }

        public List<UpdatableUserAudioInputEventZone> ZoneList
        {
            get { return this.mZoneList; }
            set { this.mZoneList = value; }
        }

        public bool SignageEnabled
        {
            get { return mSignageEnabled; }
            set { mSignageEnabled = value; }
        }

        public string SignageText
        {
            get { return mSignageText; }
            set { mSignageText = value; }
        } 

        public IAudioInputChannel InputChannel
        {
            get { return this.mInputChannel; }
            set { this.mInputChannel = value; }
        }

        public int Duration
        {
            get { return this.mDuration; }
            set { this.mDuration = value; }
        }

        public byte Priority
        {
            get { return this.mPriority; }
            set { this.mPriority = value; }
        }

        public BackGroundMode BGMMode
        {
            get { return this.mBgmMode; }
            set { this.mBgmMode = value; }
        }

        public float DuckLevel
        {
            get { return this.mDuckLevel; }
            set { this.mDuckLevel = value; }
        }

        /// <summary>
        /// Creates a fresh core event for the first Execute to add. Each proxy zone becomes a
        /// wrapper without a core zone, so Execute builds a core zone for each one.
        /// </summary>
        public UpdatableUserAudioInputEvent(World world, UserAudioInputEventXmlProxy1Point6 xml)
            : base(world,xml)
        {
            this.mScheduleEvent = new UserAudioInputEvent();
            this.mBgmMode = xml.BGMMode;
            this.mDuckLevel = xml.DuckLevel;
            this.mDuration = xml.Duration;
            this.mPriority = xml.Priority;
            // The channel is looked up in the world by the proxy's bundle and bundle channel.
            this.InputChannel = world.FindAudioInputChannelByBundle(xml.Bundle, xml.BundleChannel);

            foreach (UserAudioInputEventZoneXmlProxy proxy in xml.UserInputZoneList)
            {
                mZoneList.Add(new UpdatableUserAudioInputEventZone(WorldAdapter.GetUpdatableZone(world, world, proxy.Zone)));
            }
        }

        public UpdatableUserAudioInputEvent(World world)
            : base(world)
        {
            this.mScheduleEvent = new UserAudioInputEvent();
            this.mDescription = Resources.IdUserAudioInputEvent;
            this.mEventType = ScheduleEventType.UserAudioInput;
            // A brand-new event starts with a duck level of -3.
            this.mDuckLevel = -3f;
        }

        /// <summary>
        /// Loads all fields, including the zone wrappers, from the given event so that editing
        /// starts from its current values.
        /// </summary>
        public UpdatableUserAudioInputEvent(World world, UserAudioInputEvent userAudioInputEvent)
            : base(world, userAudioInputEvent)
        {
            this.PrepareForEditing();
        }

        /// <summary>
        /// A deleted wrapper that was never added does nothing. Otherwise the fields go into the
        /// core event before it is added or updated. Order matters: RebuildChildCollections
        /// consumes mZoneList, so PrepareForEditing must follow to rebuild it from the event's
        /// updated zone list.
        /// </summary>
        public override void Execute()
        {
            if (this.mIsDeleted)
            {
                if (this.mIsNew == false)
                {
                    this.mWorld.ScheduleEvents.Remove(this.UserAudioInputEvent);
                }
            }
            else
            {
                this.Rebuild();

                if (this.mIsNew)
                {
                    this.mWorld.ScheduleEvents.Add(this.UserAudioInputEvent);
                    // Cleared so that a later Execute updates the now-added event instead of
                    // adding it a second time.
                    this.mIsNew = false;
                }
                else
                {
                    UpdateCoreCommand.Execute(this.UserAudioInputEvent, false); 
                }
                this.RebuildChildCollections();
                this.PrepareForEditing();
            }
        }

        protected override void PrepareForEditing()
        {
            base.PrepareForEditing();
            this.mInputChannel = this.UserAudioInputEvent.InputChannel;
            this.mDuration = this.UserAudioInputEvent.Duration;
            this.mPriority = this.UserAudioInputEvent.Priority;
            this.mBgmMode = this.UserAudioInputEvent.BackgroundMode;
            this.mDuckLevel = this.UserAudioInputEvent.DuckLevel;
            this.mSignageEnabled = this.UserAudioInputEvent.SignageEnabled;
            this.mSignageText = this.UserAudioInputEvent.SignageText;
            this.mZoneList.Clear();
            foreach (UserAudioInputEventZone uaie in this.UserAudioInputEvent.ZoneList)
            {
                this.mZoneList.Add(new UpdatableUserAudioInputEventZone(this.mWorld, uaie));
            }
        }

        protected override void Rebuild()
        {
            base.Rebuild();
            this.UserAudioInputEvent.InputChannel = this.mInputChannel;
            this.UserAudioInputEvent.Duration = this.mDuration;
            this.UserAudioInputEvent.Priority = this.mPriority;
            this.UserAudioInputEvent.BackgroundMode = this.mBgmMode;
            this.UserAudioInputEvent.DuckLevel = this.mDuckLevel;
            this.UserAudioInputEvent.SignageEnabled = this.mSignageEnabled;
            this.UserAudioInputEvent.SignageText = this.mSignageText;
        }

        /// <summary>
        /// Syncs the core event's zone list with mZoneList. A core zone matched by a wrapper is
        /// kept and that wrapper is dropped from mZoneList; an unmatched core zone is removed
        /// without advancing i. The remaining wrappers then build new core zones, which are
        /// appended. Example: core [A, B] with wrappers [wA, wC], where wC has no core zone: B is
        /// removed, wA is dropped, and wC builds C, giving [A, C].
        /// </summary>
        protected void RebuildChildCollections()
        {
            int i = 0;
            while (i < this.UserAudioInputEvent.ZoneList.Count)
            {
                UpdatableUserAudioInputEventZone uaiez = this.ContainsZone(this.UserAudioInputEvent.ZoneList[i]);
                if (uaiez != null)
                {
                    this.mZoneList.Remove(uaiez);
                    i++;
                }
                else
                {
                    this.UserAudioInputEvent.ZoneList.RemoveAt(i);
                }
            }
            foreach (UpdatableUserAudioInputEventZone uaiez in this.mZoneList)
            {
                uaiez.Execute();
                this.UserAudioInputEvent.ZoneList.Add(uaiez.UserAudioInputEventZone);
            }
        }

        /// <summary>
        /// Returns the first wrapper that holds this core zone, or null; wrappers that have no core
        /// zone yet never match.
        /// </summary>
        private UpdatableUserAudioInputEventZone ContainsZone(UserAudioInputEventZone uaiez)
        {
            foreach (UpdatableUserAudioInputEventZone cnz in this.mZoneList)
            {
                if (cnz.UserAudioInputEventZone != null)
                {
                    if (cnz.UserAudioInputEventZone == uaiez)
                    {
                        return cnz;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// MemberwiseClone shares the flag arrays, the channel and the zone wrapper objects with
        /// the original; only the list and the core event are new. Marking the copy new makes its
        /// first Execute add a separate event to the world.
        /// </summary>
        public UpdatableUserAudioInputEvent CreateCopy()
        {
            UpdatableUserAudioInputEvent cloned = this.MemberwiseClone() as UpdatableUserAudioInputEvent;
            cloned.mScheduleEvent = new UserAudioInputEvent();
            cloned.mZoneList = new List<UpdatableUserAudioInputEventZone>(this.mZoneList);
            cloned.mIsNew = true;
            return cloned;
        }
    }
}
