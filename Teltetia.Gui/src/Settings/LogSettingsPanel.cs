/*
 * Edits the log viewer's default sort order, bound directly to the application-wide log settings
 * object. SaveSettings writes the check box back and raises the static LogSettingsChanged event
 * only when the value actually changed.
 */
#region Using directives

using System;
using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Gui.Services;
using Teltetia.Gui.Services.Settings;

#endregion

namespace Teltetia.Gui.Settings
{
    public partial class LogSettingsPanel : UserControl
    {
        #region Private implementation

        private LogSettings mSettings;
        private bool changed = false;

        /// <summary>
        /// Static, so a subscriber hears changes saved from any instance of this panel.
        /// </summary>
        public static event Action LogSettingsChanged;

        #endregion

        #region Constructor
        
        public LogSettingsPanel()
        {
            InitializeComponent();

            // Creates default log settings if none exist. After this, mSettings is the shared
            // application object, so edits go straight into it.
            if(SettingsService.ApplicationSettings.Log==null)
            {
                SettingsService.ApplicationSettings.Log = new LogSettings();
            }
            mSettings = SettingsService.ApplicationSettings.Log;

            LoadSettings();
        }
        #endregion

        #region Public properties

        /// <summary>
        /// Gets/sets the log settings.
        /// </summary>
        public LogSettings Settings
        {
            get
            {
                return mSettings;
            }
            // Replacing the object does not refresh the check box; LoadSettings does that.
            set
            {
                mSettings = value;
            }
        }

        #endregion

        #region Public implementation

        /// <summary>
        /// Loads the settings from the property object.
        /// </summary>
        public void LoadSettings()
        {
            uxpLogViewerAscending.Checked = mSettings.LogViewerDefaultViewAscending;

            // A MaxRecords of 0 is replaced with the log viewer's default maximum, written into
            // the settings object itself during the load.
            if (mSettings.MaxRecords == 0) mSettings.MaxRecords = LogViewerInfo.MaxRecordNumberToRead;
            
            ResourceService.SetResourceStrings(this);
        }

        /// <summary>
        /// Saves the settings to the property object.
        /// </summary>
        public void SaveSettings()
        {
            // Compared before the write, since afterwards the two values would always match.
            changed = (Settings.LogViewerDefaultViewAscending != uxpLogViewerAscending.Checked);
            
            Settings.LogViewerDefaultViewAscending = uxpLogViewerAscending.Checked;
            

            // Refresh all app log viewers
            if (changed && LogSettingsChanged != null)
                LogSettingsChanged();
        }

        #endregion

       
    }
}
