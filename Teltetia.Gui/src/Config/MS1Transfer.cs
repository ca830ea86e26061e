using System;
using System.Linq;
using Teltetia.Core;
using Teltetia.Network.Config;
using Teltetia.Network.Firmware;
using Teltetia.Network.NetworkActions;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// Tracks one MS1 through a config transfer: its state, the network action in flight, progress,
    /// and the file versions read from the unit. A null version field means that file's version was
    /// never discovered.
    /// </summary>
    public class MS1Transfer : ITransfer
    {
        private MS1 _ms1;
        private TransferState _transferState;
        private NetworkAction _networkAction;

        private int _progress;

        private MS1ConfigVersionInfo _ms1ConfigVersionInfo;

        private ConfigId _configVersion;
        private bool _configIsValid;
        private FirmwareVersion _firmwareVersion;
        private ScheduleVersionInfo _scheduleVersionInfo;
        private TTSSequenceListVersionInfo _ttsSequenceVersionInfo;
        private NurseCallConfigFileListVersionInfo _nurseCallConfigFileListVersionInfo;
        private VoIPConfigVersionInfo _voipConfigVersionInfo;
        private EmailNotificationConfigVersionInfo _emailNotificationConfigVersionInfo;
        private VTPUserListVersionInfo _etapUserListVersionInfo;
        private VTPAudioFileListVersionInfo _vtpAudioFileListVersionInfo;

        /// <summary>
        /// Values up to Finished are in-progress steps; Error and DidntRespond end the transfer
        /// without success.
        /// </summary>
        public enum TransferState
        {
            WaitingToTry,
            QueryingVersion,
            RetrievingConfigInformation,
            RetrievingAudioFileInformation,
            TransferringConfigBlocks,
            TransferringAudioFiles,
            TransferringMS1ConfigFiles,
            Finished,
            Error,
            DidntRespond
        }

        public MS1Transfer(MS1 ms1, TransferState transferState)
        {
            this.MS1 = ms1;
            this.State = transferState;
        }

        public MS1ConfigVersionInfo ConfigVersionInfo
        {
            get
            {
                return _ms1ConfigVersionInfo;
            }
            set
            {
                _ms1ConfigVersionInfo = value;
            }
        }

        public bool ConfigIsValid
        {
            get
            {
                return _configIsValid;
            }

            set
            {
                _configIsValid = value;
            }
        }

        public ConfigId ConfigVersion
        {
            get
            {
                return _configVersion;
            }

            set
            {
                _configVersion = value;
            }
        }

        public FirmwareVersion FirmwareVersion
        {
            get
            {
                return _firmwareVersion;
            }

            set
            {
                _firmwareVersion = value;
            }
        }

        public ScheduleVersionInfo ScheduleVersionInfo
        {
            get
            {
                return _scheduleVersionInfo;
            }

            set
            {
                _scheduleVersionInfo = value;
            }
        }

        public VoIPConfigVersionInfo VoIPConfigFileVersionInfo
        {
            get
            {
                return _voipConfigVersionInfo;
            }

            set
            {
                _voipConfigVersionInfo = value;
            }
        }

        public EmailNotificationConfigVersionInfo EmailNotificationConfigVersionInfo
        {
            get
            {
                return _emailNotificationConfigVersionInfo;
            }

            set
            {
                _emailNotificationConfigVersionInfo = value;
            }
        }

        public VTPUserListVersionInfo VTPUserListVersionInfo
        {
            get
            {
                return _etapUserListVersionInfo;
            }

            set
            {
                _etapUserListVersionInfo = value;
            }
        }

        public TTSSequenceListVersionInfo TTSSequenceListVersionInfo
        {
            get
            {
                return _ttsSequenceVersionInfo;
            }

            set
            {
                _ttsSequenceVersionInfo = value;
            }
        }

        public NurseCallConfigFileListVersionInfo NurseCallConfigFileListVersionInfo
        {
            get
            {
                return _nurseCallConfigFileListVersionInfo;
            }

            set
            {
                _nurseCallConfigFileListVersionInfo = value;
            }
        }

        public VTPAudioFileListVersionInfo VTPAudioFileListVersionInfo
        {
            get
            {
                return _vtpAudioFileListVersionInfo;
            }

            set
            {
                _vtpAudioFileListVersionInfo = value;
            }
        }

        public TransferState State
        {
            get
            {
                return _transferState;
            }
            set
            {
                _transferState = value;
            }
        }

        public MS1 MS1
        {
            get
            {
                return _ms1;
            }
            set
            {
                _ms1 = value;
            }
        }

        public NetworkAction NetworkAction
        {
            get
            {
                return _networkAction;
            }
            set
            {
                _networkAction = value;
            }
        }

        public int Progress
        {
            get
            {
                return _progress;
            }
            set
            {
                _progress = value;
            }
        }

        /// <summary>
        /// Returns true as soon as any single version is newer on the other unit, checking config
        /// first, then schedule, VTP users, TTS sequences, VoIP, VTP audio and nurse call. Returns
        /// false when other is null. If exactly one side holds a valid config, only the other side
        /// being valid counts as newer. A null version on either side ends the check at that file,
        /// so later files are never compared. It returns true only when the other side has the
        /// value. For example, other schedule set and ours null gives true; ours set and other null
        /// gives false, even if the VoIP version differs.
        /// </summary>
        public bool AreConfigurationVersionsNewerThanOurs(MS1Transfer other)
        {
            // We determine that the other MS1 information is newer based whether it has ANY
            // newer version numbers - this can allow mismatches in versioning from upgrades
            // of the software on the SD cards however as long as we can consider the versions
            // to be newer even one file seems appropriate.
            if (other != null)
            {
                if (this.ConfigIsValid != other.ConfigIsValid)
                {
                    if (other.ConfigIsValid) // we don't have a valid one - so these guys are newer
                        return true;
                }
                else
                {
                    // A null config version on both sides returns false here, so none of the file
                    // versions are compared.
                    if (other.ConfigVersion == null || this.ConfigVersion == null) // if something is null - meaning not discovered - then we need to return true if not equal
                    {
                        if (other.ConfigVersion != this.ConfigVersion && other.ConfigVersion != null)
                            return true;
                        return false;
                    }

                    // Check the config version, not equal and compile time newer.. these guys have something new
                    if (!other.ConfigVersion.IsEqualTo(this.ConfigVersion) && other.ConfigVersion.HasANewerCompileTime(this.ConfigVersion))
                        return true;

                    // Check the schedule version, not equal and newer
                    if (other.ScheduleVersionInfo == null || this.ScheduleVersionInfo == null) // if something is null - meaning not discovered - then we need to return true if not equal
                    {
                        if (other.ScheduleVersionInfo != this.ScheduleVersionInfo && other.ScheduleVersionInfo != null)
                            return true;
                        return false;
                    }

                    if (other.ScheduleVersionInfo.IsNewerThan(this.ScheduleVersionInfo))
                        return true;

                    // Check the VTP user list version,not equal and newer
                    if (other.VTPUserListVersionInfo == null || this.VTPUserListVersionInfo == null) // if something is null - meaning not discovered - then we need to return true if not equal
                    {
                        if (other.VTPUserListVersionInfo != this.VTPUserListVersionInfo && other.VTPUserListVersionInfo != null)
                            return true;
                        return false;
                    }

                    if (other.VTPUserListVersionInfo.IsNewerThan(this.VTPUserListVersionInfo))
                        return true;

                    // Check the TTSSequenceList, not equal and newer
                    if (other.TTSSequenceListVersionInfo == null || this.TTSSequenceListVersionInfo == null) // if something is null - meaning not discovered - then we need to return true if not equal
                    {
                        if (other.TTSSequenceListVersionInfo != this.TTSSequenceListVersionInfo && other.TTSSequenceListVersionInfo != null)
                            return true;
                        return false;
                    }

                    if (other.TTSSequenceListVersionInfo.IsNewerThan(this.TTSSequenceListVersionInfo))
                        return true;

                    // VoIPConfig, not equal and newer
                    if (other.VoIPConfigFileVersionInfo == null || this.VoIPConfigFileVersionInfo == null) // if something is null - meaning not discovered - then we need to return true if not equal
                    {
                        if (other.VoIPConfigFileVersionInfo != this.VoIPConfigFileVersionInfo && other.VoIPConfigFileVersionInfo != null)
                            return true;
                        return false;
                    }

                    if (other.VoIPConfigFileVersionInfo.IsNewerThan(this.VoIPConfigFileVersionInfo))
                        return true;


                    // VTPAudioFileList, not equal and newer
                    if (other.VTPAudioFileListVersionInfo == null || this.VTPAudioFileListVersionInfo == null) // if something is null - meaning not discovered - then we need to return true if not equal
                    {
                        if (other.VTPAudioFileListVersionInfo != this.VTPAudioFileListVersionInfo && other.VTPAudioFileListVersionInfo != null)
                            return true;
                        return false;
                    }

                    if (other.VTPAudioFileListVersionInfo.IsNewerThan(this.VTPAudioFileListVersionInfo))
                        return true;

                    // NurseCallConfigFileList, it's not equal and newer
                    if (other.NurseCallConfigFileListVersionInfo == null || this.NurseCallConfigFileListVersionInfo == null) // if something is null - meaning not discovered - then we need to return true if not equal
                    {
                        if (other.NurseCallConfigFileListVersionInfo != this.NurseCallConfigFileListVersionInfo && other.NurseCallConfigFileListVersionInfo != null)
                            return true;
                        return false;
                    }

                    if (other.NurseCallConfigFileListVersionInfo.IsNewerThan(this.NurseCallConfigFileListVersionInfo))
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// True only when validity matches and every version is either null on both sides or equal
        /// on both. A version that is null on one side only makes the units differ, unlike the
        /// newer-than check, which stops at the first null. Returns false when other is null.
        /// </summary>
        public bool AreConfigurationVersionsTheSameAsOurs(MS1Transfer other)
        {
            // We determine that the other MS1 information is the same as ours when the config files match
            // to the point where there is no way we would ever need to update it. This could be considered different than
            // simply checking the config version - because there are configuration files that can control things that would
            // NOT affect the configuration version while still needing an update :-)
            if (other != null)
            {
                if (this.ConfigIsValid == other.ConfigIsValid)
                {
                    if ((other.ConfigVersion == null && this.ConfigVersion == null) || (other.ConfigVersion != null && this.ConfigVersion != null && other.ConfigVersion.IsEqualTo(this.ConfigVersion)))
                    {
                        if ((other.ScheduleVersionInfo == null && this.ScheduleVersionInfo == null) || (other.ScheduleVersionInfo != null && this.ScheduleVersionInfo != null && other.ScheduleVersionInfo.HasTheSameVersionAs(this.ScheduleVersionInfo)))
                        {
                            if ((other.VTPUserListVersionInfo == null && this.VTPUserListVersionInfo == null) || (other.VTPUserListVersionInfo != null && this.VTPUserListVersionInfo != null && other.VTPUserListVersionInfo.HasTheSameVersionAs(this.VTPUserListVersionInfo)))
                            {
                                if ((other.TTSSequenceListVersionInfo == null && this.TTSSequenceListVersionInfo == null) || (other.TTSSequenceListVersionInfo != null && this.TTSSequenceListVersionInfo != null && other.TTSSequenceListVersionInfo.HasTheSameVersionAs(this.TTSSequenceListVersionInfo)))
                                {
                                    if ((other.VoIPConfigFileVersionInfo == null && this.VoIPConfigFileVersionInfo == null) || (other.VoIPConfigFileVersionInfo != null && this.VoIPConfigFileVersionInfo != null && other.VoIPConfigFileVersionInfo.HasTheSameVersionAs(this.VoIPConfigFileVersionInfo)))
                                    {
                                        if ((other.VTPAudioFileListVersionInfo == null && this.VTPAudioFileListVersionInfo == null) || (other.VTPAudioFileListVersionInfo != null && this.VTPAudioFileListVersionInfo != null && other.VTPAudioFileListVersionInfo.HasTheSameVersionAs(this.VTPAudioFileListVersionInfo)))
                                        {
                                            if ((other.NurseCallConfigFileListVersionInfo == null && this.NurseCallConfigFileListVersionInfo == null) || (other.NurseCallConfigFileListVersionInfo != null && this.NurseCallConfigFileListVersionInfo != null && other.NurseCallConfigFileListVersionInfo.HasTheSameVersionAs(this.NurseCallConfigFileListVersionInfo)))
                                            {
                                                if ((other.EmailNotificationConfigVersionInfo == null && this.EmailNotificationConfigVersionInfo == null) || (other.EmailNotificationConfigVersionInfo != null && this.EmailNotificationConfigVersionInfo != null && other.EmailNotificationConfigVersionInfo.HasTheSameVersionAs(this.EmailNotificationConfigVersionInfo)))
                                                    return true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Throws if MS1 or its World is null.
        /// </summary>
        public override string ToString()
        {
            return this.MS1.World.Id.ToString() + ": " + this.MS1.GetDeviceTypeId().ToString();
        }

    }
}
