using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;

using Resources = Teltetia.Resource.Resources;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// Check to make sure ID is within allowed bounds (1-255). 
    /// </summary>
    public static class ValidationRuleIdValid
    {
        /// <summary>
        /// Validates the specified world.
        /// </summary>
        /// <param name="world">The world.</param>
        /// <returns>Null if valid, or a validation message if not.</returns>
        public static ValidationMessage Validate(World world)
        {
            // The world Id range is fixed at 1 to 255, so both 0 and 256 fail here.
            if (world.Id < 1 || world.Id > 255)
            {
                return new ValidationMessage(ValidationMessageType.Error,
                                             world,
                                             Resources.IdErrZeroNotValidId,
                                             new ValidationAutoCorrection(AutoCorrect),
                                             ManualResolver);
            }
            else if(Project.Universe.EnabledLiveStreamInterWorldPaging && world.Id > SystemLimits.MaxWorldsForLiveInterWorldPaging)
            {
                string message = string.Format(Resources.IdInvalidWorldIdForLiveInterworldPaging, SystemLimits.MaxWorldsForLiveInterWorldPaging);
                // This error has no auto-correction, unlike the range error above.
                return new ValidationMessage(ValidationMessageType.Error,
                                             world,
                                             message,
                                             null,
                                             ManualResolver);
            }
            return null;
        }

        /// <summary>
        /// Validates the specified entity's id.
        /// </summary>
        /// <param name="typeString">The type string.</param>
        /// <param name="idEntity">The entity.</param>
        /// <returns>Null if valid, or a validation message if not.</returns>
        public static ValidationMessage Validate(string typeString, IdEntity idEntity)
        {
            // The range bounds come from IdManager and depend on the entity. The same bounds are
            // shown in the text, for example "[1-255]".
            if (idEntity.Id < IdManager.GetMinimimId(idEntity) ||
                idEntity.Id > IdManager.GetMaximumId(idEntity))
            {
                return new ValidationMessage(ValidationMessageType.Error,
                                             idEntity,
                                             Resources.IdIdIsOutsideValidRange + string.Format(" [{0}-{1}]", IdManager.GetMinimimId(idEntity), IdManager.GetMaximumId(idEntity)),
                                             new ValidationAutoCorrection(AutoCorrect),
                                             ManualResolver);
            }
            return null;
        }

        /// <summary>
        /// Perform an auto correction to validate the specified message.
        /// </summary>
        /// <param name="message">The message to correct.</param>
        /// <returns>True or False depending on whether the correction was successful.</returns>
        private static ValidationAutoCorrectionResult AutoCorrect(ValidationMessage message)
        {
            ValidationAutoCorrectionResult ret = new ValidationAutoCorrectionResult(Resource.Resources.IdIdOutOfRangeCorrectionFailed, false);

            // A World entity is corrected here only if World derives from IdEntity. Otherwise the
            // result reports failure.
            IdEntity idEntity = message.Entity as IdEntity;
            if (idEntity != null)
            {
                IdManager.AssignNextAvailableId(idEntity);

                ret.WasSuccessful = true;
                ret.Message = Resource.Resources.IdIdOutOfRangeCorrectionSuccessful;
            }
            return ret;
        }

        /// <summary>
        /// Resolver to fix an error manually.
        /// </summary>
        /// <param name="message"></param>
        public static void ManualResolver(ValidationMessage message)
        {
            World world = message.Entity as World;
            if (world != null)
            {
                Gui.Dialogs.DialogController.ShowPropertyDialogFor(world);
                return;
            }

            IdEntity idEntity = message.Entity as IdEntity;
            if (idEntity != null)
            {
                Gui.Dialogs.DialogController.ShowPropertyDialogFor(idEntity.World);
            }
        }
    }
}
