/*
 * Builds a three-page wizard that fills the world returned by
 * PagingExplorerCommand.GetWorldOfSelectedEntity with a chosen number of each device and entity
 * type, then links them according to checkbox options. The counts live in dataSource, a list of
 * DeviceTypeInfo rows bound to the second page's grid and edited in place. Template files (*.vopt)
 * in the projects root can replace that list and the checkbox states on load, and can be written
 * from them on save. On Finish, each row's Value drives repeated AddDeviceToWorld calls and the
 * world is updated once. Each checked option then runs its assignment step in a fixed order,
 * pushing changed devices through UpdateCoreCommand, while field cursors let successive devices or
 * events continue where the previous one stopped.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Commands;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Framework.Xml;
using Teltetia.Gui.AudioFiles;
using Teltetia.Gui.Commands;
using Teltetia.Gui.Services;
using Teltetia.Resource;
using ICommand = Teltetia.Gui.Commands.ICommand;

namespace Teltetia.Gui.Wizards
{
    public partial class ProjectTemplateWizard : BaseWindowView
    {
        /// <summary>
        /// Recorded-announcement audio files, read once in the constructor. AddRecordedAnnouncement
        /// hands them out in turn, and an empty list means new events get no audio.
        /// </summary>
        List<AudioFileStatus> audioFiles;
        /// <summary>
        /// Rows bound to the configuration grid. Edits to the Value column land in these same
        /// objects, so Finish and Save read the user's numbers from here, and loading a template
        /// swaps in a new list.
        /// </summary>
        List<DeviceTypeInfo> dataSource;
        /// <summary>
        /// Round-robin cursor into audioFiles. It is left one past the file just used and wraps to
        /// 0 before the next use once it reaches the count.
        /// </summary>
        int lastAudioFileIndex;
        /// <summary>
        /// Cursor into world.Zones shared by successive AssignZonesToOutputChannels calls. It
        /// carries over between devices only when incremental assignment is checked.
        /// </summary>
        int zoneIndex;
        /// <summary>
        /// Same role as zoneIndex, for world.EmergencyZones.
        /// </summary>
        int emergencyZoneIndex;

        public ProjectTemplateWizard()
        {
            // Must run first, because the loaders below bind data to grids created here.
            InitializeComponent();
            // Loaded before any event is created, since AddRecordedAnnouncement indexes this list.
            this.audioFiles = AudioFileService.GetAvailableAudioFilesOfType(AudioFileTypes.RecordedAnnouncements);
            LoadDeviceTypes();
            LoadTemplates();
        }

        /// <summary>
        /// Directory.GetFiles without a search option does not descend into subfolders, so only
        /// *.vopt files directly in the projects root are listed. The FileInfo objects feed the
        /// template grid, whose columns bind Name and DirectoryName, and the Load and Delete
        /// handlers read the focused row back as FileInfo.
        /// </summary>
        private void LoadTemplates()
        {
            string[] files = Directory.GetFiles(EnvironmentService.TeltetiaProjectsRootDirectory,"*.vopt");
            List<FileInfo> fileList = new List<FileInfo>();
            foreach (var file in files)
            {
                fileList.Add(new FileInfo(file));
            }
            templateGrid.DataSource = fileList;
        }

        private void LoadDeviceTypes()
        {
            dataSource = DeviceTypeInfo.GetTemplateTypes();
            deviceTemplateGrid.DataSource = dataSource;
            // The view is grouped by Category, and expanding every group shows each row without
            // the user opening the groups one by one.
            deviceTemplateGridView.ExpandAllGroups();
        }

        /// <summary>
        /// Gives output channels consecutive emergency zones starting at emergencyZoneIndex and
        /// stops once the last emergency zone is handed out, so later channels of the device keep
        /// their current value. With 2 emergency zones and 4 channels, channels 0 and 1 get zones 0
        /// and 1, the loop then breaks, and channels 2 and 3 are untouched. The caller checks that
        /// the list is not empty before calling.
        /// </summary>
        private void AssignEmergencyZonesToOutputChannels(World world, SortedDeviceAudioOutputChannelList outputChannels)
        {
            for (int index = 0; index < outputChannels.Count; index++)
            {
                outputChannels[index].EmergencyZone = world.EmergencyZones[emergencyZoneIndex];
                if (emergencyZoneIndex >= world.EmergencyZones.Count - 1)
                {
                    break;
                }
                emergencyZoneIndex++;
            }

            // Without incremental assignment, each device restarts from the first emergency zone.
            // With it, the next device continues from the cursor, which stays on the last zone
            // once reached, so that device's first channel gets the last zone again.
            if (!this.incrementalAssignmentCheckBox.Checked)
            {
                emergencyZoneIndex = 0;
            }
        }

        /// <summary>
        /// Same stepping as the emergency version, over world.Zones. With 3 zones and a 4-channel
        /// amplifier, channels 0–2 get zones 0–2, the break fires at zoneIndex 2, and channel 3
        /// keeps its previous zone. Callers check world.Zones.Count &gt; 0 first, because
        /// world.Zones[zoneIndex] is read on the first pass.
        /// </summary>
        private void AssignZonesToOutputChannels(World world, SortedDeviceAudioOutputChannelList outputChannels)
        {
            for (int index = 0; index < outputChannels.Count; index++)
            {
                outputChannels[index].Zone = world.Zones[zoneIndex];
                if (zoneIndex >= world.Zones.Count - 1)
                {
                    break;
                }
                zoneIndex++;
            }
            // Resetting here makes each device start at the first zone. Keeping the cursor lets
            // the next device continue: two 2-channel devices with 4 zones get zones 0–1 and 2–3.
            if (!this.incrementalAssignmentCheckBox.Checked)
            {
                zoneIndex = 0;
            }
        }

        /// <summary>
        /// Forms a cross product: every zone receives a background entry for every input channel of
        /// every VI6. With 3 zones and 2 VI6s of 6 input channels each, that is 12 entries per zone
        /// and 36 in all. No UpdateCoreCommand is issued here.
        /// </summary>
        private static void AssignZonesToBackgroundChannels(World world)
        {
            foreach (Zone zone in world.Zones)
            {
                foreach (VI6 vi6 in world.VI6s)
                {
                    foreach (DeviceAudioInputChannel channel in vi6.InputChannels)
                    {
                        zone.BackgroundChannels.Add(ZoneBackgroundChannelCollection.CreateZoneBackgroundSourceEntity(channel));
                    }
                }
            }
        }

        /// <summary>
        /// Fills at most four preset slots of one station from world.PageCodes, starting at
        /// pageCodeIndex. It returns the index of the first code not yet used, so the caller can
        /// chain stations. With 6 codes and two DS4s, the first gets codes 0–3 and returns 4, the
        /// second gets 4–5 and returns 6, and any further station gets nothing.
        /// </summary>
        private int AssignPageCodesToPagingStationPreset(World world, PagingStationPreset pagingStation, int pageCodeIndex)
        {
            int assignedCodes = 0;
            for (; pageCodeIndex < world.PageCodes.Count; pageCodeIndex++)
            {
                // Tested before the assignment, so the fifth pass breaks without using a code, and
                // the returned index then points at that unused code.
                if (assignedCodes >= 4)
                {
                    break;
                }
                pagingStation.PageCodes[assignedCodes].PageCode = world.PageCodes[pageCodeIndex];
                // The station is pushed through UpdateCoreCommand after each slot, so a full
                // station is updated four times.
                UpdateCoreCommand.Execute(pagingStation);
                assignedCodes++;
            }
            return pageCodeIndex;
        }

        /// <summary>
        /// Stations without presets take the whole page-code list at once, so every such station
        /// ends up with every code, even in incremental mode.
        /// </summary>
        private void AssignPageCodesToPagingStation(World world, PagingStationNoPresets pagingStation)
        {
            pagingStation.PageCodes.AddRange(world.PageCodes);
            UpdateCoreCommand.Execute(pagingStation);
        }

        /// <summary>
        /// Used for non-incremental assignment. The first four page codes go to slots 0–3 of every
        /// DS4 and WS4, so all those stations share the same codes, while every page code is
        /// appended to every DS10 and WS10. counter is 1-based, so counter - 1 is the slot and
        /// counter &lt; 5 limits the slots to 0–3.
        /// </summary>
        private void AssignPageCodesToPagingStations(World world)
        {
            int counter = 0;
            foreach (PageCode code in world.PageCodes)
            {
                counter++;
                if (counter < 5)
                {
                    foreach (DS4 ds in world.DS4s)
                    {
                        ds.PageCodes[counter - 1].PageCode = code;
                        UpdateCoreCommand.Execute(ds);
                    }
                    foreach (WS4 ws in world.WS4s)
                    {
                        ws.PageCodes[counter - 1].PageCode = code;
                        UpdateCoreCommand.Execute(ws);
                    }
                }
                foreach (DS10 ds in world.DS10s)
                {
                    ds.PageCodes.Add(code);
                    UpdateCoreCommand.Execute(ds);
                }
                foreach (WS10 ws in world.WS10s)
                {
                    ws.PageCodes.Add(code);
                    UpdateCoreCommand.Execute(ws);
                }
            }
        }

        /// <summary>
        /// Only emergency WS4 and WS10 stations take part; DS stations are not touched. The first
        /// four emergency page codes fill slots 0–3 of each emergency WS4, and every emergency page
        /// code is appended to each emergency WS10.
        /// </summary>
        private void AssignEmergencyPageCodesToPagingStations(World world)
        {
            int counter = 0;
            foreach (EmergencyPageCode code in world.EmergencyPageCodes)
            {
                counter++;

                foreach (WS4 ws in world.WS4s)
                {
                    // From the fifth code onward, this break skips the whole WS4 loop, so later
                    // codes only reach WS10 stations.
                    if (counter >= 5)
                    {
                        break;
                    }

                    if (ws.IsEmergencyPagingStation)
                    {
                        ws.EmergencyPageCodes[counter - 1].EmergencyPageCode = code;
                        UpdateCoreCommand.Execute(ws);
                    }
                }
                foreach (WS10 ws in world.WS10s)
                {
                    if (ws.IsEmergencyPagingStation)
                    {
                        ws.EmergencyPageCodes.Add(code);
                        UpdateCoreCommand.Execute(ws);
                    }
                }
            }
        }

        /// <summary>
        /// Turns one template row type into a single addition. Hardware types build an add command
        /// that runs after the switch. PageCodes, Zones, EmergencyZones, EmergencyPageCodes,
        /// TTSSequences and RecordedAnnouncements are created directly on world and leave
        /// deviceCommand null. Types with no case, such as OutputChannelLevel, add nothing, which
        /// lets the Finish loop pass over that row even though its Value is used as a level.
        /// </summary>
        private void AddDeviceToWorld(World world, WizardTemplateType deviceType)
        {
            ICommand deviceCommand = null;

            switch (deviceType)
            {
                case WizardTemplateType.DS4:
                    deviceCommand = new AddDS4Command();
                    break;
                case WizardTemplateType.WS4:
                    deviceCommand = new AddWS4Command();
                    break;
                case WizardTemplateType.EWS4:
                    deviceCommand = new AddWS4Command(isEmergencyPagingStation: true);
                    break;
                case WizardTemplateType.DS10:
                    deviceCommand = new AddDS10Command();
                    break;
                case WizardTemplateType.WS10:
                    deviceCommand = new AddWS10Command();
                    break;
                case WizardTemplateType.EWS10:
                    deviceCommand = new AddWS10Command(isEmergencyPagingStation: true);
                    break;
                case WizardTemplateType.ANC:
                    deviceCommand = new AddANC1Command();
                    break;
                case WizardTemplateType.VI6:
                    deviceCommand = new AddVI6Command();
                    break;
                case WizardTemplateType.VI8:
                    deviceCommand = new AddVI8Command();
                    break;
                case WizardTemplateType.POTS1:
                    deviceCommand = new AddPOTS1Command();
                    break;
                case WizardTemplateType.VoIP1:
                    deviceCommand = new AddVoIP1Command();
                    break;
                case WizardTemplateType.VO4:
                    deviceCommand = new AddVO4Command();
                    break;
                case WizardTemplateType.LSI:
                    deviceCommand = new AddLSI16Command();
                    break;
                case WizardTemplateType.LSI16e:
                    deviceCommand = new AddLSI16Command(isEVariant: true);
                    break;
                case WizardTemplateType.MS1:
                    deviceCommand = new AddMS1Command(isExtendedHardware: false);
                    break;
                case WizardTemplateType.MS1e:
                    deviceCommand = new AddMS1Command(isExtendedHardware: true);
                    break;
                case WizardTemplateType.WR1:
                    deviceCommand = new AddWR1Command();
                    break;
                case WizardTemplateType.VA8600:
                    deviceCommand = new AddVA8600Command();
                    break;
                case WizardTemplateType.VA8150CV:
                    deviceCommand = new AddVA8150CVCommand();
                    break;
                case WizardTemplateType.VA4300CV:
                    deviceCommand = new AddVA4300CVCommand();
                    break;
                case WizardTemplateType.TTS1:
                    deviceCommand = new AddTTS1Command(TTSModel.TTS1);
                    break;
                case WizardTemplateType.TTS1e:
                    deviceCommand = new AddTTS1Command(TTSModel.TTS1e);
                    break;
                case WizardTemplateType.TTS2:
                    deviceCommand = new AddTTS1Command(TTSModel.TTS2);
                    break;
                case WizardTemplateType.VA4030:
                    deviceCommand = new AddVA4030Command(isEVariant: false);
                    break;
                case WizardTemplateType.VA4030e:
                    deviceCommand = new AddVA4030Command(isEVariant: true);
                    break;
                case WizardTemplateType.VA2060:
                    deviceCommand = new AddVA2060Command(isEVariant: false);
                    break;
                case WizardTemplateType.VA2060e:
                    deviceCommand = new AddVA2060Command(isEVariant: true);
                    break;
                case WizardTemplateType.PageCodes:
                    AddPageCode(world);
                    break;
                case WizardTemplateType.Zones:
                    AddZone(world);
                    break;
                case WizardTemplateType.EmergencyZones:
                    AddEmergencyZone(world);
                    break;
                case WizardTemplateType.EmergencyPageCodes:
                    AddEmergencyPageCode(world);
                    break;
                case WizardTemplateType.TTSSequences:
                    AddTTSSequence(world);
                    break;
                case WizardTemplateType.RecordedAnnouncements:
                    AddRecordedAnnouncement(world);
                    break;
            }
            if (deviceCommand != null)
            {
                deviceCommand.Execute();
            }
        }

        /// <summary>
        /// Uses the lowest free zone id, so with zones 1 and 3 present the new zone gets id 2 and
        /// the name "Zone 2". AddZoneCommand performs the insertion, unlike the page-code helpers,
        /// which add to the world's lists directly.
        /// </summary>
        private void AddZone(World world)
        {
            Zone zone = new Zone();
            zone.World = world;
            zone.Id = GetLowestAvailableZoneId(world);
            zone.Name = String.Format("Zone {0}", zone.Id);
            zone.Description = String.Format("{0} Description", zone.Name);
            zone.PageInhibitPriorityThreshold = 75;
            new AddZoneCommand(world, zone).Execute();
        }

        /// <summary>
        /// Passing 0 as the starting id makes GetLowestAvailablePageCodeId return 0 when the range
        /// is full. The PageNo &gt; 0 test then drops the page code instead of adding it.
        /// </summary>
        private void AddPageCode(World world)
        {
            PageCode pageCode = new PageCode();
            pageCode.World = world;
            pageCode.PageNo = GetLowestAvailablePageCodeId(world, 0);
            if (pageCode.PageNo > 0)
            {
                pageCode.Name = String.Format("{0} {1}", Resources.IdPageCode, pageCode.PageNo);
                pageCode.PageCodeCategory = world.PageCodeCategories.DefaultCategory;
                // These fresh empty lists are what the Finish handler later adds zones to.
                pageCode.PageCodeAudioFiles = new SortedPageCodeAudioFileList();
                pageCode.Zones = new SortedZoneList();
                world.PageCodes.Add(pageCode);
            }
        }

        /// <summary>
        /// Builds an enabled schedule event linked to every zone already in the world. The name
        /// uses the event count before insertion, so with 2 events present it becomes "Recorded
        /// Announcement Event 3". Zones added later in the Finish loop are not linked, so the order
        /// of rows in dataSource matters.
        /// </summary>
        private void AddRecordedAnnouncement(World world)
        {
            RecordedAnnouncementEvent evnt = new RecordedAnnouncementEvent();

            evnt.Enabled = true;
            evnt.RepeatMode = ScheduleEventRepeatMode.Once;
            evnt.RepetitionRate = 60;
            evnt.ActiveDaysOfMonth[0] = true;
            evnt.ActiveDaysOfWeek[0] = true;
            evnt.ActiveMonthsOfYear[0] = true;
            evnt.ActiveWeeksOfMonth[0] = true;
            evnt.Name = String.Format("Recorded Announcement Event {0}", world.ScheduleEvents.Count + 1);
            evnt.Description = evnt.Name;
            evnt.UsingDaysOfWeek = true;
            evnt.World = world;

            DateTime startTime = DateTime.Now;
            // The start and finish dates are 1 January of year 1 at 12:00 and 23:59, while
            // StartTime below takes the current clock time.
            DateTime startTimeDate = new DateTime(1, 1, 1, 12, 0, 0);
            DateTime finishTimeDate = new DateTime(1, 1, 1, 23, 59, 0);

            evnt.StartDate = startTimeDate;
            evnt.FinishDate = finishTimeDate;
            evnt.StartTime = startTime;

            world.ScheduleEvents.Add(evnt);

            foreach (Zone zone in world.Zones)
            {
                evnt.ZoneList.Add(new RecordedAnnouncementEventZone(zone));
            }

            // Hands out audio files round-robin: with 3 files, five events get files 0, 1, 2, 0,
            // 1. The wrap test runs before indexing because the cursor points one past the last
            // file used.
            if (audioFiles.Count > 0)
            {
                if (lastAudioFileIndex >= audioFiles.Count)
                {
                    lastAudioFileIndex = 0;
                }

                AudioFile file = AudioFileService.GetAudioFile(audioFiles[lastAudioFileIndex]);
                evnt.AnnouncementList.Add(new RecordedAnnouncementAudioFile(file, 0));
                lastAudioFileIndex++;
            }
            // Any added recorded-announcement event turns the world's scheduler on.
            world.SchedulerEnabled = true;
        }

        /// <summary>
        /// Like recorded announcements, a sequence links only zones that already exist when it is
        /// created.
        /// </summary>
        private void AddTTSSequence(World world)
        {
            TTSSequence sequence = new TTSSequence();
            int sequenceNumber = 1;
            // Tries numbers 1, 2, 3 and so on until Find reports no sequence with that name, so
            // with sequences 1 and 2 present the new one gets 3. The do-while sets a name before
            // the first test.
            do
            {
                sequence.Name = String.Format("{0} {1}", Resources.IdSequence, sequenceNumber++);
            }
            while (world.TTSSequences.Find(sequence.Name) != null);
            sequence.Priority = 1;
            sequence.Preamble = false;
            sequence.World = world;
            // The unchecked cast is needed because the literal is a uint above int.MaxValue; it
            // keeps the same bit pattern as an int.
            sequence.Colour = unchecked((int)0xFFFFFFFF);
            sequence.Voice = Project.Universe.TTSVoices.GetDefaultVoice();
            world.TTSSequences.Add(sequence);

            foreach (Zone zone in world.Zones)
            {
                sequence.Zones.Add(new TTSSequenceZone(sequence, zone));

            }

            TTSElement element = new TTSElement();
            element.Sequence = sequence;
            element.Text = "Hello from the software team";
            element.IsTextReadOnly = true;
            element.IsAudioFile = false;
            element.IsList = false;
            element.Order = 1;
            sequence.Elements.Add(element);
        }

        /// <summary>
        /// Numbers come from the PageCode.MinPageCodeNumber–MaxPageCodeNumber range but are checked
        /// only against EmergencyPageCodes, so an emergency page code may share a number with an
        /// ordinary one. As in AddPageCode, a result of 0 skips the add.
        /// </summary>
        private void AddEmergencyPageCode(World world)
        {
            EmergencyPageCode pageCode = new EmergencyPageCode();
            pageCode.World = world;
            pageCode.PageNo = GetLowestAvailableEmergencyPageCodeId(world, 0);
            if (pageCode.PageNo > 0)
            {
                pageCode.Name = String.Format("{0} {1}", Resources.IdPageCode, pageCode.PageNo);
                pageCode.EmergencyPageCodeCategory = world.EmergencyPageCodeCategories.DefaultCategory;
                pageCode.EmergencyZones = new BaseList<EmergencyZone>();
                world.EmergencyPageCodes.Add(pageCode);
            }
        }

        /// <summary>
        /// The resource name is set before the id is known, and the id is appended once it is
        /// found, so the name ends with the new id.
        /// </summary>
        private void AddEmergencyZone(World world)
        {
            EmergencyZone emergencyZone = new EmergencyZone();
            emergencyZone.World = world;
            emergencyZone.Name = Resources.IdEmergencyZone;
            emergencyZone.Id = GetLowestAvailableEmergencyZoneId(world);
            emergencyZone.Name += " " + emergencyZone.Id;
            emergencyZone.Description = emergencyZone.Name;
            world.EmergencyZones.Add(emergencyZone);
        }

        /// <summary>
        /// Scans upward from 1 and returns the first id that Find does not match; with ids 1, 2 and
        /// 4 in use it returns 3.
        /// </summary>
        private byte GetLowestAvailableZoneId(World world)
        {
            for (byte candidateId = 1; candidateId <= byte.MaxValue; candidateId++)
            {
                if (world.Zones.Find(candidateId) == null)
                {
                    return candidateId;
                }
            }
            return 0;
        }

        /// <summary>
        /// Same scan as GetLowestAvailableZoneId, over EmergencyZones.
        /// </summary>
        private byte GetLowestAvailableEmergencyZoneId(World world)
        {
            for (byte candidateId = 1; candidateId <= byte.MaxValue; candidateId++)
            {
                if (world.EmergencyZones.Find(candidateId) == null)
                {
                    return candidateId;
                }
            }
            return 0;
        }

        /// <summary>
        /// Starts from currentId when it lies in the PageCode range, otherwise from
        /// MinPageCodeNumber, and walks up to MaxPageCodeNumber, returning the first unused PageNo.
        /// If every number is taken it returns currentId unchanged, which is 0 for the callers
        /// here.
        /// </summary>
        private ushort GetLowestAvailablePageCodeId(World world, ushort currentId)
        {
            
            ushort returnId = currentId;

            ushort newId = currentId;
            if (currentId < PageCode.MinPageCodeNumber || currentId > PageCode.MaxPageCodeNumber)
            {
                newId = (ushort)PageCode.MinPageCodeNumber;
            }
            while (newId <= PageCode.MaxPageCodeNumber)
            {
                if (world.PageCodes.ToList().Find(x => x.PageNo == newId) == null)
                {
                    returnId = newId;
                    break;
                }
                newId++;
            }
            return returnId;
        }

        /// <summary>
        /// Mirrors GetLowestAvailablePageCodeId but probes EmergencyPageCodes, still using the
        /// ordinary PageCode bounds.
        /// </summary>
        private ushort GetLowestAvailableEmergencyPageCodeId(World world, ushort currentId)
        {

            ushort returnId = currentId;

            ushort newId = currentId;
            if (currentId < PageCode.MinPageCodeNumber || currentId > PageCode.MaxPageCodeNumber)
            {
                newId = (ushort)PageCode.MinPageCodeNumber;
            }
            while (newId <= PageCode.MaxPageCodeNumber)
            {
                if (world.EmergencyPageCodes.ToList().Find(x => x.PageNo == newId) == null)
                {
                    returnId = newId;
                    break;
                }
                newId++;
            }
            return returnId;
        }


        /// <summary>
        /// Returns null when the current rows contain no OutputChannelLevel entry, and the Finish
        /// handler then skips setting levels.
        /// </summary>
        private DeviceTypeInfo GetDefaultOutputChannelLevelDeviceTypeInfo()
        {
            return dataSource.Find(x => x.DeviceType == WizardTemplateType.OutputChannelLevel);
        }

        /// <summary>
        /// Nothing has been added to the world before Finish, so closing here leaves the project as
        /// it was.
        /// </summary>
        private void OnWizardControlCancelClick(object sender, CancelEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Runs the whole build in one pass and closes the form afterwards, including when no
        /// universe is loaded, in which case nothing is added. Additions come first and the world
        /// is updated once before any assignment, so every assignment step sees all new devices and
        /// entities.
        /// </summary>
        private void OnWizardControlFinishClick(object sender, CancelEventArgs e)
        {
            if (Project.Universe != null)
            {
                World world = PagingExplorerCommand.GetWorldOfSelectedEntity();

                foreach (var deviceTypeItem in dataSource)
                {
                    // For count rows, a Value of 3 gives three AddDeviceToWorld calls, while zero
                    // or a negative value gives none.
                    for (int index = 0; index < deviceTypeItem.Value; index++)
                    {
                        AddDeviceToWorld(world, deviceTypeItem.DeviceType);
                    }
                }

                //update the world with the devices
                UpdateCoreCommand.Execute(world);

                if (assignPageCodesToPagingStationsCheckEdit.Checked)
                {
                    // Incremental mode chains one index through the DS4s and then the WS4s, so
                    // each code lands on one preset station only. With 10 codes, two DS4s and one
                    // WS4, the DS4s get codes 0–3 and 4–7 and the WS4 gets 8–9.
                    if (incrementalAssignmentCheckBox.Checked)
                    {
                        int index = 0;
                        foreach (PagingStationPreset pagingStation in world.DS4s)
                        {
                            index = AssignPageCodesToPagingStationPreset(world, pagingStation, index);
                        }
                        foreach (PagingStationPreset pagingStation in world.WS4s)
                        {
                            index = AssignPageCodesToPagingStationPreset(world, pagingStation, index);
                        }

                        foreach (PagingStationNoPresets pagingStation in world.DS10s)
                        {
                            AssignPageCodesToPagingStation(world, pagingStation);
                        }
                        foreach (PagingStationNoPresets pagingStation in world.WS10s)
                        {
                            AssignPageCodesToPagingStation(world, pagingStation);
                        }
                    }
                    else
                    {
                        AssignPageCodesToPagingStations(world);
                    }
                }

                if (assignEmergencyPageCodesToPagingStationsCheckEdit.Checked)
                {
                    AssignEmergencyPageCodesToPagingStations(world);
                }

                if (assignZonesToBackgroundChannelsCheckEdit.Checked)
                {
                    AssignZonesToBackgroundChannels(world);
                }

                // Every zone is added to every page code; unlike most other steps, no
                // UpdateCoreCommand follows.
                if (assignZonesToPageCodesCheckEdit.Checked)
                {
                    foreach (Zone zone in world.Zones)
                    {
                        foreach (PageCode pageCode in world.PageCodes)
                        {
                            pageCode.Zones.Add(zone);
                        }
                    }
                }

                // Likewise, each emergency zone is added to every emergency page code.
                if (assignEmergencyZonesToPageCodesCheckEdit.Checked)
                {
                    foreach (EmergencyZone zone in world.EmergencyZones)
                    {
                        foreach (EmergencyPageCode pageCode in world.EmergencyPageCodes)
                        {
                            pageCode.EmergencyZones.Add(zone);
                        }
                    }
                }

                // Zones go to amplifier output channels first and then to VO4 output channels, so
                // in incremental mode the VO4s continue from where the last amplifier stopped. The
                // Count check is needed because world.Zones[zoneIndex] is read unconditionally.
                if (assignZonesToOutputDevicesCheckEdit.Checked)
                {
                    if (world.Zones.Count > 0)
                    {
                        foreach (NetworkedAmplifierProcessor amplifier in world.GetNetworkedAmplifierProcessors())
                        {
                            AssignZonesToOutputChannels(world, amplifier.OutputChannels);
                            UpdateCoreCommand.Execute(amplifier);
                        }

                        foreach (VO4 vo4s in world.VO4s)
                        {
                            AssignZonesToOutputChannels(world, vo4s.OutputChannels);
                            UpdateCoreCommand.Execute(vo4s);
                        }
                    }
                }

                // Emergency zones go to amplifier outputs only; VO4 outputs are not touched here.
                if (assignEmergencyZonesToOutputsCheckEdit.Checked)
                {
                    if (world.EmergencyZones.Count > 0)
                    {
                        foreach (NetworkedAmplifierProcessor amplifier in world.GetNetworkedAmplifierProcessors())
                        {
                            AssignEmergencyZonesToOutputChannels(world, amplifier.OutputChannels);
                            UpdateCoreCommand.Execute(amplifier);
                        }
                    }
                }

                // Every WR1 gets the first zone in the list.
                if (assignZoneToWR1CheckEdit.Checked)
                {
                    if (world.Zones.Count > 0)
                    {
                        foreach (WR1 wr1 in world.WR1s)
                        {
                            wr1.Zone = world.Zones[0];
                            UpdateCoreCommand.Execute(wr1);
                        }
                    }
                }

                // A user is created only when the universe has none, so running the wizard again
                // does not add another.
                if (createVTPUserCheckEdit.Checked)
                {
                    if (Project.Universe.VTPUsers.Count == 0)
                    {
                        VTPUser vtpUser = new VTPUser();
                        vtpUser.Name = "test";
                        vtpUser.Seed = VTPUserListManager.GenerateSeed();
                        vtpUser.EncryptedPassword = VTPUserListManager.GenerateEncryptedPassword("test", vtpUser.Seed);
                        Project.Universe.VTPUsers.Add(vtpUser);
                    }
                }


                // The OutputChannelLevel row's Value becomes FinalLevelTrim on every output
                // channel of every amplifier and VO4. The spin editor exempts that row from its
                // non-negative rule, so negative trims can reach this point.
                if (setOutputChannelLevelCheckEdit.Checked)
                {
                    DeviceTypeInfo defaultOutputLevel = GetDefaultOutputChannelLevelDeviceTypeInfo();

                    if (defaultOutputLevel != null)
                    {
                        foreach (NetworkedAmplifierProcessor amplifier in world.GetNetworkedAmplifierProcessors())
                        {
                            foreach (DeviceAudioOutputChannel outputChannel in amplifier.OutputChannels)
                            {
                                outputChannel.FinalLevelTrim = Convert.ToDouble(defaultOutputLevel.Value);
                            }
                            UpdateCoreCommand.Execute(amplifier);
                        }

                        foreach (VO4 vo4s in world.VO4s)
                        {
                            foreach (DeviceAudioOutputChannel outputChannel in vo4s.OutputChannels)
                            {
                                outputChannel.FinalLevelTrim = Convert.ToDouble(defaultOutputLevel.Value);
                            }
                            UpdateCoreCommand.Execute(vo4s);
                        }
                    }
                }
            }
            Close();
        }

        /// <summary>
        /// A double-click on a template row acts like pressing Load; negative row handles do not
        /// denote data rows and are ignored.
        /// </summary>
        private void OnGridView2DoubleClick(object sender, EventArgs e)
        {
            if (gridView2.FocusedRowHandle > -1)
            {
                loadTemplateButton.PerformClick();
            }
        }

        /// <summary>
        /// Writes the current rows and the checkbox flags assigned below to the chosen file as XML
        /// bytes; File.Create truncates any existing file. The template grid is not refreshed here,
        /// so a new file shows up only when LoadTemplates runs again.
        /// </summary>
        private void OnSaveTemplateButtonClick(object sender, EventArgs e)
        {
            saveFileDialog1.InitialDirectory = EnvironmentService.TeltetiaProjectsRootDirectory;
            if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                TemplateProject project = new TemplateProject();
                // The bound list itself is serialized, so the edited Values are saved exactly as
                // shown in the grid.
                project.DeviceTemplate = dataSource;
                project.AssignEmergencyPageCodesToPagingStations = this.assignEmergencyPageCodesToPagingStationsCheckEdit.Checked;
                project.AssignEmergencyZonesToPageCodes = this.assignEmergencyZonesToPageCodesCheckEdit.Checked;
                project.AssignPageCodesToPagingStations = this.assignPageCodesToPagingStationsCheckEdit.Checked;
                project.AssignZonesToBackgroundChannels = this.assignZonesToBackgroundChannelsCheckEdit.Checked;
                project.AssignZonesToOutputDevices = this.assignZonesToOutputDevicesCheckEdit.Checked;
                project.AssignZonesToPageCodes = this.assignZonesToPageCodesCheckEdit.Checked;
                project.AssignZonesToWR1 = this.assignZoneToWR1CheckEdit.Checked;
                project.CreateVTPUser = this.createVTPUserCheckEdit.Checked;
                project.IncrementalAssignment = this.incrementalAssignmentCheckBox.Checked;

                byte[] content = GenericXmlStreamer.RunSerializationToBytes<TemplateProject>(project);

                using (FileStream fs = File.Create(saveFileDialog1.FileName))
                {
                    fs.Write(content, 0, content.Length);
                    fs.Close();
                }
            }
        }

        /// <summary>
        /// Replaces dataSource with the deserialized list and rebinds the grid, so Finish and Save
        /// afterwards work on the loaded rows; the checkboxes are set from the same file. Nothing
        /// happens when the focused row is not a FileInfo.
        /// </summary>
        private void OnLoadTemplateButtonClick(object sender, EventArgs e)
        {
            FileInfo fileInfo = this.gridView2.GetRow(this.gridView2.FocusedRowHandle) as FileInfo;
            if (fileInfo != null)
            {
                string content = File.ReadAllText(fileInfo.FullName);
                TemplateProject project = GenericXmlStreamer.DeserializeXml<TemplateProject>(content);
                dataSource = project.DeviceTemplate;
                deviceTemplateGrid.DataSource = dataSource;
                deviceTemplateGridView.ExpandAllGroups();
                assignEmergencyPageCodesToPagingStationsCheckEdit.Checked = project.AssignEmergencyPageCodesToPagingStations;
                assignEmergencyZonesToPageCodesCheckEdit.Checked = project.AssignEmergencyZonesToPageCodes;
                assignPageCodesToPagingStationsCheckEdit.Checked = project.AssignPageCodesToPagingStations;
                assignZonesToBackgroundChannelsCheckEdit.Checked = project.AssignZonesToBackgroundChannels;
                assignZonesToOutputDevicesCheckEdit.Checked = project.AssignZonesToOutputDevices;
                assignZonesToPageCodesCheckEdit.Checked = project.AssignZonesToPageCodes;
                assignZoneToWR1CheckEdit.Checked = project.AssignZonesToWR1;
                createVTPUserCheckEdit.Checked = project.CreateVTPUser;
                incrementalAssignmentCheckBox.Checked = project.IncrementalAssignment;
            }
        }

        /// <summary>
        /// Rejects negative numbers by cancelling the change on every row except
        /// OutputChannelLevel, which may go below zero. The focused row shows which row is being
        /// edited.
        /// </summary>
        private void OnDeviceCountSpinEditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            DeviceTypeInfo deviceTypeInformation = this.deviceTemplateGridView.GetRow(this.deviceTemplateGridView.FocusedRowHandle) as DeviceTypeInfo;
            if (deviceTypeInformation != null && deviceTypeInformation.DeviceType != WizardTemplateType.OutputChannelLevel)
            {
                try
                {
                    // For example, -1 cancels the edit while 0 is accepted.
                    e.Cancel = Convert.ToDecimal(e.NewValue) < 0;
                }
                catch (FormatException)
                {
                    //ignore keystrokes that cant be converted
                }
            }
        }

        /// <summary>
        /// Removes the template file from disk and then its row from the grid. The file is deleted
        /// first, so if Delete throws, the row stays in place.
        /// </summary>
        private void OnDeleteTemplateButtonClick(object sender, EventArgs e)
        {
            FileInfo fileInfo = this.gridView2.GetRow(this.gridView2.FocusedRowHandle) as FileInfo;
            if (fileInfo != null)
            {
                fileInfo.Delete();
                this.gridView2.DeleteRow(this.gridView2.FocusedRowHandle);
            }
        }
    }
}
