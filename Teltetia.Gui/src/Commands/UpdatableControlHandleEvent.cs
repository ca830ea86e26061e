namespace Teltetia.Gui.Commands
{
   using System.Collections.Generic;

   /// <summary>
   /// Container class for a control handle event . Can be used for both creating a new and updating an existing control handle event.
   /// </summary>
   public class UpdatableControlHandleEvent : UpdatableScheduleEvent
   {
      #region Fields

      /// <summary>
      /// The control handle event type
      /// </summary>
      private Teltetia.Devices.ControlHandleEventType mType = Teltetia.Devices.ControlHandleEventType.Low;

      /// <summary>
      /// The list of control handles controlled by this control handle event
      /// </summary>      
      private List<Teltetia.Core.ControlHandleEventControlHandle> mControlHandleList = new List<Teltetia.Core.ControlHandleEventControlHandle>();

      /// <summary>
      /// The repeat mode of this control handle event
      /// </summary>
      private Teltetia.Devices.ScheduleEventRepeatMode mRepeatMode;

      /// <summary>
      /// The repetition rate of this control handle event
      /// </summary>
      private int mRepetitionRate;

      /// <summary>
      /// The set value of this control handle event 
      /// </summary>
      private byte mSetValue;

      #endregion
      
      #region Properties 

      /// <summary>
      /// The presentation layer control handle event
      /// </summary>
      public Teltetia.Core.ControlHandleEvent ControlHandleEvent
      {
         get
         {
            return mScheduleEvent as Teltetia.Core.ControlHandleEvent;
         }
      }

      /// <summary>
      /// The list of control handles controlled by this event
      /// </summary>
      public List<Teltetia.Core.ControlHandleEventControlHandle> ControlHandleList
      {
         get
         {
            return mControlHandleList;
         }

         set
         {
            mControlHandleList = value;
         }
      }

      /// <summary>
      /// The control handle event type
      /// </summary>
      public Teltetia.Devices.ControlHandleEventType DigitalOutputType
      {
         get
         {
            return mType;
         }

         set
         {
            mType = value;
         }
      }

      /// <summary>
      /// The repeat mode of this control handle event
      /// </summary>
      public Teltetia.Devices.ScheduleEventRepeatMode RepeatMode
      {
         get
         {
            return mRepeatMode;
         }

         set
         {
            mRepeatMode = value;
         }
      }

      /// <summary>
      /// The repetition rate of this control handle event
      /// </summary>
      public int RepetitionRate
      {
         get
         {
            return mRepetitionRate;
         }

         set
         {
            mRepetitionRate = value;
         }
      }

      /// <summary> 
      /// The set value of this control handle event
      /// </summary>
      public byte SetValue
      {
         get
         {
            return mSetValue;
         }

         set
         {
            mSetValue = value;
         }
      }
     
      #endregion
      #region Constructors

      /// <summary>
      /// Deserialization constructor for ControlHandleEvent
      /// </summary>
      /// <param name="world">The existing world where control handle event belongs to</param>
      /// <param name="xml">The xml proxy of ControlHandleEvent</param>
      public UpdatableControlHandleEvent(Teltetia.Core.World world, Teltetia.Core.ControlHandleEventXmlProxy xml)
         : base(world, xml)
      {
         // The core entity stays empty until Execute calls Rebuild; the values read from the xml
         // live only in the editable fields.
         mScheduleEvent = new Teltetia.Core.ControlHandleEvent();
         
         mType = xml.ControlHandleEventType;

         mRepeatMode = xml.RepeatMode;
         mRepetitionRate = xml.RepetitionRate;
         mSetValue = xml.SetValue;

         foreach (Teltetia.Core.ControlHandleEventControlHandleXmlProxy controlHandle in xml.ControlHandleList)
         {
            // A handle id with no match in the world is passed on as whatever
            // FindControlHandleByHandleId returns.
            mControlHandleList.Add(new Teltetia.Core.ControlHandleEventControlHandle(world.FindControlHandleByHandleId(controlHandle.ControlHandleId)));
         }
      }

      /// <summary>
      /// Constructor for creating a new control handle event for a specific world
      /// </summary>
      /// <param name="world">The world the new event will belong to</param>      
      public UpdatableControlHandleEvent(Teltetia.Core.World world)
         : base(world)
      {
         mScheduleEvent = new Teltetia.Core.ControlHandleEvent();        
         mDescription = Teltetia.Resource.Resources.IdDigitalOutputEvent;
         mEventType = Teltetia.Devices.ScheduleEventType.ControlHandle;
      }

      /// <summary>
      /// Constructor for updating an existing control handle event
      /// </summary>
      /// <param name="world">The existing world the control handle event belongs to</param>
      /// <param name="digitalOutputEvent">The control handle event to update</param>
      public UpdatableControlHandleEvent(Teltetia.Core.World world, Teltetia.Core.ControlHandleEvent digitalOutputEvent)
         : base(world, digitalOutputEvent)
      {
         PrepareForEditing();
      }

      /// <summary>
      /// Constructor for copying an existing control handle event
      /// </summary>
      /// <param name="world">The existing world the control handle event belongs to</param>
      /// <param name="digitalOutputEvent">The existing control handle event</param>
      /// <param name="copiedDigitalOutputEvent">The copied control handle event</param>
      public UpdatableControlHandleEvent(Teltetia.Core.World world, Teltetia.Core.ControlHandleEvent digitalOutputEvent, UpdatableControlHandleEvent copiedDigitalOutputEvent)
         : base(world, digitalOutputEvent)
      {
      }

      #endregion

      #region Interface Methods

      /// <summary>
      /// Execute all changes needed to update the underlying control handle event.
      /// This also rebuilds the underlying object with the current data and reloads
      /// the values of the updatable object. 
      /// </summary>
      public override void Execute()
      {                  
         if (mIsDeleted)
         {
            if (mIsNew == false)
            {
               // Handles are removed from the end one at a time, so each removal goes through the
               // core list's Remove rather than a bulk clear, and the event is emptied before it
               // leaves the world.
               while (ControlHandleEvent.ControlHandleList.Count > 0)
               {
                  ControlHandleEvent.ControlHandleList.Remove(ControlHandleEvent.ControlHandleList[ControlHandleEvent.ControlHandleList.Count - 1]);
               }
               mWorld.ScheduleEvents.Remove(ControlHandleEvent);
            }
         }
         else
         {
            // Update the local copy of the data model to the values entered by the user.            
            Rebuild();
            
            if (mIsNew)
            {
               // Adding the event to the world is what turns the local entity into part of the
               // model; after this the object behaves as an existing event.
               mWorld.ScheduleEvents.Add(ControlHandleEvent);
               mIsNew = false;               
            }
            else
            {
               // Existing events are already in the world, so only an update notification is sent;
               // the false argument is passed through unchanged.
               Teltetia.BusinessLayer.Commands.UpdateCoreCommand.Execute(ControlHandleEvent, false);
            }

            // Collections are synchronized after the event is added or updated, then everything is
            // reloaded so the editable copy mirrors the model again.
            RebuildCollections();
            PrepareForEditing();
         }
      }

      /// <summary>
      /// Updatable objects work on copies of the underlying data model. This method is called to
      /// load the data from the underlying control handle event instance into the copy of the data model.
      /// </summary>
      protected override void PrepareForEditing()
      {
         base.PrepareForEditing();

         mType = ControlHandleEvent.ControlHandleEventType;

         mRepeatMode = ControlHandleEvent.RepeatMode;
         mRepetitionRate = ControlHandleEvent.RepetitionRate;
         mSetValue = ControlHandleEvent.SetValue;

         // The list is cleared first so a reload after Execute does not duplicate entries.
         mControlHandleList.Clear();
         foreach (Teltetia.Core.ControlHandleEventControlHandle controlHandle in ControlHandleEvent.ControlHandleList)
         {                        
             mControlHandleList.Add(controlHandle);
         }
      }

      /// <summary>
      /// When the changes are accepted, this method copies the values from the updatable data model back to
      /// the underlying World control handle event.
      /// </summary>
      protected override void Rebuild()
      {
         base.Rebuild();
         
         ControlHandleEvent.ControlHandleEventType = mType;

         ControlHandleEvent.RepeatMode = mRepeatMode;
         ControlHandleEvent.RepetitionRate = mRepetitionRate;
         ControlHandleEvent.SetValue = mSetValue;
      }

      /// <summary>
      /// Synchronize collections with the entity
      /// </summary>
      protected void RebuildCollections()
      {                  
         int index = 0;
         while (index < ControlHandleEvent.ControlHandleList.Count)
         {
            Teltetia.Core.ControlHandleEventControlHandle desc = ControlHandleEvent.ControlHandleList[index];
            // Handles present in both lists are kept in the core list and dropped from the local
            // list, so the local list ends up holding only additions. Example: core {A,B}, local
            // {B,C}: A is removed, B kept, C appended, giving {B,C}.
            if (mControlHandleList.Contains(desc))
            {
                mControlHandleList.Remove(desc);
               index++;
            }
            //desc doesnt exist in the new list
            else
            {
               // The index is not advanced after RemoveAt because the next element has shifted
               // into this slot.
               ControlHandleEvent.ControlHandleList.RemoveAt(index);
            }
         }

         //adding new control handles
         foreach (Teltetia.Core.ControlHandleEventControlHandle controlHandle in mControlHandleList)
         {
            // After this loop mControlHandleList holds only the added handles, not the full set;
            // PrepareForEditing must run afterwards to refill it.
            ControlHandleEvent.ControlHandleList.Add(controlHandle);
         }
      }
      /// <summary>
      /// Create a copy of the UpdatableControlHandleEvent
      /// </summary>
      /// <returns>The UpdatableControlHandleEvent copy</returns>
      public UpdatableControlHandleEvent CreateCopy()
      {
         // Memberwise clone should do the job as long as references stay intact
         UpdatableControlHandleEvent result = this.MemberwiseClone() as UpdatableControlHandleEvent;

         // Reset existing instances to the control handle event and its collections
         result.mScheduleEvent = new Teltetia.Core.ControlHandleEvent();         
         // A new list holding the same handle objects, so edits to the copy's list do not change
         // the source's list. mIsDeleted is carried over from the source unchanged.
         result.mControlHandleList = new List<Teltetia.Core.ControlHandleEventControlHandle>(this.mControlHandleList);
         result.mIsNew = true;

         return result;
      }

      #endregion

   }
}
