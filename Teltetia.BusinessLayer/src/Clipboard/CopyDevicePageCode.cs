/*
 * Copies a device's page code assignment, carrying over the key id and name and deep-copying the
 * linked page code.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyDevicePageCode : CopyBaseEntity<DevicePageCode>
    {
        /// <summary>
        /// Created once per instance and reused for every Copy call.
        /// </summary>
        private CopyPageCode copyPageCode;

        public CopyDevicePageCode()
            : base()
        {
            copyPageCode = new CopyPageCode();
        }

        public override void Copy(DevicePageCode source, DevicePageCode target)
        {
            target.InputKeyId = source.InputKeyId;
            target.Name = source.Name;

            // A null source page code leaves the target's existing page code as it was.
            if (source.PageCode != null)
            {
                target.PageCode = copyPageCode.Copy(source.PageCode);
            }
        }
    }
}
