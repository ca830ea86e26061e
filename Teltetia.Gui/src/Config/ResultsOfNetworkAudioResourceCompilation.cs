/*
 * Holds what a network audio resource compilation produced for one world. The world and the
 * background allocation optimisation flag are fixed at construction, and the remaining results
 * keep their defaults (0, false, null) until SetResultsOfCompilation stores all five together.
 */
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Network;
using Teltetia.Network.Config;

namespace Teltetia.Gui.Config
{
   public class ResultsOfNetworkAudioResourceCompilation
   {
      private World world;
      /// <summary>
      /// Stores the constructor's optimiseBackgroundAudioAllocation argument, which is read back
      /// through the OptimiseBackgroundAudioAllocation property.
      /// </summary>
      private bool optimiseVI6BackgroundAudioAllocation;
      private int numberOfSimultaneousRegularPagesForWorld;
      private bool cobraNetNetworkTransmitterLimitBeenExceeded;
      private bool userNeedsToProvideDetailsForNonTeltetiaCobraNetDevicesOnSystem;
      private bool aCompilerGeneratedNonTeltetiaCobraNetDeviceWasUsedDuringCompilation;
      /// <summary>
      /// Per-device transmitter configuration; null until SetResultsOfCompilation runs, so readers
      /// must check it before enumerating.
      /// </summary>
      private Dictionary<HardwareDevice, List<ConfigStructureCobraNetTransmitter>> backgroundTransmitterConfigurationForWorld;

      public ResultsOfNetworkAudioResourceCompilation(World world,bool optimiseBackgroundAudioAllocation)
      {
         this.world = world;
         this.optimiseVI6BackgroundAudioAllocation = optimiseBackgroundAudioAllocation;
      }

      public World World
      {
         get
         {
            return world;
         }
      }

      public bool OptimiseBackgroundAudioAllocation
      {
         get
         {
            return optimiseVI6BackgroundAudioAllocation;
         }
      }

      public int NumberOfSimultaneousRegularPagesForWorld
      {
         get
         {
            return numberOfSimultaneousRegularPagesForWorld;
         }
      }

      public bool CobraNetNetworkTransmitterLimitBeenExceeded
      {
         get
         {
            return cobraNetNetworkTransmitterLimitBeenExceeded;
         }
      }

      public bool UserNeedsToProvideDetailsForNonTeltetiaCobraNetDevicesOnSystem
      {
         get
         {
            return userNeedsToProvideDetailsForNonTeltetiaCobraNetDevicesOnSystem;
         }
      }

      public bool ACompilerGeneratedNonTeltetiaCobraNetDeviceWasUsedDuringCompilation
      {
         get
         {
            return aCompilerGeneratedNonTeltetiaCobraNetDeviceWasUsedDuringCompilation;
         }
      }

      /// <summary>
      /// Returns the stored dictionary itself, so changes made through it are seen by every holder
      /// of this result object.
      /// </summary>
      public Dictionary<HardwareDevice, List<ConfigStructureCobraNetTransmitter>> BackgroundTransmitterConfigurationForWorld
      {
         get
         {
            return backgroundTransmitterConfigurationForWorld;
         }
      }

      /// <summary>
      /// Replaces all five results in one call without checking them, and a later call overwrites
      /// the whole earlier set; the dictionary is kept by reference, so the caller's later changes
      /// to it show up here.
      /// </summary>
      public void SetResultsOfCompilation(int numberOfSimultaneousRegularPagesForWorld,
                                          bool cobraNetNetworkTransmitterLimitBeenExceeded,
                                          bool userNeedsToProvideDetailsForNonTeltetiaCobraNetDevicesOnSystem,
                                          bool aCompilerGeneratedNonTeltetiaCobraNetDeviceWasUsedDuringCompilation,
                                          Dictionary<HardwareDevice, List<ConfigStructureCobraNetTransmitter>> backgroundTransmitterConfigurationForWorld)
      {
         this.numberOfSimultaneousRegularPagesForWorld = numberOfSimultaneousRegularPagesForWorld;
         this.backgroundTransmitterConfigurationForWorld = backgroundTransmitterConfigurationForWorld;
         this.cobraNetNetworkTransmitterLimitBeenExceeded = cobraNetNetworkTransmitterLimitBeenExceeded;
         this.userNeedsToProvideDetailsForNonTeltetiaCobraNetDevicesOnSystem = userNeedsToProvideDetailsForNonTeltetiaCobraNetDevicesOnSystem;
         this.aCompilerGeneratedNonTeltetiaCobraNetDeviceWasUsedDuringCompilation = aCompilerGeneratedNonTeltetiaCobraNetDeviceWasUsedDuringCompilation;
      }      
   }
}
