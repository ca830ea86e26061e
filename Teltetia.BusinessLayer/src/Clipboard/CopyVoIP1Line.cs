/*
 * Copies a VoIP line in two parts that can also be called separately. CopyConfig covers SIP, proxy
 * and session settings, the card, the advanced options and the shared telco-line settings.
 * CopyLiveControl covers the live audio and call handling values. The four helper copiers are
 * created once per instance and reused on every call.
 */
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.BusinessLayer.Factories;
using Teltetia.BusinessLayer.Clipboard;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyVoIP1Line : CopyDeviceEntity<VoIP1Line> 
    {
        private CopyVoIP1LineAdvancedOptions copyAdvanced;
        private CopyVoIP1LineLiveControl copyLiveControl;
        private CopyVoIP1Card copyVoIPCard;
        private CopyTelcoLine copyTelcoLine;

        public CopyVoIP1Line() 
        {
            copyAdvanced = new CopyVoIP1LineAdvancedOptions();
            copyLiveControl = new CopyVoIP1LineLiveControl();
            copyVoIPCard = new CopyVoIP1Card();
            copyTelcoLine = new CopyTelcoLine();
        }

        /// <summary>
        /// Configuration is copied before live control, and both write to the same target.
        /// </summary>
        public override void Copy(VoIP1Line source, VoIP1Line target, HardwareDevice hardwareDevice)
        {
            CopyConfig(source, target, hardwareDevice);
            CopyLiveControl(source, target);
        }

        
        /// <summary>
        /// The target, the nested card copy and the telco-line copy all receive the caller's
        /// hardwareDevice, so the whole copy points at one device.
        /// </summary>
        public void CopyConfig(VoIP1Line source, VoIP1Line target, HardwareDevice hardwareDevice) 
        {
            target.HardwareDevice       = hardwareDevice    ;
            target.SipExtension         = source.SipExtension    ;
            target.SipDisplayName       = source.SipDisplayName  ;
            target.SipDomain            = source.SipDomain       ;
            target.AuthenticationUser   = source.AuthenticationUser ;
            target.AuthenticationPassword=source.AuthenticationPassword ;
            target.ProxyAddress         = source.ProxyAddress       ;
            target.ProxyPort            = source.ProxyPort       ;
            target.ProxyVendor          = source.ProxyVendor     ;
            target.OutboundProxyAddress = source.OutboundProxyAddress   ;
            target.OutboundProxyPort    = source.OutboundProxyPort;
            target.RegistrationExpiration=source.RegistrationExpiration ;
            target.SipSignallingPort    = source.SipSignallingPort  ; 
            target.SipT1Timer           = source.SipT1Timer      ;
            target.SipRetransmitTimeout = source.SipRetransmitTimeout    ;
            target.SessionTimerEnable   = source.SessionTimerEnable;
            target.SessionRefresher     = source.SessionRefresher;
            target.SessionExpiration    = source.SessionExpiration;
            target.SessionMinimumExpiration = source.SessionMinimumExpiration;
            target.Prack                = source.Prack;
            target.SipsKeyword          = source.SipsKeyword;

            // The card is replaced by the result of the card copier's two-argument Copy. With no
            // source card, the target keeps its existing card.
            if (source.VoIPCard != null)
            {
                target.VoIPCard = copyVoIPCard.Copy(source.VoIPCard, hardwareDevice);
            }

            // Advanced options go into the target's existing AdvancedOptions object.
            copyAdvanced.Copy(source.AdvancedOptions, target.AdvancedOptions);
            // The telco-line copy runs last, so any property it also sets ends up with the value
            // it writes.
            copyTelcoLine.Copy(source, target, hardwareDevice);
        }

        /// <summary>
        /// Both LiveControl objects must be VoIP1LineLiveControl. For any other type the as casts
        /// yield null, and the copier then reads or writes through null.
        /// </summary>
        public void CopyLiveControl(VoIP1Line source, VoIP1Line target) 
        {
            copyLiveControl.Copy(source.LiveControl as VoIP1LineLiveControl, target.LiveControl as VoIP1LineLiveControl);
        }
    }
}
