/*
 * Static helpers for emergency indicator events on device control outputs. CloneEmergencyIndicator
 * copies the indicator events bound to one LSI from a source VI8 or GPIO1 onto the device mapped
 * to it, retargeting each copy at another LSI. GetAllEmergencyIndicators collects the indicator
 * events of a GPIO1, VO4e or VI8 device, keyed by output index.
 */
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Core.Xml;
using Teltetia.Devices;

namespace Teltetia.BusinessLayer.Managers {
   public class EmergencyIndicatorManager : BaseManager {
      public static void CloneEmergencyIndicator(HardwareDevice source, LSI sourceLSI, LSI targetLSI, Dictionary<DeviceTypeId, HardwareDevice> sourceTargetDeviceMap) {
         // Sources with no mapped target are ignored.
         if (sourceTargetDeviceMap.ContainsKey(source.GetDeviceTypeId())) {
            BaseList<DeviceControlOutput> outputs = null;
            // Only VI8 and GPIO1 sources are handled; other types leave outputs null, so nothing
            // is cloned.
            if (source.DeviceType == DeviceType.VI8) {
               outputs = ((VI8)source).ControlOutputs;
            }
            else if (source.DeviceType == DeviceType.GPIO1) {
               outputs = ((GPIO1)source).ControlOutputs;
            }
            if (outputs != null) {
               for (int i = 0; i < outputs.Count; i++) {
                  DeviceControlOutput origControlOut = outputs[i];
                  if (origControlOut.LogicEventType == LogicOutputEventType.EmergencyIndicator) {
                     EmergencyIndicatorLogicEvent emergencyIndicatorLogicEvent = origControlOut.LogicEvent as EmergencyIndicatorLogicEvent;
                     // Only events pointing at the source LSI are copied, and the LSIs are
                     // compared by device type id rather than by reference.
                     if (emergencyIndicatorLogicEvent != null && emergencyIndicatorLogicEvent.LSI != null && emergencyIndicatorLogicEvent.LSI.GetDeviceTypeId() == sourceLSI.GetDeviceTypeId()) {
                        // The target is tried as a GPIO1 and then as a VI8. The event goes to the
                        // output with the same index i, so the target needs at least as many
                        // outputs as the source.
                        GPIO1 GPIO1Target = sourceTargetDeviceMap[source.GetDeviceTypeId()] as GPIO1;
                        if (GPIO1Target != null) {
                           // A new event is built with the original status but the target LSI, so
                           // the source device's event object is not shared.
                           GPIO1Target.ControlOutputs[i].AssignEvent(LogicOutputEventType.EmergencyIndicator, new EmergencyIndicatorLogicEvent(emergencyIndicatorLogicEvent.Status, targetLSI));
                        }
                        else {
                           VI8 VI8Target = sourceTargetDeviceMap[source.GetDeviceTypeId()] as VI8;
                           if (VI8Target != null) {
                              VI8Target.ControlOutputs[i].AssignEvent(LogicOutputEventType.EmergencyIndicator, new EmergencyIndicatorLogicEvent(emergencyIndicatorLogicEvent.Status, targetLSI));
                           }
                        }
                     }
                  }
               }
            }
         }
      }

      public static Dictionary<int, EmergencyIndicatorLogicEvent> GetAllEmergencyIndicators(HardwareDevice device) {
         var emergencyIndicators = new Dictionary<int, EmergencyIndicatorLogicEvent>();
         var outputs = new List<DeviceControlOutput>();
         // Other device types leave the list empty, and an empty dictionary is returned.
         switch (device.DeviceType) {
            case DeviceType.GPIO1:
               outputs.AddRange(((GPIO1)device).ControlOutputs);
               break;
            case DeviceType.VO4e:
               outputs.AddRange(((VO4e)device).ControlOutputs);
               break;
            case DeviceType.VI8:
               outputs.AddRange(((VI8)device).ControlOutputs);
               break;
         }
         for (int i = 0; i < outputs.Count; i++) {
            var origControlOut = outputs[i];
            if (origControlOut.LogicEventType == LogicOutputEventType.EmergencyIndicator) {
               EmergencyIndicatorLogicEvent emergencyIndicatorLogicEvent = origControlOut.LogicEvent as EmergencyIndicatorLogicEvent;
               if (emergencyIndicatorLogicEvent != null) {
                  // The key is the output's index in ControlOutputs; for example, an indicator on
                  // the third output is stored under 2.
                  emergencyIndicators.Add(i, emergencyIndicatorLogicEvent);
               }
            }
         }

         return emergencyIndicators;
      }
   }
}
