using Teltetia.Core;
using Teltetia.Network.Services;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// This adds the new entries in the MS1 VoIP prompts list without removing the users custom entries.
    /// Meaning that all prompts indexes not in the dictionary will be added with default name.
    /// </summary>
    internal class AssignMS1VoIPPromptNameCommand : BaseCommand
    {
        public override void Execute()
        {
            bool success = false;

            foreach (World world in Universe.Worlds)
            {
                foreach (var device in world.MS1s)
                {
                    // Entries are matched by prompt number; a matching entry has its name reset to
                    // the default, which overwrites a custom name.
                    foreach (var promptEntry in ConversionInfo.MS1DefaultVoicePrompts)
                    {
                        bool alreadyExists = false;
                        foreach (var devicePrompt in device.VoIPPrompts)
                        {
                            if (devicePrompt.PromptNumber == promptEntry.PromptNumber)
                            {
                                devicePrompt.PromptName = promptEntry.PromptName; //If the entry exists, assure that the prompt name corresponds to the default list.
                                alreadyExists = true;
                                break;
                            }
                        }

                        //If the entry doesn't exists in the old list, add it.
                        if (!alreadyExists)
                        {
                            // New prompts get the default file path but no audio loaded.
                            var newPrompt = new VoicePrompt();

                            newPrompt.AudioFilePath = promptEntry.AudioFilePath;
                            newPrompt.PromptName    = promptEntry.PromptName;
                            newPrompt.PromptNumber  = promptEntry.PromptNumber;
                            newPrompt.AudioFile     = null;

                            device.VoIPPrompts.Add(newPrompt);
                        }
                    }

                    //Sort the list
                    device.VoIPPrompts.Sort( (x, y) => x.PromptNumber.CompareTo(y.PromptNumber) );
                    success = true;
                }
            }

            if (success)
            {
                Universe.ConfigChangeMade = true;
                ConfigServerService.ConfigChangeMade();
            }
        }
    }
}
