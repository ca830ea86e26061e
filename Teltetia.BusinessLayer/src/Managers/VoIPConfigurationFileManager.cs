using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.IO;
using System.Globalization;

using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Framework.Xml;
using Teltetia.BusinessLayer.Clipboard;

namespace Teltetia.BusinessLayer.Managers
{
    /// <summary>
    /// Provides utility functions around VoIP Configuration Xml files.
    /// </summary>
    public static class VoIPConfigurationFileManager
    {
        #region Private Constants....

        /// <summary>
        /// Prompt numbers are 1-based positions in asteriskFileNameList, so reordering these
        /// entries or inserting one in the middle renumbers every stored prompt on the next compile
        /// and import.
        /// </summary>
        private const string welcomePrompt = @"welcome.wav";
        private const string enterPinPrompt = @"enter_pin.wav";
        private const string invalidPinPrompt = @"invalid_pin.wav";
        private const string enterPageCodePrompt = @"enter_pagecode.wav";
        private const string invalidPageCodePrompt = @"invalid_pagecode.wav";
        private const string pageNowPrompt = @"page_now.wav";
        private const string pageRecordedPrompt = @"page_recorded.wav";
        private const string pageCancelledPrompt = @"page_cancelled.wav";
        private const string pageSubmittedPrompt = @"page_submitted.wav";
        private const string sequenceQueuedPrompt = @"sequence_queued.wav";

        #endregion

        #region Private Static Fields....
        /// <summary>
        /// The AsteriskFileNameList corresponds to the files in the PromptNumber List
        /// </summary>
        private static string[] asteriskFileNameList = new string[] 
        {
            welcomePrompt,
            enterPinPrompt,
            invalidPinPrompt,
            enterPageCodePrompt,
            invalidPageCodePrompt,
            pageNowPrompt,
            pageRecordedPrompt,
            pageCancelledPrompt,
            pageSubmittedPrompt,
            sequenceQueuedPrompt
        }; 
        #endregion
        #region Public Methods...
        
        #region CompileVoIPConfigurationXML...

