/*
 * Copies a PIN group's name, description, PIN code and group id onto another PIN group.
 */
namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyPinGroup : CopyBaseEntity<Core.PinGroup>
    {
        /// <summary>
        /// Plain field assignment, with nothing nested to deep-copy.
        /// </summary>
        public override void Copy(Core.PinGroup source, Core.PinGroup target)
        {
            target.Name = source.Name;
            target.Description = source.Description;
            target.PinCode = source.PinCode;
            target.GroupId = source.GroupId;
        }
    }
}
