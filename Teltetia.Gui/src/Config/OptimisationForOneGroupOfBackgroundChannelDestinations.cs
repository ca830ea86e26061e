/*
 * Immutable record of one group of background channel destinations together with two transmitter
 * allocations, an existing one and a new one; all three are set in the constructor, exposed
 * read-only and combined by ToString into one line of text.
 */
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Network;

namespace Teltetia.Gui.Config
{
   internal class OptimisationForOneGroupOfBackgroundChannelDestinations
   {
      private readonly GroupOfBackgroundChannelDestinations groupToOptimise;
      private readonly BackgroundDeviceAudioBundleTransmitter existingTransmitterAllocation, newTransmitterAllocation;

      public OptimisationForOneGroupOfBackgroundChannelDestinations(GroupOfBackgroundChannelDestinations groupToOptimise, BackgroundDeviceAudioBundleTransmitter existingTransmitterAllocation,
                                                                                          BackgroundDeviceAudioBundleTransmitter newTransmitterAllocation)
      {
         this.groupToOptimise = groupToOptimise;
         this.existingTransmitterAllocation = existingTransmitterAllocation;
         this.newTransmitterAllocation = newTransmitterAllocation;
      }

      public GroupOfBackgroundChannelDestinations GroupToOptimise
      {
         get
         {
            return groupToOptimise;
         }
      }

      public BackgroundDeviceAudioBundleTransmitter ExistingTransmitterAllocation
      {
         get
         {
            return existingTransmitterAllocation;
         }
      }

      public BackgroundDeviceAudioBundleTransmitter NewTransmitterAllocation
      {
         get
         {
            return newTransmitterAllocation;
         }
      }

      public override string ToString()
      {
         // Example: existing transmitter number 3 and new number 5 give "3->5 " followed by the
         // group's own text; both allocations must be non-null, or this throws
         // NullReferenceException.
         return ExistingTransmitterAllocation.TransmitterNumber.ToString() + "->" + NewTransmitterAllocation.TransmitterNumber.ToString() + " " + GroupToOptimise.ToString();
      }
   }
}
