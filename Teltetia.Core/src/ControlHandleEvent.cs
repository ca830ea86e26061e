/*
 * Holds a schedule event that drives a list of control handles, together with the XML proxy used
 * to store it and compare it. The event keeps the handles plus the set-value and repeat settings.
 * The proxy constructor copies those settings and wraps each handle entry in its own proxy.
 * IsTheSameAs then checks a stored proxy against a live event field by field, matching handles by
 * id.
 */
using System;
using System.Collections.Generic;
using Teltetia.Devices;

namespace Teltetia.Core
{
    [Serializable]
    public class ControlHandleEvent : ScheduleEvent
    {
        /// <summary>
        /// Created empty in the constructor, but the property setter can replace it with any list,
        /// including null.
        /// </summary>
        private BaseList<ControlHandleEventControlHandle> controlHandleList;
        /// <summary>
        /// New events default to setting a value rather than a repeating change.
        /// </summary>
        private ControlHandleEventType controlHandleEventType = ControlHandleEventType.SetValue;
        /// <summary>
        /// RepeatMode, RepetitionRate and SetValue are plain stored values; the proxy copies and
        /// compares each of them.
        /// </summary>
        private ScheduleEventRepeatMode repeatMode;
        private Int32 repeatRate;
        private byte setValue;

        public BaseList<ControlHandleEventControlHandle> ControlHandleList
        {
            get
            {
                return controlHandleList;
            }
            set
            {
                controlHandleList = value;
            }
        }

        public ControlHandleEventType ControlHandleEventType
        {
            get { return controlHandleEventType; }
            set { controlHandleEventType = value; }
        }

        public ScheduleEventRepeatMode RepeatMode
        {
            get { return repeatMode; }
            set { repeatMode = value; }
        }

        public Int32 RepetitionRate
        {
            get { return repeatRate; }
            set { repeatRate = value; }
        }

        public byte SetValue
        {
            get { return setValue; }
            set { setValue = value; }
        }

        public ControlHandleEvent()
            : base()
        {
            controlHandleList = new BaseList<ControlHandleEventControlHandle>();
            // Setting the type here means every new instance reports ControlHandle without the
            // caller having to set it.
            EventType = ScheduleEventType.ControlHandle;
        }

        /// <summary>
        /// Scans ControlHandleList in order and returns true at the first entry whose ControlHandle
        /// == handle; an empty list returns false.
        /// </summary>
        public Boolean DoesControlHandleEventContainControlHandle(ControlHandle handle)
        {
            foreach (ControlHandleEventControlHandle chandle in ControlHandleList)    
            {
                if (chandle.ControlHandle == handle)
                {
                    return true;
                }
            }

            return false;
        }
    }

    [Serializable]
    public class ControlHandleEventXmlProxy : ScheduleEventXmlProxy
    {
        /// <summary>
        /// Uses the same SetValue default as the event class, so a new proxy and a new event agree
        /// on this field.
        /// </summary>
        private ControlHandleEventType controlHandleEventType = ControlHandleEventType.SetValue;
        private ScheduleEventRepeatMode repeatMode;
        private Int32 repetitionRate;
        private byte setValue;

        private List<ControlHandleEventControlHandleXmlProxy> controlHandleList =
            new List<ControlHandleEventControlHandleXmlProxy>();

        /// <summary>
        /// Passes the ControlHandle type straight to the base, because there is no event to read it
        /// from.
        /// </summary>
        public ControlHandleEventXmlProxy()
            : base(ScheduleEventType.ControlHandle)
        {
        }

        public ControlHandleEventXmlProxy(ControlHandleEvent doEvent)
            : base(doEvent)
        {
            // Copies each scalar field that IsTheSameAs compares, then adds one proxy per handle
            // entry, keeping list order.
            ControlHandleEventType = doEvent.ControlHandleEventType;
            foreach (ControlHandleEventControlHandle doChannel in doEvent.ControlHandleList)
            {
                ControlHandleList.Add(new ControlHandleEventControlHandleXmlProxy(doChannel));
            }
            RepeatMode = doEvent.RepeatMode;
            RepetitionRate = doEvent.RepetitionRate;
            SetValue = doEvent.SetValue;
        }

        public ControlHandleEventType ControlHandleEventType
        {
            get { return controlHandleEventType; }
            set { controlHandleEventType = value; }
        }

        public ScheduleEventRepeatMode RepeatMode
        {
            get { return repeatMode; }
            set { repeatMode = value; }
        }

        public Int32 RepetitionRate
        {
            get { return repetitionRate; }
            set { repetitionRate = value; }
        }

        public byte SetValue
        {
            get { return setValue; }
            set { setValue = value; }
        }

        public List<ControlHandleEventControlHandleXmlProxy> ControlHandleList
        {
            get { return controlHandleList; }
            set { controlHandleList = value; }
        }

        public override Boolean IsTheSameAs(ScheduleEvent scheduleEvent)
        {
            if (!base.IsTheSameAs(scheduleEvent))
            {
                return false;
            }

            // A schedule event of another class fails this cast and gives false.
            ControlHandleEvent handleEvent = scheduleEvent as ControlHandleEvent;
            if (handleEvent == null)
            {
                return false;
            }

            // Scalar fields are checked before the lists, so a mismatch returns early without
            // scanning any handles.
            if (ControlHandleEventType != handleEvent.ControlHandleEventType)
            {
                return false;
            }

            if (RepeatMode != handleEvent.RepeatMode)
            {
                return false;
            }

            if (RepetitionRate != handleEvent.RepetitionRate)
            {
                return false;
            }

            if (SetValue != handleEvent.SetValue)
            {
                return false;
            }

            // With equal counts, each proxy's ControlHandleId must equal the HandleId of some
            // handle in the event, in any order; for example, ids [3, 5] match handles with ids
            // [5, 3].
            if (ControlHandleList.Count != handleEvent.ControlHandleList.Count)
            {
                return false;
            }

            foreach (ControlHandleEventControlHandleXmlProxy handleProxy in ControlHandleList)
            {
                Boolean hasMatch = false;
                foreach (ControlHandleEventControlHandle eventHandle in handleEvent.ControlHandleList)    
                {
                    if (handleProxy.ControlHandleId == eventHandle.ControlHandle.HandleId)
                    {
                        hasMatch = true;
                        break;
                    }
                }

                if (!hasMatch)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
