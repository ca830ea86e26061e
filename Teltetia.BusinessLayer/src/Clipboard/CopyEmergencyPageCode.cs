/*
 * Copies an emergency page code field by field. Its category is deep-copied through a reused
 * category copier, and its zones are copied into the target's existing zone collection. Both
 * helper copiers are created in the constructor and used by Copy.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyEmergencyPageCode : CopyBaseEntity<EmergencyPageCode>
    {
        private CopyCategory copyCategory;
        private CopyEmergencyZone copyEmergencyZone;

        public CopyEmergencyPageCode()
            : base()
        {
            copyCategory = new CopyCategory();
            copyEmergencyZone = new CopyEmergencyZone();
        }

        public override void Copy(EmergencyPageCode source, EmergencyPageCode target)
        {
            target.PageNo = source.PageNo;
            target.Name = source.Name;
            target.Description = source.Description;
            target.PlayPreamble = source.PlayPreamble;
            target.DelayedRelease = source.DelayedRelease;
            target.SignageEnabled = source.SignageEnabled;
            target.SignageText = source.SignageText;
            target.PagingPriority = source.PagingPriority;
            target.EmergencyPageLengthType = source.EmergencyPageLengthType;
            target.CustomPageLength = source.CustomPageLength;
            target.StoreAndForward = source.StoreAndForward;

            // When the source has no category, the target keeps whatever category it already had.
            if (source.EmergencyPageCodeCategory != null)
                target.EmergencyPageCodeCategory = copyCategory.Copy(source.EmergencyPageCodeCategory);

            // Writes into target.EmergencyZones in place rather than assigning a new collection.
            // The target therefore has to have that collection already created.
            copyEmergencyZone.Copy(source.EmergencyZones, target.EmergencyZones);
        }
    }
}
