/*
 * Runs a fixed series of universe-wide validation rules, then each world's rules, and collects
 * every non-null message into one list. Each rule's result goes through
 * AddValidationMessagesToList or AddValidationMessageToList. These append the message and set
 * errorsDetectedDuringValidation once an Error-type message appears. Progress is raised once with
 * a null world after the universe-wide stage and once after each world.
 * ErrorsDetectedDuringValidation only means something after Validate has run, and nothing here
 * sets it back to false, so it stays true across later calls on the same instance.
 */
using System.Collections.Generic;

namespace Teltetia.Gui.Config
{
    public class ConfigurationValidater
    {
        /// <summary>
        /// Set to true by AddValidationMessageToList on the first Error message; no code in this
        /// class clears it.
        /// </summary>
        private bool errorsDetectedDuringValidation;

        /// <summary>
        /// Raised by OnValidationForWorldIsComplete with the sender, the world just finished (null
        /// for the universe-wide stage) and the value 100.
        /// </summary>
        public event ValidationProgressChangedHandler ValidationProgressChanged;

        #region Public Properties

        public bool ErrorsDetectedDuringValidation
        {
            get { return errorsDetectedDuringValidation; }
        }

        #endregion Public Properties


        #region Public Methods

        /// <summary>
        /// The call order fixes the message order: universe-level rules first, then each world's
        /// messages in the order Worlds enumerates. With no worlds the event still fires once, with
        /// null.
        /// </summary>
        public List<ValidationMessage> Validate()
        {
            List<ValidationMessage> validationMessages = new List<ValidationMessage>();

            CheckVTPUsers(validationMessages);
            CheckMS1PreambleValidity(validationMessages);
            CheckForDuplicateELDUsage(validationMessages);
            CheckPagingPriorities(validationMessages);
            CheckIPAddresses(validationMessages);

            CheckInterworldLiveStreaming(validationMessages);
            CheckAudioFiles(validationMessages);

            // master/slave
            CheckMasterSlaveSystemSizeAndCorrespondingUniverseOption(validationMessages);

            // Null marks the end of the universe-level checks, as distinct from the per-world
            // notifications that follow.
            OnValidationForWorldIsComplete(null);

            foreach (Teltetia.Core.World world in Teltetia.BusinessLayer.Project.Universe.Worlds)
            {
                // Per-world messages pass through the same null filter and error flag as the
                // universe-level rules.
                AddValidationMessagesToList(ValidateWorld.Validate(world), validationMessages);

                OnValidationForWorldIsComplete(world);
            }

            return validationMessages;
        }

        #endregion Public Methods


        #region Private Validation Rules

        private void CheckMasterSlaveSystemSizeAndCorrespondingUniverseOption(List<ValidationMessage> validationMessages)
        {
            List<ValidationMessage> messagesToAdd = ValidationRuleMasterSlaveLargeSystemSupport.Validate();
            AddValidationMessagesToList(messagesToAdd, validationMessages);
        }

        private void CheckAudioFiles(List<ValidationMessage> validationMessages)
        {
            List<ValidationMessage> messagesToAdd = ValidationRuleAudioFileNames.Validate();
            AddValidationMessagesToList(messagesToAdd, validationMessages);

            messagesToAdd = ValidationRuleTotalSizeOfAudioFilesToBeStoredInMS1.Validate();
            AddValidationMessagesToList(messagesToAdd, validationMessages);
        }

        private void CheckInterworldLiveStreaming(List<ValidationMessage> validationMessages)
        {
            List<ValidationMessage> messagesToAdd = ValidationRuleLiveInterworldStreaming.Validate();
            AddValidationMessagesToList(messagesToAdd, validationMessages);
        }

        private void CheckIPAddresses(List<ValidationMessage> validationMessages)
        {
            List<ValidationMessage> messagesToAdd = ValidationRuleTeltetiaDeviceIPAddresses.Validate();
            AddValidationMessagesToList(messagesToAdd, validationMessages);
        }

        private void CheckVTPUsers(List<ValidationMessage> validationMessages)
        {
            // These two rules return one message or null rather than a list, so they use the
            // single-message helper, which drops null.
            ValidationMessage message = ValidationRuleTTS1RequiresVTPUsers.Validate();
            AddValidationMessageToList(message, validationMessages);

            message = ValidationRuleMS1RS232RequiresVTPUser.Validate();
            AddValidationMessageToList(message, validationMessages);
        }

        private void CheckMS1PreambleValidity(List<ValidationMessage> validationMessages)
        {
            List<ValidationMessage> messagesToAdd = ValidationRuleMS1PreambleSelection.Validate();
            AddValidationMessagesToList(messagesToAdd, validationMessages);
        }

        private void CheckPagingPriorities(List<ValidationMessage> validationMessages)
        {
            // Unlike the other rules, this one is handed the universe explicitly.
            List<ValidationMessage> messagesToAdd = ValidationRulePagingPriorities.Validate(Teltetia.BusinessLayer.Project.Universe);
            AddValidationMessagesToList(messagesToAdd, validationMessages);
        }

        private void CheckForDuplicateELDUsage(List<ValidationMessage> validationMessages)
        {
            List<ValidationMessage> messagesToAdd = ValidationRuleELD.CheckForDuplicateELDUsage();
            AddValidationMessagesToList(messagesToAdd, validationMessages);
        }

        /// <summary>
        /// A null message means the rule found nothing and is ignored. Only
        /// ValidationMessageType.Error sets the flag; other types are listed without affecting it.
        /// </summary>
        private void AddValidationMessageToList(ValidationMessage message, List<ValidationMessage> validationMessages)
        {
            if (message != null)
            {
                validationMessages.Add(message);

                if (message.MessageType == ValidationMessageType.Error)
                {
                    errorsDetectedDuringValidation = true;
                }
            }
        }

        /// <summary>
        /// messagesToAdd must not be null, because foreach over a null list throws; null elements
        /// inside it are skipped by the single-message helper.
        /// </summary>
        private void AddValidationMessagesToList(List<ValidationMessage> messagesToAdd, List<ValidationMessage> validationMessages)
        {
            foreach (ValidationMessage message in messagesToAdd)
            {
                AddValidationMessageToList(message, validationMessages);
            }
        }

        #endregion Private Validation Rules


        #region Progress Reporting

        /// <summary>
        /// The third argument is always 100, so each call reports its stage as complete rather than
        /// as a running fraction; the null check skips the call when nobody is subscribed.
        /// </summary>
        private void OnValidationForWorldIsComplete(Teltetia.Core.World world)
        {
            if (ValidationProgressChanged != null)
            {
                ValidationProgressChanged(this, world, 100);
            }
        }

        #endregion Progress Reporting
    }
}