        /// <summary>
        /// Compiles an MS1 VoIP-related configuration into an XML file.
        /// </summary>
        /// <param name="ms1">The MS1 device to compile</param>
        /// <param name="guiBuildVersion">The version of the GUI.</param>
        /// <param name="generationTime">The date and time of generation.</param>
        public static void CompileVoIPConfigurationXML(MS1 ms1, uint guiBuildVersion, DateTime generationTime)
        {
            // Setup easier short forms of objects so the code does not look equally as bloated as
            // the XML file we are generating
            VoIPConfigFile voipConfigFile = ms1.VoIPConfigFile;
            // A fresh proxy is built on every compile, so nothing from an earlier compile or
            // import is carried into the output.
            voipConfigFile.VoIPConfigFileXmlProxy = new VoIPConfigXmlProxy();
                        
            // Now all the XML variables in this config file only pertain to VoIP related items and really
            // only make sense within the VoIP device. 
            voipConfigFile.VoIPConfigFileXmlProxy.DateOfGeneration = generationTime;
            voipConfigFile.VoIPConfigFileXmlProxy.ProjectCompilationTime =  Project.Universe.LastConfig.ConfigVersion.ProjectCompilationTime;
            voipConfigFile.VoIPConfigFileXmlProxy.ProjectCreationTime = Project.Universe.LastConfig.ConfigVersion.ProjectCreationTime;
            voipConfigFile.VoIPConfigFileXmlProxy.SourceMachine = Project.Universe.LastConfig.ConfigVersion.SourceMachine;
            voipConfigFile.VoIPConfigFileXmlProxy.ConfigVersionNumber = Project.Universe.LastConfig.ConfigVersion.Version;
            voipConfigFile.VoIPConfigFileXmlProxy.WasCreatedInAReleaseVersion = Project.IsTeltetiaReleaseVersion;
            voipConfigFile.VoIPConfigFileXmlProxy.GUIVersionNumber = guiBuildVersion;
            voipConfigFile.VoIPConfigFileXmlProxy.IPAddress = ms1.Voip.IPAddress.ToString();
            voipConfigFile.VoIPConfigFileXmlProxy.SubNetMask = ms1.Voip.NetMask.ToString();
            voipConfigFile.VoIPConfigFileXmlProxy.Gateway = ms1.Voip.Gateway.ToString();
            voipConfigFile.VoIPConfigFileXmlProxy.UseDedicatedVoIPPort = ms1.Voip.UseDedicatedVoIPPort;
            // The proxy holds a clone, so later edits to ms1.Voip do not change the compiled
            // proxy.
            voipConfigFile.VoIPConfigFileXmlProxy.VoIPConfig = ms1.Voip.Clone() as VoIPConfig;
            voipConfigFile.VoIPConfigFileXmlProxy.VoipEnabled = ms1.VoipEnabled;
            voipConfigFile.VoIPConfigFileXmlProxy.AllowNonStandardG726 = ms1.Voip.AllowNonStandardG726;

            // VoIP Prompts

            voipConfigFile.VoIPConfigFileXmlProxy.VOIPPrompts = new List<VoIPPromptXmlProxy>();
            String asteriskFileName;
            foreach (VoicePrompt prompt in ms1.VoIPPrompts)
            {
                asteriskFileName = string.Empty;
                // Prompt numbers outside 1..10 get an empty file name rather than throwing; number
                // 1 maps to welcome.wav and 10 to sequence_queued.wav.
                if (prompt.PromptNumber > 0 && prompt.PromptNumber <= asteriskFileNameList.Length)
                {
                    asteriskFileName = asteriskFileNameList[prompt.PromptNumber-1];
                }
                
                string filePath = string.Empty;
                if (prompt.AudioFile != null)
                {
                    // A prompt with no audio file is written with an empty path, which import
                    // reads back as "no file" rather than as a missing reference.
                    filePath = prompt.AudioFile.FilenameAndRelativePath;
                }
                voipConfigFile.VoIPConfigFileXmlProxy.VOIPPrompts.Add(new VoIPPromptXmlProxy(filePath, asteriskFileName, prompt.PromptName));
            }
 
            // VoIP Routes
            
            voipConfigFile.VoIPConfigFileXmlProxy.VoIPRoutes = new List<VoIPRouteXMLProxy>();
 
            StringBuilder voipRouteBuilder = new StringBuilder();
            string definition;
            foreach (VoIPRoute voipRoute in ms1.VoIPRoutes)
            {
                voipConfigFile.VoIPConfigFileXmlProxy.VoIPRoutes.Add(new VoIPRouteXMLProxy(voipRoute));
                // The template is re-read for each route because Replace returns a new string, and
                // each route needs its own copy of the placeholders.
                definition = Encoding.ASCII.GetString(Properties.Resources.customroutes);
                
                definition = definition.Replace("<Network>", voipRoute.Network);
                definition = definition.Replace("<SubnetMask>", voipRoute.SubnetMask);
                definition = definition.Replace("<Gateway>", voipRoute.Gateway);
                
                // Each filled route block ends with a bare "\n" and not "\r\n"; the disabled-VoIP
                // sip text below uses "\r\n".
                voipRouteBuilder.AppendFormat("{0}\n", definition);
            }

            //Convert all into bytes
            voipConfigFile.VoIPConfigFileXmlProxy.VoIPRouteInfo = Encoding.ASCII.GetBytes(voipRouteBuilder.ToString());
            
            // VoIP Extensions
            
            voipConfigFile.VoIPConfigFileXmlProxy.VoIPExtensions = new List<VoIPExtensionXMLProxy>();
    
            StringBuilder extensionBuilder = new StringBuilder();
            foreach (VoIPExtension voipExtension in ms1.VoIPExtensions)
            {
                VoIPExtensionXMLProxy voipProxy = new VoIPExtensionXMLProxy(voipExtension);
                voipConfigFile.VoIPConfigFileXmlProxy.VoIPExtensions.Add(voipProxy);
                
                //Construct the extension definition
                definition = Encoding.ASCII.GetString(Properties.Resources.extension);
                
                // The extension name and the other values go in unescaped, so any placeholder text
                // inside them would be replaced by a later call.
                definition = definition.Replace("<ExtensionName>", voipProxy.Extension);
                definition = definition.Replace("<MappedPageCode>", voipProxy.MappedPageCodeNo.ToString());
                definition = definition.Replace("<RingDuration>", voipProxy.RingDuration.ToString());
                definition = definition.Replace("<IsPinAccessEnabled>", voipProxy.IsPinAccessEnabled ? "1" : "0");
                
                definition = definition.Replace("<IsWelcomePromptEnabled>", voipProxy.IsWelcomePromptEnabled ? "1" : "0");
                definition = definition.Replace("<IsPageNowPromptEnabled>", voipProxy.IsPageNowPromptEnabled ? "1" : "0");
                definition = definition.Replace("<IsPageRecordedPromptEnabled>", voipProxy.IsPageRecordedPromptEnabled ? "1" : "0");
                definition = definition.Replace("<IsTransmitWhenHangUp>", voipProxy.IsTransmitPageAfterHangUp ? "1" : "0");
                definition = definition.Replace("<IsContinuousPaging>", voipProxy.IsContinuousPaging ? "1" : "0");
                definition = definition.Replace("<IsConferenceSyncRequired>", voipProxy.IsConferenceSyncRequired ? "1" : "0");
                
                extensionBuilder.AppendFormat("{0}\n", definition);
            }
            
            // The per-extension blocks have to be built first, because the outer template receives
            // them through its single <Extensions> placeholder.
            definition = Encoding.ASCII.GetString(Properties.Resources.extensions);
            definition = definition.Replace("<Extensions>", extensionBuilder.ToString());
            definition = definition.Replace("<MaxDuration>", Project.Universe.MaxPageLength.ToString());
            definition = definition.Replace("<CancelDelay>", Project.Universe.CancelDelay.ToString());
            
            // This runs after <Extensions> has been filled, so any prompt placeholders inside the
            // extension blocks get replaced as well.
            definition = ReplaceVoIPPromptAudioFileName(definition);
            
            definition = definition.Replace("<DtmfTones>", ms1.Voip.DtmfTones);
            definition = definition.Replace("<DtmfTonesWaitTimeout>", ms1.Voip.DtmfTonesWaitTimeout.ToString());
            
            // ASCII encoding turns any non-ASCII character in names or settings into '?'.
            voipConfigFile.VoIPConfigFileXmlProxy.ExtensionInfo = Encoding.ASCII.GetBytes(definition);
            
            // SIP Configuration File
            // Create sip.conf file
            if (ms1.VoipEnabled)
            {
                definition = Encoding.ASCII.GetString(Properties.Resources.sip);
                // The control address is used unless a dedicated VoIP port is set, and only then
                // the VoIP address.
                IPAddress voipIpAddress = ms1.ControlIPAddress;
                if (ms1.Voip.UseDedicatedVoIPPort)
                {
                    voipIpAddress = ms1.Voip.IPAddress;
                }
                foreach (KeyValuePair<string, string> pair in GenerateSipConfFileReplacementList(ms1.Voip, voipIpAddress))
                {
                    definition = definition.Replace(pair.Key, pair.Value);
                }
            }
            else
            {
                // Security in case VOIP is disabled
                definition = "[general] \r\nbindaddr = 127.0.0.1\r\n";
            }

            voipConfigFile.VoIPConfigFileXmlProxy.SipInfo = Encoding.ASCII.GetBytes(definition);

            // Serialize the whole lot
            voipConfigFile.VoIPConfigFileXmlBytes = GenericXmlStreamer.RunSerializationToBytes<VoIPConfigXmlProxy>(voipConfigFile.VoIPConfigFileXmlProxy);
        }
             
