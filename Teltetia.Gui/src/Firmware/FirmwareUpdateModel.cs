/*
 * Holds the settings for a firmware update: a bindable list of tree node data and a verbose flag,
 * both set together through Configure, plus two always-update flags that callers can read and
 * write at any time.
 */
using System.ComponentModel;
using Teltetia.Core;
using Teltetia.Gui.Models;
using Teltetia.Resource;

namespace Teltetia.Gui.Firmware
{
    public class FirmwareUpdateModel
    {
        private BindingList<FirmwareTreeNodeData> firmwareUpdateTreeDataSource;
        private bool verboseModeEnabled;
        private bool alwaysUpdateBootloader;
        private bool alwaysUpdateCobraNet;

        public FirmwareUpdateModel()
        {

        }

        public BindingList<FirmwareTreeNodeData> FirmwareUpdateTreeDataSource { get { return firmwareUpdateTreeDataSource; } }
        public bool VerboseModeEnabled { get { return verboseModeEnabled; } }
        public bool AlwaysUpdateBootloader { get { return alwaysUpdateBootloader; } set { alwaysUpdateBootloader = value; } }
        public bool AlwaysUpdateCobraNet { get { return alwaysUpdateCobraNet; } set { alwaysUpdateCobraNet = value; } }

        /// <summary>
        /// Stores the given list reference and flag; until this is called the data source is null
        /// and verbose mode is false.
        /// </summary>
        public void Configure(BindingList<FirmwareTreeNodeData> firmwareUpdateTreeDataSource, bool verboseModeEnabled)
        {
            this.firmwareUpdateTreeDataSource = firmwareUpdateTreeDataSource;
            this.verboseModeEnabled = verboseModeEnabled;
        }
    }
}
