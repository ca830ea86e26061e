/*
 * Stores per-user environment preferences as a serializable object: display flags, log viewer
 * limits, startup choices, default folders and a most-recent-first list of project paths. The two
 * folder getters repair an empty or missing directory by substituting a root directory from
 * EnvironmentService. AddRecentProject keeps the recent list deduplicated and bounded by
 * MaxRecentProjects. ProjectFolder is excluded from both binary and XML serialization.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;
using System.IO;

namespace Teltetia.Gui.Services.Settings
{
	[Serializable()]
	public class EnvironmentSettings
	{
        private bool showStatusbar = true;
        private string defaultProjectLocation = string.Empty;
        private string presetLocation = string.Empty;
	    /// <summary>
	    /// These initializers give the defaults for a new object. They also cover any element
	    /// absent when XmlSerializer rebuilds one, because it runs the parameterless constructor.
	    /// </summary>
	    private int maxRecentProjects = 8;
        private bool confirmCancelChanges = true;
        private List<string> recentProjects = new List<string>();
        private int logViewerMaxRecords = 1000;
        private int deviceLogViewerMaxRecords = 1000;



        #region Public Properties

        public int LogViewerMaxRecords
        {
            get { return logViewerMaxRecords; }
            set { logViewerMaxRecords = value; }
        }

        public int DeviceLogViewerMaxRecords
        {
            get { return deviceLogViewerMaxRecords; }
            set { deviceLogViewerMaxRecords = value; }
        }


        /// <summary>
        /// Kept as a string and never parsed here; it is null until set.
        /// </summary>
        private string defaultNicMacAddress;

        /// <summary>
        /// For NIC Selection dialog display first
        /// </summary>
        public string DefaultNicMacAddress
        {
            get { return defaultNicMacAddress; }
            set { defaultNicMacAddress = value; }
        }


        private string lastUser;
        /// <summary>
        /// Last user name. Used at startup for convienance
        /// </summary>
        public string LastUser
        {
            get { return lastUser; }
            set { lastUser = value; }
        }

		private bool projectGoOnline;
		public bool ProjectGoOnline
		{
			get { return projectGoOnline; }
			set { projectGoOnline = value; }
		}

	    private bool projectAutoOpen;
		/// <summary>
		/// AutoOpen the last world
		/// </summary>
		public bool OpenLastProject
		{
			get { return projectAutoOpen; }
			set { projectAutoOpen = value; }
		}
       
        public bool ConfirmCancelChanges
        {
            get { return confirmCancelChanges; }
            set { confirmCancelChanges = value; }
        }

        private bool autoEnableScheduler;

        public bool AutoEnableScheduler
        {
            get { return autoEnableScheduler; }
            set { autoEnableScheduler = value; }
        }
        public bool ShowStatusbar
        {
            get
            {
                return showStatusbar;
            }
            set
            {
                showStatusbar = value;
            }
        }

        public string DefaultProjectLocation
        {
            get
            {
                // The getter rewrites the field. Once the stored folder is blank or deleted, later
                // reads and any save keep the root directory instead of the old path.
                // Directory.Exists also returns false for a path the process cannot access.
                if (string.IsNullOrEmpty(defaultProjectLocation) || !Directory.Exists(defaultProjectLocation))
                {
                    //invalid definition
                    defaultProjectLocation = EnvironmentService.TeltetiaProjectsRootDirectory;
                }

                return defaultProjectLocation;
            }
            set
            {
                defaultProjectLocation = value;
            }
        }

        public string PresetLocation
        {
            get
            {
                // Same repair as DefaultProjectLocation, falling back to the preset root instead.
                if (string.IsNullOrEmpty(presetLocation) || !Directory.Exists(presetLocation))
                {
                    //invalid definition
                    presetLocation = EnvironmentService.TeltetiaPresetRootDirectory;
                }

                return presetLocation;
            }
            set
            {
                presetLocation = value;
            }
        }

        #endregion

        #region RecentProjects Logic

        /// <summary>
        /// Not validated. AddRecentProject trims at most one entry per call, so lowering this below
        /// the list's length shrinks the list by only one per added project.
        /// </summary>
        public int MaxRecentProjects
        {
            get
            {
                return maxRecentProjects;
            }
            set
            {
                maxRecentProjects = value;
            }
        }

        public List<string> RecentProjects
        {
            get
            {
                // Returns the live list, so callers that edit it bypass the deduplication and
                // limit applied by AddRecentProject. If the setter is given null, AddRecentProject
                // throws on its first call.
                return recentProjects;
            }
            set
            {
                recentProjects = value;
            }
        }

        /// <summary>
        /// Excluded from binary serialization by this attribute and from XML by XmlIgnore. Binary
        /// deserialization skips field initializers, so after it this field is null rather than
        /// empty.
        /// </summary>
        [NonSerialized]
        private string projectFolder = string.Empty;
        [System.Xml.Serialization.XmlIgnore]
        public string ProjectFolder
        {
            get { return projectFolder; }
            set { projectFolder = value; }
        }

        /// <summary>
        /// Paths are kept as given; on Windows, whose file system ignores case, entries differing
        /// only in case count as duplicates. project must not be null.
        /// </summary>
        public void AddRecentProject(string project)
        {
            // remove the project if it is already there
            recentProjects.RemoveAll(p => string.Equals(p, project, Environment.OSVersion.Platform == PlatformID.Win32NT ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal));

            // insert it at the beginning
            recentProjects.Insert(0, project);

            // remove the last one if we have exceeded the maximum 
            if (recentProjects.Count > maxRecentProjects)
            {
                // Example with maxRecentProjects at 8: adding a new path to a full list of 8 gives
                // 9 entries and drops the oldest at the end. Re-adding a path already listed
                // removes it first, so the count stays 8 and the path just moves to the front.
                recentProjects.RemoveAt(recentProjects.Count - 1);
            }
        }

        private bool skipInterrogation = false;
        /// <summary>
        /// For interrogation skip
        /// </summary>
        public bool SkipInterrogation
        {
            get { return skipInterrogation; }
            set { skipInterrogation = value; }
        }

        private bool showFirmwareDialogVerboseOptions = false;
        public bool ShowFirmwareDialogVerboseOptions
        {
            get { return showFirmwareDialogVerboseOptions; }
            set { showFirmwareDialogVerboseOptions = value; }
        }


        #endregion
    }

}
