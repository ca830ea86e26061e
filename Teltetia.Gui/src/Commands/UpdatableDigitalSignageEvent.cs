/*
 * Holds the editable duration, signage text and zone wrappers of a DigitalSignageEvent, and
 * commits them to the world when Execute runs, building on the schedule event handling of its base
 * class. Execute removes, adds or updates the event in the world's ScheduleEvents.
 * RebuildChildCollections then reconciles the event's zones with the wrapper list, and
 * PrepareForEditing reloads the wrappers from the committed event. The reconciliation consumes the
 * wrapper list, so the reload must follow it.
 */
using System;
using System.Collections.Generic;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Commands;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
	public class UpdatableDigitalSignageEvent : UpdatableScheduleEvent
	{
		#region Properties

		public DigitalSignageEvent DigitalSignageEvent
		{
			// Null when the base's event isn't a DigitalSignageEvent.
			get { return this.ScheduleEvent as DigitalSignageEvent; }
		}

        public List<UpdatableDigitalSignageEventZone> ZoneList
        {
            get { return this.mZoneList; }
            set { this.mZoneList = value; }
        }

		public int Duration
		{
			get { return this.mDuration; }
            set { this.mDuration = value; }
		}

		public string SignageText
		{
			get { return this.mSignageText; }
			set { this.mSignageText = value; }
		}
		#endregion

		#region Fields

        private List<UpdatableDigitalSignageEventZone> mZoneList = new List<UpdatableDigitalSignageEventZone>();
		private int mDuration;
		private string mSignageText;

		#endregion

		#region Constructors

        public UpdatableDigitalSignageEvent(World world, DigitalSignageEventXmlProxy xml)
            : base(world, xml)
        {
            // Creates an empty event and takes the duration, text and zones from the proxy.
            mScheduleEvent = new DigitalSignageEvent();
            this.mDuration = xml.Duration;
            this.mSignageText = xml.SignageText;

            foreach (DigitalSignageEventZoneXmlProxy dsezp in xml.DigitalSignageZoneList)
            {
                this.mZoneList.Add(new UpdatableDigitalSignageEventZone(WorldAdapter.GetUpdatableZone(world, world, dsezp.Zone)));
            }
        }
		public UpdatableDigitalSignageEvent(World world)
			: base(world)
		{
			this.mScheduleEvent = new DigitalSignageEvent();
			this.mDescription = Resources.IdDigitalSignageEvent;
			this.mEventType = ScheduleEventType.DigitalSignage;
		}

		/// <summary>
		/// Wraps an existing event and loads its values for editing.
		/// </summary>
		public UpdatableDigitalSignageEvent(World world, DigitalSignageEvent digitalSignageEvent)
			: base(world, digitalSignageEvent)
		{
			this.PrepareForEditing();
		}

		#endregion

		#region ICommand Implementation

		public override void Execute()
		{
			// A deleted event that was never added has nothing to remove.
			if (mIsDeleted)
			{
				if (!mIsNew)
				{
					this.mWorld.ScheduleEvents.Remove(DigitalSignageEvent);
				}
			}
			else
			{
				// Rebuild runs before Add so the event enters the world with its edited duration
				// and text.
				this.Rebuild();

				if (this.mIsNew)
				{
					this.mWorld.ScheduleEvents.Add(this.DigitalSignageEvent);
					this.mIsNew = false;
				}
				else
				{
					UpdateCoreCommand.Execute(this.DigitalSignageEvent, false);
				}

				this.RebuildChildCollections();
				this.PrepareForEditing();
			}
		}

		protected override void PrepareForEditing()
		{
			base.PrepareForEditing();

			this.mDuration = this.DigitalSignageEvent.Duration;
			this.mSignageText = this.DigitalSignageEvent.SignageText;

			this.mZoneList.Clear();

            foreach (DigitalSignageEventZone dsez in this.DigitalSignageEvent.ZoneList)
			{
				this.mZoneList.Add(new UpdatableDigitalSignageEventZone(this.mWorld, dsez));
			}
		}

		protected override void Rebuild()
		{
			base.Rebuild();
			this.DigitalSignageEvent.Duration = this.mDuration;
			this.DigitalSignageEvent.SignageText = this.mSignageText;
		}

		/// <summary>
		/// Example: the event holds zones [A, B] and the wrappers are [A', C'], with A' holding A
		/// and C' new. A matches, so A' leaves the list and i moves on; B has no wrapper and is
		/// removed in place, so i stays. C' remains, runs Execute, and its new zone is appended,
		/// giving [A, C]. Kept zones keep their original objects.
		/// </summary>
		protected void RebuildChildCollections()
		{			
			int i = 0;

            while(i < this.DigitalSignageEvent.ZoneList.Count)
            {
                UpdatableDigitalSignageEventZone updateable = this.ContainsZone(this.DigitalSignageEvent.ZoneList[i]);

                if (updateable != null)
                {
                    this.mZoneList.Remove(updateable);
                    i++;
                }
                else
                {
                    this.DigitalSignageEvent.ZoneList.RemoveAt(i);
                }
            }
            
			foreach(UpdatableDigitalSignageEventZone updateable in this.mZoneList)
			{
                updateable.Execute();
				this.DigitalSignageEvent.ZoneList.Add(updateable.DigitalSignageEventZone);
			}
		}

        /// <summary>
        /// Compares by reference; wrappers without a core zone, which are the new ones not yet
        /// executed, never match.
        /// </summary>
        private UpdatableDigitalSignageEventZone ContainsZone(DigitalSignageEventZone dsez)
        {
            foreach (UpdatableDigitalSignageEventZone uedsaz in this.mZoneList)
            {
                if (uedsaz.DigitalSignageEventZone != null &&
                    uedsaz.DigitalSignageEventZone == dsez)
                {
                    return uedsaz;
                }
            }

            return null;
        }

        /// <summary>
        /// The copy gets a new empty event and is marked new, so its Execute adds it to the world.
        /// Its zone list is a new list, but it holds the same wrapper objects as the original's.
        /// </summary>
        public UpdatableDigitalSignageEvent CreateCopy()
        {
            UpdatableDigitalSignageEvent newScheduleEvent = this.MemberwiseClone() as UpdatableDigitalSignageEvent;
            newScheduleEvent.mScheduleEvent = new DigitalSignageEvent();
            newScheduleEvent.mZoneList = new List<UpdatableDigitalSignageEventZone>(this.mZoneList);
            newScheduleEvent.mIsNew = true;
            return newScheduleEvent;
        }

		#endregion
	}
}
