/*
 * Compiles the world's schedule XML on a background thread, passing the world, the application
 * version number and the current time to the schedule manager. Execute starts the worker and
 * returns at once. Completion is handled by OnBackgroundWorkerCompleted: if compilation threw, it
 * rethrows the error wrapped in a new exception; otherwise it raises ProgressChanged once at 100
 * with the Finished state. No intermediate progress is reported.
 */
using System;
using System.ComponentModel;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
    public class GenerateScheduleForWorldCommand : BaseCommand
    {
        public event CommandProgressChangedEventHandler ProgressChanged;

        public GenerateScheduleForWorldCommand()
            : base()
        {
            this.Name = "Generate World Schedule";
            this.Category = Resources.IdConfig;
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so Name and Category are set before the
        /// world is stored.
        /// </summary>
        public GenerateScheduleForWorldCommand(World world)
            : this()
        {
            this.World = world;
        }

        public World World
        {
            get { return this._world; }
            private set { this._world = value; }
        }

        public BackgroundWorker BackgroundWorker
        {
            get { return this._backgroundWorker; }
            private set { this._backgroundWorker = value; }
        }

        /// <summary>
        /// Executes this instance.
        /// </summary>
        public override void Execute()
        {
            base.Execute();

            // Each Execute creates a new worker and replaces the reference to any earlier one.
            // Both handlers are attached before RunWorkerAsync so the completion cannot be missed.
            this.BackgroundWorker = new BackgroundWorker();
            this.BackgroundWorker.DoWork += this.OnDoWork;
            this.BackgroundWorker.RunWorkerCompleted += this.OnBackgroundWorkerCompleted;
            this.BackgroundWorker.RunWorkerAsync();
        }

        private void OnDoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a thread-pool thread. DateTime.Now is read when the work actually starts,
            // not when Execute was called.
            ScheduleManager.CompileScheduleXML(this._world, AssemblyInfoService.VersionNumber, DateTime.Now);
        }

        private void OnBackgroundWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // An exception thrown by CompileScheduleXML arrives here as e.Error. Throwing here
            // means ProgressChanged is never raised for a failed compilation.
            if (e.Error != null)
            {
                throw new Exception("Error during Schedule Generation", e.Error);
            }

            this.OnProgressChanged(100);
        }

        private void OnProgressChanged(int progress)
        {
            if (this.ProgressChanged != null)
            {
                CommandStates state;
                // The only caller passes 100, so subscribers see Finished; the Running branch
                // applies to any other value.
                if (progress == 100)
                {
                    state = CommandStates.Finished;
                }
                else
                {
                    state = CommandStates.Running;
                }

                this.ProgressChanged(this, progress, string.Empty, state);
            }
        }

        private World _world = null;

        private BackgroundWorker _backgroundWorker = null;
    }
}
