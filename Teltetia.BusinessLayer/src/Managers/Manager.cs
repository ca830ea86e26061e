/*
 * Exposes one shared instance of each device manager, and of the world, control-handle,
 * emergency-message, emergency page code and CobraNet managers, through static properties. It also
 * routes hardware deletion to the manager for the device's type. The static constructor creates
 * every instance once, before any member of the class is first used, and no member here replaces
 * them. Every caller therefore sees the same manager objects and any state they keep.
 * Project-change notification is passed on to BaseManager.
 */
using Teltetia.BusinessLayer.Factories;
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.BusinessLayer.Managers
{
  /// <summary>
  /// External entry point for all Universe hierarchy entities.
  /// </summary>
  public static class Manager
  {
    /// <summary>
    /// One field per manager. Each is assigned exactly once, in the static constructor, and only
    /// read afterwards.
    /// </summary>
    private static WorldManager worldManager;
    private static WR1Manager wr1Manager;
    private static DS4Manager ds4Manager;
    private static DS10Manager ds10Manager;
    private static WS4Manager ws4Manager;
    private static WS10Manager ws10Manager;
    private static ANC1Manager anc1Manager;
    private static TTS1Manager tts1Manager;
    private static MS1Manager ms1Manager;
    private static VI6Manager vi6Manager;
    private static VI8Manager vi8Manager;
    private static GPIO1Manager gpio1Manager;
    private static LSI16Manager lsi16Manager;
    private static VA2060Manager va2060Manager;
    private static VA4030Manager va4030Manager;
    private static VA8600Manager va8600Manager;
    private static VA8150CVManager va8150cvManager;
    private static VA4300CVManager va4300cvManager;
    private static VO4eManager vo4eManager;
    private static VO4Manager vo4Manager;
    private static VoIP1Manager voip1Manager;
    private static POTS1Manager pots1Manager;
    private static ControlHandleManager controlHandleManager;
    private static EmergencyMessageManager emergencyMessageManager;
    private static EmergencyPageCodeManager emergencyPageCodeManager;
    private static CobraNetBackgroundInputManager cobraNetBackgroundInputManager;
    private static NonTeltetiaCobraNetDeviceManager nonTeltetiaCobraNetDeviceManager;

    /// <summary>
    /// Runs once, before the first access to any Manager member. If any constructor called here
    /// throws, the type fails to initialise, and every later use of Manager throws
    /// TypeInitializationException.
    /// </summary>
    static Manager()
    {
      wr1Manager = new WR1Manager();
      ds4Manager = new DS4Manager();
      ds10Manager = new DS10Manager();
      ws4Manager = new WS4Manager();
      ws10Manager = new WS10Manager();
      anc1Manager = new ANC1Manager();
      tts1Manager = new TTS1Manager();
      ms1Manager = new MS1Manager();
      vi6Manager = new VI6Manager();
      vi8Manager = new VI8Manager();
      gpio1Manager = new GPIO1Manager();
            lsi16Manager = new LSI16Manager();
      va2060Manager = new VA2060Manager();
      va4030Manager = new VA4030Manager();
      va8600Manager = new VA8600Manager();
      va8150cvManager = new VA8150CVManager();
      va4300cvManager = new VA4300CVManager();
      vo4eManager = new VO4eManager();
      vo4Manager = new VO4Manager();
      voip1Manager = new VoIP1Manager();
      pots1Manager = new POTS1Manager();
      // The world manager is created after the device managers, though its field is declared
      // first. The properties only return fields that are all set by the time this constructor
      // finishes, so they do not depend on this order.
      worldManager = new WorldManager();
      controlHandleManager = new ControlHandleManager();
      emergencyMessageManager = new EmergencyMessageManager();
      emergencyPageCodeManager = new EmergencyPageCodeManager();
      cobraNetBackgroundInputManager = new CobraNetBackgroundInputManager();
      nonTeltetiaCobraNetDeviceManager = new NonTeltetiaCobraNetDeviceManager();
    }

    /// <summary>
    /// Each property below returns its field unchanged and never creates a manager, so repeated
    /// reads return the same object.
    /// </summary>
    public static EmergencyMessageManager EmergencyMessage
    {
      get
      {
        return emergencyMessageManager;
      }
    }

    public static EmergencyPageCodeManager EmergencyPageCode
    {
      get
      {
        return emergencyPageCodeManager;
      }
    }

    public static WR1Manager WR1
    {
      get
      {
        return wr1Manager;
      }
    }

    public static DS4Manager DS4
    {
      get
      {
        return ds4Manager;
      }
    }

    public static DS10Manager DS10
    {
      get
      {
        return ds10Manager;
      }
    }

    public static WS4Manager WS4
    {
      get
      {
        return ws4Manager;
      }
    }

    public static WS10Manager WS10
    {
      get
      {
        return ws10Manager;
      }
    }

    /// <summary>
    /// ANC1 returns the manager that DeleteHardware uses for DeviceType.ANC and class ANC.
    /// </summary>
    public static ANC1Manager ANC1
    {
      get
      {
        return anc1Manager;
      }
    }

    public static TTS1Manager TTS1
    {
      get
      {
        return tts1Manager;
      }
    }

    public static MS1Manager MS1
    {
      get
      {
        return ms1Manager;
      }
    }

    public static VI6Manager VI6
    {
      get
      {
        return vi6Manager;
      }
    }

    public static VI8Manager VI8
    {
      get
      {
        return vi8Manager;
      }
    }

    public static GPIO1Manager GPIO1
    {
      get
      {
        return gpio1Manager;
      }
    }

    /// <summary>
    /// LSI16 returns the manager that DeleteHardware uses for DeviceType.LSI and class LSI.
    /// </summary>
    public static LSI16Manager LSI16
    {
      get
      {
        return lsi16Manager;
      }
    }

    public static VA2060Manager VA2060
    {
      get
      {
        return va2060Manager;
      }
    }

    public static VA4030Manager VA4030
    {
      get
      {
        return va4030Manager;
      }
    }

    public static VA8600Manager VA8600
    {
      get
      {
        return va8600Manager;
      }
    }

    public static VA8150CVManager VA8150CV
    {
      get
      {
        return va8150cvManager;
      }
    }

    public static VA4300CVManager VA4300CV
    {
      get
      {
        return va4300cvManager;
      }
    }

    public static VO4eManager VO4e
    {
      get
      {
        return vo4eManager;
      }
    }

    public static VO4Manager VO4
    {
      get
      {
        return vo4Manager;
      }
    }

    public static VoIP1Manager VoIP1
    {
      get
      {
        return voip1Manager;
      }
    }

    public static POTS1Manager POTS1
    {
      get
      {
        return pots1Manager;
      }
    }

    /// <summary>
    /// The world, control-handle, emergency-message, emergency page code and CobraNet managers are
    /// reachable only through these properties; none of them has a case in DeleteHardware.
    /// </summary>
    public static WorldManager World
    {
      get
      {
        return worldManager;
      }
    }

    public static ControlHandleManager ControlHandle
    {
      get
      {
        return controlHandleManager;
      }
    }

    public static CobraNetBackgroundInputManager CobraNetBackgroundInput
    {
      get
      {
        return cobraNetBackgroundInputManager;
      }
    }

    public static NonTeltetiaCobraNetDeviceManager NonTeltetiaCobraNetDeviceManager
    {
      get
      {
        return nonTeltetiaCobraNetDeviceManager;
      }
    }

    /// <summary>
    /// Deletes the specified hardware device.
    /// </summary>
    /// <param name="device">The device to be deleted.</param>
    /// <returns>true if the device is removed; otherwise, false.
    /// This method also returns false if the device is not found in the model.
    /// </returns>
    public static bool DeleteHardware(HardwareDevice device)
    {
      // Reads device.DeviceType before any other check, so device must not be null. Each case
      // casts the device with as to the class for its type and returns the result of the matching
      // manager's Delete; for example, a device of type VO4 goes to vo4Manager.Delete(device as
      // VO4).
      switch(device.DeviceType)
      {
        case DeviceType.WR1:
          return wr1Manager.Delete(device as WR1);
        case DeviceType.DS4:
          return ds4Manager.Delete(device as DS4);
        case DeviceType.DS10:
          return ds10Manager.Delete(device as DS10);
        case DeviceType.WS4:
          return ws4Manager.Delete(device as WS4);
        case DeviceType.WS10:
          return ws10Manager.Delete(device as WS10);
        // DeviceType.ANC maps to anc1Manager and the class ANC.
        case DeviceType.ANC:
          return anc1Manager.Delete(device as ANC);
        case DeviceType.TTS1:
          return tts1Manager.Delete(device as TTS1);
        case DeviceType.MS1:
          return ms1Manager.Delete(device as MS1);
        case DeviceType.VI6:
          return vi6Manager.Delete(device as VI6);
        case DeviceType.VI8:
          return vi8Manager.Delete(device as VI8);
        case DeviceType.GPIO1:
          return gpio1Manager.Delete(device as GPIO1);
        // DeviceType.LSI maps to lsi16Manager and the class LSI.
        case DeviceType.LSI:
          return lsi16Manager.Delete(device as LSI);
        case DeviceType.VA2060:
          return va2060Manager.Delete(device as VA2060);
        case DeviceType.VA4030:
          return va4030Manager.Delete(device as VA4030);
        case DeviceType.VA8600:
          return va8600Manager.Delete(device as VA8600);
        case DeviceType.VA8150CV:
          return va8150cvManager.Delete(device as VA8150CV);
        case DeviceType.VA4300CV:
          return va4300cvManager.Delete(device as VA4300CV);
        case DeviceType.VO4e:
          return vo4eManager.Delete(device as VO4e);
        case DeviceType.VO4:
          return vo4Manager.Delete(device as VO4);
        case DeviceType.VoIP1:
          return voip1Manager.Delete(device as VoIP1);
        case DeviceType.POTS1:
          return pots1Manager.Delete(device as POTS1);
      }
      // Any DeviceType without a case above reaches this line and returns false without calling a
      // manager.
      return false;
    }

    /// <summary>
    /// Passes the change on to BaseManager.UpdateProjectState; Manager holds no project state of
    /// its own.
    /// </summary>
    public static void ProjectIsChanged()
    {
      BaseManager.UpdateProjectState();
    }
  }
}
