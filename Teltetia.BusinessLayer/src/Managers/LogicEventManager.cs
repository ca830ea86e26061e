/*
 * Answers questions about logic events across a World's devices: whether a control handle is
 * referenced by a device's control inputs or outputs, which device owns it, whether an input event
 * type is stateful or can toggle, and whether a device carries an emergency input event. Two
 * validators change events in place, clearing unusable pre-recorded page codes and pruning
 * emergency messages not assigned to an emergency input. The handle searches walk the device
 * collections of the handle's own World in a fixed order. They read each entry's LogicEventType
 * first, fetch its event as a ControlHandleLogicEvent only when that type is ControlHandle, and
 * stop at the first match.
 */
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.BusinessLayer.Clipboard;
using Teltetia.BusinessLayer.Factories;
using Teltetia.Resource;
using System.Collections.Generic;

namespace Teltetia.BusinessLayer.Managers
{
  public static partial class LogicEventManager
  {
    /// <summary>
    /// Copies the keys of the collection returned by GetAllLogicInputEventDetailsOfTypeInWorld into
    /// a new list, so changing the returned list leaves that collection untouched.
    /// </summary>
    public static List<T> GetAllLogicInputEventsOfTypeInWorld<T>(World world, LogicInputEventType eventType) where T : LogicEventBase
    {
      return new List<T>(GetAllLogicInputEventDetailsOfTypeInWorld<T>(world, eventType).Keys);
    }

