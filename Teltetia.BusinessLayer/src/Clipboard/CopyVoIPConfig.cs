/*
 * Copies a VoIP configuration either into a new VoIPConfig or onto an existing one. Both public
 * Copy methods store the source in a field and then call CopyData, which reads it from there. The
 * field must therefore be set before CopyData runs, and it is shared by all calls on one instance.
 */
using System.Net;
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyVoIPConfig
    {
        /// <summary>
        /// Holds the latest source between a public Copy and CopyData, and stays set after the call
        /// returns.
        /// </summary>
        private VoIPConfig source;

        public CopyVoIPConfig()
        { }

        public VoIPConfig Copy(VoIPConfig source)
        {
            this.source = source;
            VoIPConfig target = new VoIPConfig();
            CopyData(target);

            return target;
        }

        public void Copy(VoIPConfig source, VoIPConfig target)
        {
            this.source = source;
            CopyData(target);
        }

        private void CopyData(VoIPConfig target)
        {
            // Building new IPAddress objects from the bytes gives the target its own instances.
            // Each of the three source addresses must be non-null, or GetAddressBytes throws
            // NullReferenceException.
            target.IPAddress = new IPAddress(source.IPAddress.GetAddressBytes());
            target.NetMask = new IPAddress(source.NetMask.GetAddressBytes());
            target.Gateway = new IPAddress(source.Gateway.GetAddressBytes());
            target.UseDedicatedVoIPPort = source.UseDedicatedVoIPPort;
            target.UserName = source.UserName;
            target.Password = source.Password;
            target.AllowCallFromAnyUser = source.AllowCallFromAnyUser;
            target.CallLimit = source.CallLimit;
            target.Qualify = source.Qualify;
            target.CanInvite = source.CanInvite;
            target.Insecure = source.Insecure;
            target.MaxRegistrationTime = source.MaxRegistrationTime;
            target.MinRegistrationTime = source.MinRegistrationTime;
            target.DefaultRegistrationTime = source.DefaultRegistrationTime;
            target.SipT1Timer = source.SipT1Timer;
            target.RtpTimeout = source.RtpTimeout;
            target.DtmfMode = source.DtmfMode;
            target.MaxJitterBuffer = source.MaxJitterBuffer;
            target.SendCompactS1Headers = source.SendCompactS1Headers;
            target.Qos = source.Qos;
            target.IpPrecedence = source.IpPrecedence;
            target.LowDelay = source.LowDelay;
            target.Reliability = source.Reliability;
            target.MaxThroughput = source.MaxThroughput;
            target.MinCost = source.MinCost;
            target.DscpForSignaling = source.DscpForSignaling;
            target.DscpForRtp = source.DscpForRtp;
            target.PinCodeEnabled = source.PinCodeEnabled;
            target.DtmfTones = source.DtmfTones;
            target.DtmfTonesWaitTimeout = source.DtmfTonesWaitTimeout;
            target.AllowNonStandardG726 = source.AllowNonStandardG726;

            // The target keeps its own list object, and clearing then adding makes its contents
            // match the source. For example, copying source codecs A,B onto a target holding C
            // leaves A,B.
            target.AllowedCodecs.Clear();
            foreach (CodecValue codec in source.AllowedCodecs)
            {
                target.AllowedCodecs.Add(codec);
            }
        }
    }
}
