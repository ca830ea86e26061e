using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// Validation Rule Email Notification requires that the notification destination to be valid
    /// </summary>
    public static class ValidationRuleEmailNotificationRequiresValidDestination
    {
        /// <summary>
        /// Validate
        /// </summary>
        /// <param name="world"> World </param>
        /// <returns> Result list with validation messages </returns>
        public static List<ValidationMessage> Validate(World world)
        {
            // Create validation list
            List<ValidationMessage> validationMessageList = new List<ValidationMessage>();

            // Check all devices in the world
            foreach (MS1 device in world.MS1s)
            {
                if (device.Email.EmailNotificationEnabled)
                {
                    foreach (EmailNotification email in device.Email.EmailNotifications)
                    {
                        // This is the placeholder destination, so it counts as unset even though
                        // it has a valid format.
                        if (email.DestinationEmail == "destination@example.com")
                        {
                            ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, device, string.Format(
                                                        Resource.Resources.IdEmailNotificationRequiresAValidDestinationAddress, email.DestinationEmail), null, ManualResolver);
                            validationMessageList.Add(validationMessage);
                        }
                    }
                }
            }

            // Return list
            return validationMessageList;
        }

        /// <summary>
        /// Manual Resolver
        /// </summary>
        /// <param name="message">Validation message</param>
        public static void ManualResolver(ValidationMessage message)
        {
            // A non-MS1 entity becomes null through the cast.
            Dialogs.DialogController.ShowPropertyDialogFor(message.Entity as MS1);
        }
    }

    /// <summary>
    /// Validation Rule Email Notification requires number of settings to be valid
    /// </summary>
    public static class ValidationRuleEmailNotificationRequiresValidNumberOfSettings
    {
        /// <summary>
        /// Validate
        /// </summary>
        /// <param name="world"> World </param>
        /// <returns> Result list with validation messages </returns>
        public static List<ValidationMessage> Validate(World world)
        {
            // Create validation list
            List<ValidationMessage> validationMessageList = new List<ValidationMessage>();

            // Check all devices in the world
            foreach (MS1 device in world.MS1s)
            {
                if (device.Email.EmailNotificationEnabled)
                {
                    // Check for empty email addresses list
                    if (device.Email.EmailNotifications.Count == 0)
                    {
                        ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, device, Resource.Resources.IdAtLeastOneEmailNotificationMustBeConfigured, null, ManualResolver);
                        validationMessageList.Add(validationMessage);
                    }

                    // Check for source address missing
                    bool fail = false;
                    foreach (EmailNotification email in device.Email.EmailNotifications)
                    {
                        // A null or empty source list is an error.
                        if (string.IsNullOrEmpty(email.Sources))
                        {
                            ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, device, Resource.Resources.IdEmailNotificationMustHaveValidSource, null, ManualResolver);
                            validationMessageList.Add(validationMessage);

                            fail = true;
                        }

                        // Stops at the first missing source so that only one message appears,
                        // however many notifications lack a source.
                        if (fail)
                            break; // This will show only 1 message if the source address for 1 or more notifications is missing.
                    }

                    // Check for the exceeding the max limit
                    if (device.Email.EmailNotifications.Count > 50)
                    {
                        ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, device, string.Format(
                                                        Resource.Resources.IdEmailNotificationExceedsMaximumNumberOfSettings, 50), null, ManualResolver);
                        validationMessageList.Add(validationMessage);
                    }
                }
            }

            // Return list
            return validationMessageList;
        }

        /// <summary>
        /// Manual Resolver
        /// </summary>
        /// <param name="message">Validation message</param>
        public static void ManualResolver(ValidationMessage message)
        {
            Dialogs.DialogController.ShowPropertyDialogFor(message.Entity as MS1);
        }
    }

    /// <summary>
    /// Validation Rule Email Notification email addresses must meet the general email format described in RFC 822
    /// </summary>
    public static class ValidationRuleEmailNotificationEmailAddressesMeetRFC822
    {
        /// <summary>
        /// Validate
        /// </summary>
        /// <param name="world"> World </param>
        /// <returns> Result list with validation messages </returns>
        public static List<ValidationMessage> Validate(World world)
        {
            // Create validation list
            List<ValidationMessage> validationMessageList = new List<ValidationMessage>();

            // Check all devices in the world
            System.Text.RegularExpressions.Regex rg = new System.Text.RegularExpressions.Regex(Properties.Resources.rfc822RegEx);
            // The regex is built once and shared by every device and address.
            foreach (MS1 device in world.MS1s)
            {
                if (device.Email.EmailNotificationEnabled)
                {
                    foreach (EmailNotification email in device.Email.EmailNotifications)
                    {
                        // Validate source email address
                        if (string.IsNullOrEmpty(email.SourceEmail) || !rg.IsMatch(email.SourceEmail))
                        {
                            ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, device, string.Format(
                                                        Resource.Resources.IdSourceEmailAddressIsInvalid, email.SourceEmail), null, ManualResolver);
                            validationMessageList.Add(validationMessage);
                        }

                        // Validate destination email address
                        if (string.IsNullOrEmpty(email.DestinationEmail) || !rg.IsMatch(email.DestinationEmail))
                        {
                            ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, device, string.Format(
                                                        Resource.Resources.IdDestinationEmailAddressIsInvalid, email.DestinationEmail), null, ManualResolver);
                            validationMessageList.Add(validationMessage);
                        }
                    }
                }
            }

            // Return list
            return validationMessageList;
        }

        /// <summary>
        /// Manual Resolver
        /// </summary>
        /// <param name="message">Validation message</param>
        public static void ManualResolver(ValidationMessage message)
        {
            Dialogs.DialogController.ShowPropertyDialogFor(message.Entity as MS1);
        }
    }

    /// <summary>
    /// Validation Rule Email Notification SMTP Server is valid
    /// </summary>
    public static class ValidationRuleEmailNotificationSMTPServerIsValid
    {
        /// <summary>
        /// Validate
        /// </summary>
        /// <param name="world"> World </param>
        /// <returns> Result list with validation messages </returns>
        public static List<ValidationMessage> Validate(World world)
        {
            // Create validation list
            List<ValidationMessage> validationMessageList = new List<ValidationMessage>();

            // Check all devices in the world
            System.Text.RegularExpressions.Regex rgIp = new System.Text.RegularExpressions.Regex(Properties.Resources.ipAddressRegEx);
            // The server passes if it matches either the IP pattern or the hostname pattern.
            System.Text.RegularExpressions.Regex rgHostname = new System.Text.RegularExpressions.Regex(Properties.Resources.hostnameRegEx);
            foreach (MS1 device in world.MS1s)
            {
                // Only the SMTP transmission method needs a server, so any other method is not
                // checked.
                if (device.Email.EmailNotificationEnabled && device.Email.EmailTransmissionMethod == EmailTransmissionMethods.RelayViaSMTP)
                {
                    // Validate SMTP server
                    if (string.IsNullOrEmpty(device.Email.SMTPServer) || (!rgIp.IsMatch(device.Email.SMTPServer) && !rgHostname.IsMatch(device.Email.SMTPServer)))
                    {
                        ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, device, string.Format(
                                                    Resource.Resources.IdSMTPServerIsInvalid, device.Email.SMTPServer), null, ManualResolver);
                        validationMessageList.Add(validationMessage);
                    }
                }
            }

            // Return list
            return validationMessageList;
        }

        /// <summary>
        /// Manual Resolver
        /// </summary>
        /// <param name="message">Validation message</param>
        public static void ManualResolver(ValidationMessage message)
        {
            Dialogs.DialogController.ShowPropertyDialogFor(message.Entity as MS1);
        }
    }
}