        /// <summary>
        /// Fills each prompt placeholder with its file name minus the extension, for example
        /// "welcome.wav" becomes "welcome".
        /// </summary>
        private static string ReplaceVoIPPromptAudioFileName(String text)
        {
            //Must do some manipulation because the files we make up
            //do not have the font followed by point "." sign
            
            String[] fileName = welcomePrompt.Split(new char[] {'.'});
            text = text.Replace("<WelcomePrompt>",fileName[0]);
            
            fileName = enterPinPrompt.Split(new char[] {'.'});
            text = text.Replace("<EnterPinPrompt>",fileName[0]);
            
            fileName = invalidPinPrompt.Split(new char[] {'.'});
            text = text.Replace("<InvalidPinPrompt>",fileName[0]);
            
            fileName = enterPageCodePrompt.Split(new char[] {'.'});
            text = text.Replace("<EnterPageCodePrompt>",fileName[0]);
            
            fileName = invalidPageCodePrompt.Split(new char[] {'.'});
            text = text.Replace("<InvalidPageCodePrompt>",fileName[0]);
            
            fileName = pageNowPrompt.Split(new char[] {'.'});
            text = text.Replace("<PageNowPrompt>",fileName[0]);
            
            fileName = pageRecordedPrompt.Split(new char[] {'.'});
            text = text.Replace("<PageRecordedPrompt>",fileName[0]);
            
            fileName = pageCancelledPrompt.Split(new char[] {'.'});
            text = text.Replace("<PageCancelledPrompt>",fileName[0]);
            
            fileName = pageSubmittedPrompt.Split(new char[] {'.'});
            text = text.Replace("<PageSubmittedPrompt>",fileName[0]);
            
            fileName = sequenceQueuedPrompt.Split(new char[] {'.'});
            text = text.Replace("<SequenceQueuedPrompt>",fileName[0]);
            
            return text;
        }
        #endregion

