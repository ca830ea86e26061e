using System;
using System.Data.SqlTypes;
using System.IO;
using System.Net.Sockets;

using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Devices;
using System.Data.SqlServerCe;
using Teltetia.Resource;
using Teltetia.Network.Services;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// An implementation of the IDataStore interface that can load and save configurations
    /// to/from the local file system database.
    /// </summary>
    public class DataStore : IDataStore
    {
        /// <summary>
        /// Create a new instance of this type of Data Storage and return the object as an IDataStore.
        /// </summary>
        /// <returns>An IDataStore object that represents a local loaded database.</returns>
        public static IDataStore CreateInstance()
        {
            // The constructor is internal, so this factory is the way outside code obtains an
            // instance.
            return new DataStore();
        }

        /// <summary>
        /// Internal constructor to prevent the caller from calling this.
        /// </summary>
        internal DataStore()
        {

        }

        /// <summary>
        /// Ensure the database is valid first before trying to get the database version from
        /// the database.
        /// </summary>
        /// <param name="path">The path to the folder the database is in.</param>
        /// <returns>The version number of the database whose path was passed as a parameter.</returns>
        public string GetDatabaseVersion(string path)
        {
            string version = null;

            try
            {
                // The store is initialized without overwrite because this only reads the existing
                // database. The finally block closes the connection on success and on failure.
                ConfigurationManager.InitializeTeltetiaDataStore(path, false);
                version = DictionaryDA.FetchDatabaseVersion();
            }
            catch (SqlCeException ex)
            {
                // Only the exception message is carried into DataStoreException here.
                throw new DataStoreException(ex.Message);
            }
            finally
            {
                DatabaseFactory.CloseConnection("Teltetia.Database");
            }

            return version;
        }

        /// <summary>
        /// This method loads from the database.
        /// </summary>
        /// <returns>A populated Universe object.</returns>
        #region Load
        internal Universe Load()
        {
            Universe rval = new Universe();

            #region Load Project Information
            // Load the project data first.
            DictionaryDA.Fill(rval.ProjectInfo);
            #endregion

            #region Load Latest Configuration Version Information
            // Load the latest config version
            ConfigVersion configVersion = new ConfigVersion();
            ConfigVersionDA.Fill(configVersion);

            rval.LastConfig = new LastCompiledConfig();
            rval.LastConfig.ConfigVersion = configVersion;
            #endregion

            #region Universe
            // Load the universe data
            UniverseDA.Fill(rval);
            AudioFileDA.Fill(rval);

            // Load worlds
            WorldDA.Fill(rval);

            // Load pin groups
            PinGroupDA.Fill(rval);

            // Load VTP Users
            VTPUserDA.Fill(rval);

            // Load Config Version Lists
            VTPUserListDA.Fill(rval.VTPUserList, configVersion);

            LogSettingsDA.Fill(rval);
            UniversePreambleDA.Fill(rval);
            #endregion

            #region Worlds
            // Keep track of the world number loading. The overall progress should show how far along
            // we are loading all of the worlds.
            int worldCount = rval.Worlds.Count;
            // Starting at 1 means the last world computes exactly 100.
            int worldIndex = 1; // Never zero.

            // Initialize the progress data.
            string overallText = string.Empty;
            int overallProgress = 0;

            // Initial overall values and progress update.
            overallProgress = worldIndex * 100 / worldCount;
            OnLoad(overallText, 0, string.Empty, 0);

            // Load all worlds.
            foreach (World world in rval.Worlds)
            {
                // Load all world child data first.

                // Update overall progress for beginning of world load.
                overallText = string.Format("Loading {0} ", world.Name);
                // The world-step value passed here is a fixed percentage within the current world.
                // The overall value stays constant until the world finishes.
                OnLoad(overallText, overallProgress, Resources.IdWorld, 5);

                WorldPreambleDA.Fill(rval, world);

                TTSSequenceListDA.Fill(configVersion, world);
                NurseCallConfigFileListDA.Fill(configVersion, world);

                ZoneCategoryDA.Fill(world);
                PageCodeCategoryDA.Fill(world);

                EmergencyZoneCategoryDA.Fill(world);
                EmergencyPageCodeCategoryDA.Fill(world);

                // Load the control handles.
                ControlHandleDA.Fill(world);

                AudiaBackgroundInputDA.Fill(world);

                // Load Non-Teltetia Bundles
                NonTeltetiaBundleDA.Fill(world);

                #region Device List Load
                // Update overall progress for VI6 load.
                OnLoad(overallText, overallProgress, Resources.IdVI6s, 7);
                VI6DA.Fill(world);

                // Update overall progress for Zone load.
                OnLoad(overallText, overallProgress, Resources.IdZones, 10);
                ZoneDA.Fill(world);

                ZoneBackgroundChannelDA.Fill(world);

                //Page Codes are now loaded before PagingStations so we can assign pagecodes
                //to specific buttons
                OnLoad(overallText, overallProgress, Resources.IdPageCodes, 15);
                // Page codes must be loaded before paging stations so button assignments can
                // resolve them, including whether they require text entry.
                ProcessPageCodes(rval, world);

                // Update overall progress for Emergency Zone load.
                OnLoad(overallText, overallProgress, Resources.IdEmergencyZones, 20);

                // Load the emergency zones for the world.
                EmergencyZoneDA.Fill(world);

                OnLoad(overallText, overallProgress, Resources.IdEmergencyMessages, 25);
                ProcessEmergencyMessages(rval, world);               
                
                //Emergency Page Codes are now loaded before PagingStations so we can assign pagecodes
                //to specific buttons
                OnLoad(overallText, overallProgress, Resources.IdEmergencyMessages, 30);
                // Emergency page codes are loaded before paging stations for the same reason.
                ProcessEmergencyPageCodes(rval, world);

                // Update overall progress for VA8600 load.
                OnLoad(overallText, overallProgress, Resources.IdVA8600s, 35);
                // Amplifiers are loaded here, and their output and input channels are filled
                // within the same step.
                ProcessAmplifiers(world);

                // Update overall progress for VI8 load.
                //Moved these above paging stations so controlhandles can be properly
                //assigned to page codes
                OnLoad(overallText, overallProgress, Resources.IdVI8s, 37);
                ProcessVI8s(world);

                // Update overall progress for VO4 load.
                OnLoad(overallText, overallProgress, Resources.IdO4s, 40);
                ProcessVO4s(world);

                OnLoad(overallText, overallProgress, Resources.IdVO4es, 45);
                ProcessVO4es(world);

                // Update overall progress for VoIP1 load.
                OnLoad(overallText, overallProgress, Resources.IdVoIP1, 47);
                ProcessVoIP1s(world, rval);

                // Update overall progress for POTS1 load.
                OnLoad(overallText, overallProgress, Resources.IdPOTS1, 48);
                ProcessPOTS1s(world, rval);

                // Update overall progress for ANC load.
                OnLoad(overallText, overallProgress, Resources.IdANCs, 50);
                ANCDA.Fill(world);

                OnLoad(overallText, overallProgress, Resources.IdPagingStations, 55);
                // Paging stations are loaded after page codes, emergency page codes, VI8s and VO4s
                // so their button assignments and control handles can be linked.
                ProcessPagingStations(rval, world);

                // Update overall progress for WR1 load.
                OnLoad(overallText, overallProgress, Resources.IdWR1s, 60);
                WR1DA.Fill(world);

                // Update overall progress for GPIO load.
                OnLoad(overallText, overallProgress, Resources.IdGPIO1s, 65);
                GPIO1DA.Fill(world);

                // Update overall progress for LSI load.
                OnLoad(overallText, overallProgress, Resources.IdLSIs, 70);
                ProcessLSIs(world);

                // Update overall progress for MS1 load.
                OnLoad(overallText, overallProgress, Resources.IdMS1s, 75);
                ProcessMS1s(rval, world);
                #endregion

                #region Schedules and Automation

                // Update overall progress for Event load
                OnLoad(overallText, overallProgress, Resources.IdScheduledEvents, 80);

                // Load Scheduled Automation Events
                ScheduleDA.Fill(rval, world);
                ScheduleEventDA.Fill(rval, world);
                #endregion

                #region Sequences
                OnLoad(overallText, overallProgress, Resources.IdTTS1s, 85);
                ProcessTTS1s(rval, world);
                #endregion

                #region VTPAudio Files
                OnLoad(overallText, overallProgress, Resources.IdVTPAudioFiles, 90);

                // Load VTP Audio Files
                VTPAudioFileDA.Fill(rval, world);
                VTPAudioFileListDA.Fill(rval, world);

                // Load Non-Teltetia Device Configurations
                InterworldCompressionDA.Fill(rval, world);
                NonTeltetiaDeviceConfigDA.Fill(rval, world);
                #endregion

                #region 6th Generation Devices, Call Actions, Non-Teltetia Devices (have to set things from all places)

                //Fill VI6s after everything has been loaded
                ProcessVI6s(rval, world);

                //Set up the Control Handles.  This is so Page Codes can now know ahead of time
                //whether there are Control Handles associated with it, since control handles
                //are now only loaded from VI8 Virtual Inputs or VO4 Virtual Outputs
                //We do this after loading VI8s so the control handles are already available
                //Also after TTS1s so TTS causes are loaded
                OnLoad(overallText, overallProgress, Resources.IdControlInputsAndOutputs, 95);
                // Control inputs and outputs are loaded after all devices so every owning device
                // object already exists.
                ProcessControlInputsAndOutputs(world, overallText, overallProgress, Resources.IdControlInputsAndOutputs, 95);

                // Load Call Actions 
                OnLoad(overallText, overallProgress, Resources.IdCallActions, 97);
                CallActionDA.Fill(world);

                // Load Non Teltetia Cobranet Devices and Multicast Speakers
                NonTeltetiaCobraNetDeviceDA.Fill(world);

                #endregion

                OnLoad(overallText, overallProgress, Resources.IdEmergencySystem, 98);

                ProcessEmergencySystem(world);

                // Update world progress.
                overallProgress = worldIndex * 100 / worldCount;
                OnLoad(overallText, overallProgress, Resources.IdComplete, 100);

                worldIndex++;
            } // foreach load world.

            // Load All Page Code Zones after loading all Page Codes and all Zones
            foreach (World world in rval.Worlds)
            {
                // This runs only after every world has finished loading, because the fill receives
                // the whole Universe. Zones from any world must already exist before page codes
                // are linked to them.
                foreach (PageCode pageCode in world.PageCodes)
                {
                    PageCodeZoneDA.Fill(rval, pageCode);
                }
            }

            UniverseConfigBlockDA.Fill(rval.LastConfig);
            WorldConfigBlockDA.Fill(rval.LastConfig);


            OnLoad(Resources.IdComplete, 100, Resources.IdComplete, 100);
            #endregion

            return rval;
        }



        /// <summary>
        /// This method processes the DigitalControlInputs and the DeviceControlOutputs. It should be called AFTER all devices have 
        /// been loaded up.
        /// </summary>
        /// <param name="world">The World containing the devices.</param>
        /// <param name="overallText">The current overall load process being stored.</param>
        /// <param name="overallProgress">The current overall progress.</param>
        /// <param name="worldText">The current world load process being stored.</param>
        /// <param name="worldProgress">The current world progress.</param>
        private void ProcessControlInputsAndOutputs(World world, string overallText, int overallProgress, string worldText, int worldProgress)
        {
            // Only the device types listed here get their control inputs and outputs filled. GPIO1
            // and VI8 get outputs here, and their inputs are handled by their own rules.
            foreach (VI6 device in world.VI6s)
            {
                DeviceControlInputDA.Fill(device, device.ControlInputs);
                DeviceControlOutputDA.Fill(device, device.ControlOutputs);
            }

            foreach (VO4 device in world.VO4s)
            {
                DeviceControlInputDA.Fill(device, device.ControlInputs);
                DeviceControlOutputDA.Fill(device, device.ControlOutputs);
            }

            foreach (VO4e device in world.VO4es)
            {
                DeviceControlInputDA.Fill(device, device.ControlInputs);
                DeviceControlOutputDA.Fill(device, device.ControlOutputs);
            }

            foreach (GPIO1 device in world.GPIO1s)
            {
                DeviceControlOutputDA.Fill(device, device.ControlOutputs);
                GPIO1OptionModuleDA.Fill(device);
                // OptionModule is read right after its fill. The IM_16G input rows are loaded only
                // for that module type, and other modules get no input fill here.
                if(device.OptionModule.OptionModuleType==GPIO1OptionModuleTypes.IM16)
                {
                    //IM_16G load will check if there are 16 input rows present.  If not, it will reset all input names and types back to defaults
                    GPIO1IM16GInputDA.Fill(device);
                }
            }

            foreach (VI8 device in world.VI8s)
            {
                DeviceControlOutputDA.Fill(device, device.ControlOutputs);
                // The loaded inputs go into a temporary list and are not used directly. Each one
                // is reloaded by its primary key into a concrete DigitalControlInput, and only
                // those objects end up in device.ControlInputs.
                BaseList<DeviceControlInput> virtualInputs = new BaseList<DeviceControlInput>();
                DeviceControlInputDA.Fill(device, virtualInputs);
                //DigitalControlInput are stored inside the DeviceControlInput database table.
                //DeviceControlInput.DigitalControlInput is an abstract class, and would throw
                //an exception if load were attempted directly.  DigitalControlInput is a derived
                //class that can be persisted and successfully loaded.
                foreach (DeviceControlInput input in virtualInputs)
                {
                    DigitalControlInput newInput = new DigitalControlInput();
                    // HardwareDevice is set before the fill so the loaded input already belongs to
                    // this VI8.
                    newInput.HardwareDevice = device;
                    DigitalControlInputDA.Fill(input.PrimaryKey, newInput);
                    device.ControlInputs.Add(newInput);
                }
            }

            foreach (VoIP1 device in world.VoIP1s)
            {
                string statusText =
                   string.Format("{0} {1}", worldText, device.GetDeviceTypeAndIdDisplayString());

                OnLoad(overallText, overallProgress, statusText, worldProgress);

                DeviceControlInputDA.Fill(device, device.ControlInputs);
            }

            foreach (POTS1 device in world.POTS1s)
            {
                string statusText =
                   string.Format("{0} {1}", worldText, device.GetDeviceTypeAndIdDisplayString());

                OnLoad(overallText, overallProgress, statusText, worldProgress);

                DeviceControlInputDA.Fill(device, device.ControlInputs);
            }
        }

        /// <summary>
        /// This method loads VI6 devices for a world.
        /// </summary>
        /// <param name="universe">The Universe containing the VI6 devices.</param>
        /// <param name="world">The world containing the VI6 devices.</param>
        private static void ProcessVI6s(Universe universe, World world)
        {
            foreach (VI6 vi6 in world.VI6s)
            {
                VI6DA.FillPageCodes(vi6);

                DevicePreambleDA.Fill(universe, vi6, vi6.Preambles);
            }
        }

        /// <summary>
        /// This method loads VI8 devices for a world.
        /// </summary>
        /// <param name="world">The world containing the VI8 devices.</param>
        private static void ProcessVI8s(World world)
        {
            VI8DA.Fill(world);
        }

        /// <summary>
        /// This method loads the VA8150CV devices for a world.
        /// </summary>
        /// <param name="world">The world containing the VA8150CV devices.</param>
        private static void ProcessVA8150CVs(World world)
        {
            VA8150CVDA.Fill(world);
        }

        /// <summary>
        /// This method loads the VA4300CV devices for a world.
        /// </summary>
        /// <param name="world">The world containing the VA4300CV devices.</param>
        private static void ProcessVA4300CVs(World world)
        {
            VA4300CVDA.Fill(world);
        }

        /// <summary>
        /// This method will handle the load of the paging station objects.
        /// </summary>
        /// <param name="rval">The Universe whose items should be filled.</param>
        /// <param name="world">The World within the Universe whose items should be filled.</param>
        private static void ProcessPagingStations(Universe rval, World world)
        {
            // Each station list is filled first, and then its per-device data is loaded. WS4 and
            // DS4 use the preset fill, while WS10 and DS10 use the no-preset fill.
            PagingStationDA.FillPagingStationPreset<WS4>(rval, world, DeviceType.WS4, world.WS4s);
            ProcessWS4s(rval, world);

            PagingStationDA.FillPagingStationNoPresets<WS10>(rval, world, DeviceType.WS10, world.WS10s);
            ProcessWS10s(rval, world);

            PagingStationDA.FillPagingStationPreset<DS4>(rval, world, DeviceType.DS4, world.DS4s);
            ProcessDS4s(rval, world);

            PagingStationDA.FillPagingStationNoPresets<DS10>(rval, world, DeviceType.DS10, world.DS10s);
            ProcessDS10s(rval, world);
        }

        /// <summary>
        /// This method will handle the load of the TTS sequences and zones.
        /// </summary>
        /// <param name="universe">The Universe whose items should be filled.</param>
        /// <param name="world">The World wthin the Universe whose items should be filled.</param>
        private static void ProcessTTS1s(Universe universe, World world)
        {
            TTSDA.Fill(universe, world);

            TTSSequenceDA.Fill(universe, world);
            // Sequence elements and zones are loaded per sequence after all sequences of the world
            // are filled.
            foreach (TTSSequence sequence in world.TTSSequences)
            {
                TTSElementDA.Fill(universe, sequence);
                TTSZoneDA.Fill(universe, sequence);
            }

            foreach (TTS1 device in world.TTS1s)
            {
                NurseCallGroupDA.Fill(device);

                // The nurse-call tree is loaded top down: groups, rules, rule zones, transactions,
                // fields and matches, then sequence elements with their strings and audio files.
                // Each level must be filled before it can be iterated.
                foreach (NurseCallGroup group in device.NurseCallGroups)
                {
                    NurseCallRuleDA.Fill(universe, group);

                    foreach (NurseCallRule rule in group.Rules)
                    {
                        NurseCallRuleZoneDA.Fill(world, rule);

                        NurseCallTapTransactionDA.Fill(rule);

                        foreach (NurseCallTapTransaction tapTransaction in rule.TapTransactions)
                        {
                            NurseCallFieldDA.Fill(tapTransaction);
                            foreach (NurseCallField field in tapTransaction.Fields)
                            {
                                NurseCallFieldMatchDA.Fill(field);
                            }//Fields foreach
                        }//TapTransaction foreach

                        NurseCallSequenceElementDA.Fill(universe, rule);

                        foreach (NurseCallSequenceElement nurseCallSequenceElement in rule.SequenceElements)
                        {
                            NurseCallSequenceElementTextStringsDA.Fill(nurseCallSequenceElement);

                            NurseCallSequenceElementAudioFilesDA.Fill(universe, nurseCallSequenceElement);
                        }//ElementTextStrings foreach
                    }//NurseCallRule foreach
                }//NurseCallGroup foreach
            }//TTS1s foreach
        }

        /// <summary>
        /// This method will handle the load of the world MS1s.
        /// </summary>
        /// <param name="rval">The Universe whose items should be filled.</param>
        /// <param name="world">The World wthin the Universe whose items should be filled.</param>
        private static void ProcessMS1s(Universe rval, World world)
        {
            MS1DA.Fill(world);

            foreach (MS1 device in world.MS1s)
            {
                ProcessMS1(rval, device);
            }
        }


        /// <summary>
        /// This method will handle the load of the world emergency system configuration.
        /// </summary>
        /// <param name="world">The World wthin the Universe whose items should be filled.</param>
        private static void ProcessEmergencySystem(World world)
        {
            EmergencySystemConfigurationDA.Fill(world);
        }


        /// <summary>
        /// This method will handle the load of the world LSIs.
        /// </summary>
        /// <param name="world">The World wthin the Universe whose items should be filled.</param>
        private static void ProcessLSIs(World world)
        {
            LSIDA.Fill(world);
            foreach (LSI device in world.LSIs)
            {
                ProcessLSI(device);
            }
        }

        /// <summary>
        /// This method handles the processing of the DS10s.
        /// </summary>
        /// <param name="rval">The Universe whose items should be filled.</param>
        /// <param name="world">The World within the Universe whose items should be filled.</param>
        private static void ProcessDS10s(Universe rval, World world)
        {
            foreach (DS10 pagingStation in world.DS10s)
            {
                // Call our generic function for filling paging stations.
                ProcessPagingStation(rval, world, pagingStation);

                if (pagingStation.PageCodeAssignmentMode == PageCodeAssignmentModes.PageCodeBasedAssignment)
                {
                    //Color button based page code assignments were loaded earlier than they were in earlier builds.
                    //This was done so that if a specific button were assigned to a specific pagecode that requires text entry,
                    //it would know about the requiretext flag so the device would handle when to show status during TIA11 editing.

                    DevicePageCodeDA.Fill(rval, pagingStation, pagingStation.PageCodes);
                    DeviceEmergencyPageCodeDA.Fill(pagingStation, pagingStation.EmergencyPageCodes);

                    // In manual mode the page codes come from the plain lists, so the button slots
                    // are only placeholders. Keys 1 to 9 are added first and key 0 is appended
                    // after the loop, giving ten slots in keypad order.
                    for(byte i = 1; i < 10; i++)
                    {
                        pagingStation.ButtonBasedPageCodeAssignments.Add(new DevicePageCode(i));
                        pagingStation.ButtonBasedEmergencyPageCodeAssignments.Add(new DeviceEmergencyPageCode(i));
                    }

                    pagingStation.ButtonBasedPageCodeAssignments.Add(new DevicePageCode(0));
                    pagingStation.ButtonBasedEmergencyPageCodeAssignments.Add(new DeviceEmergencyPageCode(0));
                }
                else
                {
                    //Color button based page code assignments were loaded earlier than they were in earlier builds.
                    //This was done so that if a specific button were assigned to a specific pagecode that requires text entry,
                    //it would know about the requiretext flag so the device would handle when to show status during TIA11 editing.
                    DevicePageCodeDA.Fill(rval, pagingStation, pagingStation.ButtonBasedPageCodeAssignments);
                    DeviceEmergencyPageCodeDA.Fill(pagingStation, pagingStation.ButtonBasedEmergencyPageCodeAssignments);

                    for (byte i = 0; i < 10; i++)
                    {
                        // Ten button slots are expected here. The first slot whose InputKeyId is 0
                        // is moved to the end, so the order becomes keys 1 to 9 and then 0. This
                        // matches the order the manual-mode branch builds. Only the first such
                        // slot is moved, and indexing up to 9 needs at least ten loaded entries.
                        if (pagingStation.ButtonBasedPageCodeAssignments[i].InputKeyId == 0)
                        {
                            //Backup in case we didn't load page code assignmentts
                            pagingStation.ButtonBasedPageCodeAssignments.Add(pagingStation.ButtonBasedPageCodeAssignments[i]);
                            pagingStation.ButtonBasedPageCodeAssignments.RemoveAt(i);
                            break;
                        }
                    }

                    for (byte i = 0; i < 10; i++)
                    {
                        // This is the same reordering for emergency button slots: the first key-0
                        // entry goes last, and at least ten entries must have been loaded.
                        if (pagingStation.ButtonBasedEmergencyPageCodeAssignments[i].InputKeyId == 0)
                        {
                            //Backup in case we didn't load page code assignmentts
                            pagingStation.ButtonBasedEmergencyPageCodeAssignments.Add(pagingStation.ButtonBasedEmergencyPageCodeAssignments[i]);
                            pagingStation.ButtonBasedEmergencyPageCodeAssignments.RemoveAt(i);
                            break;
                        }
                    }

                    // This derives the station's page code list from the button assignments.
                    // Unassigned buttons (null) are skipped, and a page code bound to several
                    // buttons is added only once.
                    foreach (DevicePageCode devicePageCode in pagingStation.ButtonBasedPageCodeAssignments)
                    {
                        if (devicePageCode.PageCode != null && !pagingStation.PageCodes.Contains(devicePageCode.PageCode))
                        {
                            pagingStation.PageCodes.Add(devicePageCode.PageCode);
                        }
                    }

                    // The emergency page code list is derived the same way: null slots are skipped
                    // and duplicates are not added.
                    foreach (DeviceEmergencyPageCode deviceEmergencyPageCode in pagingStation.ButtonBasedEmergencyPageCodeAssignments)
                    {
                        if (deviceEmergencyPageCode.EmergencyPageCode != null && !pagingStation.EmergencyPageCodes.Contains(deviceEmergencyPageCode.EmergencyPageCode))
                        {
                            pagingStation.EmergencyPageCodes.Add(deviceEmergencyPageCode.EmergencyPageCode);
                        }
                    }

                }
            }
        }

        /// <summary>
        /// This method handles the processing of the DS4s.
        /// </summary>
        /// <param name="rval">The Universe whose items should be filled.</param>
        /// <param name="world">The World within the Universe whose items should be filled.</param>
        private static void ProcessDS4s(Universe rval, World world)
        {
            foreach (DS4 pagingStation in world.DS4s)
            {
                ProcessPagingStation(rval, world, pagingStation);

                DevicePageCodeDA.Fill(rval, pagingStation, pagingStation.PageCodes);
                DeviceEmergencyPageCodeDA.Fill(pagingStation, pagingStation.EmergencyPageCodes);

            }
        }

        /// <summary>
        /// This method handles the processing of the WS10s.
        /// </summary>
        /// <param name="rval">The Universe whose items should be filled.</param>
        /// <param name="world">The World within the Universe whose items should be filled.</param>
        private static void ProcessWS10s(Universe rval, World world)
        {
            foreach (WS10 pagingStation in world.WS10s)
            {
                // Call our generic function for filling paging stations.
                ProcessPagingStation(rval, world, pagingStation);

                if (pagingStation.PageCodeAssignmentMode == PageCodeAssignmentModes.PageCodeBasedAssignment)
                {
                    //Color button based page code assignments were loaded earlier than they were in earlier builds.
                    //This was done so that if a specific button were assigned to a specific pagecode that requires text entry,
                    //it would know about the requiretext flag so the device would handle when to show status during TIA11 editing.

                    DevicePageCodeDA.Fill(rval, pagingStation, pagingStation.PageCodes);
                    DeviceEmergencyPageCodeDA.Fill(pagingStation, pagingStation.EmergencyPageCodes);

                    // In manual mode the button slots are placeholders. Keys 1 to 9 are added here
                    // and key 0 is appended afterwards, giving ten slots in keypad order.
                    for (byte i = 1; i < 10; i++)
                    {
                        pagingStation.ButtonBasedPageCodeAssignments.Add(new DevicePageCode(i));
                        pagingStation.ButtonBasedEmergencyPageCodeAssignments.Add(new DeviceEmergencyPageCode(i));
                    }

                    pagingStation.ButtonBasedPageCodeAssignments.Add(new DevicePageCode(0));
                    pagingStation.ButtonBasedEmergencyPageCodeAssignments.Add(new DeviceEmergencyPageCode(0));
                }
                else
                {
                    //Color button based page code assignments were loaded earlier than they were in earlier builds.
                    //This was done so that if a specific button were assigned to a specific pagecode that requires text entry,
                    //it would know about the requiretext flag so the device would handle when to show status during TIA11 editing.
                    DevicePageCodeDA.Fill(rval, pagingStation, pagingStation.ButtonBasedPageCodeAssignments);
                    DeviceEmergencyPageCodeDA.Fill(pagingStation, pagingStation.ButtonBasedEmergencyPageCodeAssignments);

                    for (byte i = 0; i < 10; i++)
                    {
                        // Ten button slots are expected here. The first slot with InputKeyId 0 is
                        // moved to the end, giving keys 1 to 9 and then 0, the same order the
                        // manual-mode branch builds. Only the first match is moved, and at least
                        // ten entries must exist.
                        if (pagingStation.ButtonBasedPageCodeAssignments[i].InputKeyId == 0)
                        {
                            //Backup in case we didn't load page code assignmentts
                            pagingStation.ButtonBasedPageCodeAssignments.Add(pagingStation.ButtonBasedPageCodeAssignments[i]);
                            pagingStation.ButtonBasedPageCodeAssignments.RemoveAt(i);
                            break;
                        }
                    }

                    for (byte i = 0; i < 10; i++)
                    {
                        // This is the same reordering for emergency button slots, again needing at
                        // least ten loaded entries.
                        if (pagingStation.ButtonBasedEmergencyPageCodeAssignments[i].InputKeyId == 0)
                        {
                            //Backup in case we didn't load page code assignmentts
                            pagingStation.ButtonBasedEmergencyPageCodeAssignments.Add(pagingStation.ButtonBasedEmergencyPageCodeAssignments[i]);
                            pagingStation.ButtonBasedEmergencyPageCodeAssignments.RemoveAt(i);
                            break;
                        }
                    }

                    // This derives the page code list from the button assignments, skipping null
                    // slots and adding each page code only once.
                    foreach (DevicePageCode devicePageCode in pagingStation.ButtonBasedPageCodeAssignments)
                    {
                        if (devicePageCode.PageCode != null && !pagingStation.PageCodes.Contains(devicePageCode.PageCode))
                        {
                            pagingStation.PageCodes.Add(devicePageCode.PageCode);
                        }
                    }

                    // The emergency page code list is derived the same way, skipping nulls and
                    // duplicates.
                    foreach (DeviceEmergencyPageCode deviceEmergencyPageCode in pagingStation.ButtonBasedEmergencyPageCodeAssignments)
                    {
                        if (deviceEmergencyPageCode.EmergencyPageCode != null && !pagingStation.EmergencyPageCodes.Contains(deviceEmergencyPageCode.EmergencyPageCode))
                        {
                            pagingStation.EmergencyPageCodes.Add(deviceEmergencyPageCode.EmergencyPageCode);
                        }
                    }

                }
            }
        }

        /// <summary>
        /// This method handles the processing of the WS4s.
        /// </summary>
        /// <param name="rval">The Universe whose items should be filled.</param>
        /// <param name="world">The World within the Universe whose items should be filled.</param>
        private static void ProcessWS4s(Universe rval, World world)
        {
            foreach (WS4 pagingStation in world.WS4s)
            {
                ProcessPagingStation(rval, world, pagingStation);

                DevicePageCodeDA.Fill(rval, pagingStation, pagingStation.PageCodes);
                DeviceEmergencyPageCodeDA.Fill(pagingStation, pagingStation.EmergencyPageCodes);

            }
        }

        private static void ProcessVO4s(World world)
        {
            VO4DA.Fill(world);
            foreach (VO4 vo4 in world.VO4s)
            {
                DeviceAudioOutputChannelDA.Fill(vo4, vo4.OutputChannels);
                ProcessDeviceAudioOutputChannels(vo4, vo4.OutputChannels);
            }
        }

        private static void ProcessVO4es(World world)
        {
            VO4eDA.Fill(world);
            foreach (VO4e vo4e in world.VO4es)
            {
                DeviceAudioOutputChannelDA.Fill(vo4e, vo4e.OutputChannels);
                ProcessDeviceAudioOutputChannels(vo4e, vo4e.OutputChannels);
            }
        }

        private static void ProcessVoIP1s(World world, Universe universe)
        {
            VoIP1DA.Fill(world);

            foreach (VoIP1 voIP1 in world.VoIP1s)
            {
                VoIP1CardDA.Fill(voIP1);
                VoIP1CardAdvancedDA.Fill(voIP1);
                VoIP1LineDA.Fill(voIP1);

                foreach (VoIP1Line voIP1Line in voIP1.Lines)
                {
                    VoIP1LineAdvancedDA.Fill(voIP1Line);
                    VoIP1DSPGeneralDA.Fill(voIP1Line);
                    VoIP1CodecPriorityDA.Fill(voIP1Line);

                    DeviceBiquadEqDA.Fill(voIP1, voIP1Line, ChannelType.Telco);

                    TelcoLinePreambleDA.Fill(universe, voIP1Line);
                    TelcoLineVoicePromptDA.Fill(universe, voIP1Line);
                    TelcoLinePinGroupDA.Fill(universe, voIP1Line);
                }
            }
        }   


        private static void ProcessPOTS1s(World world, Universe universe)
        {
            POTS1DA.Fill(world);

            foreach (POTS1 pots1 in world.POTS1s)
            {
                POTS1LineDA.Fill(pots1);

                foreach (POTS1Line pots1Line in pots1.Lines)
                {
                    DeviceBiquadEqDA.Fill(pots1, pots1Line, ChannelType.Telco);

                    TelcoLinePreambleDA.Fill(universe, pots1Line);
                    TelcoLineVoicePromptDA.Fill(universe, pots1Line);
                    TelcoLinePinGroupDA.Fill(universe, pots1Line);
                }
            }
        }

        private static void ProcessEmergencyPageCodes(Universe rval, World world)
        {
            // The emergency page codes are filled first, then their zones are linked per code.
            EmergencyPageCodeDA.Fill(world);

            foreach (EmergencyPageCode emergencyPageCode in world.EmergencyPageCodes)
            {
                // A fresh list is assigned before the fill so the zones loaded for this page code
                // are the only entries in it.
                emergencyPageCode.EmergencyZones = new BaseList<EmergencyZone>();
                EmergencyPageCodeZoneDA.Fill(rval, emergencyPageCode);
            }
        }

        private static void ProcessEmergencyMessages(Universe rval, World world)
        {
            EmergencyMessageDA.Fill(world);

            foreach (EmergencyMessage emergencyMessage in world.EmergencyMessages)
            {
                EmergencyMessageAudioFileDA.Fill(rval, emergencyMessage);
            }
        }

        private static void ProcessPageCodes(Universe rval, World world)
        {
            PageCodeDA.Fill(world);

            foreach (PageCode pageCode in world.PageCodes)
            {
                PageCodeAudioFileDA.Fill(rval, pageCode);
            }
        }

        /// <summary>
        /// This method loads from the database.
        /// </summary>
        /// <returns>A populated Universe object.</returns>
        public Universe Load(string path)
        {
            try
            {
                // The store is opened without overwrite. The connection is closed in finally
                // whether Load succeeds or throws.
                ConfigurationManager.InitializeTeltetiaDataStore(path, false);

                return Load();
            }
            catch (SqlCeException ex)
            {
                throw new DataStoreException(ex.Message);
            }
            catch (SqlNullValueException ex)
            {
                throw new DataStoreException(ex.Message);
            }
            catch (Exception ex)
            {
                throw new DataStoreException(ex.Message);
            }
            finally
            {
                DatabaseFactory.CloseConnection("Teltetia.Database");
            }
        }
        #endregion Load

        #region Save
        /// <summary>
        /// This method saves to the database.
        /// </summary>
        /// <param name="path">The path to the folder containing the database.</param>
        /// <param name="universe">The Universe object containing all data objects from the GUI.</param>
        public void Save(string path, Universe universe)
        {
            try
            {
                //Overwrite==true will create a new database.  Any pre-existing database will be lost.
                //Do not set according to any setting, this must always be true
                ConfigurationManager.CreateTeltetiaDatabase(path, true);

                // Version-related tables are written only while the config server is running and
                // holds a non-blank current version. Otherwise they stay empty in the freshly
                // created database.
                bool isWelvavioNetworkServiceActive = false;
                if (ConfigServerService.State == ConfigState.Compiled)
                {
                    if (ConfigServerService.CurrentConfigVersion != null && !ConfigServerService.CurrentConfigVersion.IsBlank())
                    {
                        isWelvavioNetworkServiceActive = true;
                    }
                }

                // Keep track of the world number saving. The overall progress should show how far along
                // we are saving all of the worlds.
                int worldCount = universe.Worlds.Count;
                int worldIndex = 1; // Never zero.

                // Initialize the progress data.
                string overallText = string.Empty;
                int overallProgress = 0;

                // Initial overall values and progress update.
                overallProgress = worldIndex * 100 / worldCount;
                OnSave(overallText, 0, string.Empty, 0);

                DictionaryDA.Save(universe);

                UniverseDA.Save(universe);
                AudioFileDA.Save(universe);

                #region Create direct linked children of universe


                // Pin Groups
                PinGroupDA.Save(universe);

                // VTP Users
                VTPUserDA.Save(universe);

                // Create log settings
                LogSettingsDA.Save(universe);

                //Universe Preambles
                UniversePreambleDA.Save(universe);

                if (isWelvavioNetworkServiceActive)
                {
                    //Save Config Version Information
                    ConfigVersionDA.Save(universe);

                    UniverseConfigBlockDA.Save(universe, ConfigServerService.GetCachedUniverseConfigBlocks());

                    VTPUserListDA.Save(universe);
                }
                #endregion Create direct linked children of universe

                #region Link children of world not directly related to universe
                // All worlds and their zones are saved in a first pass before any world's page
                // codes, devices or schedules. Later steps for one world can then refer to zones
                // and worlds saved from other worlds.
                foreach (World world in universe.Worlds)
                {
                    WorldDA.Save(universe, world);

                    ZoneCategoryDA.Save(world);

                    ZoneDA.Save(world);
                }
                #endregion                

                foreach (World world in universe.Worlds)
                {
                    // Update overall progress for beginning World save.
                    overallText = string.Format("Saving {0} ", world.Name);
                    OnSave(overallText, overallProgress, Resources.IdWorld, 30);

                    #region Save data independent of devices
                    // Categories are saved before the page codes, emergency zones and emergency
                    // page codes that use them.
                    PageCodeCategoryDA.Save(world);

                    EmergencyZoneCategoryDA.Save(world);

                    EmergencyPageCodeCategoryDA.Save(world);

                    //Control Handles must be saved BEFORE PageCodes, so that
                    //PageCodes can determine whether Control Handles have been
                    //consumed or not.                   
                    ControlHandleDA.Save(world);

                    PageCodeDA.Save(world);

                    EmergencyZoneDA.Save(world);
                    EmergencyMessageDA.Save(world);

                    EmergencyPageCodeDA.Save(world);

                    AudiaBackgroundInputDA.Save(world);

                    // Page code zones are saved after both page codes and zones exist in this
                    // world.
                    PageCodeZoneDA.Save(world);
                    WorldPreambleDA.Save(world);

                    //Save Non-Teltetia Bundle
                    NonTeltetiaBundleDA.Save(world);
                    #endregion

                    #region Save device lists

                    // Update overall progress for VI6 save.
                    OnSave(overallText, overallProgress, Resources.IdVI6s, 40);
                    VI6DA.Save(world);

                    //Dependent on zone
                    ZoneBackgroundChannelDA.Save(world);

                    //Dependent on PageCodes
                    OnSave(overallText, overallProgress, Resources.IdPagingStations, 44);
                    PagingStationDA.Save(world);

                    // Update overall progress for VI8 save.
                    OnSave(overallText, overallProgress, Resources.IdVI8s, 48);
                    VI8DA.Save(world);

                    // Update overall progress for VO4 save.
                    OnSave(overallText, overallProgress, Resources.IdO4s, 50);
                    VO4DA.Save(world);
                    VO4eDA.Save(world);

                    // Update overall progress for VoIP1 save.
                    OnSave(overallText, overallProgress, Resources.IdVoIP1, 52);
                    SaveVoIP1s(world);

                    // Update overall progress for POTS1 save.
                    OnSave(overallText, overallProgress, Resources.IdVoIP1, 52);
                    SavePOTS1s(world);

                    // Update overall progress for VA8600 save.
                    OnSave(overallText, overallProgress, Resources.IdVA8600s, 55);
                    VA8600DA.Save(world);

                    // Update overall progress for VA8150CV save.
                    OnSave(overallText, overallProgress, Resources.IdVA8150CVs, 57);
                    VA8150CVDA.Save(world);

                    // Update overall progress for VA4300CV save.
                    OnSave(overallText, overallProgress, Resources.IdVA4300CVs, 59);
                    VA4300CVDA.Save(world);

                    // Update overall progress for VA2060 save.
                    OnSave(overallText, overallProgress, Resources.IdVA2060s, 60);
                    VA2060DA.Save(world);

                    // Update overall progress for VA4030 save.
                    OnSave(overallText, overallProgress, Resources.IdVA4030s, 65);
                    VA4030DA.Save(world);

                    // Update overall progress for ANC save.
                    OnSave(overallText, overallProgress, Resources.IdANCs, 70);
                    ANCDA.Save(world);

                    // Update overall progress for WR1 save.
                    OnSave(overallText, overallProgress, Resources.IdWR1s, 75);
                    WR1DA.Save(world);

                    // Update overall progress for GPIO save.
                    OnSave(overallText, overallProgress, Resources.IdGPIO1s, 77);
                    GPIO1DA.Save(world);

                    // Update overall progress for LSI save.
                    OnSave(overallText, overallProgress, Resources.IdLSIs, 80);
                    LSIDA.Save(world);

                    // Update overall progress for MS1 save.
                    OnSave(overallText, overallProgress, Resources.IdMS1s, 85);
                    // The flag is passed in so MS1 saving can skip version-dependent data in the
                    // same way the blocks in this method do.
                    MS1DA.Save(universe, world, isWelvavioNetworkServiceActive);

                    #endregion

                    #region Save Sequences
                    OnSave(overallText, overallProgress, Resources.IdTTS1s, 90);
                    TTSDA.Save(world);
                    #endregion



                    OnSave(overallText, overallProgress, Resources.IdEmergencySystem, 91);
                    EmergencySystemConfigurationDA.Save(world);
                    // Schedule events are saved here for every world, but the schedules themselves
                    // are saved only inside the version block below.
                    ScheduleEventDA.Save(world);




                    // The nurse-call tables are saved parent first: groups, rules, rule zones,
                    // transactions, fields, matches, sequence elements, then their strings and
                    // audio files. This follows the nesting the load walks in ProcessTTS1s.
                    TTSSequenceDA.Save(world);

                    NurseCallGroupDA.Save(world);

                    NurseCallRuleDA.Save(world);

                    NurseCallRuleZoneDA.Save(world);

                    NurseCallTapTransactionDA.Save(world);

                    NurseCallFieldDA.Save(world);

                    NurseCallFieldMatchDA.Save(world);

                    NurseCallSequenceElementDA.Save(world);

                    NurseCallSequenceElementTextStringsDA.Save(world);

                    NurseCallSequenceElementAudioFilesDA.Save(world);




                    #region Save VTPAudio Files
                    OnSave(overallText, overallProgress, Resources.IdVTPAudioFiles, 95);

                    // Save VTP Audio Files
                    VTPAudioFileDA.Save(world);
                    #endregion

                    //Save Call Actions
                    CallActionDA.Save(world);

                    NonTeltetiaCobraNetDeviceDA.Save(world);

                    if (isWelvavioNetworkServiceActive)
                    {
                        //This must be called after all devices have been saved
                        WorldConfigBlockDA.Save(universe, world, ConfigServerService.GetCachedConfigBlocksForWorld(world.Id));

                        ScheduleDA.Save(universe, world);

                        TTSSequenceListDA.Save(universe, world);
                        NurseCallConfigFileListDA.Save(universe, world);
                        VTPAudioFileListDA.Save(universe, world);

                        InterworldCompressionDA.Save(universe, world);
                        NonTeltetiaDeviceConfigDA.Save(universe, world);
                    }

                    // Update world progress.
                    overallProgress = worldIndex * 100 / worldCount;
                    OnSave(overallText, overallProgress, Resources.IdComplete, 100);
                    worldIndex++;
                } // foreach save world.
                
                OnSave(Resources.IdComplete, 100, Resources.IdComplete, 100);
            }
            catch (SqlCeException ex)
            {
                // Unlike Load, Save keeps the original exception as the inner exception. Only
                // SqlCeException and IOException are converted; other exceptions propagate
                // unchanged.
                throw new DataStoreException(ex.Message, ex);
            }
            catch (IOException ex)
            {
                throw new DataStoreException(ex.Message, ex);
            }
            finally
            {
                // The connection is closed even if the save fails partway. In that case the
                // recreated database holds only what was written before the failure.
                DatabaseFactory.CloseConnection("Teltetia.Database");
            }
        }

        private void SaveVoIP1s(World world)
        {
            foreach (VoIP1 voIP1 in world.VoIP1s)
            {
                // The key returned by the insert is stored on the object before any children are
                // saved, so control inputs, cards and lines can refer to it.
                voIP1.PrimaryKey = VoIP1DA.Insert(voIP1);

                ////Save Control Inputs
                foreach (DeviceControlInput deviceControlInput in voIP1.ControlInputs)
                {
                    DeviceControlInputDA.Save(voIP1, deviceControlInput);
                }

                foreach (VoIP1Card voIP1Card in voIP1.Cards)
                {
                    // The card key is assigned before its advanced options are inserted for the
                    // same card.
                    voIP1Card.PrimaryKey = VoIP1CardDA.Insert(voIP1Card);
                    voIP1Card.AdvancedOptions.PrimaryKey = VoIP1CardAdvancedDA.Insert(voIP1Card);
                }

                foreach (VoIP1Line voIP1Line in voIP1.Lines)
                {
                    // The line key must be set before the advanced options, DSP settings, codec
                    // priorities, EQs and telco lists that belong to the line are saved.
                    voIP1Line.PrimaryKey = VoIP1LineDA.Insert(voIP1Line);
                    voIP1Line.AdvancedOptions.PrimaryKey = VoIP1LineAdvancedDA.Insert(voIP1Line);
                    voIP1Line.LiveControl.PrimaryKey = VoIP1DSPGeneralDA.Insert(voIP1Line);

                    VoIP1CodecPriorityDA.Save(voIP1Line);

                    foreach (DeviceBiquadEq deviceBiquadEq in voIP1Line.LiveControl.BiquadEqs)
                    {
                        DeviceBiquadEqDA.Save(voIP1, voIP1Line, deviceBiquadEq);
                    }

                    TelcoLinePreambleDA.Save(voIP1Line);
                    TelcoLineVoicePromptDA.Save(voIP1Line);
                    TelcoLinePinGroupDA.Save(voIP1Line);
                }
            }
        }

        private void SavePOTS1s(World world)
        {
            foreach (POTS1 pots1 in world.POTS1s)
            {
                // The key returned by the insert is stored on the object first so its control
                // inputs and lines can refer to it.
                pots1.PrimaryKey = POTS1DA.Insert(pots1);

                ////Save Control Inputs
                foreach (DeviceControlInput deviceControlInput in pots1.ControlInputs)
                {
                    DeviceControlInputDA.Save(pots1, deviceControlInput);
                }

                foreach (POTS1Line pots1Line in pots1.Lines)
                {
                    // The line key must be set before its EQs and telco lists are saved.
                    pots1Line.PrimaryKey = POTS1LineDA.Insert(pots1Line);

                    foreach (DeviceBiquadEq deviceBiquadEq in pots1Line.LiveControl.BiquadEqs)
                    {
                        DeviceBiquadEqDA.Save(pots1, pots1Line, deviceBiquadEq);
                    }


                    TelcoLinePreambleDA.Save(pots1Line);
                    TelcoLineVoicePromptDA.Save(pots1Line);
                    TelcoLinePinGroupDA.Save(pots1Line);
                }
            }
        }

        #region Logging
        /// <summary>
        /// This method creates a new log database at the path specified.
        /// </summary>
        /// <param name="path">The path to the folder containing the database.</param>
        public void CreateLog(string path)
        {
            // The log connection is closed first so the log database can be recreated with
            // overwrite.
            DatabaseFactory.CloseConnection("Logging.Database");
            ConfigurationManager.CreateDeviceLogDatabase(path, true);
        }

        public void FillLog(LogDataTable table, int worldId, string deviceType, int deviceId, int maxRecords)
        {
            DeviceLogDA.Fill(table, worldId, deviceType, deviceId, maxRecords);
        }

        /// <summary>
        /// This method closes a log database.
        /// </summary>
        public void CloseLog()
        {
            // Closing is also done by CreateLog before it recreates the log.
            DatabaseFactory.CloseConnection("Logging.Database");
        }
        #endregion
        #endregion Save

        public event EventHandler<OverallProgressChangedEventArgs> Loading;
        public event EventHandler<OverallProgressChangedEventArgs> Saving;

        private void OnLoad(string overallText, int overallprogress, string worldText, int worldProgress)
        {
            // No event arguments are built when there are no subscribers.
            if (Loading != null)
            {
                Loading(this, new OverallProgressChangedEventArgs(worldProgress, overallprogress, worldText, overallText));
            }
        }

        private void OnSave(string overallText, int overallprogress, string worldText, int worldProgress)
        {
            // No event arguments are built when there are no subscribers.
            if (Saving != null)
            {
                Saving(this, new OverallProgressChangedEventArgs(worldProgress, overallprogress, worldText, overallText));
            }
        }

        private static void ProcessMS1(Universe universe, MS1 ms1)
        {
            DevicePreambleDA.Fill(universe, ms1, ms1.Preambles);

            ////VoIP Prompt
            VoipPromptDA.Fill(universe, ms1);

            ////Email Notification
            EmailNotificationDA.Fill(ms1);

            //VoIP Route
            VoIPRouteDA.Fill(ms1);

            ////VoIP Extension
            VoIPExtensionDA.Fill(ms1);


            ////Pins
            MS1PinDA.Fill(universe, ms1);

            //VoIP Prompt List
            VOIPPromptListDA.Fill(universe, ms1);

            //Email Notification Config Files
            EmailNotificationConfigFileDA.Fill(universe, ms1);

            //RS232 Configs
            RS232ConfigDA.Fill(universe, ms1);

            //Interworld Compression
            InterworldLivePagingDA.Fill(ms1);
        }

        private static void ProcessLSI(LSI lsi)
        {
            DeviceEmergencyZoneDA.Fill(lsi, lsi.EmergencyZoneInputs);

            LSIVirtualInputDA.Fill(lsi);

            lsi.ConnectionNames.ToString();
        }

        /// <summary>
        /// A common function that will handle loading the paging station device settings.
        /// </summary>
        /// <param name="universe">The Universe containing the paging station.</param>
        /// <param name="world">The World containing the paging station.</param>
        /// <param name="pagingStation">The PagingStation whose device settings should be filled.</param>

        private static void ProcessPagingStation(Universe universe, World world, PagingStation pagingStation)
        {
            DevicePreambleDA.Fill(universe, pagingStation, pagingStation.Preambles);

            BaseList<DeviceAudioInputChannel> inputChannels = new BaseList<DeviceAudioInputChannel>();
            DeviceAudioInputChannelDA.Fill(world, pagingStation, inputChannels);

            // Only the first loaded input channel is used, so at least one input channel row must
            // exist for every paging station. The EQ fill below relies on InputChannel being set
            // first.
            pagingStation.InputChannel = inputChannels[0];
            DeviceBiquadEqDA.Fill(pagingStation, pagingStation.InputChannel, ChannelType.Input);

            PinGroupDA.Fill(universe, pagingStation);
        }

        private static void ProcessDeviceAudioOutputChannels(HardwareDevice device, SortedDeviceAudioOutputChannelList outputChannels)
        {
            foreach (DeviceAudioOutputChannel deviceAudioOutputChannel in outputChannels)
            {
                BaseList<DeviceCrossover> crossOvers = new BaseList<DeviceCrossover>();
                DeviceCrossoverDA.Fill(deviceAudioOutputChannel, crossOvers);

                // Crossovers are taken by position, index 0 as low and index 1 as high. Each
                // output channel therefore needs at least two crossover rows, in that order.
                deviceAudioOutputChannel.CrossOverLow = crossOvers[0];
                deviceAudioOutputChannel.CrossOverHigh = crossOvers[1];

                DeviceBiquadEqDA.Fill(device, deviceAudioOutputChannel, ChannelType.Output);
                SpeakerEqDA.Fill(deviceAudioOutputChannel, device, deviceAudioOutputChannel.SpeakerEqs);

                // Load ELD Algorithm Settings
                EldDA.Fill(deviceAudioOutputChannel);

                // Load PLD Algorithm Settings
                PLDDA.Fill(deviceAudioOutputChannel);
            }

            // Load the impedance monitoring data for each output channel.
            ProcessDeviceImpedanceMonitoring(device, outputChannels);
        }

        private static void ProcessDeviceImpedanceMonitoring(HardwareDevice device, SortedDeviceAudioOutputChannelList outputChannels)
        {
            // Load the impedance audio monitor per output channel
            foreach (DeviceAudioOutputChannel deviceAudioOutputChannel in outputChannels)
            {
                DeviceImpedanceMonitoringDA.Fill(device, deviceAudioOutputChannel);

                // Load the bands for each impedance audio monitor in output channel
                DeviceImpedanceBandDA.Fill(device, deviceAudioOutputChannel.ImpedanceMonitoringData);
            }
        }

        private static void ProcessAmplifiers(World world)
        {
            VA2060DA.Fill(world);
            VA4030DA.Fill(world);
            VA8600DA.Fill(world);
            ProcessVA4300CVs(world);
            ProcessVA8150CVs(world);

            // The amplifier types above must all be filled before GetAmplifiers enumerates them.
            foreach (NetworkedAmplifierProcessor processor in world.GetAmplifiers())
            {
                DeviceAudioOutputChannelDA.Fill(processor, processor.OutputChannels);
                ProcessDeviceAudioOutputChannels(processor, processor.OutputChannels);

                // Only small amplifiers have their own input channels with EQs. Other processors
                // get outputs only.
                SmallAmplifier sa = processor as SmallAmplifier;
                if (sa != null)
                {
                    DeviceAudioInputChannelDA.Fill(world, sa, sa.InputChannels);
                    foreach (DeviceAudioInputChannel deviceAudioInputChannel in sa.InputChannels)
                    {
                        DeviceBiquadEqDA.Fill(sa, deviceAudioInputChannel, ChannelType.Input);
                    }
                }
            }
        }
    }
}
