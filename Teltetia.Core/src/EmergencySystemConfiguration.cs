/*
 * Maps each LSI to the hardware devices assigned to it in the emergency system, with no duplicates
 * inside one device list. Devices are added through AddDevice and can be queried by LSI, by
 * device, or by the pair. An LSI may be registered with an empty list.
 */
using System;
using System.Collections.Generic;


namespace Teltetia.Core
{
  [Serializable]
  public class EmergencySystemConfiguration
  {
    /// <summary>
    /// Keys rely on LSI equality; a null key makes the dictionary lookups below throw
    /// ArgumentNullException.
    /// </summary>
    private readonly Dictionary<LSI, List<HardwareDevice>>                        emergencySubSystems;
    public           List<LSI>                                                    LSIs
    {
      get
      {
        // Returns a fresh copy of the keys, so callers can change the returned list without
        // touching the mapping.
        List<LSI>                                               lsis=new List<LSI>();
        lsis.AddRange(emergencySubSystems.Keys);
        return lsis;
      }
    }


    public EmergencySystemConfiguration()
    {
      emergencySubSystems=new Dictionary<LSI, List<HardwareDevice>>();
    }


    public void Clear()
    {
      emergencySubSystems.Clear();
    }


    /// <summary>
    /// Registers the LSI with an empty device list if it is new; an existing entry keeps its
    /// devices.
    /// </summary>
    public void AddDevice(LSI lsi)
    {
      if(!emergencySubSystems.ContainsKey(lsi))
      {
        emergencySubSystems.Add(lsi, new List<HardwareDevice>());
      }
    }


    /// <summary>
    /// Adding a device already in that LSI's list does nothing, but the same device can still be
    /// added under a different LSI.
    /// </summary>
    public void AddDevice(LSI lsi, HardwareDevice device)
    {
      if(!emergencySubSystems.ContainsKey(lsi))
      {
        emergencySubSystems.Add(lsi, new List<HardwareDevice>());
      }

      if(!emergencySubSystems[lsi].Contains(device))
      {
        emergencySubSystems[lsi].Add(device);
      }
    }


    public List<HardwareDevice> GetDevices(LSI lsi)
    {
      if(emergencySubSystems.ContainsKey(lsi))
      {
        // Returns the stored list itself, so a caller's changes alter this configuration. The
        // empty list returned for an unknown LSI is not stored.
        return emergencySubSystems[lsi];
      }
      return new List<HardwareDevice>();
    }


    public bool IsDeviceInEmergencyConfiguration(HardwareDevice hardwareDevice)
    {
      foreach(KeyValuePair<LSI, List<HardwareDevice>> keyValuePair in emergencySubSystems)
      {
        if(keyValuePair.Value.Contains(hardwareDevice))
        {
          return true;
        }
      }
      return false;
    }


    public bool Contains(LSI lsi)
    {
      return emergencySubSystems.ContainsKey(lsi);
    }


    /// <summary>
    /// Returns the first LSI, in dictionary enumeration order, whose list holds the device, or null
    /// if none does.
    /// </summary>
    public LSI GetLSI16ForDevice(HardwareDevice hardwareDevice)
    {
      foreach (KeyValuePair<LSI, List<HardwareDevice>> keyValuePair in emergencySubSystems)
      {
        if (keyValuePair.Value.Contains(hardwareDevice))
        {
          return keyValuePair.Key;
        }
      }
      return null;
    }


    public bool IsDeviceAssignedToLSI16(HardwareDevice device, LSI lsi)
    {
      if (emergencySubSystems.ContainsKey(lsi))
      {
        return emergencySubSystems[lsi].Contains(device);
      }

      // When the LSI has no entry, the device still counts as assigned if its world has exactly
      // one LSI and that world's id equals the LSI's world id.
      if (device.World.LSIs.Count == 1 && device.World.Id == lsi.World.Id)
      {
        return true;
      }

      return false;
    }
  }
}
