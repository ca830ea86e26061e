using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Network.Config;
using Teltetia.Network.Services;
using Teltetia.Gui.Services;
using Teltetia.Resource;
using System;
using Teltetia.Devices;
using System.ComponentModel;
namespace Teltetia.Gui.Models
{
	/// <summary>
	/// This class is a Universe Adapter representing a Universe in the network.  This entity provides
	/// services to populate an updated TreeList data structure with Worlds and the hierarchy of elements
	/// underneath a World.  
	/// </summary>
   public class UniverseEntityAdapter : MainTreeEntityAdapter
   {
      #region Private Fields
      /// <summary>
      /// These are aggregates over all worlds. PollWorlds recomputes them from scratch and
      /// ColorItemColumnCells reads them.
      /// </summary>
      bool atLeastOneDeviceNotInConfiguration = false;
      bool atLeastOneDeviceOffline = false;
      bool badAlarmPresent = false;
      bool alarmPresent = false;

      #endregion

      #region Public Properties

      /// <summary>
      /// Property to provide the image index into the ImageList.
      /// </summary>
      public override int ImageIndex
      {
          get { return imageIndex; }
      }

	   /// <summary>
      ///  Property to give access to the Description of the associated Universe entity
      /// </summary>
      public override string Description
      {
         get
         {
            return ((UniverseEntity as Universe).Description);
         }
      }

      /// <summary>
      /// Gets a list of Worlds that are part of this universe adapter
      /// </summary>
      public List<WorldEntityAdapter> Worlds { get; set; }
      #endregion

      /// <summary>
      /// The constructor.  The base constructor does all the work
      /// </summary>
      public UniverseEntityAdapter(UniverseEntity entity) :
         base(entity)
      {
         // A universe node starts expanded so that its worlds are visible.
         Expanded = true;

         // The list starts empty, so the first PollWorlds call here finds nothing; worlds are
         // added from elsewhere.
         Worlds = new List<WorldEntityAdapter>();
         commandList = CommandLists.universeCommandList;
         configState = ConfigServerService.State;
         currentConfigVersion = ConfigServerService.CurrentConfigVersion;
         // The config columns are coloured from the config service's state at the moment of
         // construction.
         UpdateConfigState();
         PollWorlds();

         imageIndex = ImageService.GetUniverseImageIndex();
      }

      #region Private Variables
      ConfigState configState;
      ConfigId currentConfigVersion;
      int imageIndex;
      #endregion

      #region Public Methods

      /// <summary>
      /// This method is called by the TreeList event mechanism.  Only the events that are important to a
      /// Universe are handled (This is most of them).
      /// </summary>
      public override void ConsumeEvent(EventType type, Object e)
      {
         switch (type)
         {
            case EventType.CoreEntityAdded:
            case EventType.CoreEntityDeleted:
            case EventType.CoreEntityUpdated:
            case EventType.DeviceStatusUpdate:
            case EventType.AlarmUpdate:
               PollWorlds();
               // Polling must run before colouring, because colouring reads the flags that polling
               // resets and sets.
               ColorItemColumnCells();
               break;
            case EventType.NetworkSecurityVerified:
               PollWorlds();
               // Once security is verified the item column goes yellow until the next alarm or
               // status event sets the real colour.
               ColumnColors.Set(DefaultTreeDisplayStrings.ItemColumn, TrafficLightColors.YellowColor);
               UpdateConfigState();
               break;

            case EventType.ConfigServiceStateChanged:
               // A fresh state and version are read so that the columns show what the config
               // server reports now.
               configState = ConfigServerService.State;
               currentConfigVersion = ConfigServerService.CurrentConfigVersion;
               UpdateConfigState();
               break;
            case EventType.EntityIdChanged:
            case EventType.TimeInWorldUpdated:
            default:
               break;
         }
      }

      #endregion

      #region Private Methods

