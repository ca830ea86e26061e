namespace Teltetia.Gui.Config
{
    using System.Collections.Generic;

    using Teltetia.Core;
    using Teltetia.Gui.Dialogs;
    using Teltetia.Resource;

    using SODaisyChainingConfiguraton = Devices.VI8SODaisyChainingConfiguraton;
    using SIDaisyChainingConfiguraton = Devices.VI8SIDaisyChainingConfiguraton;

    /// <summary>
    /// Checks that VI8 status monitoring is used either alone on a single device or as one
    /// well-formed daisy chain.
    /// </summary>
    public static class ValidationRuleVI8StatusMonitoring
    {
        #region Methods

        /// <summary>
        /// The validation algorithm is as follows:
        /// - Buckets VI8 objects into a series of lists depending on it's configuration, for example DC_F (Daisy Chained First), DC_M (Daisy Chained Middle), etc.
        /// - Checks if more than one VI8 is configured to perform status monitoring, or if status monitoring is mixed with daisy chaining.
        /// - Checks there are not more than one DC_F VI8 objects.
        /// - Checks there are not more than one DC_L VI8 objects.
        /// - Checks that if there are daisy chained VI8 objects, there is a DC_F object.
        /// - Checks that if there are daisy chained VI8 objects, there is a DC_L object.
        /// </summary>
        public static List<ValidationMessage> Validate(World world)
        {
            List<ValidationMessage> validationMessages = new List<ValidationMessage>();

            // Bucket keys: SM is standalone monitoring, and DC_F, DC_M and DC_L are the first,
            // middle and last positions in a chain.
            Dictionary<string, List<VI8>> daisyChainingLists = new Dictionary<string, List<VI8>>();
            daisyChainingLists.Add("SM", new List<VI8>());
            daisyChainingLists.Add("DC_F", new List<VI8>());
            daisyChainingLists.Add("DC_M", new List<VI8>());
            daisyChainingLists.Add("DC_L", new List<VI8>());

            //
            // Bucket VI8 objects in world into lists based on Daisy Chaining configuraton.
            //
            foreach (VI8 vi8 in world.VI8s)
            {
                // Devices with monitoring disabled fall in no bucket and are never reported.
                if (vi8.StatusMonitoringEnabled)
                {
                    // No SI chaining means nothing feeds this device, so it is standalone or the
                    // chain head; with SI chaining it is a middle or tail, depending on whether SO
                    // chaining passes the chain on.
                    if (vi8.SIDaisyChainingConfiguration == SIDaisyChainingConfiguraton.SIConnectedToCIorUnused)
                    {
                        if (vi8.SODaisyChainingConfiguration == SODaisyChainingConfiguraton.FirePanel)
                        {
                            daisyChainingLists["SM"].Add(vi8);
                        }
                        else if (vi8.SODaisyChainingConfiguration == SODaisyChainingConfiguraton.SoConnectedToAnotherSI)
                        {
                            daisyChainingLists["DC_F"].Add(vi8);
                        }
                    }
                    else
                    {
                        if (vi8.SODaisyChainingConfiguration == SODaisyChainingConfiguraton.FirePanel)
                        {
                            daisyChainingLists["DC_L"].Add(vi8);
                        }
                        else if (vi8.SODaisyChainingConfiguration == SODaisyChainingConfiguraton.SoConnectedToAnotherSI)
                        {
                            daisyChainingLists["DC_M"].Add(vi8);
                        }
                    }
                }
            }

            //
            // Check Status Monitoring configuration
            //
            if (daisyChainingLists["SM"].Count > 0)
            {
                // A standalone monitor must be the only monitoring device of any kind; all
                // standalone devices are flagged, but chain members are not flagged here.
                if ((daisyChainingLists["SM"].Count > 1) || (daisyChainingLists["DC_F"].Count > 0) || (daisyChainingLists["DC_M"].Count > 0) || (daisyChainingLists["DC_L"].Count > 0))
                {
                    foreach (VI8 vi8 in daisyChainingLists["SM"])
                    {
                        validationMessages.Add(new ValidationMessage(ValidationMessageType.Error, vi8, Resources.IdValidationErrorMoreThanOneStatusMonitoring, ManualResolver));
                    }
                }
            }

            //
            // Check for more than one DC_F configuraton.
            //
            if (daisyChainingLists["DC_F"].Count > 1)
            {
                foreach (VI8 vi8 in daisyChainingLists["DC_F"])
                {
                    validationMessages.Add(new ValidationMessage(ValidationMessageType.Error, vi8, Resources.IdValidationErrorMoreThanOneFirstDaisyChaining, ManualResolver));
                }
            }

            //
            // Check for more than one DC_L configuraton.
            //
            if (daisyChainingLists["DC_L"].Count > 1)
            {
                foreach (VI8 vi8 in daisyChainingLists["DC_L"])
                {
                    validationMessages.Add(new ValidationMessage(ValidationMessageType.Error, vi8, Resources.IdValidationErrorMoreThanOneLastDaisyChaining, ManualResolver));
                }
            }

            // Combined list in F, M, L order so a missing head or tail is reported on every chain
            // member.
            bool hasDaisyChaining = daisyChainingLists["DC_F"].Count > 0 || daisyChainingLists["DC_M"].Count > 0 || daisyChainingLists["DC_L"].Count > 0;
            List<VI8> daisyChainingList = new List<VI8>();
            daisyChainingList.AddRange(daisyChainingLists["DC_F"].ToArray());
            daisyChainingList.AddRange(daisyChainingLists["DC_M"].ToArray());
            daisyChainingList.AddRange(daisyChainingLists["DC_L"].ToArray());

            if (hasDaisyChaining)
            {
                //
                // Check for a DC_F when daisy chaining is used.
                //
                if (daisyChainingLists["DC_F"].Count == 0)
                {
                    foreach (VI8 vi8 in daisyChainingList)
                    {
                        // If both the head and the tail are missing, each chain member gets two
                        // messages.
                        validationMessages.Add(new ValidationMessage(ValidationMessageType.Error, vi8, Resources.IdValidationErrorDaisyChainingRequiresOneFirstDevice, ManualResolver));
                    }
                }

                //
                // Check for a DC_L when daisy chaining is used.
                //
                if (daisyChainingLists["DC_L"].Count == 0)
                {
                    foreach (VI8 vi8 in daisyChainingList)
                    {
                        validationMessages.Add(new ValidationMessage(ValidationMessageType.Error, vi8, Resources.IdValidationErrorDaisyChainingRequiresOneLastDevice, ManualResolver));
                    }
                }
            }

            return validationMessages;
        }

        public static void ManualResolver(ValidationMessage message)
        {
            DialogController.ShowPropertyDialogFor(message.Entity as VI8);
        }

        #endregion
    }
}