        #region ImportFromXML...

        /// <summary>
        /// Compares whether a given defaultVoicePromptList contains the specified voicePrompt number
        /// If the voice prompt number is not contained, returns a null
        /// </summary>
        /// <param name="promptNumber">The prompt number we should
        /// check against the default voice prompt list.</param>
        /// <param name="defaultPrompts">The list of promts we are using as the default</param>
        /// <returns>Should the voice prompt number passed in exist
        /// in telephone version 7.0.0.0 or below, the
        /// instance of that VoicePrompt (as it would have been saved in V7) is returned
        ///  </returns>
        static VoicePrompt GetDefaultVoicePrompt(int promptNumber,List<VoicePrompt> defaultPrompts)
        {
            // Returns the first default whose number matches, or null when none matches.
            VoicePrompt defaultVoicePrompt = null;
            foreach (VoicePrompt voicePrompt in defaultPrompts)
            {
                if (voicePrompt.PromptNumber == promptNumber)
                {
                    defaultVoicePrompt = voicePrompt;
                    break;
                }
            }

            return defaultVoicePrompt;
        }

        /// <summary>
        /// Updates an MS1 device using an imported VoIPConfiguration file.
        /// </summary>
        /// <param name="ms1">The MS1 device to write data into.</param>
        /// <param name="importedXML">The imported xml proxy instance.</param>
        public static void UpdateMS1FromImportedXML(MS1 ms1, VoIPConfigXmlProxy importedXML)
        {
            // Clear the imported data
            ms1.VoIPPrompts.Clear();
            // Everything is cleared before the copy, so an import replaces the lists and never
            // merges with them.
            ms1.VoIPRoutes.Clear();
            ms1.VoIPExtensions.Clear();
            ms1.Voip.AllowedCodecs.Clear();

            VoIPConfigFile voipConfigFile = ms1.VoIPConfigFile;
            // The imported proxy object becomes the device's proxy and is not copied.
            voipConfigFile.VoIPConfigFileXmlProxy = importedXML;

            // CopyTo has to come before the address parsing below, because those fields then
            // overwrite whatever values it copied.
            voipConfigFile.VoIPConfigFileXmlProxy.VoIPConfig.CopyTo(ms1.Voip);

            // These are strings in the config file, but IP addresses in Jupiter.
            IPAddress ipAddress = IPAddress.Any;
            // An address that fails to parse leaves the current value in place instead of storing
            // IPAddress.Any.
            if (IPAddress.TryParse(voipConfigFile.VoIPConfigFileXmlProxy.IPAddress, out ipAddress))
            {
                ms1.Voip.IPAddress = ipAddress;
            }
            ipAddress = IPAddress.Any;
            if (IPAddress.TryParse(voipConfigFile.VoIPConfigFileXmlProxy.SubNetMask, out ipAddress))
            {
                ms1.Voip.NetMask = ipAddress;
            }
            ipAddress = IPAddress.Any;
            if (IPAddress.TryParse(voipConfigFile.VoIPConfigFileXmlProxy.Gateway, out ipAddress))
            {
                ms1.Voip.Gateway = ipAddress;
            }

            ms1.Voip.UseDedicatedVoIPPort = voipConfigFile.VoIPConfigFileXmlProxy.UseDedicatedVoIPPort;
            // Sanitising runs after the codec list has been cleared and then refilled by CopyTo.
            ms1.Voip.SanitiseCodecList();
            ms1.VoipEnabled = voipConfigFile.VoIPConfigFileXmlProxy.VoipEnabled;
            ms1.Voip.AllowNonStandardG726 = voipConfigFile.VoIPConfigFileXmlProxy.AllowNonStandardG726;
 
 
 
            // Make a local var to store the default prompt list for comparison whilst importing
            // Historically, teltetia has never assumed which voice prompts the user would want to use
            // and as such the import process does not blindly create new entries for any default prompts 
            // that are not found in the imported XML, without the users instigation
            List<VoicePrompt> defaultPromptList = MS1Manager.DefaultEmilyVoicePrompts;


            if (voipConfigFile.VoIPConfigFileXmlProxy.VOIPPrompts != null)
            {
                foreach (VoIPPromptXmlProxy prompt in voipConfigFile.VoIPConfigFileXmlProxy.VOIPPrompts)
                {
                    AudioFile audioFile = AudioFileManager.FindAudioFileByFilenameAndRelativePath(prompt.AudioFilenameAndRelativePath);
                    // An empty path with no match leaves audioFile null, so the prompt is imported
                    // without audio.
                    if (audioFile == null && prompt.AudioFilenameAndRelativePath.Length > 0)
                    {
                        // Missing file reference
                        // This is generally permitted, because files are designed to be placed back in their correct positions after an import. 
                        // To handle this, we construct an audio file in the
                        // configuration tool internally so that the reference is kept.

                        // Create new instance of an audio file to store this reference.
                        audioFile = new AudioFile();
                        audioFile.FilenameAndRelativePath = prompt.AudioFilenameAndRelativePath;
                        audioFile.AudioFileType = AudioFileTypes.TelephonePrompts;
                            
                        // Store the new audio file 
                        AudioFileManager.AddAudioFileToUniverse(audioFile);
                    }

                    VoicePrompt voicePrompt = new VoicePrompt();
                    voicePrompt.AudioFile = audioFile;
                    // An unknown file name gives IndexOf -1, which makes prompt number 0; number 0
                    // is never filled in by the gap loop below.
                    voicePrompt.PromptNumber = (ushort)(Array.IndexOf(asteriskFileNameList, prompt.AsteriskFileName) +1);
                    voicePrompt.PromptName = prompt.PromptName;
                    // Only a missing name is filled from the defaults; an empty string is kept as
                    // it is.
                    if (voicePrompt.PromptName == null)
                    {
                        VoicePrompt defaultVoicePrompt = GetDefaultVoicePrompt(voicePrompt.PromptNumber, defaultPromptList);
                        if (defaultVoicePrompt != null)
                        {
                            voicePrompt.PromptName = defaultVoicePrompt.PromptName;
                        }
                    }
                     
                    ms1.VoIPPrompts.Add(voicePrompt);
                }
            }
            
            // Check whether there are enough VoIPPrompts by comparing the VoIPPromptNumber
            // of the MS1 and the array we use here.

            if (ms1.VoIPPrompts.Count < asteriskFileNameList.Length)
            {
                // Check which ones do not exist in the list
                for (int x = 0; x < asteriskFileNameList.Length; x++)
                {
                    int voipPrompt = x + 1;
                    bool notFound = false;
                    foreach (VoicePrompt prompt in ms1.VoIPPrompts)
                    {
                        if (prompt.PromptNumber == voipPrompt)
                        {
                            // Despite its name, notFound is true when the number is present; the
                            // default copy is added only when it is false.
                            notFound = true;
                            break;
                        }
                    }

                    if (notFound == false)
                    {
                        // We can make the addition here to the configuration list for the entry we have not found

                        VoicePrompt defaultVoicePrompt = GetDefaultVoicePrompt(voipPrompt, defaultPromptList);
                        CopyVoicePrompt copier = new CopyVoicePrompt();
                        VoicePrompt newCopy = copier.Copy(defaultVoicePrompt);
                        // The default copy carries no audio, which matches the rule of not
                        // assuming which audio the user wants.
                        newCopy.AudioFile = null;
                        
                        ms1.VoIPPrompts.Add(newCopy);
                    }
                }


                // Sort the list that we have imported
                ms1.VoIPPrompts.Sort(delegate(VoicePrompt x, VoicePrompt y) { return x.PromptNumber.CompareTo(y.PromptNumber); });
            }

            if (voipConfigFile.VoIPConfigFileXmlProxy.VoIPRoutes != null)
            {
                foreach (VoIPRouteXMLProxy voipRoute in voipConfigFile.VoIPConfigFileXmlProxy.VoIPRoutes)
                {
                    VoIPRoute route = new VoIPRoute(voipRoute.Network,voipRoute.SubnetMask,voipRoute.Gateway);
                    ms1.VoIPRoutes.Add(route);
                }
            }
            
            if (voipConfigFile.VoIPConfigFileXmlProxy.VoIPExtensions != null)
            {
                foreach (VoIPExtensionXMLProxy voipExtension in voipConfigFile.VoIPConfigFileXmlProxy.VoIPExtensions)
                {
                    PageCode pageCode = null;
                    
                    // Page code numbers of zero or below mean unmapped; a number that is not found
                    // also leaves MappedPageCode null.
                    if (voipExtension.MappedPageCodeNo > 0)
                    {
                        pageCode = ms1.World.FindPageCodeByPageNo(voipExtension.MappedPageCodeNo);
                    }

                    VoIPExtension extension = new VoIPExtension()
                    {
                        Extension = voipExtension.Extension,
                        MappedPageCode = pageCode,
                        RingDuration = voipExtension.RingDuration,
                        IsPinAccessEnabled = voipExtension.IsPinAccessEnabled,
                        IsWelcomePromptEnabled = voipExtension.IsWelcomePromptEnabled,
                        IsPageNowPromptEnabled = voipExtension.IsPageNowPromptEnabled,
                        IsPageRecordedPromptEnabled = voipExtension.IsPageRecordedPromptEnabled,
                        IsTransmitPageAfterHangUp = voipExtension.IsTransmitPageAfterHangUp,
                        IsContinuousPaging = voipExtension.IsContinuousPaging,
                        IsConferenceSyncRequired = voipExtension.IsConferenceSyncRequired
                    };

                    ms1.VoIPExtensions.Add(extension);
                }
            }
            
            // The bytes are rebuilt from the imported proxy so that they match the state that was
            // just loaded.
            voipConfigFile.VoIPConfigFileXmlBytes = GenericXmlStreamer.RunSerializationToBytes<VoIPConfigXmlProxy>(voipConfigFile.VoIPConfigFileXmlProxy);
        }
        #endregion
        #region SIP Configuration File...

