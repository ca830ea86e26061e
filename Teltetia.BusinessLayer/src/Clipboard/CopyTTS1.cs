/*
 * Copies a TTS1 device, leaving it without network addresses. It reuses the world and model,
 * deep-copies the default nurse call voice, and copies the communications settings and nurse call
 * groups into the target's existing objects.
 */
using System.Net;
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyTTS1 : CopyHardwareDevice<TTS1>
    {
        private CopyNurseCallCommunicationsSettings copyNurseCallCommunicationsSettings;
        private CopyNurseCallGroup copyNurseCallGroup;
        private CopyTTSVoice copyTTSVoice;

        public CopyTTS1(TTS1 source)
            : base(source, Managers.Manager.TTS1)
        {
            copyNurseCallCommunicationsSettings = new CopyNurseCallCommunicationsSettings();
            copyNurseCallGroup = new CopyNurseCallGroup();
            copyTTSVoice = new CopyTTSVoice();
        }

        protected override void CopyData(TTS1 target)
        {
            // The addresses are set to IPAddress.Any instead of being copied from the source.
            target.PrimaryIPAddress = IPAddress.Any;
            target.PrimaryNetmask = IPAddress.Any;

            // World is assigned by reference, so the copy lives in the same world as the source.
            target.World = Source.World;
            target.Model = Source.Model;

          
            // A null default voice leaves the target's own value in place.
            if (Source.DefaultNurseCallVoice != null)
            {
                target.DefaultNurseCallVoice = copyTTSVoice.Copy(Source.DefaultNurseCallVoice);
            }

            target.NurseCallEnabled = Source.NurseCallEnabled; 
            target.HeartBeatEnabled = Source.HeartBeatEnabled;

            copyNurseCallCommunicationsSettings.Copy(Source.NurseCallCommunicationsSettings, target.NurseCallCommunicationsSettings);
            copyNurseCallGroup.Copy(Source.NurseCallGroups, target.NurseCallGroups);
        }
    }
}
