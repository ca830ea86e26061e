/*
 * Copies a VA8600 using only the shared networked amplifier processor copy, with its own device
 * manager.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyVA8600 : CopyNetworkedAmplifierProcessor<VA8600>
    {
        public CopyVA8600(VA8600 source)
            : base(source, Managers.Manager.VA8600)
        {

        }
    }
}
