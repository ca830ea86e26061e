/*
 * Checks an MS1 that has VoIP enabled for at least one enabled codec and for a maximum
 * registration time above the minimum. Each failure becomes an error on that MS1. The entity-level
 * Validate counts the enabled codecs and passes the count and both times to the value-level
 * overload, which returns localized text; the resolver reopens the MS1's property dialog.
 */
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    public class ValidationRuleMS1HasValidVoIPAdvancedSettings
    {
        public static List<ValidationMessage> Validate(MS1 ms1)
        {
            var result = new List<ValidationMessage>();
            // With VoIP disabled the list comes back empty, so none of these settings are checked.
            if (ms1.VoipEnabled)
            {
                // Find number of selected codecs
                int numberOfSelectedCodecs = 0;
                foreach (CodecValue codec in ms1.Voip.AllowedCodecs)
                {
                    if (codec.Enabled)
                    {
                        ++numberOfSelectedCodecs;
                    }
                }

                List<string> errMessages = Validate(numberOfSelectedCodecs,
                    ms1.Voip.MaxRegistrationTime, ms1.Voip.MinRegistrationTime);

                foreach (string errMessage in errMessages)
                {
                    var message = new ValidationMessage(ValidationMessageType.Error, ms1, errMessage, null, ManualResolver);
                    result.Add(message);
                }
            }

            return result;
        }

        public static List<string> Validate(int numberOfSelectedCodecs,
            int maxRegistrationTime, int minRegistrationTime)
        {
            var errMessages = new List<string>();

            if (numberOfSelectedCodecs == 0)
            {
                errMessages.Add(Resources.IdMS1VoIPMustHaveOneOrMoreCodecs);
            }

            // Equal times fail too: a max of 60 and a min of 60 give an error, as does any max
            // below min.
            if (maxRegistrationTime <= minRegistrationTime)
            {
                errMessages.Add(Resources.IdMS1VoIPMaxRegTimeGreaterThanMinRegTime);
            }

            return errMessages;
        }
        public static void ManualResolver(ValidationMessage message)
        {
            DialogController.ShowPropertyDialogFor(message.Entity as MS1);
        }
    }
}
