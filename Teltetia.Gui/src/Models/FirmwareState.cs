namespace Teltetia.Gui.Models
{
   /// <summary>
   /// Holds information about the version status of the selected firmware.
   /// </summary>
   public enum FirmwareState
   {
      /// <summary>
      /// Current and Older can be compared to choose an update automatically; CobraNetOutOfDate
      /// allows an update without making it the default.
      /// </summary>
      Current,    // current version selected
      Older,      // version currently loaded is older than the current version so an update is possible
      CobraNetOutOfDate, // the CobraNet mintools aren't the same as the version current version, so an update is possible but shouldn't be the automatic choice.
      Unknown     // version information is not available
   } 
}
