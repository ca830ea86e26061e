using System;
using System.Collections.Generic;
using System.Net;
using System.IO.Ports;
using Teltetia.Framework.Xml;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Resource;

namespace Teltetia.BusinessLayer.Managers
{
    /// <summary>
    /// Manages MS1 VoIP paging gateways and the default network, VoIP and RS-232 settings they are
    /// created with.
    /// </summary>
    public class MS1Manager : DeviceManager<MS1>
    {
        protected override int SystemLimit
        {
            get { return SystemLimits.MaxMS1s;
            }
        }

        private static List<VoicePrompt> voicePrompts = null;
        public static List<VoicePrompt> DefaultEmilyVoicePrompts
        {
            // Each read deserializes the XML again and returns a new list, overwriting the shared
            // field; callers do not share the same instance.
            get
            {
                voicePrompts = GenericXmlStreamer.DeserializeXml<List<VoicePrompt>>(Properties.Resources.voiceprompts_ms1_emily);
                return voicePrompts;
            }
        }

        public static List<VoicePrompt> DefaultJoeyVoicePrompts
        {
            get
            {
                voicePrompts = GenericXmlStreamer.DeserializeXml<List<VoicePrompt>>(Properties.Resources.voiceprompts_ms1_joey);
                return voicePrompts;
            }
        }

        /// <summary>
        /// Used by DB layer. Cannot use BL layer in the DL layer because dependency layer rules would be broken.
        /// </summary>
        public virtual MS1 CreateWithId(bool isEVariant, byte id)
        {
            MS1 ms1 = Create(isEVariant);
            ms1.Id = id;

            return ms1;
        }

        public override bool CanAdd(World world)
        {
            return world.MS1s.Count < SystemLimits.MaxMS1s;
        }

        protected override void AddDeviceToWorld(World world, MS1 ms1)
        {
            world.MS1s.Add(ms1);
            
            BaseManager.OnEntityAdded(this, ms1);
        }

        public override MS1 Create()
        {
            return Create(false);
        }

        public MS1 Create(bool isExtendedHardware)
        {
            MS1 ms1 = new MS1() { IsExtendedHardware = isExtendedHardware };
            
            ms1.Description = isExtendedHardware ? Resources.IdMS1e : Resources.IdMS1;
            ms1.Name = isExtendedHardware ? Resources.IdMS1e : Resources.IdMS1;

            // Setup some common default VoIP settings
            ms1.Voip.UserName = Resources.IdAdmin.ToLower();
            ms1.Voip.Password = Resources.IdAdmin.ToLower(); // Needed so that the password can easily be remembered by the installer
            ms1.Voip.AllowCallFromAnyUser = false;
            ms1.Voip.CallLimit = 1;
            ms1.Voip.Qualify = true;
            ms1.Voip.CanInvite = false;
            ms1.Voip.Insecure = Core.Insecure.Port;
            // Registration times are presumably in seconds: between 60 and 3600, with 120 as the
            // default.
            ms1.Voip.MaxRegistrationTime = 3600;
            ms1.Voip.MinRegistrationTime = 60;
            ms1.Voip.DefaultRegistrationTime = 120;
            ms1.Voip.SipT1Timer = 500;
            ms1.Voip.RtpTimeout = 60;
            ms1.Voip.DtmfMode = DualToneMultiFrequency.Rfc2833;
            ms1.Voip.MaxJitterBuffer = 200;
            ms1.Voip.Qos = QoS.DiffServ;
            ms1.Voip.IpPrecedence = 6;
            ms1.Voip.LowDelay = true;
            ms1.Voip.MaxThroughput = true;
            ms1.Voip.DscpForRtp = DifferentiatedServicesCodePoint.ef;
            ms1.Voip.DscpForSignaling = DifferentiatedServicesCodePoint.cs3;
            ms1.Voip.PinCodeEnabled = true;
            
            // Disable VoIP functionality by default
            ms1.VoipEnabled = false;

            // Use the main LAN connection by default
            ms1.Voip.UseDedicatedVoIPPort = false;

            // List of codec by PRIORITY (first supplant others) - Defined PCMU and PCMA at the top to make them work ok
            // PCMU & PCMA first, and Opus + G.722 third and fourth to be sure they work well too (better quality and bandwidth than everything else).
            ms1.Voip.GenerateCodecList(true);

            ms1.Voip.DtmfTones = Resources.Id1;
            ms1.Voip.DtmfTonesWaitTimeout = 30;

            // RS-232 configuration by default
            ms1.RS232Enabled = false;
            ms1.RS232Settings.BaudRate = BaudRate.Baud115200;
            ms1.RS232Settings.StopBits = StopBits.One;
            ms1.RS232Settings.Parity = Parity.None;
            ms1.RS232Settings.DataBits = DataBits.Eight;
            ms1.RS232Settings.FlowControl = Handshake.None;

            // LAN configuration by default
            ms1.UseDedicatedLiveInterworldPagingPort = false;
            ms1.Lan4IPAddress = IPAddress.Any;
            ms1.Lan4SubNetMaskIPAddress = IPAddress.Any;
            ms1.Lan4GatewayIPAddress = IPAddress.Any;

            // Advanced Live Interworld Paging
            ms1.AdvancedLiveInterworldPagingConfig.JitterBufferMode = JitterBufferMode.Adaptive;
            ms1.AdvancedLiveInterworldPagingConfig.JitterBufferMaxSize = 200;
            ms1.AdvancedLiveInterworldPagingConfig.JitterBufferResyncThreshold = 1000;
            ms1.AdvancedLiveInterworldPagingConfig.JitterBufferTargetExtra = 40;
            ms1.AdvancedLiveInterworldPagingConfig.SipL2CoSPriority = 3;
            ms1.AdvancedLiveInterworldPagingConfig.SipL3QoSDiffserv = QoSDiffServMode.CS3;
            ms1.AdvancedLiveInterworldPagingConfig.RtpL2CoSPriority = 5;
            ms1.AdvancedLiveInterworldPagingConfig.RtpL3QoSDiffserv = QoSDiffServMode.EF;

            return ms1;
        }

