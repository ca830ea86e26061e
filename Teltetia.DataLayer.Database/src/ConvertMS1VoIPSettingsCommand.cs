/*
 * Migrates MS1 VoIP configuration in two passes. The first pass checks each MS1's prompts against
 * the old default prompt paths. A device using only those paths gets its prompts replaced by the
 * ten files in the new prompt folder, and any missing audio file entries are created. A device
 * with any other path keeps its prompts but loses the audio on prompt 1. The second pass turns
 * each MessageBox row's extension name into a VoIP extension on the matching MS1 and resets
 * several VoIP settings; the column is then dropped and the change is always flagged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Net;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Network.Services;
using Path = System.IO.Path;
using Teltetia.Resource;

namespace Teltetia.DataLayer.Database
{
    internal class ConvertMS1VoIPSettingsCommand : BaseCommand
    {
        /// <summary>
        /// Path.Combine joins this folder with each name in knownFileNames to form the
        /// FilenameAndRelativePath that is searched for in Universe.AudioFiles.
        /// </summary>
        private const string relativePath = @"\VOIPPrompts\Emily\";

        /// <summary>
        /// The welcome and PIN prompts are separate files here, giving ten entries against the nine
        /// old paths.
        /// </summary>
        private string[] knownFileNames = new[]
        {
            "Teltetia_Welcome.wav",
            "Teltetia_EnterPin.wav",
            "Teltetia_InvalidPin.wav",
            "Teltetia_EnterPageCode.wav",
            "Teltetia_InvalidPageCode.wav",
            "Teltetia_PageNow.wav",
            "Teltetia_PageRecordedPleaseWait.wav",
            "Teltetia_PageCancelled.wav",
            "Teltetia_PageSubmitted.wav",
            "Teltetia_RecordedAnnouncementQueued.wav",

        };

        /// <summary>
        /// A device whose prompts all use paths from this list counts as having no custom prompts.
        /// </summary>
        private List<string> _oldVoIPPromptFileNames =
            new List<string>()
            {
                "\\VOIPPrompts\\Teltetia_WelcomeEnterPin.wav",
                "\\VOIPPrompts\\Teltetia_InvalidPin.wav",
                "\\VOIPPrompts\\Teltetia_EnterPageCode.wav",
                "\\VOIPPrompts\\Teltetia_InvalidPageCode.wav",
                "\\VOIPPrompts\\Teltetia_PageNow.wav",
                "\\VOIPPrompts\\Teltetia_PageRecordedPleaseWait.wav",
                "\\VOIPPrompts\\Teltetia_PageCancelled.wav",
                "\\VOIPPrompts\\Teltetia_PageSubmitted.wav",
                "\\VOIPPrompts\\Teltetia_RecordedAnnouncementQueued.wav",
            };

        /// <summary>
        /// Linear search of Universe.AudioFiles by exact, case-sensitive path; returns the first
        /// match, or null when there is none.
        /// </summary>
        public AudioFile GetAudioFileFromUniverse(string path)
        {
            AudioFile file = null;
            foreach (var audioFile in Universe.AudioFiles)
            {
                if (audioFile.FilenameAndRelativePath == path)
                {
                    file = audioFile;
                    break;
                }
            }

            return file;
        }

        public override void Execute()
        {
            List<string> scriptLines = new List<string>();


            // Remembers per MS1 whether it had custom prompts, so the second pass can turn off the
            // welcome prompt on extensions it creates for those devices.
            Dictionary<MS1, bool> devicesWithCustomPrompts = new Dictionary<MS1, bool>();

            foreach (World world in Universe.Worlds)
            {
                foreach (MS1 device in world.MS1s)
                {
                    bool updated = false;
                    foreach (var voipPrompt in device.VoIPPrompts)
                    {
                        string fileNameAndRelativePath = voipPrompt.AudioFile.FilenameAndRelativePath;
                        // One path outside the old list is enough to mark the device as custom; a
                        // device with no prompts is not custom.
                        if (!_oldVoIPPromptFileNames.Contains(fileNameAndRelativePath))
                        {
                            updated = true;
                            break;
                        }
                    }

                    devicesWithCustomPrompts[device] = updated;

                    // Custom prompts are kept, except that the first prompt numbered 1 loses its
                    // audio file.
                    if (updated)
                    {
                        foreach (var voipPrompt in device.VoIPPrompts)
                        {
                            if (voipPrompt.PromptNumber == 1)
                            {
                                voipPrompt.AudioFile = null;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // Non-custom devices get a fresh prompt list, which reuses an existing
                        // audio file entry for a path when there is one.
                        device.VoIPPrompts.Clear();

                        for (int index = 0; index < knownFileNames.Length; index++)
                        {
                            string rp = System.IO.Path.Combine(relativePath, knownFileNames[index]);
                            VoicePrompt newPrompt = new VoicePrompt();
                            AudioFile af = GetAudioFileFromUniverse(rp);
                            if (af == null)
                            {
                                af = new AudioFile();
                                af.AudioFileType = AudioFileTypes.TelephonePrompts;
                                af.FilenameAndRelativePath = rp;
                                // Prompt number follows the array position: the first file listed
                                // is 1 and the tenth is 10. The new audio file number is one above
                                // the highest number of its type already in the universe.
                                int nextNo = 1;
                                foreach (var existing in Universe.AudioFiles)
                                {
                                    if (existing.AudioFileType == af.AudioFileType)
                                    {
                                        nextNo = Math.Max(nextNo, Convert.ToInt32(existing.AudioFileNo) + 1);
                                    }
                                }
                                af.AudioFileNo = Convert.ToUInt16(nextNo);
                                Universe.AudioFiles.Add(af);

                                // Adding an audio file changes the universe's file list, so the
                                // change is flagged and the config server is notified at once.
                                Universe.ConfigChangeMade = true;
                                ConfigServerService.ConfigChangeMade();

                            }
                            newPrompt.AudioFile = af;
                            newPrompt.PromptNumber = (ushort)(index + 1);

                            device.VoIPPrompts.Add(newPrompt);
                        }
                    }
                    
                }
            }

            string script = "SELECT [WorldId], [Id], [ExtensionName] FROM [MessageBox]";
            var table = SchemaHelper.GetDataTableTeltetia(script);

            foreach (DataRow row in table.Rows)
            {
                int worldId = (int)row["WorldId"];
                byte controlDeviceId = (byte)row["Id"];
                // The as cast yields null for a database null, so such rows create no extension
                // but still have their VoIP settings reset below.
                string oldExtensionName = row["ExtensionName"] as string;

                script = $"SELECT [Id] FROM [World] WHERE [WorldId] = {worldId}";
                DataTable table1 = SchemaHelper.GetDataTableTeltetia(script);
                // A WorldId with no World row gives no iterations and leaves the device untouched.
                foreach (DataRow row1 in table1.Rows)
                {
                    byte worldIndex = (byte)row1["Id"];
                    World world = Universe.GetWorldById(worldIndex);
                    MS1 device = world.FindMS1ById(controlDeviceId);




                    if (oldExtensionName != null)
                    {

                        VoIPExtension newExtension = new VoIPExtension()
                        {
                            Extension = oldExtensionName,
                            MappedPageCode = null,
                            RingDuration = 2,
                            IsConferenceSyncRequired = false,
                            IsPinAccessEnabled = true,
                            IsWelcomePromptEnabled = true,
                            IsPageNowPromptEnabled = true,
                            IsPageRecordedPromptEnabled = true,
                            IsTransmitPageAfterHangUp = false,
                            IsContinuousPaging = false
                        };

                        if (devicesWithCustomPrompts.ContainsKey(device) && devicesWithCustomPrompts[device])
                        {
                            newExtension.IsWelcomePromptEnabled = false;
                        }

                        device.VoIPExtensions.Add(newExtension);
                    }
            
                    device.Voip.CanInvite = false;
                    device.Voip.UseDedicatedVoIPPort = false;
                    // A dedicated VoIP port is used only when a VoIP address is set, that is not
                    // IPAddress.Any, and it differs from the control address.
                    if (!device.Voip.IPAddress.Equals(IPAddress.Any) && !device.ControlIPAddress.Equals(device.Voip.IPAddress))
                    {
                        device.Voip.UseDedicatedVoIPPort = true;
                    }

                    device.Voip.DtmfTones = Resources.Id1;
                    device.Voip.DtmfTonesWaitTimeout = (byte)VoIPDefaultSettings.DtmfTonesWaitTimeout;
                }
            }

            // The column is dropped after every row has been read, because the query above selects
            // it.
            scriptLines.Add("ALTER TABLE [MessageBox] DROP COLUMN [ExtensionName]");
            SchemaHelper.RunScriptsTeltetia(scriptLines.ToArray());

            // Flagged whatever the passes changed.
            Universe.ConfigChangeMade = true;
            ConfigServerService.ConfigChangeMade();
        }



    }
}
