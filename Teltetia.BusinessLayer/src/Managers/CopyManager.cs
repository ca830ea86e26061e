using System.Runtime.Remoting.Contexts;
using Teltetia.BusinessLayer.Clipboard;
using Teltetia.BusinessLayer.Factories;
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Managers
{
  /// <summary>
  /// External entry point for all Universe hierarchy Copy actions.
  /// </summary>
  public static class CopyManager
  {
    /// <summary>
    /// Can the source be copied
    /// </summary>
    /// <param name="source">Entry to copy</param>
    /// <returns>true if the source can be copied, false otherwise.</returns>
    public static bool CanCopy(UniverseEntity source)
    {
      // In a failover pair, we cannot copy the Secondary Device
      if (source as NetworkedAmplifierProcessor != null && NetworkedAmplifierProcessorManager.IsSecondaryDeviceInChassisFailover((NetworkedAmplifierProcessor)source)) return false;

      // The secondary unit of a chassis failover pair is refused before anything else. A null
      // source passes that check and then returns false here. The universe itself is never
      // copyable.
      return source != null && !source.IsUniverse;
    }

    /// <summary>
    /// Copies the source item and returns a reference to the copy.
    /// </summary>
    /// <param name="source">The item to be copied.</param>
    /// <returns>World if the source is a World.</returns>
    public static World Copy(World source)
    {
      CopyWorld copyWorld = new CopyWorld();
      World worldCopy = copyWorld.Copy(source);
      // The clipboard holds the original, the copy and the paste-special items worked out from the
      // original.
      ClipboardManager.SetData(source, worldCopy, copyWorld.GetPasteSpecialItems(source));
      return worldCopy; ;
    }

    /// <summary>
    /// Copies the source item to the clipboard.
    /// </summary>
    /// <param name="source">The item to be copied.</param>
    public static void Copy(HardwareDevice source)
    {
      ICopyHardwareDevice copyDevice = CopyFactory.Create(source);
      HardwareDevice deviceCopy = copyDevice.Copy();
      // When the copier yields no copy, the clipboard is left unchanged.
      if (deviceCopy != null)
      {
        ClipboardManager.SetData(source, deviceCopy, copyDevice.PasteSpecialItems);
      }
    }
  }
}