        /// <summary>
        /// Generate a replacement list for the SIP configuration file.
        /// </summary>
        /// <param name="config">The VoIPConfig object to use as a data source.</param>
        /// <param name="voipIpAddress">The IP address of the device on the voip network.</param>
        /// <returns>The resulting list of replacement key and value pairs.</returns>
        static Dictionary<string, string> GenerateSipConfFileReplacementList(VoIPConfig config, IPAddress voipIpAddress)
        {
            // Every key must be unique, because Dictionary.Add throws on a duplicate placeholder.
            Dictionary<string, string> list = new Dictionary<string, string> 
            {
                { @"<IPAddress>", voipIpAddress.ToString() },
                { @"<AllowedCodecs>", GetAllowedCodes(config.AllowedCodecs) }
            };
            
            list.Add(@"<MaxExpiry>", config.MaxRegistrationTime.ToString());
            list.Add(@"<MinExpiry>", config.MinRegistrationTime.ToString());
            list.Add(@"<DefaultExpiry>", config.DefaultRegistrationTime.ToString());
            list.Add(@"<SIPT1Timer>", config.SipT1Timer.ToString());
            list.Add(@"<RtpTimeout>", config.RtpTimeout.ToString());
            list.Add(@"<DtmfMode>", config.DtmfMode.ToString());
            list.Add(@"<MaxJitterBuffer>", config.MaxJitterBuffer.ToString());
            list.Add(@"<Password>", config.Password);
            list.Add(@"<UserName>", config.UserName);
            list.Add(@"<CompactHeaders>", config.SendCompactS1Headers ? @"yes" : @"no");
            list.Add(@"<CallLimit>", config.CallLimit.ToString());
            list.Add(@"<AllowG726NS>", config.AllowNonStandardG726 ? @"yes" : @"no");
            list.Add(@"<DefaultContext>", config.AllowCallFromAnyUser ? @"from-sip" : @"default");
            
            string insecure = config.Insecure.ToString();
            // Only PortAndInvite needs special text; every other value is written as its enum
            // name.
            if (config.Insecure == Insecure.InvitePort)
            {
                insecure = @"port,invite";
            }          
            list.Add(@"<Insecure>", insecure);
            list.Add(@"<CanReinvite>", config.CanInvite ? @"yes" : @"no");
            list.Add(@"<Qualify>", config.Qualify ? @"yes" : @"no");

            list.Add(@"<SIPToS>", GetSIPToSValue(config));
            list.Add(@"<AudioToS>", GetAudioToSValue(config));

            return list;
        }
        /// <summary>
        /// With QoS off, audio and signalling both use the same ToS byte; otherwise each uses its
        /// own DSCP value.
        /// </summary>
        static string GetAudioToSValue(VoIPConfig config)
        {
            switch (config.Qos)
            {
                case QoS.ToS:
                    return GetTosValue(config);
                   
                case QoS.DiffServ:
                default:
                    byte dscp = (byte)config.DscpForRtp;
                    // DSCP sits in the top six bits of the ToS byte, so it is multiplied by 4, for
                    // example 46 gives 184. The byte cast drops any bits above 8.
                    dscp = (byte)(dscp * 4);
                    return dscp.ToString();
            }  
        }
        static string GetSIPToSValue(VoIPConfig config)
        {
            switch (config.Qos)
            {
                case QoS.ToS:
                    return GetTosValue(config);

                case QoS.DiffServ:
                default:
                    byte dscp = (byte)config.DscpForSignaling;
                    dscp = (byte)(dscp*4);
                    return dscp.ToString();
            }
        }

