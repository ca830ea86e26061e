using System;
using Teltetia.Core;
using Teltetia.BusinessLayer;

namespace Teltetia.Gui.Services
{
    /// <summary>
    /// Contains services that alert applications when the connection type required for the project changes.
    /// </summary>
    public static class SystemNetworkConnectionTypeService
    {
        /// <summary>
        /// Raised with a null sender and EventArgs.Empty; handlers read RequiredConnectionType for
        /// the new value.
        /// </summary>
        public static event EventHandler RequiredConnectionTypeChanged = null;

        #region Public Methods

        #region Public Properties

        static NetworkConnectionTypes _requiredConnectionType;

        /// <summary>
        /// Gets the connection type required for the current system.
        /// </summary>
        public static NetworkConnectionTypes RequiredConnectionType
        {
            get { return _requiredConnectionType; }
            private set { _requiredConnectionType = value; }
        }

        #endregion //Public Properties

        /// <summary>
        /// Must only be called once, at application start up.
        /// </summary>
        public static void InitialiseService()
        {
            // Set before subscribing so the first evaluation after a project opens raises the
            // event unless it also yields Unknown.
            RequiredConnectionType = NetworkConnectionTypes.Unknown;

            // Observes changes to the number of worlds and MS1s in the system.
            ObserverService.CoreEntityAdded += new EventHandler<UniverseEntityEventArgs>(OnCoreEntityAdded);
            ObserverService.CoreEntityDeleted += new EventHandler<UniverseEntityEventArgs>(OnCoreEntityDeleted);
            Project.ProjectOpened += OnProjectOpened;
            Project.ProjectClosed += OnProjectClosed;
        }

        /// <summary>
        /// Should be called once when a application is closing.
        /// </summary>
        public static void FinaliseService()
        {
            // Removing a fresh delegate works because delegate equality compares target and
            // method, not the instance.
            ObserverService.CoreEntityAdded -= new EventHandler<UniverseEntityEventArgs>(OnCoreEntityAdded);
            ObserverService.CoreEntityDeleted -= new EventHandler<UniverseEntityEventArgs>(OnCoreEntityDeleted);
            Project.ProjectOpened -= OnProjectOpened;
            Project.ProjectClosed -= OnProjectClosed;
        }

        /// <summary>
        /// Evaluates whether the project is likely to use an IP connection or a CobraNet connection.
        /// This method can be called to force an evaluation, but it is mostly called in response to
        /// other triggers in this class in response to events across the application.
        /// </summary>
        public static void EvaluateTheConnectionTypeRequired()
        {
            // Stays Unknown when no universe is loaded, which matches the state set on project
            // close.
            NetworkConnectionTypes connectionType = NetworkConnectionTypes.Unknown;

            if (Project.Universe != null)
            {
                // One world needs IP only if it holds at least one MS1; any second world needs IP
                // regardless. Zero worlds falls to CobraNet.
                if ((Project.Universe.Worlds.Count == 1 && Project.Universe.Worlds[0].MS1s.Count > 0) || Project.Universe.Worlds.Count > 1)
                {
                    connectionType = NetworkConnectionTypes.IP;
                }
                else
                {
                    connectionType = NetworkConnectionTypes.CobraNet;
                }
            }

            // Raises RequiredConnectionTypeChanged only when the result differs, so repeated
            // evaluations are cheap and silent.
            ChangeRequiredConnectionType(connectionType);
        }

        #endregion //Public Methods

        #region Private methods

        /// <summary>
        /// The single place the value changes, so the event fires once per real change and never
        /// for a repeat of the current value.
        /// </summary>
        private static void ChangeRequiredConnectionType(NetworkConnectionTypes newConnectionType)
        {
            if (RequiredConnectionType != newConnectionType)
            {
                RequiredConnectionType = newConnectionType;
                OnRequiredConnectionTypeChanged();
            }
        }

        private static void OnProjectOpened(object sender, EventArgs e)
        {
            EvaluateTheConnectionTypeRequired();
        }

        private static void OnProjectClosed(object sender, EventArgs e)
        {
            // Closing needs no evaluation: with no project, the answer is always Unknown.
            ChangeRequiredConnectionType(NetworkConnectionTypes.Unknown);
        }
        
        private static void OnCoreEntityDeleted(object sender, UniverseEntityEventArgs e)
        {
            NetworkConnectionTypes connectionType = NetworkConnectionTypes.Unknown;

            if (e.UniverseEntity is World)
            {
                if (Project.Universe != null)
                {
                    // Same rule as EvaluateTheConnectionTypeRequired; ">= 2" equals "> 1" for a
                    // count.
                    if ((Project.Universe.Worlds.Count == 1 && Project.Universe.Worlds[0].MS1s.Count > 0) || Project.Universe.Worlds.Count >= 2)
                    {
                        connectionType = NetworkConnectionTypes.IP;
                    }
                    else
                    {
                        connectionType = NetworkConnectionTypes.CobraNet;
                    }
                }
                ChangeRequiredConnectionType(connectionType);
            }
            else if (e.UniverseEntity is MS1)
            {
                EvaluateTheConnectionTypeRequired();
            }
        }

        private static void OnCoreEntityAdded(object sender, UniverseEntityEventArgs e)
        {
            // Other entity kinds cannot change world or MS1 counts, so they are ignored.
            if (e.UniverseEntity is World || e.UniverseEntity is MS1)
            {
                EvaluateTheConnectionTypeRequired();
            }
        }

        public static void OnRequiredConnectionTypeChanged()
        {
            if (RequiredConnectionTypeChanged != null)
            {
                RequiredConnectionTypeChanged(null, EventArgs.Empty);
            }
        }

        #endregion //Private Methods
    }
}
