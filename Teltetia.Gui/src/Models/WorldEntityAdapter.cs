using Teltetia.Core;
using Teltetia.Network.Services;
using Teltetia.Gui.Services;
using Teltetia.Resource;
using System;
using Teltetia.Devices;
using System.ComponentModel;

namespace Teltetia.Gui.Models
{
   /// <summary>
	/// This class is a Universe Adapter representing an EntityWorld in the network.  This entity provides
   /// services to populate an updated TreeList data structure with the hierarchy of folder elements underneath 
   /// this World.  These folders are not part of the Teltetia Network, they are list views
   /// of devices that are filtered according to function; require use attention, etc.
	/// </summary>
   public class WorldEntityAdapter : MainTreeEntityAdapter
   {
      #region Private Fields
      /// <summary>
      /// These are recomputed from both folders by DeriveCurrentAlarmState and
      /// UpdateDevicesSummaryStatus.
      /// </summary>
      bool atLeastOneDeviceNotInConfiguration = false;
      bool atLeastOneDeviceOffline = false;
      bool badAlarmPresent = false;
      bool alarmPresent = false;

      FolderEntityAdapter emergencySystemFolder;
      FolderEntityAdapter nonEmergencySystemFolder;
      #endregion

      #region Public Properties
      public bool BadAlarmPresent
      {
         get { return badAlarmPresent; }
      }
      public bool AlarmPresent
      {
         get { return alarmPresent; }
      }
      public bool AtLeastOneDeviceNotInConfiguration
      {
         get { return atLeastOneDeviceNotInConfiguration; }
      }
      public bool AtLeastOneDeviceOffline
      {
         get { return atLeastOneDeviceOffline; }
      }
      /// <summary>
      /// Property to provide the image index into the ImageList.
      /// </summary>
      public override int ImageIndex
      {
         get { return ImageService.GetWorldImageIndex(); }
      }

      /// <summary>
      ///  Property to give access to the Description of the associated Universe entity
      /// </summary>
      public override string Description
      {
         get
         {
            return ((UniverseEntity as World).Description);
         }
      }

      public FolderEntityAdapter EmergencySystemFolder
      {
         get { return emergencySystemFolder; }
      }
      public FolderEntityAdapter NonEmergencySystemFolder
      {
         get { return nonEmergencySystemFolder; }
      }

      /// <summary>
      /// The world object this entity adaper is based upon
      /// </summary>
      public override World World
      {
         get
         {
            return UniverseEntity as World;
         }
      }
      /// <summary>
      /// Gets if this world can be in emergency mode.
      /// </summary>
      public bool IsEmergencyView
      {
         get
         {
            // A world counts as an emergency view when it has more than the one default LSI; with
            // exactly one it does not.
            if (World.LSIs.Count > 1)   // There is more than the "Default LSI"
               return true;
            return false;
         }
      }

      #endregion

      /// <summary>
      /// The constructor.  All the work is done by the base class constructor
      /// </summary>
      public WorldEntityAdapter(World world)
         : base(world)
      {
         Expanded = true;
         commandList = CommandLists.worldCommandList;

         // Every world always has both folders, created once here and never replaced.
         nonEmergencySystemFolder = new FolderEntityAdapter(world, FolderType.NonEmergencySystem);
         emergencySystemFolder = new FolderEntityAdapter(world, FolderType.EmergencySystem);
      }

      #region Public Methods

      /// <summary>
      /// This method is called by the TreeList event mechanism.  Only the events that are important to a
      /// World are handled.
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
               // The aggregates must be refreshed before the colour is chosen.
               DeriveCurrentAlarmState();
               UpdateDevicesSummaryStatus();
               ColorItemColumnCells();
               break;
            case EventType.NetworkSecurityVerified:
               // A world with no devices goes green at once, since it has nothing to wait for;
               // otherwise it stays yellow until status arrives.
               if (World.HasDevices() == false)
               {
                  ColumnColors.Set(DefaultTreeDisplayStrings.ItemColumn, TrafficLightColors.GreenColor);
               }
               else
               {
                  ColumnColors.Set(DefaultTreeDisplayStrings.ItemColumn, TrafficLightColors.YellowColor);
               }
               break;
            case EventType.TimeInWorldUpdated:
               // The event payload must be a DateTime; any other payload throws on the cast.
               UpdateWorldTime((DateTime)e);
               ColorItemColumnCells();
               break;
            case EventType.ConfigServiceStateChanged:
            case EventType.EntityIdChanged:
            default:
               break;
         }
      }

      public void MoveToEmergencyFolder(HardwareEntityAdapter hardwareAdapter)
      {
      }

      /// <summary>
      /// This method synchronizes the device folder contents with the universe objects
      /// </summary>
      public void UpdateFolders()
      {
         nonEmergencySystemFolder.PollDevices();
         emergencySystemFolder.PollDevices();
      }

      #endregion

      #region Private Methods

      /// <summary>
      /// This method updates the display of the current world time
      /// </summary>
      private void UpdateWorldTime(DateTime timeInWorldAtLastUpdate)
      {
         // The time is shown only once security is verified, for example "Time: 3:05 PM".
         if (NetworkService.IsSecurityVerified)
         {
            ConfigStatus = Resources.IdTime + ": " +
                        timeInWorldAtLastUpdate.ToString("h:mm tt");
         }
      }

      /// <summary>
      /// This method is invoked when certain events occur that may impact the color of the ItemColumn of
      /// some TreeList cells
      /// </summary>
      private void ColorItemColumnCells()
      {
         if (NetworkService.Online && NetworkService.IsSecurityVerified)
         {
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
      /// This method polls all of the folders under this world folder.
      /// </summary>
      private void DeriveCurrentAlarmState()
      {
         // The result is the OR of the two folders; either folder with an alarm marks the world.
         alarmPresent = nonEmergencySystemFolder.AlarmPresent || emergencySystemFolder.AlarmPresent;

         badAlarmPresent = nonEmergencySystemFolder.BadAlarmPresent || emergencySystemFolder.BadAlarmPresent;
      }

      /// <summary>
      /// This method polls all of the folders under this world folder.
      /// </summary>
      private void UpdateDevicesSummaryStatus()
      {
         // The result is the OR of both folders' device summaries.
         atLeastOneDeviceNotInConfiguration = nonEmergencySystemFolder.AtLeastOneDeviceNotInConfiguration ||
                                           emergencySystemFolder.AtLeastOneDeviceNotInConfiguration;

         atLeastOneDeviceOffline = nonEmergencySystemFolder.AtLeastOneDeviceOffline ||
                                emergencySystemFolder.AtLeastOneDeviceOffline;
      }

      #endregion
   }
}
