using System;

using Teltetia.Resource;

namespace Teltetia.Core
{
    /// <summary>
    /// Defines the event args for OverallProgressChanged events.
    /// </summary>
    public class OverallProgressChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Plain value holder; the constructor applies no range checks to the progress values.
        /// </summary>
        private int worldProgress;
        private int overallProgress;
        private string worldProgressText;
        private string overallProgressText;

        /// <summary>
        ///  Constructor.
        /// </summary>
        public OverallProgressChangedEventArgs(int worldProgress, int overallProgress, 
            string worldProgressText, string overallProgressText)
        {
            this.worldProgress = worldProgress;
            this.overallProgress = overallProgress;
            this.worldProgressText = worldProgressText;
            this.overallProgressText = overallProgressText;
        }

        /// <summary>
        /// Gets or sets the world progress.
        /// </summary>
        public int WorldProgress
        {
            get { return worldProgress; }
            set { worldProgress = value; }
        }

        /// <summary>
        /// Gets or sets the overall progress.
        /// </summary>
        public int OverallProgress
        {
            get { return overallProgress; }
            set { overallProgress = value; }
        }

        /// <summary>
        /// Gets or sets a text description of the current world operation.
        /// </summary>
        public string WorldProgressText
        {
            get { return worldProgressText; }
            set { worldProgressText = value; }
        }

        /// <summary>
        /// Gets or sets a text description of the current overall operation.
        /// </summary>
        public string OverallProgressText
        {
            get { return overallProgressText; }
            set { overallProgressText = value; }
        }
    }
}
