namespace Teltetia.Gui.Config
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Teltetia.Core;
    using Teltetia.Gui.Dialogs;
    using Teltetia.Resource;

    /// <summary>
    /// Reports an error for every ANC whose program source is missing, has a mismatched type or
    /// belongs to an amplifier that is not primary.
    /// </summary>
    public static class ValidationRuleANCRequiresProgramSource
    {
        public static List<ValidationMessage> Validate(World world)
        {
            List<ValidationMessage> messages = new List<ValidationMessage>();

            // Fetched once before the loop, since every ANC is tested for membership in this list.
            List<NetworkedAmplifierProcessor> networkedAmplifierProcessors = world.GetPrimaryNetworkedAmplifierProcessors();

            foreach (ANC anc in world.ANCs)
            {
                // OC104 & OC108 (MK2 and MK3) may have the same program source type of network AMX input output channels.
                // An ANC program source must be defined.  If not, show an error.  Make sure that the program source
                // is tied to an OC104 or OC108 (not OC101 or unlocked [which is an empty object]).  
                // The source can be locked or unlocked.

                if (anc.NetworkedAmplifierProcessor == null 
                    || anc.SourceChannel == null
                    || anc.SourceType != anc.SourceChannel.OutputChannelType
                    || !networkedAmplifierProcessors.Contains(anc.NetworkedAmplifierProcessor))
                {
                    ValidationMessage vm = new ValidationMessage(
                        ValidationMessageType.Error, 
                        anc, 
                        Resources.IdANCsRequireAProgramSource, 
                        null, 
                        ManualResolver);
                    messages.Add(vm);
                }
            }

            return messages;
        }

        /// <summary>
        /// Assumes the entity is an ANC; any other entity is passed on as null.
        /// </summary>
        public static void ManualResolver(ValidationMessage message)
        {
            DialogController.ShowPropertyDialogFor(message.Entity as ANC);
        }
    }
}