    /// <summary>
    /// A device is skipped only when both its type and its id equal ignoreDeviceTypeId, so a device
    /// of the same type with another id is still checked. ignoreOutputs drops only the output
    /// checks; inputs are always checked. Returns true at the first reference found, and false once
    /// every group has been searched.
    /// </summary>
    public static bool IsControlHandleUsedByAnyLogicEvents(ControlHandle controlHandle, bool ignoreOutputs, DeviceTypeId ignoreDeviceTypeId)
    {
      foreach (VI6 vi6 in controlHandle.World.VI6s)
      {
        if (ignoreDeviceTypeId.DeviceType != vi6.DeviceType || ignoreDeviceTypeId.DeviceId != vi6.Id)
        {
          if (IsControlHandleUsed(controlHandle, vi6.ControlInputs)) return true;
          if (!ignoreOutputs && IsControlHandleUsed(controlHandle, vi6.ControlOutputs)) return true;
        }
      }

      foreach (VI8 vi8 in controlHandle.World.VI8s)
      {
        if (ignoreDeviceTypeId.DeviceType != vi8.DeviceType || ignoreDeviceTypeId.DeviceId != vi8.Id)
        {
          if (IsControlHandleUsed(controlHandle, vi8.ControlInputs)) return true;
          if (!ignoreOutputs && IsControlHandleUsed(controlHandle, vi8.ControlOutputs)) return true;
        }
      }

      foreach (VO4 vo4 in controlHandle.World.VO4s)
      {
        if (ignoreDeviceTypeId.DeviceType != vo4.DeviceType || ignoreDeviceTypeId.DeviceId != vo4.Id)
        {
          if (IsControlHandleUsed(controlHandle, vo4.ControlInputs)) return true;
          if (!ignoreOutputs && IsControlHandleUsed(controlHandle, vo4.ControlOutputs)) return true;
        }
      }

      // Only primary VO4e units are searched, as listed by GetListOfPrimaryVO4es.
      foreach (VO4e vo4e in controlHandle.World.GetListOfPrimaryVO4es())
      {
        if (ignoreDeviceTypeId.DeviceType != vo4e.DeviceType || ignoreDeviceTypeId.DeviceId != vo4e.Id)
        {
          if (IsControlHandleUsed(controlHandle, vo4e.ControlInputs)) return true;
          if (!ignoreOutputs && IsControlHandleUsed(controlHandle, vo4e.ControlOutputs)) return true;
        }
      }

      foreach (GPIO1 gpio1 in controlHandle.World.GPIO1s)
      {
        if (ignoreDeviceTypeId.DeviceType != gpio1.DeviceType || ignoreDeviceTypeId.DeviceId != gpio1.Id)
        {
          // GPIO1 inputs are searched only when its option module is an IM16. Its outputs are
          // checked below whatever the module type.
          if (gpio1.OptionModule.OptionModuleType == GPIO1OptionModuleTypes.IM16)
          {
            foreach (IM16GInput im16GInput in (gpio1.OptionModule as IM16G).Inputs)
            {
              if (im16GInput.LogicEventType == LogicInputEventType.ControlHandle)
              {
                // IM16G inputs are read through their LogicEvent property with an as-cast, not
                // through one of the IsControlHandleUsed overloads.
                ControlHandleLogicEvent controlHandleLogicEvent = im16GInput.LogicEvent as ControlHandleLogicEvent;
                if (controlHandleLogicEvent.ControlHandle != null && controlHandleLogicEvent.ControlHandle == controlHandle)
                {
                  return true;
                }
              }
            }
          }
          if (!ignoreOutputs && IsControlHandleUsed(controlHandle, gpio1.ControlOutputs)) return true;
        }
      }

      // VoIP1 and POTS1 units are checked on their control inputs only, so ignoreOutputs has no
      // effect on them.
      foreach (VoIP1 voip1 in controlHandle.World.VoIP1s)
      {
        if (ignoreDeviceTypeId.DeviceType != voip1.DeviceType || ignoreDeviceTypeId.DeviceId != voip1.Id)
        {
          if (IsControlHandleUsed(controlHandle, voip1.ControlInputs)) return true;
        }
      }

      foreach (POTS1 pots1 in controlHandle.World.POTS1s)
      {
        if (ignoreDeviceTypeId.DeviceType != pots1.DeviceType || ignoreDeviceTypeId.DeviceId != pots1.Id)
        {
          if (IsControlHandleUsed(controlHandle, pots1.ControlInputs)) return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Three overloads, one per list element type, share one rule: an entry matches when its event
    /// type is ControlHandle and its event's ControlHandle is non-null and equal, by ==, to the
    /// given handle.
    /// </summary>
    private static bool IsControlHandleUsed(ControlHandle controlHandle, BaseList<DigitalControlInput> controlInputs)
    {
      foreach (DigitalControlInput controlInput in controlInputs)
      {
        if (controlInput.LogicEventType == LogicInputEventType.ControlHandle)
        {
          ControlHandleLogicEvent controlHandleLogicEvent = controlInput.GetLogicEvent<ControlHandleLogicEvent>();
          if (controlHandleLogicEvent.ControlHandle != null && controlHandleLogicEvent.ControlHandle == controlHandle)
          {
            return true;
          }
        }
      }
      return false;
    }

    private static bool IsControlHandleUsed(ControlHandle controlHandle, BaseList<DeviceControlInput> controlInputs)
    {
      foreach (DeviceControlInput controlInput in controlInputs)
      {
        if (controlInput.LogicEventType == LogicInputEventType.ControlHandle)
        {
          ControlHandleLogicEvent controlHandleLogicEvent = controlInput.GetLogicEvent<ControlHandleLogicEvent>();
          if (controlHandleLogicEvent.ControlHandle != null && controlHandleLogicEvent.ControlHandle == controlHandle)
          {
            return true;
          }
        }
      }
      return false;
    }

    /// <summary>
    /// Outputs are tested against LogicOutputEventType.ControlHandle, the output-side enum, with
    /// the same match rule.
    /// </summary>
    private static bool IsControlHandleUsed(ControlHandle controlHandle, BaseList<DeviceControlOutput> controlOutputs)
    {
      foreach (DeviceControlOutput controlOutput in controlOutputs)
      {
        if (controlOutput.LogicEventType == LogicOutputEventType.ControlHandle)
        {
          ControlHandleLogicEvent controlHandleLogicEvent = controlOutput.GetLogicEvent<ControlHandleLogicEvent>();
          if (controlHandleLogicEvent.ControlHandle != null && controlHandleLogicEvent.ControlHandle == controlHandle)
          {
            return true;
          }
        }
      }
      return false;
    }

    /// <summary>
    /// Returns the first device whose control inputs reference the handle, searching VI6, VI8, VO4,
    /// primary VO4e, GPIO1 (IM16 inputs only), VoIP1, then POTS1; outputs are not searched. If
    /// several devices reference the handle, the earliest in that order wins, so a VO4 is returned
    /// before a POTS1. Null means no input references the handle, and the object return type leaves
    /// the cast to the caller.
    /// </summary>
    public static object GetCurrentControlHandleOwner(ControlHandle handle)
    {
      //check VI6s
      foreach (VI6 vi6 in handle.World.VI6s)
      {
        foreach (DeviceControlInput controlInput in vi6.ControlInputs)
        {
          if (controlInput.LogicEventType == LogicInputEventType.ControlHandle)
          {
            ControlHandleLogicEvent controlHandleLogicEvent = controlInput.GetLogicEvent<ControlHandleLogicEvent>();
            if (controlHandleLogicEvent.ControlHandle != null && controlHandleLogicEvent.ControlHandle == handle)
            {
              return vi6;
            }
          }
        }
      }

      //check VI8s
      foreach (VI8 vi8 in handle.World.VI8s)
      {
        // VI8 inputs are enumerated as DigitalControlInput, whereas the other device types here
        // use DeviceControlInput.
        foreach (DigitalControlInput controlInput in vi8.ControlInputs)
        {
          if (controlInput.LogicEventType == LogicInputEventType.ControlHandle)
          {
            ControlHandleLogicEvent controlHandleLogicEvent = controlInput.GetLogicEvent<ControlHandleLogicEvent>();
            if (controlHandleLogicEvent.ControlHandle != null && controlHandleLogicEvent.ControlHandle == handle)
            {
              return vi8;
            }
          }
        }
      }

      //check VO4s
      foreach (VO4 vo4 in handle.World.VO4s)
      {
        foreach (DeviceControlInput controlInput in vo4.ControlInputs)
        {
          if (controlInput.LogicEventType == LogicInputEventType.ControlHandle)
          {
            ControlHandleLogicEvent controlHandleLogicEvent = controlInput.GetLogicEvent<ControlHandleLogicEvent>();
            if (controlHandleLogicEvent.ControlHandle != null && controlHandleLogicEvent.ControlHandle == handle)
            {
              return vo4;
            }
          }
        }
      }

      foreach (VO4e vo4e in handle.World.GetListOfPrimaryVO4es())
      {
        foreach (DeviceControlInput controlInput in vo4e.ControlInputs)
        {
          if (controlInput.LogicEventType == LogicInputEventType.ControlHandle)
          {
            ControlHandleLogicEvent controlHandleLogicEvent = controlInput.GetLogicEvent<ControlHandleLogicEvent>();
            if (controlHandleLogicEvent.ControlHandle != null && controlHandleLogicEvent.ControlHandle == handle)
            {
              return vo4e;
            }
          }
        }
      }

      //check IM16G on any GPIO1s
      foreach (GPIO1 gpio1 in handle.World.GPIO1s)
      {
        if (gpio1.OptionModule.OptionModuleType == GPIO1OptionModuleTypes.IM16)
        {
          foreach (IM16GInput im16GInput in (gpio1.OptionModule as IM16G).Inputs)
          {
            if (im16GInput.LogicEventType == LogicInputEventType.ControlHandle)
            {
              ControlHandleLogicEvent controlHandleLogicEvent = im16GInput.LogicEvent as ControlHandleLogicEvent;
              if (controlHandleLogicEvent.ControlHandle != null && controlHandleLogicEvent.ControlHandle == handle)
              {
                return gpio1;
              }
            }
          }
        }
      }

      //check VoIP1s
      foreach (VoIP1 voip1 in handle.World.VoIP1s)
      {
        foreach (DeviceControlInput controlInput in voip1.ControlInputs)
        {
          if (controlInput.LogicEventType == LogicInputEventType.ControlHandle)
          {
            ControlHandleLogicEvent controlHandleLogicEvent = controlInput.GetLogicEvent<ControlHandleLogicEvent>();
            if (controlHandleLogicEvent.ControlHandle != null && controlHandleLogicEvent.ControlHandle == handle)
            {
              return voip1;
            }
          }
        }
      }

      //check POTS1s
      foreach (POTS1 pots1 in handle.World.POTS1s)
      {
        foreach (DeviceControlInput controlInput in pots1.ControlInputs)
        {
          if (controlInput.LogicEventType == LogicInputEventType.ControlHandle)
          {
            ControlHandleLogicEvent controlHandleLogicEvent = controlInput.GetLogicEvent<ControlHandleLogicEvent>();
            if (controlHandleLogicEvent.ControlHandle != null && controlHandleLogicEvent.ControlHandle == handle)
            {
              return pots1;
            }
          }
        }
      }
      return null;
    }

    /// <summary>
    /// Only ControlHandle, ZoneState and SystemMute count as stateful; UserInput and every other
    /// value fall through to false.
    /// </summary>
    public static bool IsStatefulInputEventType(LogicInputEventType eventType)
    {
      switch(eventType)
      {
        case LogicInputEventType.ControlHandle:
        case LogicInputEventType.ZoneState:
        case LogicInputEventType.SystemMute:
          return true;
        case LogicInputEventType.UserInput:
        default:
          return false;
      }
    }

    /// <summary>
    /// An event counts as user-supplied when it is a PageCodeLogicEvent or an
    /// EmergencyPageCodeLogicEvent whose page code has PageNo 0 and a Name equal to
    /// Resources.IdUser. Both conditions must hold, so PageNo 0 with any other name gives false. A
    /// null argument or any other event type gives false, because both as-casts then yield null.
    /// </summary>
    public static bool IsUserSuppliedPagingEvent(LogicEventBase pagingEvent)
    {
      PageCodeLogicEvent pageCodeLogicEvent = pagingEvent as PageCodeLogicEvent;
      if (pageCodeLogicEvent != null && pageCodeLogicEvent.PageCode != null &&
        pageCodeLogicEvent.PageCode.PageNo == 0 && pageCodeLogicEvent.PageCode.Name == Resources.IdUser)
      {
        return true;
      }

      EmergencyPageCodeLogicEvent emergencyPageCodeLogicEvent = pagingEvent as EmergencyPageCodeLogicEvent;
      if (emergencyPageCodeLogicEvent != null && emergencyPageCodeLogicEvent.EmergencyPageCode != null &&
        emergencyPageCodeLogicEvent.EmergencyPageCode.PageNo == 0 && emergencyPageCodeLogicEvent.EmergencyPageCode.Name == Resources.IdUser)
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Only GPIO1 units with an IM16 option module and VI8 units contribute inputs. For every other
    /// device type the list stays empty and the result is false. Returns true at the first input
    /// whose event type is EmergencyFault, EmergencyZoneAlarm or EmergencyPageCode.
    /// </summary>
    public static bool IsEmergencyEventAssignedToControlInput(HardwareDevice device)
    {
      List<BaseControlInput> controlInputs = new List<BaseControlInput>();
       switch(device.DeviceType)
       {
         case  DeviceType.GPIO1:
           if ((device as GPIO1).OptionModule.OptionModuleType == GPIO1OptionModuleTypes.IM16)
           {
             IM16G im16G = (device as GPIO1).OptionModule as IM16G;
             controlInputs.AddRange(im16G.Inputs);
           }
           break;
         case DeviceType.VI8:
           controlInputs.AddRange((device as VI8).ControlInputs);
           break;
       }
       foreach (BaseControlInput controlInput in controlInputs)
       {
         switch (controlInput.LogicEventType)
         {
           case LogicInputEventType.EmergencyFault:
           case LogicInputEventType.EmergencyZoneAlarm:
           case LogicInputEventType.EmergencyPageCode:
             return true;
         }
       }
       return false;
    }

    /// <summary>
    /// Changes the event in place: its PageCode is cleared when the code is not a recorded
    /// announcement, or when auto-repeat exists, is enabled and is set to infinite playback. A null
    /// PageCode is left alone, and a code with finite auto-repeat is kept.
    /// </summary>
    public static void ValidatePreRecordedPageCodeEventValue(PageCodeLogicEvent pageCodeLogicEvent)
    {
      if (pageCodeLogicEvent.PageCode != null)
      {
        PageCode pageCode = pageCodeLogicEvent.PageCode;

        if (!pageCode.IsRecordedAnnouncement)
        {
          // Not a pre-recorded page code.
          pageCodeLogicEvent.PageCode = null;
        }
        else if (pageCode.AutoRepeat != null && pageCode.AutoRepeat.Enabled && pageCode.AutoRepeat.IsInfinitePlayback)
        {
          // Infinite playback is not allowed.
          pageCodeLogicEvent.PageCode = null;
        }                      
      }
    }

    /// <summary>
    /// For each EmergencyMessage output event in the world, removes the messages that
    /// EmergencyMessageManager reports as not assigned to an emergency input for that event's
    /// EmergencyZone. Events with a null message list are skipped.
    /// </summary>
    public static void ValidateEmegencyMessageEvents(World world)
    {
      foreach (EmergencyMessageLogicEvent emergencyMessageLogicEvent in GetAllLogicOutputEventsOfTypeInWorld<EmergencyMessageLogicEvent>(world, LogicOutputEventType.EmergencyMessage))
      {
        if (emergencyMessageLogicEvent.EmergencyMessages != null)
        {
          // Runs backwards so that RemoveAt only shifts entries already checked. With 3 messages,
          // index 2 is checked first; removing index 1 then moves the old index 2 down to 1, and
          // index 0 is visited next with nothing missed.
          for (int i = emergencyMessageLogicEvent.EmergencyMessages.Count - 1; i >= 0; i--)
          {
            if (!EmergencyMessageManager.IsEmergencyMessageAssignedToEmergencyInput(emergencyMessageLogicEvent.EmergencyZone, emergencyMessageLogicEvent.EmergencyMessages[i], world))
            {
              emergencyMessageLogicEvent.EmergencyMessages.RemoveAt(i);
            }
          }
        }
      }
    }

    /// <summary>
    /// Toggling is refused only for EmergencyZoneAlarm, EmergencyPageCode and CancelRepeatingPage;
    /// every other value, including ones not named here, returns true.
    /// </summary>
    public static bool IsToggleSupported(LogicInputEventType eventType)
    {
      switch (eventType)
      {
        case LogicInputEventType.EmergencyZoneAlarm:
        case LogicInputEventType.EmergencyPageCode:
        case LogicInputEventType.CancelRepeatingPage:
          return false;
        default:
          return true;
      }
    }
  }
}
