/*
 * Runs configuration validation for the whole project and turns the validator's per-world and
 * universe-level progress reports into one overall percentage. Execute resets the shared state,
 * then runs the audio file status check and then the configuration validator. Both result sets are
 * collected into one message list, and the validator's error flag is copied. During validation,
 * each progress report is passed on unchanged and is also folded into an averaged value. A final
 * report of 100 marks completion.
 */
using System.Collections.Generic;
using System.ComponentModel;

using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Gui;
using Teltetia.Gui.Config;
using Teltetia.Gui.Main;
using Teltetia.Gui.Services;
using Teltetia.Gui.Views;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
    public class ConfigValidateCommand : BaseCommand
    {
        #region Fields

        public event ValidationProgressChangedHandler ValidationProgressChanged;
        public event ProgressChangedEventHandler OverallValidationProgressChanged;

        /// <summary>
        /// Rebuilt on each Execute, with the audio check results first and the configuration
        /// validation messages after them.
        /// </summary>
        private List<ValidationMessage> validationList = new List<ValidationMessage>();
        /// <summary>
        /// Intermediate overall progress is scaled to at most this value, so 100 is reported only
        /// by the final event in Execute.
        /// </summary>
        private const int ProgressForValidationProcess = 99;
        /// <summary>
        /// One entry per world, cleared and seeded again on each Execute.
        /// </summary>
        private Dictionary<World, int> progressOfEachWorld = new Dictionary<World, int>();
        private int progressForUniverse;
        /// <summary>
        /// Copied from the validator after Validate returns, so it reflects the configuration
        /// validation only, not the audio file check.
        /// </summary>
        private bool errorsDetectedDuringValidation;

        #endregion Fields

        #region Constructors

        public ConfigValidateCommand()
        {
            Name = Resources.IdValidate;
            Category = Resources.IdCommandsConfig;
        }

        #endregion Constructors

        #region Properties

        public List<ValidationMessage> ValidationMessageList
        {
            get { return validationList; }
        }

        public bool ErrorsDetectedDuringValidation
        {
            get { return errorsDetectedDuringValidation; }
        }

        #endregion Properties

        public override void Execute()
        {
            base.Execute();

            validationList.Clear();
            progressOfEachWorld.Clear();
            progressForUniverse = 0;

            // Each world starts at 0 so that the average counts worlds that have not reported yet,
            // which keeps early reports from overstating progress.
            foreach (World world in Project.Universe.Worlds)
            {
                progressOfEachWorld.Add(world, 0);
            }

            CheckAudioFileStatusBeforeCompilingCommand check = new CheckAudioFileStatusBeforeCompilingCommand();
            check.Execute();

            validationList.AddRange(check.ResultsOfAudioFileCheck);

            ConfigurationValidater validater = new ConfigurationValidater();
            // The handler is attached before Validate is called, so reports raised during Validate
            // reach both events.
            validater.ValidationProgressChanged += OnValidationProgressChanged;

            validationList.AddRange(validater.Validate());
            errorsDetectedDuringValidation = validater.ErrorsDetectedDuringValidation;

            OnOverallValidationProgressChanged(this, new ProgressChangedEventArgs(100, null));   // 100 indicates the end of the validation process
        }

        // Compress universe validation progress reports into a single "overall progress" report to the GUI
        private void OnValidationProgressChanged(object source, World world, int progress)
        {
            if (ValidationProgressChanged != null)
            {
                ValidationProgressChanged(source, world, progress);
            }

            // A null world marks a report for the universe itself rather than for any single
            // world.
            if (world == null)
            {
                progressForUniverse = progress;
            }
            else
            {
                progressOfEachWorld[world] = progress;
            }

            int overallProgress = progressForUniverse;

            foreach(int progressValue in progressOfEachWorld.Values)
            {
                overallProgress += progressValue;
            }

            // Divides by the world count plus one for the universe slot. For example, a universe
            // at 30 and two worlds at 100 and 50 give 180 / 3 = 60.
            overallProgress = (int)(1.0f * overallProgress / (progressOfEachWorld.Values.Count + 1));   // Take the average of all values
            // Continuing the example, 60 * 99 / 100 = 59.4, which is truncated to 59. All slots at
            // 100 give 99.
            overallProgress = (int)(overallProgress * (float)ProgressForValidationProcess / 100.0f);   // Scale the overall value to the range we're given.

            OnOverallValidationProgressChanged(source, new ProgressChangedEventArgs(overallProgress, null));
        }

        // Fire an event that we have updated the progress of the validation process
        private void OnOverallValidationProgressChanged(object source, ProgressChangedEventArgs e)
        {
            if (OverallValidationProgressChanged != null)
            {
                OverallValidationProgressChanged(source, e);
            }
        }


    }
}
