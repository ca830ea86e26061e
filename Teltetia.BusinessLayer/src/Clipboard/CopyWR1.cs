/*
 * Copies a WR1 device by deep-copying its zone.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyWR1 : CopyHardwareDevice<WR1>
    {
        private CopyZone copyZone;

        public CopyWR1(WR1 source)
            : base(source, Managers.Manager.WR1)
        {
            copyZone = new CopyZone();

        }

        protected override void CopyData(WR1 target)
        {
            // With no zone on the source, the target's zone is left unchanged.
            if (Source.Zone != null)
            {
                target.Zone = copyZone.Copy(Source.Zone);
            }
        }
    }
}
