using System;
using System.Collections.Generic;
using Teltetia.Devices;
using Teltetia.Network.Firmware;
using System.Net;
using Teltetia.Network.Settings;

namespace Teltetia.Network.NetworkActions
{
    /// <summary>
    /// Base for asking a device which packages are installed; subclasses send the command and parse
    /// the reply.
    /// </summary>
    public abstract class QueryInstalledPackagesAction : TCPSocketProtocolAction
    {
        #region Constants
        //*********************************************************************
        // Timeout values for reads and writes to be used for communication
        //*********************************************************************
        private const int socketReadTimeout = 30000;
        private const int socketWriteTimeout = 5000;
        #endregion
        #region Private Members
        //********************************************************************
        // All Action States to be used when querying for Installed Packages
        //********************************************************************
        private enum ActionState
        {
            WaitingToExecute,
            Done,
            Aborting
        };

        private ActionState actionState = ActionState.WaitingToExecute;

        //********************************************************************
        // List of installed packages as received by the server 
        //********************************************************************
        protected List<InstalledPackageVersion> installedPackages;
        #endregion

        public QueryInstalledPackagesAction(byte world, DeviceTypeId device, IPAddress ipAddress, int port)
        {
            World = world;
            Device = device;
            IP = ipAddress;
            Port = port;

            TCPSocketReadTimeoutInMilliseconds = socketReadTimeout;
            TCPSocketWriteTimeoutInMilliseconds = socketWriteTimeout;
        }

        /// <summary>
        /// Created on first read so callers never get null, even before a reply is parsed.
        /// </summary>
        public List<InstalledPackageVersion> InstalledPackages
        {
            get
            {
                if (installedPackages == null)
                {
                    installedPackages = new List<InstalledPackageVersion>();
                }
                return installedPackages;
            }
        }

        //********************************************************************
        // Construct the list of InstalledPackages, based on the version query
        // A correctly received response comes in the form as follows:
        // <Package Name>-X.Y|<Package Name>-X.Y|...
        // Where:
        // X = a Major version number of the package
        // Y = a Minor version number of the package
        //
        // This method assumes:
        // Each package will be separated with a | symbol
        // The version format will be Major.Minor 
        // 
        // Any responses not in this format will not be parsed as valid package versions
        //********************************************************************

        protected void ParseInstalledPackagesList(string response)
        {
            if (!String.IsNullOrEmpty(response))
            {
                string[] packageTokens = response.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string packageString in packageTokens)
                {
                    // A name that itself contains '-' splits into more than two tokens and is
                    // skipped.
                    string[] nameAndVersionTokens = packageString.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                    if (nameAndVersionTokens.Length == 2)
                    {
                        string[] versionTokens = nameAndVersionTokens[1].Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
                        if (versionTokens.Length == 2)
                        {
                            int major;
                            int minor;
                            // Entries whose version parts are not integers are dropped silently.
                            if (int.TryParse(versionTokens[0], out major) && int.TryParse(versionTokens[1], out minor))
                            {
                                InstalledPackages.Add(new InstalledPackageVersion(nameAndVersionTokens[0], major, minor));
                            }
                        }
                    }
                }
            }
        }
        //********************************************************************
        // This method determines what if any of the state machine items will 
        // generate packets to be sent.    Either a packet will be sent (then 
        // receive/parse response) or it will return if there is no data to 
        // send.
        //********************************************************************
        protected override void RunNetworkActionStateMachine()
        {
            base.RunNetworkActionStateMachine();
            while (actionState != ActionState.Done)
            {
                switch (actionState)
                {
                    // How this action will check the firmware versions.
                    case ActionState.WaitingToExecute:
                        // A false return leaves the state unchanged, so the command is sent again
                        // on the next pass.
                        if (SendQueryInstalledPackagesCommand())
                        {
                            actionState = ActionState.Done;
                            SetStatusBit(NetworkActionStatus.Finished);
                        }
                        break;
                }

                // Past the retry limit the action finishes as failed and the loop exits without
                // reaching Done.
                if (RetryCount > NetworkSettingsProvider.Settings.DefaultRetryLimit)
                {
                    SetStatusBit(NetworkActionStatus.Finished | NetworkActionStatus.FailedTooManyRetries);
                    break;
                }
            }
        }

        //********************************************************************
        // Each derived class will have a specific set of commands to 
        // negotiate the same goal with different success criteria.   The 
        // derived class can be used to parse the specific query case with its
        // specific text-based parameters.
        //********************************************************************
        protected abstract bool SendQueryInstalledPackagesCommand();
    }
}
