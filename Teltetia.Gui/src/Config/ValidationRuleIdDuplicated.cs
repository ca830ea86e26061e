/*
 * Finds entries with the same Id among the IdEntity items of an enumerator and raises one Error
 * per affected entry. Each message carries an auto-correction that assigns a fresh Id and a manual
 * resolver that opens the world dialog.
 */
using System.Collections;
using System.Collections.Generic;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;

using Resources = Teltetia.Resource.Resources;

namespace Teltetia.Gui.Config
{
    public static class ValidationRuleIdDuplicated
    {
        /// <summary>
        /// The enumerator is consumed from its current position, and items that are not IdEntity
        /// are dropped.
        /// </summary>
        public static List<ValidationMessage> Validate(string deviceTypeString, IEnumerator collection)
        {
            List<ValidationMessage> ret = new List<ValidationMessage>();

            List<IdEntity> identityList = new List<IdEntity>();
            while (collection.MoveNext())
            {
                IdEntity id = collection.Current as IdEntity;
                if (id != null)
                {
                    identityList.Add(id);
                }
            }

            // compare each entry in list to all other entries
            for (int index1 = 0; index1 < identityList.Count; index1++)
            {
                IdEntity entity1 = identityList[index1];

                // Every entry is compared with every other one, and the inner break stops at the
                // first match, so each entry gets at most one message. With Ids 3, 3 and 5, both
                // entries with Id 3 are reported and the entry with Id 5 is not.
                for (int index2 = 0; index2 < identityList.Count; index2++)
                {
                    IdEntity entity2 = identityList[index2];

                    if (entity1 == entity2)
                    {
                        // skip this one as every entity will be equal to itself
                    }
                    else if (entity1.Id == entity2.Id)
                    {
                        ValidationMessage message = new ValidationMessage(ValidationMessageType.Error,
                                                                          entity1,
                                                                          Resources.IdErrDuplicateId,
                                                                          AutoCorrect,
                                                                          ManualResolver);
                        ret.Add(message);
                        break;
                    }
                }
            }
            return ret;
        }

        private static ValidationAutoCorrectionResult AutoCorrect(ValidationMessage message)
        {
            // The result starts as a failure and stays that way when the message entity is not an
            // IdEntity.
            ValidationAutoCorrectionResult ret = new ValidationAutoCorrectionResult(Resource.Resources.IdDuplicateIdAutoCorrectionFailed, false);

            IdEntity idEntity = message.Entity as IdEntity;
            if (idEntity != null)
            {
                // Success is set right after this call, without reading anything back from it.
                IdManager.AssignNextAvailableId(idEntity);

                ret.WasSuccessful = true;
                ret.Message       = Resource.Resources.IdDuplicateIdAutoCorrectionSuccessful;
            }

            return ret;
        }

        /// <summary>
        /// Opens the world dialog in both cases: directly when the entity is a World, otherwise
        /// through the entity's World. Other entity types do nothing.
        /// </summary>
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