        static string GetTosValue(VoIPConfig config)
        {
            // Precedence takes bits 5-7, for example 5 gives 0xA0; adding LowDelay gives 0xB0.
            byte tos = Convert.ToByte((config.IpPrecedence & 0x7) << 5);

            // min cost
            if (config.MinCost)
            {
                tos |= 0x2;
            }

            // reliability
            if (config.Reliability)
            {
                tos |= 0x4;
            }

            // max throughput
            if (config.MaxThroughput)
            {
                tos |= 0x8;
            }

            // low delay
            if (config.LowDelay)
            {
                tos |= 0x10;
            }

            // The value is written in hex with a 0x prefix, while the DSCP path writes decimal.
            return string.Format("0x{0:X}", tos);
        }
        static string GetAllowedCodes(List<CodecValue> list)
        {
            string values = string.Empty;

            foreach (CodecValue codec in list)
            {
                if (codec.Enabled)
                {
                    // Names are lower-cased and stripped of '-', '.' and spaces, for example
                    // "G.726" becomes "g726".
                    string name = codec.Name.ToLower(CultureInfo.CurrentCulture);
                    name = name.Replace("-", string.Empty);
                    name = name.Replace(".", string.Empty);
                    name = name.Replace(" ", string.Empty);
                    
                    values += name + @",";
                }
            }

            values = values.TrimEnd(',');

            if (string.IsNullOrEmpty(values))
            {
                // When no codec is enabled, the output is "all" rather than an empty list.
                values = @"all";
            }

            return values;
        }
        #endregion      
        #endregion
    }
}
