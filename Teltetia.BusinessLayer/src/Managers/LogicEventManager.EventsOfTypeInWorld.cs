using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.BusinessLayer.Managers
{
  public static partial class LogicEventManager
  {
    /// <summary>
    /// Every control input event of the given type in the world, with the device whose input holds
    /// it. The same devices are scanned as in IsControlHandleUsedByAnyLogicEvents: VI6, VI8, VO4,
    /// primary VO4e, the IM16G inputs of GPIO1, VoIP1 and POTS1. Events that are not a T are left out.
    /// </summary>
    public static Dictionary<T, HardwareDevice> GetAllLogicInputEventDetailsOfTypeInWorld<T>(World world, LogicInputEventType eventType) where T : LogicEventBase
    {
      Dictionary<T, HardwareDevice> details = new Dictionary<T, HardwareDevice>();

      foreach (VI6 vi6 in world.VI6s) AddInputEvents(details, vi6, vi6.ControlInputs, eventType);
      foreach (VI8 vi8 in world.VI8s) AddInputEvents(details, vi8, vi8.ControlInputs, eventType);
      foreach (VO4 vo4 in world.VO4s) AddInputEvents(details, vo4, vo4.ControlInputs, eventType);
      foreach (VO4e vo4e in world.GetListOfPrimaryVO4es()) AddInputEvents(details, vo4e, vo4e.ControlInputs, eventType);
      foreach (GPIO1 gpio1 in world.GPIO1s)
      {
        IM16G im16g = gpio1.OptionModule as IM16G;
        if (im16g != null)
        {
          AddInputEvents(details, gpio1, im16g.Inputs, eventType);
        }
      }
      foreach (VoIP1 voip1 in world.VoIP1s) AddInputEvents(details, voip1, voip1.ControlInputs, eventType);
      foreach (POTS1 pots1 in world.POTS1s) AddInputEvents(details, pots1, pots1.ControlInputs, eventType);

      return details;
    }

    /// <summary>
    /// Every control output event of the given type in the world: the outputs of VI6, VI8, VO4,
    /// primary VO4e and GPIO1. Events that are not a T are left out.
    /// </summary>
    public static List<T> GetAllLogicOutputEventsOfTypeInWorld<T>(World world, LogicOutputEventType eventType) where T : LogicEventBase
    {
      List<T> events = new List<T>();

      foreach (VI6 vi6 in world.VI6s) AddOutputEvents(events, vi6.ControlOutputs, eventType);
      foreach (VI8 vi8 in world.VI8s) AddOutputEvents(events, vi8.ControlOutputs, eventType);
      foreach (VO4 vo4 in world.VO4s) AddOutputEvents(events, vo4.ControlOutputs, eventType);
      foreach (VO4e vo4e in world.GetListOfPrimaryVO4es()) AddOutputEvents(events, vo4e.ControlOutputs, eventType);
      foreach (GPIO1 gpio1 in world.GPIO1s) AddOutputEvents(events, gpio1.ControlOutputs, eventType);

      return events;
    }

    private static void AddInputEvents<T>(Dictionary<T, HardwareDevice> details, HardwareDevice device, IEnumerable<BaseControlInput> controlInputs, LogicInputEventType eventType) where T : LogicEventBase
    {
      foreach (BaseControlInput controlInput in controlInputs)
      {
        T logicEvent = controlInput.LogicEvent as T;
        if (controlInput.LogicEventType == eventType && logicEvent != null && !details.ContainsKey(logicEvent))
        {
          details.Add(logicEvent, device);
        }
      }
    }

    private static void AddOutputEvents<T>(List<T> events, IEnumerable<DeviceControlOutput> controlOutputs, LogicOutputEventType eventType) where T : LogicEventBase
    {
      foreach (DeviceControlOutput controlOutput in controlOutputs)
      {
        T logicEvent = controlOutput.LogicEvent as T;
        if (controlOutput.LogicEventType == eventType && logicEvent != null)
        {
          events.Add(logicEvent);
        }
      }
    }
  }
}
