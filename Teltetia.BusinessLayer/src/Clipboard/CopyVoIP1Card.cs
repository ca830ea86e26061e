/*
 * Copies a VoIP card's number, VLAN, addressing, DNS and time synchronisation settings onto a
 * target bound to a given hardware device. It then copies the advanced options through a
 * CopyVoIP1CardAdvancedOptions created once per instance. CopyVoIP1Line uses it for a line's card.
 */
using System;
using System.Net;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.BusinessLayer.Factories;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyVoIP1Card : CopyDeviceEntity<VoIP1Card> 
    {
        private CopyVoIP1CardAdvancedOptions copyAdvanced;
        
        public CopyVoIP1Card()            
        {
            copyAdvanced = new CopyVoIP1CardAdvancedOptions();
        }
        
        public override void Copy(VoIP1Card source, VoIP1Card target, HardwareDevice hardwareDevice) 
        {
            // The caller's hardware device is used, not the source's.
            target.HardwareDevice       = hardwareDevice;
            target.CardNumber           = source.CardNumber  ;
            target.VlanEnable           = source.VlanEnable  ;
            target.VlanId               = source.VlanId      ;
            target.DhcpEnable           = source.DhcpEnable ;
            target.Domain               = source.Domain      ;
            // Each address is rebuilt from its bytes, so the target gets its own IPAddress
            // instances. All five source addresses must be non-null, or GetAddressBytes throws.
            target.IPAddress            = new IPAddress(source.IPAddress.GetAddressBytes())     ;
            target.SubnetMask           = new IPAddress(source.SubnetMask.GetAddressBytes())    ;
            target.Gateway              = new IPAddress(source.Gateway.GetAddressBytes())       ;
            target.PrimaryDns           = new IPAddress(source.PrimaryDns.GetAddressBytes())    ;
            target.SecondaryDns         = new IPAddress(source.SecondaryDns.GetAddressBytes())  ;
            target.TimeSynchronisationMode = source.TimeSynchronisationMode  ;
            // SntpAddress is assigned directly, unlike the rebuilt addresses above.
            target.SntpAddress = source.SntpAddress;
            target.TimeSynchronisationInterval = source.TimeSynchronisationInterval;
            target.DaylightSavingEnable= source.DaylightSavingEnable;
            target.TimeZone            = source.TimeZone    ;
            target.SynchronisedTime    = source.SynchronisedTime ;
            
            // Advanced options are written into the target's existing AdvancedOptions object; the
            // reference itself is never reassigned.
            copyAdvanced.Copy(source.AdvancedOptions, target.AdvancedOptions);

        }

    }
}
