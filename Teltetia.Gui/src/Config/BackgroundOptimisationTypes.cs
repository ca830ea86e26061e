/*
 * Internal enum of three optimisation kinds, numbered 0 to 2 in declaration order.
 */
namespace Teltetia.Gui.Config
{
    internal enum BackgroundOptimisationTypes 
    { 
        ConversionOfMulticastBundleToMultiUnicast, 
        ExpansionOfEntireMulticastBundle, 
        AdditionOfChannelsToExistingMultiUnicastTransmitters 
    }

}
