using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Commands;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Core.Xml;
using Teltetia.Gui.Config;
using Teltetia.Gui.Services;
using Teltetia.Network;
using Teltetia.Network.Config;
using Teltetia.Network.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
    public class ConfigCompileCommand : BaseCommand
    {
        /// <summary>
        /// Progress milestones are absolute percentages and must stay increasing: the compiler
        /// covers 0 to 60, then the steps in this class report 70, 74, 78 and finally 100.
        /// </summary>
        private const int ProgressForCompile = 60;
        private const int ProgressAfterSavingCompiledConfig = 70;
        private const int ProgressAfterGeneratingLiveInterworldAndIWCompression = 74;
        private const int ProgressAfterGeneratingSchedulesAndTTSSequenceLists = 78;
        /// <summary>
        /// Replaced on every run in PerformCompilation; AddConfigToConfigCache reads
        /// WorldCompilations and UniversalConfigBlocks from the compiler of the current run.
        /// </summary>
        private Teltetia.Gui.Config.ConfigurationCompiler configCompiler;
        private BackgroundWorker backgroundWorker;
        private bool projectShouldBeSavedAfterCompilation = false;
        private Dictionary<World, ResultsOfNetworkAudioResourceCompilation> resultsOfNetworkAudioResourceCompilation;

        /// <summary>
        /// Occurs when [compile progress changed].
        /// </summary>
        public event ConfigProgressChangedEventHandler CompileProgressChanged;

        public ConfigCompileCommand(Dictionary<World, ResultsOfNetworkAudioResourceCompilation> resultsOfNetworkAudioResourceCompilation)
        {
            this.Name = Resources.IdCompile;
            this.Category = Resources.IdCommandsConfig;
            this.resultsOfNetworkAudioResourceCompilation = resultsOfNetworkAudioResourceCompilation;
        }

        public Teltetia.Gui.Config.ConfigurationCompiler ConfigCompiler
        {
            get { return configCompiler; }
            set { configCompiler = value; }
        }

        private BackgroundWorker BackgroundWorker
        {
            get { return backgroundWorker; }
            set { backgroundWorker = value; }
        }

        public bool ProjectShouldBeSavedAfterCompilation
        {
            get { return projectShouldBeSavedAfterCompilation; }
            set { projectShouldBeSavedAfterCompilation = value; }
        }

        public override void Execute()
        {
            base.Execute();

            // Without compile permission the command stops before any background work starts, so
            // nothing is compiled, cached or saved.
            if (!Project.HasCompilePermission)
            {
                MessageService.ShowError(Resources.IdCompilePermissionDenied);
                return;
            }

            // A new worker is made on each Execute and assigned to the same field, so a second
            // Execute replaces the reference while the earlier worker may still be running.
            BackgroundWorker = new BackgroundWorker();
            BackgroundWorker.DoWork += PerformCompilation;
            BackgroundWorker.RunWorkerCompleted += OnBackgroundWorkerCompleted;
            BackgroundWorker.RunWorkerAsync();
        }

        private void OnBackgroundWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                // An exception thrown here is raised on the thread that handles
                // RunWorkerCompleted, with the worker's error kept as the inner exception; a
                // failed compile is never reported through e.Result.
                throw new Exception("Error during Configuration Compilation", e.Error);
            }
        }

        private void PerformCompilation(object sender, DoWorkEventArgs e)
        {
            // Get a time stamp, synchronized to the 
            // local time.  All worlds should get this 
            // time within their config, and all clients 
            // should then use that time to synchronize 
            // their time with the server.
            DateTime timeStamp = DateTime.Now;

            // Save the number of simultaneous pages computed
            // which is going to be used for the limit next time
            // Differences are allowed for a project build 
            // from simultaneous pages.
            foreach (World world in resultsOfNetworkAudioResourceCompilation.Keys)
            {
                // The cast to byte keeps only the low eight bits, so a computed count above 255
                // wraps around instead of failing.
                world.NumberOfSimultaneousRegularPagesComputedAtLastCompile = (byte)resultsOfNetworkAudioResourceCompilation[world].NumberOfSimultaneousRegularPagesForWorld;
            }

            // Compile the config.
            this.ConfigCompiler = new ConfigurationCompiler();
            this.ConfigCompiler.CompileProgressChanged += OnConfigCompilerProgressChanged;
            this.ConfigCompiler.CompileConfig(Project.Universe, Project.Universe.SourceMachine, timeStamp,
                AudioFileService.RepositoryPath, resultsOfNetworkAudioResourceCompilation);

            // Add this config to the config cache.
            AddConfigToConfigCache(Project.Universe, 
                new ConfigId(Project.Universe.SourceMachine, Project.Universe.ProjectCreationTime, 
                    timeStamp, Project.IsTeltetiaReleaseVersion, AssemblyInfoService.VersionNumber));

            // Mark the Last Config as valid.
            Project.Universe.LastConfig.SaveLastCompile();

            // Reaching 70 means the compiled blocks are in the config cache and the last compile
            // is marked valid.
            OnCompileProgressChanged(this, 0, ProgressAfterSavingCompiledConfig);

            // Create a date without milliseconds.
            DateTime now = DateTime.Now;
            // This timestamp is read after the cache update and is separate from timeStamp, so the
            // generated files and the cached ConfigId can carry different times. For example,
            // 14:03:27.481 becomes 14:03:27.000.
            DateTime configTimeStamp = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second);

            LiveInterworldPagingManager.CompileXml(Project.Universe,
                AssemblyInfoService.VersionNumber, configTimeStamp);

            InterworldCompressionManager.CompileXml(Project.Universe,
                AssemblyInfoService.VersionNumber, configTimeStamp);

            OnCompileProgressChanged(this, 0, ProgressAfterGeneratingLiveInterworldAndIWCompression);

            foreach (World world in Project.Universe.Worlds)
            {
                // Generate the Schedules XML file.
                ScheduleManager.CompileScheduleXML(world, 
                    AssemblyInfoService.VersionNumber, configTimeStamp);

                foreach (TTSSequence ttsSequence in world.TTSSequences)
                {
                    // Ensure that the TextAssociation of each Audio File is updated.
                    foreach (TTSElement element in ttsSequence.Elements)
                    {
                        if (element.IsAudioFile)
                        {
                            // This copies the current text association of each audio element into
                            // the sequence before the sequence list XML for this world is written,
                            // so that file holds up-to-date text.
                            element.Text = AudioFileService.GetAudioFileStatus(element.AudioFile).TextAssociation;
                        }
                    }
                }

                // Generate the TTSSequenceListXML file.
                TTSSequenceListManager.CompileTTSSequenceListXML(world, AssemblyInfoService.VersionNumber, configTimeStamp);

                // Generate the NurseCallLogic.cfg file.
                NurseCallConfigManager.CompileNurseCallConfigFileListXML(world, AssemblyInfoService.VersionNumber, configTimeStamp);

                VTPAudioFileListManager.CompileVTPAudioFileListXML(world, AssemblyInfoService.VersionNumber, configTimeStamp);

                // Generate the non-Teltetia Cobranet Device XML file.
                NonTeltetiaCobraNetDeviceManager.CompileXml(world, AssemblyInfoService.VersionNumber, configTimeStamp);

                foreach (Teltetia.Core.MS1 controller in world.MS1s)
                {
                    // Generate the VoIP configuration XML files.
                    VoIPConfigurationFileManager.CompileVoIPConfigurationXML(controller, AssemblyInfoService.VersionNumber, configTimeStamp);

                    // Generate the Email Notification XML files.
                    EmailNotificationManager.CompileEmailNotificationsXML(controller, AssemblyInfoService.VersionNumber, configTimeStamp);

                    // Generate the RS232 Configuration file.
                    RS232Manager.CompileXml(controller, AssemblyInfoService.VersionNumber, configTimeStamp);
                }
            }

            OnCompileProgressChanged(this, 0, ProgressAfterGeneratingSchedulesAndTTSSequenceLists);

            // Generate the VTPUserList.xml file.
            VTPUserListManager.CompileVTPUserListXML(AssemblyInfoService.VersionNumber, configTimeStamp);

            // Mark project as having no changed objects, so it is ok to exit the program
            // and not be asked to save the project.
            Project.Universe.ConfigChangeMade = false;

            // The options panel is not monitored for changes, so it could easily be out of sync.
            // This is a quick way to make sure there's a save to disk when the the user requests
            // a new "compile" action.
            Project.Universe.LiveControlChangeMade = false;

            // Now that the configuration has been compiled, it is acceptable for it to be sent
            // to veneu.
            Project.Universe.ProjectInfo.ConfigSendPermissionLevel = 5;

            // The save runs only when ProjectShouldBeSavedAfterCompilation is false, the opposite
            // of what the property name suggests; a SaveProjectException is shown to the user
            // rather than thrown, so the final 100% progress report still happens.
            if (!projectShouldBeSavedAfterCompilation)
            {
                Teltetia.BusinessLayer.Commands.SaveProjectCommand saveCommand = new Teltetia.BusinessLayer.Commands.SaveProjectCommand(Project.CurrentFileName, Project.Universe);
                try
                {
                    saveCommand.Execute();
                }
                catch (SaveProjectException saveException)
                {
                    MessageService.ShowInformation(saveException.Message, Resources.IdFailedToSaveProject);
                }
            }

            OnCompileProgressChanged(this, 0, 100);
        }

        private void AddConfigToConfigCache(Universe universe, ConfigId configId)
        {
            NetworkServiceConsole.LogToConsole(this, "Adding to cache");
            ConfigServerService.BeginConfigUpdate();
            foreach (World world in universe.Worlds)
            {
                NetworkServiceConsole.LogToConsole(this, "Adding world " + world.Name);
                // The indexer throws KeyNotFoundException if CompileConfig produced no entry for a
                // world in universe.Worlds.
                var worldCompilation = ConfigCompiler.WorldCompilations[world.Id];
                ConfigServerService.CreateWorldConfigCache(world.Id, worldCompilation.WorldConfigBlocks, configId);
                NetworkServiceConsole.LogToConsole(this, "Added world " + world.Name);
            }
            NetworkServiceConsole.LogToConsole(this, "Adding universal blocks");
            // The same configId is passed for both of its ConfigId parameters.
            ConfigServerService.CreateUniversalConfigCache(ConfigCompiler.UniversalConfigBlocks, configId, configId);
            // EndConfigUpdate is skipped if any step above throws, because the Begin/End pair is
            // not protected by try/finally.
            ConfigServerService.EndConfigUpdate();
            NetworkServiceConsole.LogToConsole(this, "Added universal blocks");
        }

        private void OnConfigCompilerProgressChanged(object source, byte world, int progress)
        {
            // Scale the progress to 60%.  The rest will finish in this class.
            OnCompileProgressChanged(source, world, (int)(progress * ProgressForCompile / 100.0));
        }

        private void OnCompileProgressChanged(object source, byte world, int progress)
        {
            // Copy the delegate to a local before testing it if handlers can be removed on another
            // thread; as written, the test and the call are two separate reads of the field.
            if (CompileProgressChanged != null)
                CompileProgressChanged(source, world, progress);
        }
    }
}