      /// <summary>
      /// Depending on the Config State s/he config item in the main window's tree is color coded and updated with the current
      /// configState
      /// </summary>
      private void UpdateConfigState()
      {
         if (configState == ConfigState.NeedsCompileForConfigChange)
         {
            ConfigStatus = DefaultTreeDisplayStrings.CompilationRequired;
            // The version is shown with a "CC | " prefix in the non-stable states.
            ConfigId = "CC | " + currentConfigVersion;
            columnColors.Set(DefaultTreeDisplayStrings.ConfigStatusColumn, TrafficLightColors.RedColor);
            columnColors.Set(DefaultTreeDisplayStrings.ConfigIdColumn, TrafficLightColors.RedColor);
         }
         else if (configState == ConfigState.NoConfigPresent)
         {
            ConfigStatus = DefaultTreeDisplayStrings.NoCompiledConfigExists;
            ConfigId = "CC | " + DefaultTreeDisplayStrings.NoCompiledConfigExists;
            columnColors.Set(DefaultTreeDisplayStrings.ConfigStatusColumn, TrafficLightColors.NeutralColor);
            columnColors.Set(DefaultTreeDisplayStrings.ConfigIdColumn, TrafficLightColors.NeutralColor);
         }
         else if (configState == ConfigState.NeedsCompileForLiveControlChange)
         {
            ConfigStatus = DefaultTreeDisplayStrings.NeedsCompileForLiveControlChange;
            // This branch reads the service's live version, not the cached currentConfigVersion.
            ConfigId = "CC | " + ConfigServerService.CurrentConfigVersion;
            columnColors.Set(DefaultTreeDisplayStrings.ConfigStatusColumn, TrafficLightColors.YellowColor);
            columnColors.Set(DefaultTreeDisplayStrings.ConfigIdColumn, TrafficLightColors.YellowColor);
         }
         else if (configState == ConfigState.Compiled)
         {
            // If the version is null, the status text and ID keep their previous values, but the
            // columns still turn green.
            if (currentConfigVersion != null)
            {
               ConfigStatus = DefaultTreeDisplayStrings.CurrentConfiguration + " " +
                           currentConfigVersion.ProjectCompilationTime;

               ConfigId = currentConfigVersion.ToString();
            }
            
            columnColors.Set(DefaultTreeDisplayStrings.ConfigStatusColumn, TrafficLightColors.GreenColor);
            columnColors.Set(DefaultTreeDisplayStrings.ConfigIdColumn, TrafficLightColors.GreenColor);
         }
      }

      /// <summary>
      /// This method is invoked when certain events occur that may impact the color of the ItemColumn of
      /// some TreeList cells
      /// </summary>
      private void ColorItemColumnCells()
      {
         // Offline or unverified leaves the colour as it was; nothing is reset.
         if (NetworkService.Online && NetworkService.IsSecurityVerified)
         {
            // Alarms come first: a bad alarm gives red, any other alarm yellow, and otherwise
            // devices that are offline or outside the configuration give yellow.
            if (alarmPresent)
            {
               if (badAlarmPresent)
               {
                  columnColors.Set(DefaultTreeDisplayStrings.ItemColumn, TrafficLightColors.RedColor);
               }
               else
               {
                  columnColors.Set(DefaultTreeDisplayStrings.ItemColumn, TrafficLightColors.YellowColor);
               }
            }
            else if (atLeastOneDeviceNotInConfiguration || atLeastOneDeviceOffline)
            {
               columnColors.Set(DefaultTreeDisplayStrings.ItemColumn, TrafficLightColors.YellowColor);
            }
            else if (!atLeastOneDeviceOffline)
            {
               columnColors.Set(DefaultTreeDisplayStrings.ItemColumn, TrafficLightColors.GreenColor);
            }
         }
      }

      /// <summary>
      /// This method polls all of the Worlds under this Universe and derives yellow and red alarm conditions.
      /// </summary>
      private void PollWorlds()
      {
         // All flags are cleared first, so a condition that has gone away no longer colours the
         // node.
         atLeastOneDeviceNotInConfiguration = false;
         atLeastOneDeviceOffline = false;
         badAlarmPresent = false;
         alarmPresent = false;

         foreach (WorldEntityAdapter ewa in Worlds)
         {
            // Folder contents are refreshed before the world flags are read, though the flags
            // themselves change only through the world's own events.
            ewa.UpdateFolders();
            // Flags are OR-ed across worlds: one world with an alarm marks the whole universe.
            if (ewa.AlarmPresent && !alarmPresent)
            {
               alarmPresent = true;
            }
            if (ewa.BadAlarmPresent && !badAlarmPresent)
            {
               badAlarmPresent = true;
            }
            if (ewa.AtLeastOneDeviceNotInConfiguration && !atLeastOneDeviceNotInConfiguration)
            {
               atLeastOneDeviceNotInConfiguration = true;
            }

            if (ewa.AtLeastOneDeviceOffline && !atLeastOneDeviceOffline)
            {
               atLeastOneDeviceOffline = true;
            }
         }
      }

      #endregion
   }
}
