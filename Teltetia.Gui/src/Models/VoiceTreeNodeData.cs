/*
 * A voice package row under a device's tree node. It records the package, whether the package is
 * installed and which action the user queued for it. Only InstallAction raises a change
 * notification, and it starts as None.
 */
using Teltetia.TTS.VoicePackage;

namespace Teltetia.Gui.Models
{
    public class VoiceTreeNodeData : TreeNodeData
    {
        private TTSVoicePackageInfo voicePackageInfo;
        private bool isInstalled;
        private Action installAction;
        private HardwareDeviceTreeNodeData deviceNodeData;

        /// <summary>
        /// None means no change is queued for the package; Install and Uninstall are the two
        /// actions a row can carry.
        /// </summary>
        public enum Action
        {
            None,
            Install,
            Uninstall
        }

        public VoiceTreeNodeData(string text, string deviceIdText, TTSVoicePackageInfo voicePackageInfo, bool isInstalled, HardwareDeviceTreeNodeData deviceNodeData)
            : base(text, deviceIdText)
        {
            this.isInstalled = isInstalled;
            this.voicePackageInfo = voicePackageInfo;
            installAction = Action.None;
            this.deviceNodeData = deviceNodeData;
        }

        public HardwareDeviceTreeNodeData HardwareDeviceTreeNodeData
        {
            // Returns the device row passed at construction, which cannot be replaced afterwards.
            get { return deviceNodeData; }
        }
        public TTSVoicePackageInfo VoicePackageInfo
        {
            get { return voicePackageInfo; }
            set { voicePackageInfo = value; }
        }

        public bool IsInstalled
        {
            get { return isInstalled; }
            // Raises no event, so a view bound to this value must be refreshed by other means.
            set { isInstalled = value; }
        }

        public Action InstallAction
        {
            get { return installAction; }
            set
            {
                if (installAction != value)
                {
                    installAction = value;
                    NotifyPropertyChanged("InstallAction");
                }
            }
        }
    }
}