        /// <summary>
        /// Create a new MS1 WITH generated Id accordingly to the given world.
        /// MS1 is created INDEPENDENT from the world.
        /// </summary>
        /// <param name="world">world to calculate equipment Id</param>
        /// <returns></returns>
        public override MS1 CreateAndAssignId(World world)
        {
            // NOTE: Create() will add the world as a parent to the new MS1 thus some methods
            // which utilized IParent.GetParent() will take the wrong world into consideration. 
            // We need to create and set the world first prior invoking the Create() method.
            MS1 ms1 = Create();
            ms1.World = world;

            IdManager.AssignNextAvailableId(ms1);
            // The name always uses the standard MS1 label, because Create() is called here without
            // the extended-hardware flag.
            ms1.Name = string.Format("{0} ({1})", Resources.IdMS1, ms1.Id);

            return ms1;
        }

        public override bool Delete(MS1 ms1)
        {
            if (ms1.World.MS1s.Remove(ms1))
            {
                BaseManager.OnEntityDeleted(this, ms1);
                return true;
            }
            return false;
        }

        public static void ValidateVoIPExtension(VoIPExtension extension)
        {
            // Pre-recorded paging turns off the live-page prompts and continuous paging. The
            // welcome prompt stays on only when PIN access is enabled.
            if (extension.PagingMode.Equals(Resources.IdPreRecorded))
            {
                extension.IsPageNowPromptEnabled = false;
                extension.IsPageRecordedPromptEnabled = false;
                extension.IsTransmitPageAfterHangUp = false;
                extension.IsContinuousPaging = false;

                if (!extension.IsPinAccessEnabled)
                    extension.IsWelcomePromptEnabled = false;
            }

            // First we need to check if it's interworld.
            if (extension.MappedPageCode != null && extension.MappedPageCode.IsInterworld())
            {
                extension.IsConferenceSyncRequired = false;
            }

            // Conference sync turns off PIN access and every prompt, overriding the earlier rules.
            if (extension.IsConferenceSyncRequired)
            {
                extension.IsPinAccessEnabled = false;
                extension.IsWelcomePromptEnabled = false;
                extension.IsPageNowPromptEnabled = false;
                extension.IsPageRecordedPromptEnabled = false;
                extension.IsTransmitPageAfterHangUp = false;
                extension.IsContinuousPaging = false;
            }
        }
    }
}
