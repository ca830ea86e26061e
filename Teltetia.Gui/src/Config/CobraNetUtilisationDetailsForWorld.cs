using System;
using System.Collections.Generic;
using System.Linq;
using Teltetia.Core;
using Teltetia.Network;
using Teltetia.BusinessLayer.Managers;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// CobraNetUtilisationDetailsForWorld is a class which holds onto all of the details of CobraNet audio resources for a given <see cref="World"/> which are required
    /// to produce the various background configurations being made available in that world.
    /// </summary>
    internal class CobraNetUtilisationDetailsForWorld
    {
        /// <summary>
        /// World which these details are for.
        /// </summary>
        private World world;
        /// <summary>
        /// Background configuration for this world which these details are for.
        /// </summary>
        private BackgroundConfigurationForWorld backgroundConfigurationForWorld;
        /// <summary>
        /// Dictionary describing the local CobraNET input unicast bundle for each device in this world.  This represents the number of clock cycles used for the
        /// CobraNET receiver logical instances local to the device.
        /// </summary>
        private Dictionary<HardwareDevice, AudioBundle> localCobraNetInputBundlesForWorld;
        /// <summary>
        /// Dictionary describing the CobraNET Output feature bundle for each device in this world.  This represents the number of clock cycles used for the
        /// CobraNET transmitter logical instance.
        /// </summary>
        private Dictionary<HardwareDevice, AudioBundle> cobraNetOutputBundlesForWorld;
        /// <summary>
        /// Dictionary describing the <see cref="CobraNetDeviceAudioResourceUtilisation"/> for each device in the world.
        /// </summary>
        private Dictionary<WorldEntity, CobraNetDeviceAudioResourceUtilisation> cobraNetAudioResourceUtilisationForDevicesInWorld;
        /// <summary>
        /// Dictionary describing the <see cref="CobraNetNodeUtilisation"/> for each device in this world.
        /// </summary>
        private Dictionary<WorldEntity, CobraNetNodeUtilisation> cobraNetDevicesInWorld;
        /// <summary>
        /// Dictionary describing the <see cref="BackgroundAudioProvider"/> for each device which is capable of providing background audio in the world.
        /// </summary>
        private Dictionary<HardwareDevice, BackgroundAudioProvider> backgroundAudioProvidersInWorld;
        /// <summary>
        /// Dictionary describing the worst case unicast <see cref="AudioBundle"/> for each zone in the world.
        /// </summary>
        private Dictionary<Zone, AudioBundle> worstCaseUnicastBackgroundBundlesInWorld;
        /// <summary>
        /// Dictionary describing the worst case multicast <see cref="AudioBundle"/> for each zone in the world.  This is identical to worstCaseUnicastBackgroundBundlesInWorld, except that
        /// the bundles only have one logical stream for each background channel available and thus it simulates conditions where all operations of the same background are pooled into the same bundle
        /// and subscribed to by all devices.
        /// </summary>
        private Dictionary<Zone, AudioBundle> worstCaseMulticastBackgroundBundlesInWorld;
        /// <summary>
        /// Collection of all devices which are worst case due to the total DSP cycles used per second by the CobraNET topology.
        /// </summary>
        private HashSet<WorldEntity> worstCaseDevicesBasedOnCobraNetDSPUtilisation;

        /// <summary>
        /// Constructor of <see cref="CobraNetUtilisationDetailsForWorld"/> which takes a <see cref="World"/> and a <see cref="BackgroundConfigurationForWorld"/> to create the
        /// audio resource details for that <see cref="World"/>.
        /// </summary>
        /// <param name="world"><see cref="World"/> for these details.</param>
        /// <param name="backgroundConfigurationForWorld"><see cref="BackgroundConfigurationForWorld"/> for these details.</param>
        public CobraNetUtilisationDetailsForWorld(World world, BackgroundConfigurationForWorld backgroundConfigurationForWorld)
        {
            this.world = world;
            // Both bundle dictionaries are built once here from the world and are then shared, not
            // copied, with every copy made for optimisation.
            this.localCobraNetInputBundlesForWorld = NetworkAudioResourceCompiler.GenerateAudioBundlesForLocalCobraNetInputFeatureForWorld(world);
            this.cobraNetOutputBundlesForWorld = NetworkAudioResourceCompiler.GenerateAudioBundlesForTheCobraNetOutputFeatureForWorld(world);
            this.backgroundConfigurationForWorld = backgroundConfigurationForWorld;
            this.cobraNetAudioResourceUtilisationForDevicesInWorld = new Dictionary<WorldEntity, CobraNetDeviceAudioResourceUtilisation>();
            this.cobraNetDevicesInWorld = new Dictionary<WorldEntity, CobraNetNodeUtilisation>();
            this.backgroundAudioProvidersInWorld = new Dictionary<HardwareDevice, BackgroundAudioProvider>();
            // The unicast and multicast dictionaries are built by two separate calls, so filling
            // one never changes the other.
            this.worstCaseUnicastBackgroundBundlesInWorld = GenerateBackgroundBundleDictionaryForWorld(world);
            this.worstCaseMulticastBackgroundBundlesInWorld = GenerateBackgroundBundleDictionaryForWorld(world);
            this.worstCaseDevicesBasedOnCobraNetDSPUtilisation = new HashSet<WorldEntity>();

            
        }

        /// <summary>
        /// Used only by CreateCopyOfUtilisationForWorldReadyToApplyAnOptimisation, which sets every
        /// field itself.
        /// </summary>
        private CobraNetUtilisationDetailsForWorld() { }

        /// <summary>
        /// Property which returns the <see cref="World"/> for this instance.
        /// </summary>
        public World World
        {
            get
            {
                return this.world;
            }
        }

        /// <summary>
        /// Property which returns the <see cref="CobraNetDeviceAudioResourceUtilisation"/> for each device in the world, if it is capable of transmitting/receiving audio.
        /// </summary>
        public Dictionary<WorldEntity,CobraNetDeviceAudioResourceUtilisation> CobraNetAudioResourceUtilisationForDevicesInWorld
        {
            get
            {
                return cobraNetAudioResourceUtilisationForDevicesInWorld;
            }
        }

        /// <summary>
        /// Property which returns the <see cref="CobraNetNodeUtilisation"/> for each device in the world.
        /// </summary>
        public Dictionary<WorldEntity, CobraNetNodeUtilisation> CobraNetDevicesInWorld
        {
            get
            {
                return cobraNetDevicesInWorld;
            }
        }

        /// <summary>
        /// Property which returns the <see cref="AudioBundle"/> for each zone in the world, describing the unicast background audio resource utilisation of the background
        /// audio system in the world.
        /// </summary>
        public Dictionary<Zone,AudioBundle> WorstCaseUnicastBackgroundBundlesInWorld
        {
            get
            {
                return worstCaseUnicastBackgroundBundlesInWorld;
            }
        }

        /// <summary>
        /// Property which returns the <see cref="AudioBundle"/> for each zone in the world, describing the multicast background audio resource utilisation of the background
        /// audio system in the world.
        /// </summary>
        public Dictionary<Zone, AudioBundle> WorstCaseMulticastBackgroundBundlesInWorld
        {
            get
            {
                return worstCaseMulticastBackgroundBundlesInWorld;
            }
        }

        /// <summary>
        /// Property which returns the local CobraNET input bundles for each device in the world.
        /// </summary>
        public Dictionary<HardwareDevice, AudioBundle> LocalCobraNetInputBundlesForWorld
        {
            get
            {
                return this.localCobraNetInputBundlesForWorld;
            }
        }

        /// <summary>
        /// Property which returns the CobraNET output feature bundles for each device in the world.  
        /// </summary>
        public Dictionary<HardwareDevice, AudioBundle> CobraNetOutputBundlesForWorld
        {
            get
            {
                return this.cobraNetOutputBundlesForWorld;
            }
        }

        /// <summary>
        /// Property which returns the <see cref="BackgroundAudioProvider"/> for each device in the world which is capable of providing background audio.
        /// </summary>
        public Dictionary<HardwareDevice, BackgroundAudioProvider> BackgroundAudioProvidersInWorld
        {
            get
            {
                return this.backgroundAudioProvidersInWorld;
            }
        }


        /// <summary>
        /// Property which returns all of the worst case devices in the world, which are determined according to the CobraNET DSP utilisation of 
        /// each device in the world.
        /// </summary>
        public HashSet<WorldEntity> WorstCaseDevicesBasedOnCobraNetDSPUtilisation
        {
            get
            {
                return worstCaseDevicesBasedOnCobraNetDSPUtilisation;
            }
        }

        /// <summary>
        /// Property which returns the<see cref="BackgroundConfigurationForWorld"/> instance for this instance.
        /// </summary>
        public BackgroundConfigurationForWorld BackgroundConfigurationForWorld
        {
            get
            {
                return backgroundConfigurationForWorld;
            }
        }

        /// <summary>
        /// Private method which creates a Dictionary for all of the background zones in the world, initialised to null which is used in each CobraNetUtilisationDetailsForWorld instance created.
        /// </summary>
        /// <param name="world"><see cref="World"/> instance.</param>
        /// <returns>Dictionary populated with nulls for each <see cref="Zone"/> in the <see cref="World"/>.  This dictionary is used by both"WorstCaseUnicastBackgroundBundlesInWorld" and
        /// "WorstCaseMulticastBackgroundBundlesInWorld" to hold the various <see cref="AudioBundle"/> details of the background clockcycles per second utilised by all 
        /// of the <see cref="BackgroundAudioProvider"/> that exist in the <see cref="World"/>.</returns>
        private Dictionary<Zone, AudioBundle> GenerateBackgroundBundleDictionaryForWorld(World world)
        {
            // Every zone starts with a null bundle, so readers must allow for zones that have not
            // yet been given a bundle.
            Dictionary<Zone, AudioBundle> backgroundBundlesDictionary = new Dictionary<Zone, AudioBundle>(world.Zones.Count);
            foreach (Zone zone in world.Zones)
            {
                // Dictionary.Add throws if the same zone appears twice in world.Zones.
                backgroundBundlesDictionary.Add(zone, null);
            }
            return backgroundBundlesDictionary;
        }

        /// <summary>
        /// This method takes all of the <see cref="CobraNetNodeUtilisation"/> details that have been populated and calculates the total clock cycles required by
        /// each device, excluding paging and multicast reception.  The result is a collection of worst case devices, whose usage is written to the console.
        /// </summary>
        public void CalculateCobraNetDSPUsageForWorldAndFindTheWorstDevices()
        {
            // A new set is created rather than clearing the old one, so a set returned earlier by
            // the property keeps its old contents.
            worstCaseDevicesBasedOnCobraNetDSPUtilisation = new HashSet<WorldEntity>();
            // Starting at -1 means the first device always becomes the worst case, even when it
            // needs zero cycles; with no devices the set stays empty.
            int mostDemandingDeviceReceiveClockCycles = -1;
            foreach (var device in CobraNetDevicesInWorld.Values)
            {
                int clockCyclesRequiredForDevice = NetworkAudioResourceCompiler.ComputeTotalClockCyclesForCobraNetDeviceWithoutAnyReceiveCyclesForPagingOrMulticastTraffic(device.CobraNetDSPUtilisation, device.AudioResourceUtilisation);
                // A strictly higher count replaces the whole set, and an equal count adds to it,
                // so every device tied at the maximum is reported. Example: counts 5, 9, 9 leave
                // the two devices with 9.
                if (clockCyclesRequiredForDevice > mostDemandingDeviceReceiveClockCycles)
                {
                    mostDemandingDeviceReceiveClockCycles = clockCyclesRequiredForDevice;
                    worstCaseDevicesBasedOnCobraNetDSPUtilisation.Clear();
                    worstCaseDevicesBasedOnCobraNetDSPUtilisation.Add(device.Device);
                }
                else if (clockCyclesRequiredForDevice == mostDemandingDeviceReceiveClockCycles)
                {
                    worstCaseDevicesBasedOnCobraNetDSPUtilisation.Add(device.Device);
                }
                
            }

            // Output the worst case devices

            foreach (var device in this.worstCaseDevicesBasedOnCobraNetDSPUtilisation)
            {
                // Looking up by the device works only while each node's Device is also its key in
                // CobraNetDevicesInWorld; otherwise this throws KeyNotFoundException.
                var devicedsputilisationtoprint = CobraNetDevicesInWorld[device];
                // The control figure is a fixed cycle count printed for every device, not one
                // taken from the device's own utilisation.
                System.Console.WriteLine(String.Format("Device Usage: {0,10} = RX:{1,6}({2:f}%) | TX:{3,6}({4:f}%) | Control:{5,6}({6:f}%) = {7:f}%",
                     devicedsputilisationtoprint.Device.Name/*0*/,
                        devicedsputilisationtoprint.CobraNetDSPUtilisation.ClockCyclesForUnicastAudioReception/*1*/,
                        TeltetiaCobraNetNetworkUsage.ComputePercentageUtilisationOfCobraNetDSPForPacketProcessingClockCycles(devicedsputilisationtoprint.CobraNetDSPUtilisation.ClockCyclesForUnicastAudioReception)/*2*/,
                        devicedsputilisationtoprint.CobraNetDSPUtilisation.ClockCyclesForAudioTransmission/*3*/,
                        TeltetiaCobraNetNetworkUsage.ComputePercentageUtilisationOfCobraNetDSPForPacketProcessingClockCycles(devicedsputilisationtoprint.CobraNetDSPUtilisation.ClockCyclesForAudioTransmission)/*4*/,
                        276280/*5*/,
                        TeltetiaCobraNetNetworkUsage.ComputePercentageUtilisationOfCobraNetDSPForPacketProcessingClockCycles(276280)/*6*/,
                        TeltetiaCobraNetNetworkUsage.ComputePercentageUtilisationOfCobraNetDSPForPacketProcessingClockCycles(devicedsputilisationtoprint.CobraNetDSPUtilisation.TotalClockCyclesRequiredExcludingMulticastTrafficReception)/*7*/));
            }

            
        }

        /// <summary>
        /// This method returns a copy of this <see cref="CobraNetUtilisationDetailsForWorld"/> instance, so that when testing the optimization path, the optimization can be applied to the copy only
        /// if it has improvements over the unicast CobraNET resource utilisation.
        /// </summary>
        /// <returns>A new <see cref="CobraNetUtilisationDetailsForWorld"/> instance which copies the currently analysed and allocated topology, with an empty set of worst case devices.</returns>
        public CobraNetUtilisationDetailsForWorld CreateCopyOfUtilisationForWorldReadyToApplyAnOptimisation()
        {
            CobraNetUtilisationDetailsForWorld copy = new CobraNetUtilisationDetailsForWorld();

            copy.world = world;
            copy.backgroundConfigurationForWorld = backgroundConfigurationForWorld;
            // The input and output bundle dictionaries are shared with the original, so changing
            // them in the copy also changes the original.
            copy.localCobraNetInputBundlesForWorld = this.localCobraNetInputBundlesForWorld;
            copy.cobraNetOutputBundlesForWorld = this.cobraNetOutputBundlesForWorld;
            // The dictionaries are new, but the utilisation and bundle objects inside are shared;
            // replacing an entry in the copy is isolated, while changing an entry's object is seen
            // by both.
            copy.cobraNetAudioResourceUtilisationForDevicesInWorld = new Dictionary<WorldEntity, CobraNetDeviceAudioResourceUtilisation>(this.cobraNetAudioResourceUtilisationForDevicesInWorld);
            copy.cobraNetDevicesInWorld = new Dictionary<WorldEntity, CobraNetNodeUtilisation>(this.cobraNetDevicesInWorld);
            copy.backgroundAudioProvidersInWorld = new Dictionary<HardwareDevice, BackgroundAudioProvider>(this.backgroundAudioProvidersInWorld);
            copy.worstCaseUnicastBackgroundBundlesInWorld = new Dictionary<Zone, AudioBundle>(this.worstCaseUnicastBackgroundBundlesInWorld);
            copy.worstCaseMulticastBackgroundBundlesInWorld = new Dictionary<Zone, AudioBundle>(this.worstCaseMulticastBackgroundBundlesInWorld);
            // The worst-case set starts empty, so
            // CalculateCobraNetDSPUsageForWorldAndFindTheWorstDevices must run on the copy before
            // it is compared.
            copy.worstCaseDevicesBasedOnCobraNetDSPUtilisation = new HashSet<WorldEntity>();
                
            return copy;
        }
    }
}
