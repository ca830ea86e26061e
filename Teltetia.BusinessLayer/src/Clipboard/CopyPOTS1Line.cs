/*
 * Copies a POTS1 telephone line in two parts. CopyConfig sets POTS1-specific settings and then
 * reuses CopyTelcoLine for the fields shared with every telco line. CopyLiveControl copies the
 * live control levels through CopyPOTS1LineLiveControl. Copy runs both parts, and each can also be
 * called on its own.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyPOTS1Line : CopyDeviceEntity<POTS1Line>
    {
        private CopyPOTS1LineLiveControl copyLiveControl;
        private CopyTelcoLine copyTelcoLine;

        public CopyPOTS1Line()
        {
            this.copyLiveControl = new CopyPOTS1LineLiveControl();
            this.copyTelcoLine = new CopyTelcoLine();
        }

        /// <summary>
        /// Copies configuration before live control. The two parts touch separate members, so the
        /// order does not change the result.
        /// </summary>
        public override void Copy(POTS1Line source, POTS1Line target, HardwareDevice hardwareDevice)
        {
            this.CopyConfig(source, target, hardwareDevice);
            this.CopyLiveControl(source, target);
        }

        public void CopyConfig(POTS1Line source, POTS1Line target, HardwareDevice hardwareDevice)
        {
            target.HardwareDevice = hardwareDevice;
            target.LineEchoCancellation = source.LineEchoCancellation;
            target.CallerIdEnable = source.CallerIdEnable;
            target.AGCEnable = source.AGCEnable;
            target.AutoAnswer = source.AutoAnswer;
            target.DTMFToneOffDuration = source.DTMFToneOffDuration;
            target.DTMFToneOnDuration = source.DTMFToneOnDuration;
            // Hybrid balances are copied only when both lists have the same length. Otherwise the
            // target keeps its own values.
            if (target.HybridBalances.Count == source.HybridBalances.Count)
            {
                for (int i = 0; i < target.HybridBalances.Count; i++)
                    target.HybridBalances[i] = source.HybridBalances[i];
            }

            // A POTS1Line is passed as a TelcoLine here, so the shared line fields, including
            // HardwareDevice, are written a second time by the telco copier.
            this.copyTelcoLine.Copy(source, target, hardwareDevice);
        }

        public void CopyLiveControl(POTS1Line source, POTS1Line target)
        {
            // LiveControl is reached through a more general type, so it is cast to the POTS1 class
            // to expose its extra levels.
            this.copyLiveControl.Copy(source.LiveControl as POTS1LineLiveControl, target.LiveControl as POTS1LineLiveControl);
        }
    }
}
