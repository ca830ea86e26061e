/*
 * Copies a VoIP card's advanced options: TFTP and DHCP provisioning, Ethernet speed and duplex,
 * short-frame handling, quality of service, SIP transport and certificate file settings.
 */
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.BusinessLayer.Factories;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyVoIP1CardAdvancedOptions : CopyBaseEntity<VoIP1CardAdvancedOptions> 
    {
        public CopyVoIP1CardAdvancedOptions()            
        {
        }
        
        public override void Copy(VoIP1CardAdvancedOptions source, VoIP1CardAdvancedOptions target) 
        {
            target.TftpServerMode = source.TftpServerMode;
            target.TftpServerAddress = source.TftpServerAddress;
            target.DhcpCustomOption = source.DhcpCustomOption;
            target.PreferHostConfig = source.PreferHostConfig;
            target.EthernetSpeed = source.EthernetSpeed;
            target.Duplex = source.Duplex;
            target.PadShortFrame = source.PadShortFrame;
            target.AcceptShortFrame = source.AcceptShortFrame;
            target.QoSMode = source.QoSMode;
            target.L2OtherUserPriority = source.L2OtherUserPriority;
            // The ToS fields are copied one by one into target.L3OtherToS instead of assigning the
            // object. The target therefore keeps its own ToS instance, and that instance must
            // already exist, as must source.L3OtherToS.
            target.L3OtherToS.Precedence = source.L3OtherToS.Precedence;
            target.L3OtherToS.MinDelay = source.L3OtherToS.MinDelay;
            target.L3OtherToS.MaxThroughput = source.L3OtherToS.MaxThroughput;
            target.L3OtherToS.MaxReliability = source.L3OtherToS.MaxReliability;
            target.L3OtherToS.MinCost = source.L3OtherToS.MinCost;
            target.OtherDiffServMode = source.OtherDiffServMode;
            target.SipTransport = source.SipTransport;
            target.CertificatePreference = source.CertificatePreference;
            // Certificate and key file settings are assigned as plain values; no copier is
            // involved.
            target.RootCertificateFile = source.RootCertificateFile;
            target.CustomisedCertificateFile = source.CustomisedCertificateFile;
            target.CertificateFile = source.CertificateFile;
            target.PrivateKeyFile = source.PrivateKeyFile;
        }
    }
}
