/*
 * Copies nurse call communications settings. The serial port settings go through a reused
 * CopySerialCommunication, which accepts these objects as SerialCommunication. The control lines,
 * protocol and protocol-specific options follow.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyNurseCallCommunicationsSettings : CopyBaseEntity<NurseCallCommunicationsSettings>
    {
        private CopySerialCommunication copySerialCommunication;

        public CopyNurseCallCommunicationsSettings() : base()
        {
            copySerialCommunication = new CopySerialCommunication();
        }

        public override void Copy(NurseCallCommunicationsSettings source, NurseCallCommunicationsSettings target)
        {
            // Serial settings are copied first. The nurse-call values below come after and do not
            // overlap the five serial values.
            copySerialCommunication.Copy(source, target);

            target.DtrEnable = source.DtrEnable;
            target.NurseCallProtocol = source.NurseCallProtocol;
            target.RaulandAreaFieldWidth = source.RaulandAreaFieldWidth;
            target.RtsEnable = source.RtsEnable;
            target.RaulandLegacyMode = source.RaulandLegacyMode;
            target.PassiveModeEnable = source.PassiveModeEnable;
        }

    }
}
