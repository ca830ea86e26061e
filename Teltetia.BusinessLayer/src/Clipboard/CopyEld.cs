/*
 * Copies an ELD's name, location, Id, description, MAC address and output channel onto another
 * ELD, so the target takes the same identity.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyEld : CopyBaseEntity<ELD>
    {
        public override void Copy(ELD source, ELD target)
        {        
            target.Name = source.Name;
            target.Location = source.Location;
            target.Id = source.Id;
            target.Description = source.Description;
            target.MACAddress = source.MACAddress;
            target.OutputChannel = source.OutputChannel;
        }
    }
}
