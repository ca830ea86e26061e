/*
 * Checks an MS1's control IP address and offers lookups that tell whether an address is already
 * taken by another MS1 or by a TTS1 anywhere in the project. The MS1 overload of Validate wraps
 * the string result of the address overload in an Error message. The lookups scan every world in
 * Project.Universe and ignore stored addresses equal to IPAddress.Any.
 */
using System.Net;

using Teltetia.Core;
using Teltetia.Resource;

using Resources = Teltetia.Resource.Resources;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// Validation rule to check that an MS1 has a valid control IP address.
    /// </summary>
    public static class ValidationRuleMS1HasValidControlIPAddress
    {
        /// <summary>
        /// Validates the specified MS1.
        /// </summary>
        /// <param name="ms1">The MS1.</param>
        /// <returns>Null if valid, or a validation message if not.</returns>
        public static ValidationMessage Validate(MS1 ms1)
        {
            ValidationMessage ret = null;
            // A null string means the address passed; any other string becomes the message text.
            string error    = Validate(ms1.ControlIPAddress);
            if (error != null)
            {
                ret = new ValidationMessage(ValidationMessageType.Error,
                                            ms1,
                                            error,
                                            null,
                                            ManualResolver);
            }
            return ret;
        }

        /// <summary>
        /// Validates the specified control IP address.
        /// </summary>
        /// <param name="controlIPAddress"></param>
        /// <returns>A validation message if the IP address is invalid, otherwise null</returns>
        public static string Validate(IPAddress controlIPAddress)
        {
            string error = ValidationToolIPAddressIsValid.Validate(controlIPAddress); ;
            if (error != null)
            {
                // The error from the general IP check is inserted into the MS1-specific resource
                // text.
                error = string.Format(Resources.IdMS1ControlIPAddressInvalid, error);
            }
            return error;
        }

        public static void ManualResolver(ValidationMessage message)
        {
            Gui.Dialogs.DialogController.ShowPropertyDialogFor(message.Entity as MS1);
        }

        /// <summary>
        /// The MS1 passed in is excluded only when both its world Id and its own Id match, so an
        /// MS1 with the same Id in another world is still compared. For example, an MS1 with Id 4
        /// in world 2 is checked against an MS1 with Id 4 in world 3.
        /// </summary>
        public static bool IsMS1InUse(MS1 ms1, IPAddress address)
        {
            foreach(World world in Teltetia.BusinessLayer.Project.Universe.Worlds)
            {
                foreach(MS1 validateMS1 in world.MS1s)
                {
                    if((ms1.World.Id != validateMS1.World.Id) || (ms1.Id != validateMS1.Id))
                    {
                        // A stored address equal to IPAddress.Any never counts as in use, even
                        // when the queried address is itself Any.
                        if (validateMS1.ControlIPAddress.Equals(System.Net.IPAddress.Any) == false)
                        {
                            if(validateMS1.ControlIPAddress.Equals(address))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Unlike IsMS1InUse, this excludes no device, so any TTS1 whose primary address matches
        /// counts.
        /// </summary>
        public static bool IsTTS1InUse(IPAddress address)
        {
            foreach (World world in Teltetia.BusinessLayer.Project.Universe.Worlds)
            {
                foreach (TTS1 validateTTS1 in world.TTS1s)
                {
                    if (validateTTS1.PrimaryIPAddress.Equals(System.Net.IPAddress.Any) == false)
                    {
                        if (validateTTS1.PrimaryIPAddress.Equals(address))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
    }
}
