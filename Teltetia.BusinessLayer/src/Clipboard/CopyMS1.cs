/*
 * Copies the settings of an MS1 device. CopyData sets the scalar settings, IP addresses and bundle
 * numbers directly. It passes each nested configuration and list to a helper copier, and each
 * helper is made once in the constructor. GetPasteSpecialItems packages new copies of the
 * preambles, the VoIP setup and the email configuration as three separate paste-special items. The
 * serial settings and the advanced interworld paging configuration are copied only by CopyData and
 * are not offered as paste items.
 */
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.BusinessLayer.Managers;


namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyMS1 : CopyHardwareDevice<MS1>
    {
        /// <summary>
        /// Helper copiers are shared by GetPasteSpecialItems and CopyData, and are reused on every
        /// call.
        /// </summary>
        CopyPreamble copyPreamble;
        CopyPinGroup copyPinGroup;
        CopyVoIPConfig copyVoIPConfig;
        CopyVoIPExtension copyVoIPExtension;
        CopyVoIPRoute copyVoIPRoute;
        CopyVoicePrompt copyVoicePrompt;
        CopyEmailConfig copyEmailConfig;
        CopySerialCommunication copySerialCommunication;
        CopyAdvancedLiveInterworldPagingConfig copyAdvancedLiveInterworldPagingConfig;
    
     public CopyMS1(MS1 source) : base(source, Manager.MS1) 
        {
            copyPreamble = new CopyPreamble();
            copyPinGroup = new CopyPinGroup();
            copyVoIPConfig = new CopyVoIPConfig();
            copyVoIPExtension = new CopyVoIPExtension();
            copyVoIPRoute = new CopyVoIPRoute();
            copyVoicePrompt = new CopyVoicePrompt();
            copyEmailConfig = new CopyEmailConfig();
            copySerialCommunication = new CopySerialCommunication();
            copyAdvancedLiveInterworldPagingConfig = new CopyAdvancedLiveInterworldPagingConfig();
        }

        /// <summary>
        /// Each item holds new copies built from Source, so a paste item does not hold Source's own
        /// preamble, VoIP, PIN group or email objects.
        /// </summary>
        protected override List<PasteSpecialItem> GetPasteSpecialItems()
        { 
           List<PasteSpecialItem> items = new List<PasteSpecialItem>(); 
                // The preamble mode travels with the preamble list, so both are pasted together.
                List<Preamble> preambles = copyPreamble.Copy(Source.Preambles);
                items.Add(new PreamblePasteItem(preambles, Source.PreambleMode));

                VoIPConfig voip = copyVoIPConfig.Copy(Source.Voip);
                List<VoIPExtension> voipExtensions = copyVoIPExtension.Copy(Source.VoIPExtensions);
                List<VoicePrompt> voipPrompts = copyVoicePrompt.Copy(Source.VoIPPrompts);
                List<VoIPRoute> voipRoutes = copyVoIPRoute.Copy(Source.VoIPRoutes);
                List<PinGroup> pinGroups = copyPinGroup.Copy(Source.PinGroups);

                // VoipEnabled, the VoIP configuration, extensions, routes, prompts and PIN groups
                // are grouped into one item, so these settings are pasted as a unit.
                MS1VoIPPasteItem voipItem = new MS1VoIPPasteItem(Source.VoipEnabled, voip, voipExtensions, voipRoutes, voipPrompts, pinGroups);

                items.Add(voipItem);

                // The email config copier's single-item overload returns a new EmailConfig for the
                // item to hold.
                EmailConfigPasteItem emailConfigItem = new EmailConfigPasteItem(copyEmailConfig.Copy(Source.Email));
                items.Add(emailConfigItem);
                return items;
        }
        
        /// <summary>
        /// Fills an existing MS1 from Source. Nested lists and settings objects are copied into the
        /// target's own instances, and only the VoIP configuration is replaced with a new object.
        /// </summary>
        protected override void CopyData(MS1 target)
        {
            target.IsExtendedHardware = Source.IsExtendedHardware;
            // Each address is rebuilt from its bytes, giving the target its own IPAddress objects.
            // All four source addresses must be non-null, because GetAddressBytes is called on
            // each of them.
            target.ControlIPAddress = new System.Net.IPAddress(Source.ControlIPAddress.GetAddressBytes());
            target.Lan4GatewayIPAddress = new System.Net.IPAddress(Source.Lan4GatewayIPAddress.GetAddressBytes());
            target.Lan4IPAddress = new System.Net.IPAddress(Source.Lan4IPAddress.GetAddressBytes());
            target.Lan4SubNetMaskIPAddress = new System.Net.IPAddress(Source.Lan4SubNetMaskIPAddress.GetAddressBytes());

            target.UseDedicatedLiveInterworldPagingPort = Source.UseDedicatedLiveInterworldPagingPort;
            target.NumberOfPlaybackChannels = Source.NumberOfPlaybackChannels;

            // The bundle numbers are copied as they are.
            ushort bundle;
            bundle = Source.BaseBundle;
            target.BaseBundle = bundle;

            bundle = Source.Bundle2;
            target.Bundle2 = bundle;

            bundle = Source.Bundle3;
            target.Bundle3 = bundle;

            bundle = Source.Bundle4;
            target.Bundle4 = bundle;

            bundle = Source.Bundle5;
            target.Bundle5 = bundle;

            bundle = Source.Bundle6;
            target.Bundle6 = bundle;

            bundle = Source.Bundle7;
            target.Bundle7 = bundle;

            bundle = Source.Bundle8;
            target.Bundle8 = bundle;

            target.VoipEnabled = Source.VoipEnabled;
            target.PreambleMode = Source.PreambleMode;

            // The VoIP configuration is assigned as a new object, whereas the email settings below
            // are copied into the target's existing Email instance.
            target.Voip = copyVoIPConfig.Copy(Source.Voip);

            copyEmailConfig.Copy(Source.Email, target.Email);
            // Each list overload clears the target's list first and then adds copies. Whatever the
            // target held before is replaced, so these target lists must not be null.
            copyVoIPRoute.Copy(Source.VoIPRoutes, target.VoIPRoutes);
            copyVoIPExtension.Copy(Source.VoIPExtensions, target.VoIPExtensions);
            copyVoicePrompt.Copy(Source.VoIPPrompts, target.VoIPPrompts);

            copyPinGroup.Copy(Source.PinGroups, target.PinGroups);
            copyPreamble.Copy(Source.Preambles, target.Preambles);

            target.RS232Enabled = Source.RS232Enabled;
            // The serial settings and the advanced paging configuration are copied into the
            // target's existing objects, so both must already exist on the target.
            copySerialCommunication.Copy(Source.RS232Settings, target.RS232Settings);
            copyAdvancedLiveInterworldPagingConfig.Copy(Source.AdvancedLiveInterworldPagingConfig, target.AdvancedLiveInterworldPagingConfig);
        }
    }
}
