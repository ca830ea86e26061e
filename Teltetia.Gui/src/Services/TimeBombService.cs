using System;
using Teltetia.BusinessLayer;
using Teltetia.Resource;

namespace Teltetia.Gui.Services
{
    /// <summary>
    /// Expiry check of the application. Only a build that is not a release version (a beta build,
    /// see Project.IsTeltetiaReleaseVersion) carries the time bomb; no expiry date is given for
    /// it, so such a build counts as expired. A release build never expires.
    /// </summary>
    public static class TimeBombService
    {
        /// <summary>
        /// Called at start and whenever the main window is idle: an expired build tells the user
        /// and ends the process.
        /// </summary>
        public static void CheckForAppExpiration()
        {
            if (!Project.IsTeltetiaReleaseVersion)
            {
                MessageService.ShowError(Resources.IdAppExpired);
                Environment.Exit(0);
            }
        }
    }
}
