using System;
using System.Collections.Generic;
using System.Net;

using Teltetia.Resource;

using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Clipboard;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Base;
using Teltetia.Gui.Config;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Controls.DevicePanels;
using Teltetia.Gui.Controls.LiveControl;
using Teltetia.Gui.Services;
using Teltetia.Network;
using Teltetia.Network.Config;
using Teltetia.Network.LiveControl;

namespace Teltetia.Gui.Dialogs
{
    public partial class VoIP1PropertyDialog : BaseTelcoDevicePropertyDialog
    {
        #region Constructors

        /// <summary>
        /// Parameterless constructor used by the Windows Forms designer; it binds no device, so the
        /// overrides that read device must not run on an instance built this way.
        /// </summary>
        public VoIP1PropertyDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Binds the dialog to a VoIP1 device. The base class receives it first, so device is set
        /// before any override reads it.
        /// </summary>
        public VoIP1PropertyDialog( VoIP1 voip1 )
            : base( voip1 )
        {
            // init components
            InitializeComponent();

            // set the help keyword
            helpProvider.SetHelpKeyword( this, "VoIP-1" );
        }
        #endregion

        #region Override Base Methods

        /// <summary>
        /// Wires the two VoIP config panels and the live general panel into the base change
        /// tracking. Each subscription here is undone in RemoveEventHandlers, so the two lists must
        /// stay in step.
        /// </summary>
        protected override void AddEventHandlers()
        {
            base.AddEventHandlers();

            // Any edit on the line panel is routed to the shared general-changed handler, so the
            // dialog is marked as modified.
            voipLineConfigPanel.Changing += OnConfigGeneralChanged;
            voipLineConfigPanel.AddEventHandlers();

            // Card-level VLAN, QoS and SIP transport changes have their own handlers because they
            // must also be pushed down to the two lines of that card.
            voipCardConfigPanel.Changing += OnConfigGeneralChanged;
            voipCardConfigPanel.VLanEnableChanging += OnVLanEnableChanging;
            voipCardConfigPanel.QoSModeChanging += OnQoSModeChanging;
            voipCardConfigPanel.SipTransportChanging += OnSipTransportChanging;
            voipCardConfigPanel.AddEventHandlers();

            liveCtrlVoIPGeneralPanel.Changing += OnLiveControlGeneralChanged;
        }

        /// <summary>
        /// Mirror of AddEventHandlers. Base handlers are removed first, matching the order in which
        /// they were added.
        /// </summary>
        protected override void RemoveEventHandlers()
        {
            base.RemoveEventHandlers();

            voipLineConfigPanel.Changing -= OnConfigGeneralChanged;
            voipLineConfigPanel.RemoveEventHandlers();

            voipCardConfigPanel.Changing -= OnConfigGeneralChanged;
            voipCardConfigPanel.VLanEnableChanging -= OnVLanEnableChanging;
            voipCardConfigPanel.QoSModeChanging -= OnQoSModeChanging;
            voipCardConfigPanel.SipTransportChanging -= OnSipTransportChanging;
            voipCardConfigPanel.RemoveEventHandlers();

            liveCtrlVoIPGeneralPanel.Changing -= OnLiveControlGeneralChanged;
        }

        /// <summary>
        /// Configures VoIP1-specific layout before the base layout runs. base.LayoutForm is called
        /// last so the base sees the country code type, icons, live controllers and panel device
        /// types already set.
        /// </summary>
        protected override void LayoutForm()
        {
            // configure the general config panel
            generalConfigPanel.CountryCodeEnumType = typeof( VoIP1CountryCode );
            // The general panel's card quantity label is relabelled for VoIP cards; the base panel
            // supplies the rest.
            generalConfigPanel.InterfaceCardQtyLabel.Text = Resources.IdNumberOfVoIPCards;

            // configure the nav bar button images
            ptpVoIPCards.NavIconId = ImageService.GetBitmap24x24( "Voip_Network.png" );
            ptpVoIPLines.NavIconId = ImageService.GetBitmap24x24( "VoIP_24.png" );

            ptpLiveVoIPGeneral.NavIconId = ImageService.GetBitmap24x24( "Voip_General.png" );
            ptpLiveVoIPNetwork.NavIconId = ImageService.GetBitmap24x24( "Voip_Network.png" );

            // set the selected nav bar button
            navBarControl.SelectedLink = line1NavBarItem.Links[ 0 ];

            // set the form's title bar text
            Text = string.Format( "{0} - {1}", device.Name, Resources.IdVoIP1Properties );

            // set up the live controls
            liveControllers.Add( new LiveMeterMultiChannelController( liveCtrlVoIPGeneralPanel.ToneLiveController, LiveControlType.VOIP_TONES ) );
            // One live controller per live control type (tones, call features, voice features) is
            // bound to the matching sub-controller of the general panel, so each block type is
            // tracked on its own channel.
            liveControllers.Add( new LiveMeterMultiChannelController( liveCtrlVoIPGeneralPanel.CallLiveController, LiveControlType.VOIP_CALL_FEATURES ) );
            liveControllers.Add( new LiveMeterMultiChannelController( liveCtrlVoIPGeneralPanel.VoiceLiveController, LiveControlType.VOIP_VOICE_FEATURES ) );
            // The general panel and the network metering panel also get controllers, so line
            // selection reaches them as well.
            liveControllers.Add( new LiveMeterMultiChannelController( liveCtrlVoIPGeneralPanel ) );
            liveControllers.Add( new LiveMeterMultiChannelController( networkMeteringPanel ) );

            // layout the port control panels
            voipLineConfigPanel.LayoutControl();
            // Panels must be laid out before SetFormDetail fills them with card and line data.
            voipCardConfigPanel.LayoutControl();

            liveCtrlVoIPGeneralPanel.LayoutControl();

            // set the device type in the call action config panel
            callActionConfigPanel.DeviceType = DeviceType.VoIP1;

            // set the device type in the preamble config panel
            preambleConfigPanel.DeviceType = DeviceType.VoIP1;

            // set the device type in the voice prompt config panel
            voicePromptConfigPanel.DeviceType = DeviceType.VoIP1;

            // call the base method
            base.LayoutForm();
        }

        /// <summary>
        /// Loads the device's cards and lines into the VoIP panels after the base has filled the
        /// common controls. The cast assumes the bound device is always a VoIP1.
        /// </summary>
        public override void SetFormDetail()
        {
            // call the base method
            base.SetFormDetail();

            VoIP1 voip1 = device as VoIP1;

            // set the voip card config panel detail
            voipCardConfigPanel.SetControlDetail( voip1.Cards );

            // set the voip line config panel detail
            voipLineConfigPanel.SetControlDetail( voip1.Lines );
        }

        /// <summary>
        /// Copies the panel values back into the entities. The base runs first, then cards and
        /// lines in the same order as SetFormDetail.
        /// </summary>
        public override void SetEntityDetail()
        {
            // call the base method
            base.SetEntityDetail();

            // set the voip card config panel detail
            voipCardConfigPanel.SetEntityDetail();

            // set the voip line config panel detail
            voipLineConfigPanel.SetEntityDetail();
        }

        /// <summary>
        /// Builds the full error list. The order here is the order in which errors are shown. The
        /// line enable check runs before the panel checks, and the cross-line port and address
        /// checks run last, after each panel has validated its own fields.
        /// </summary>
        protected override List<string> PerformValidation()
        {
            // create an error list
            List<string> errors = new List<string>();

            // call the base method
            errors.AddRange( base.PerformValidation() );

            // validate line enabled states
            ValidateLineEnableSettings( errors );

            // perform voip card host config validation
            errors.AddRange( voipCardConfigPanel.PerformValidation() );

            // perform voip line config validation
            errors.AddRange( voipLineConfigPanel.PerformValidation() );

            // validate codec assignment
            ValidateVoiceCodecAssignment( errors );

            // validate SIP signalling port values
            ValidateSipSignallingPortValues( errors );

            // validate RTP port start and end ranges
            ValidateRtpPortStartAndEndRanges( errors );

            // validate certain address references don't match the card's address
            ValidateIPAddresses( errors );

            // validate SIPS keywords
            ValidateSipsKeywords( errors );

            return errors;
        }

        /// <summary>
        /// Shows only the tabs for installed cards. Each card carries two lines, so one card shows
        /// lines 1 and 2 and two cards show lines 1 to 4.
        /// </summary>
        protected override void ShowOrHideConfigPanelTabPages( int cardQty )
        {
            base.ShowOrHideConfigPanelTabPages( cardQty );

            // determine VoIP card info
            voipCardConfigPanel.ShowOrHideTabPages( cardQty );

            // determine VoIP line info (2 lines/card)
            int lineQty = cardQty * 2;
            voipLineConfigPanel.ShowOrHideTabPages( lineQty );
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Hides panels for disabled lines, and hides a card's panels when neither of its lines is
        /// enabled.
        /// </summary>
        protected override void RefreshEntityPanels()
        {
            // call base method
            base.RefreshEntityPanels();

            // get the line enable list from the general config panel
            List<bool> lineEnableList =  generalConfigPanel.LineEnableList;

            // iterate line ctrls
            for ( int lineIndex = 0; lineIndex < device.Lines.Count; lineIndex++ )
            {
                // get the line enable state
                bool lineEnable = lineEnableList[ lineIndex ];

                // show or hide disabled panels in the voip line config panel
                voipLineConfigPanel.ShowOrHideDisabledPanels( lineIndex, !lineEnable );
            }

            // The fixed layout is two cards with two ports each. Line index = card * 2 + port, so
            // card 0 holds lines 0 and 1 and card 1 holds lines 2 and 3. lineEnableList must have
            // at least four entries.
            const int cardQty = 2;
            const int portQty = 2;

            // iterate cards
            for ( int cardIndex = 0; cardIndex < cardQty; cardIndex++ )
            {
                // initialize the has enabled lines flag
                bool hasEnabledLines = false;

                // iterate ports
                for ( int portIndex = 0; portIndex < portQty; portIndex++ )
                {
                    // determine line index
                    int lineIndex = ( cardIndex * portQty ) + portIndex;

                    // determine if line is enabled
                    if ( lineEnableList[ lineIndex ] )
                    {
                        // One enabled line is enough to keep the card's panels visible, so the
                        // port scan stops early.
                        hasEnabledLines = true;
                        break;
                    }
                }

                // show or hide disabled panels in the voip card config panel
                voipCardConfigPanel.ShowOrHideDisabledPanels( cardIndex, !hasEnabledLines );
            }
        }

        /// <summary>
        /// Keeps each line tab's button text in step with the names edited on the general panel.
        /// This assumes LineNameList has one entry per device line.
        /// </summary>
        protected override void RefreshControlsWithLineNames()
        {
            // call base method
            base.RefreshControlsWithLineNames();

            // get the line name list
            List<string> lineNames = generalConfigPanel.LineNameList;

            // iterate lines
            for ( int lineIndex = 0; lineIndex < device.Lines.Count; lineIndex++ )
            {
                // get the line name
                string lineName = lineNames[ lineIndex ];

                // update tab page button text
                voipLineConfigPanel.RefreshTabPageButtonText( lineIndex, lineName );
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Enforces that a card's second line may only be enabled when its first line is enabled.
        /// Only port 1 of each card is checked, against port 0 of the same card; lines on different
        /// cards are never compared.
        /// </summary>
        private void ValidateLineEnableSettings( List<string> errors )
        {
            // get the line enable list from the general config panel
            List<bool> lineEnableList = generalConfigPanel.LineEnableList;

            // With two ports per card, the check touches line indices 1 and 3. For index 3 the
            // message receives 3 and 4, which are the 1-based numbers of the card's first and
            // second line.
            const int cardQty = 2;
            const int portQty = 2;

            // iterate cards
            for ( int cardIndex = 0; cardIndex < cardQty; cardIndex++ )
            {
                // iterate ports
                for ( int portIndex = 0; portIndex < portQty; portIndex++ )
                {
                    // skip port index 0 because it doesn't need to be checked
                    if ( portIndex > 0 )
                    {
                        // determine the line index
                        int lineIndex = ( cardIndex * portQty ) + portIndex;

                        // determine the previous enable state
                        bool prevEnable = lineEnableList[ lineIndex - 1 ];

                        // determine the current enable state
                        bool currEnable = lineEnableList[ lineIndex ];

                        // if previous line is disabled and current line is enabled...
                        if ( !prevEnable && currEnable )
                        {
                            // ... there's an error
                            errors.Add( string.Format( Resources.IdVoIPLine1MustBeEnabledIfLine2IsEnabled, lineIndex, lineIndex + 1 ) );
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Requires every enabled line to have at least one codec enabled. Codec data comes from
        /// the live control data source, not from the line config panel, so it reflects the latest
        /// values received from or edited for each line.
        /// </summary>
        private void ValidateVoiceCodecAssignment( List<string> errors )
        {
            // get the line enable list
            List<bool> lineEnableList = generalConfigPanel.LineEnableList;

            // iterate lines
            for ( int lineIndex = 0; lineIndex < device.Lines.Count; lineIndex++ )
            {
                // if the line is enabled...
                if ( lineEnableList[ lineIndex ] )
                {
                    // get the line's live control data
                    VoIP1LineLiveControl lineLiveControl = lineLiveControlDataSource[ lineIndex ] as VoIP1LineLiveControl;

                    // initialize enabled flag
                    bool hasEnabledCodec = false;

                    // iterate through codec types
                    foreach ( VoIP1CodecInfo codecInfo in lineLiveControl.Codecs )
                    {
                        // if the codec is enabled...
                        if ( codecInfo.Enable )
                        {
                            // update has enabled flag
                            hasEnabledCodec = true;
                            // One enabled codec satisfies the rule, so the scan stops.
                            break;
                        }
                    }

                    // An enabled line whose codec list is empty, or has every codec disabled,
                    // fails here. Disabled lines are never checked.
                    if ( !hasEnabledCodec )
                    {
                        // The line is reported by its 1-based number, for example index 2 is
                        // reported as line 3.
                        errors.Add( string.Format( Resources.IdVoIPLineNoVoiceCodecIsSelected, lineIndex + 1 ) );
                    }
                }
            }
        }

        /// <summary>
        /// Requires the enabled lines on one card to use distinct SIP signalling ports. Ports on
        /// different cards may match, because the list is cleared for each card. A port of zero is
        /// left out, so two lines at zero never raise this error.
        /// </summary>
        private void ValidateSipSignallingPortValues( List<string> errors )
        {
            // create a unique port list
            List<uint> portList = new List<uint>();

            // create a line list string
            System.Text.StringBuilder lineString = new System.Text.StringBuilder();

            // get the line enable list
            List<bool> lineEnableList = generalConfigPanel.LineEnableList;

            // get the VoIP line config list
            List<VoIP1Line> voipLines = voipLineConfigPanel.GetCurrentVoIPLineConfigList();

            // The card of each line is found as lineIndex / 2, for example index 3 belongs to card
            // 1.
            const int cardQty = 2;
            const int portQty = 2;

            // iterate cards
            for ( int cardIndex = 0; cardIndex < cardQty; cardIndex++ )
            {
                // start with a clean list
                portList.Clear();

                // clear the lineString variable
                lineString.Clear();

                // iterate lines
                for ( int lineIndex = 0; lineIndex < device.Lines.Count; lineIndex++ )
                {
                    // if the line index belongs to the current card...
                    // and the line is enabled...
                    if ( lineEnableList[ lineIndex ] && cardIndex == ( ( lineIndex ) / portQty ) )
                    {
                        // if the stringbuilder is empty
                        if ( lineString.Length == 0 )
                        {
                            // just add the line
                            lineString.Append( lineIndex + 1 );
                        }
                        else
                        {
                            // otherwise, use a leading comma everytime
                            lineString.AppendFormat( ", {0}", lineIndex + 1 );
                        }

                        // determine the signalling port
                        uint signallingPort = voipLines[ lineIndex ].SipSignallingPort;

                        // if the value isn't zero...
                        if ( signallingPort != 0 )
                        {
                            // add it to the list
                            portList.Add( signallingPort );
                        }
                    }
                }

                // if the port list has more than one port
                if ( portList.Count > 1 )
                {
                    // determine the signalling port of the first port in the list
                    uint targetPort = portList[ 0 ];

                    // if the list contains more than one port matching this port...
                    if ( portList.FindAll( delegate( uint port ) { return port == targetPort; } ).Count > 1 )
                    {
                        // With two ports per card the list holds at most two entries, so comparing
                        // against the first entry finds any duplicate. For example, if lines 3 and
                        // 4 both use 5060, the error lists "3, 4".
                        errors.Add( string.Format( Resources.IdVoIPCardSIPSignallingPortsMustBeUnique, lineString ) );
                    }
                }
            }
        }

        /// <summary>
        /// Requires the RTP port ranges of the enabled lines on one card not to overlap. Each card
        /// is checked on its own, and the error lists all enabled lines of that card.
        /// </summary>
        private void ValidateRtpPortStartAndEndRanges( List<string> errors )
        {
            // get the line enable list
            List<bool> lineEnableList = generalConfigPanel.LineEnableList;

            // get the VoIP line config list
            List<VoIP1Line> voipLines = voipLineConfigPanel.GetCurrentVoIPLineConfigList();

            // create a line list string
            System.Text.StringBuilder lineString = new System.Text.StringBuilder();

            const int cardQty = 2;
            const int portQty = 2;

            // iterate cards
            for ( int cardIndex = 0; cardIndex < cardQty; cardIndex++ )
            {
                // Reset for each card. The range is taken from the first enabled line of the card,
                // and each later enabled line is compared against it.
                uint rangeStart = 0;
                uint rangeEnd = 0;
                bool errorDetected = false;

                // start with a clean list
                lineString.Clear();

                // iterate lines
                for ( int lineIndex = 0; lineIndex < device.Lines.Count; lineIndex++ )
                {
                    // if the line index belongs to the current card...
                    // and the line is enabled...
                    if ( lineEnableList[ lineIndex ] && cardIndex == ( ( lineIndex ) / portQty ) )
                    {
                        // if the stringbuilder is empty
                        if ( lineString.Length == 0 )
                        {
                            // just add the line
                            lineString.Append( lineIndex + 1 );

                            // initialize the range
                            rangeStart = voipLines[ lineIndex ].AdvancedOptions.RTPPortStart;
                            // The three tests together detect any overlap, including full
                            // enclosure. For example, a range of 10000 to 10099 against 10050 to
                            // 10149 is caught by the start test, and 9000 to 11000 is caught by
                            // the enclosure test. Touching ends such as 10099 count as overlap
                            // because the bounds are inclusive.
                            rangeEnd = voipLines[ lineIndex ].AdvancedOptions.RTPPortEnd;
                        }
                        else
                        {
                            // otherwise, use a leading comma everytime
                            lineString.AppendFormat( ", {0}", lineIndex + 1 );

                            // determine rtp port start
                            uint rtpPortStart = voipLines[ lineIndex ].AdvancedOptions.RTPPortStart;

                            // determine rtp port end
                            uint rtpPortEnd = voipLines[ lineIndex ].AdvancedOptions.RTPPortEnd;

                            // if the rtp start port is within the range...
                            if ( rtpPortStart >= rangeStart && rtpPortStart <= rangeEnd )
                            {
                                // update error flag
                                errorDetected = true;
                            }
                            // ...or if the rtp end port is within the range...
                            else if ( rtpPortEnd >= rangeStart && rtpPortEnd <= rangeEnd )
                            {
                                // update error flag
                                errorDetected = true;
                            }
                            // ...or if the rtp ports enclose the range...
                            else if ( rtpPortStart <= rangeStart && rtpPortEnd >= rangeEnd )
                            {
                                // update error flag
                                errorDetected = true;
                            }
                        }
                    }
                }

                // if error detected based on line comparison...
                if ( errorDetected )
                {
                    // ...add an error
                    errors.Add( string.Format( Resources.IdVoIPCardRtpPortRangesMustNotOverlap, lineString ) );
                }
            }
        }

        /// <summary>
        /// For each card with a static address, checks that the proxy, outbound proxy, static NAT
        /// public address and STUN server of each enabled line are not the card's own address. When
        /// the card has no gateway, these addresses must also lie in the card's subnet, because
        /// there is no route beyond it.
        /// </summary>
        private void ValidateIPAddresses( List<string> errors )
        {
            // define the port quantity
            const int portQty = 2;

            // get the line enable list
            List<bool> lineEnableList = generalConfigPanel.LineEnableList;

            // get the VoIP card config list
            List<VoIP1Card> voipCards = voipCardConfigPanel.GetCurrentVoIPCardConfigList();

            // get the VoIP line config list
            List<VoIP1Line> voipLines = voipLineConfigPanel.GetCurrentVoIPLineConfigList();

            // iterate the cards
            for ( int cardIndex = 0; cardIndex < voipCards.Count; cardIndex++ )
            {
                // get the voip card
                VoIP1Card voipCard = voipCards[ cardIndex ];

                // if the card's address is not set to automatic (and is valid)
                if ( !voipCard.DhcpEnable && !voipCard.IPAddress.Equals( IPAddress.Any ) )
                {
                    for ( int portIndex = 0; portIndex < portQty; portIndex++ )
                    {
                        // determine the line index
                        int lineIndex = ( cardIndex * portQty ) + portIndex;

                        // determine line enable
                        if ( lineEnableList[ lineIndex ] )
                        {
                            // get the voip line
                            VoIP1Line voipLine = voipLines[ lineIndex ];

                            // determine the proxy address
                            IPAddress proxyAddress = IPAddress.Any;

                            // if the proxy address parses and is IPv4...
                            if ( IPAddress.TryParse( voipLine.ProxyAddress, out proxyAddress ) &&
                                proxyAddress.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork )
                            {
                                // the proxy and card addresses must not be the same
                                if ( proxyAddress.Equals( voipCard.IPAddress ) )
                                {
                                    // Matching the card address is reported first. The subnet test
                                    // runs only when the addresses differ and the gateway is
                                    // 0.0.0.0.
                                    errors.Add( string.Format( Resources.IdVoIPLineLevelAddressMustBeDifferentFromCardIPAddress,
                                        lineIndex + 1, Resources.IdProxyAddress,
                                        voipLine.ProxyAddress, voipCard.IPAddress ) );
                                }
                                else if ( voipCard.Gateway.Equals( IPAddress.Any ) &&
                                    !ValidationToolIPAddressIsOnSubnet.Validate( proxyAddress, voipCard.IPAddress, voipCard.SubnetMask ) )
                                {
                                    errors.Add( string.Format( Resources.IdVoIPLineLevelAddressMustBeInSubnetAsCardIPAddress,
                                        lineIndex + 1, Resources.IdProxyAddress,
                                        voipLine.ProxyAddress, voipCard.IPAddress ) );
                                }
                            }

                            // determine the outbound proxy address
                            IPAddress outboundProxyAddress = IPAddress.Any;

                            // if the outbound proxy address parses and is IPv4...
                            if ( IPAddress.TryParse( voipLine.OutboundProxyAddress, out outboundProxyAddress ) &&
                                outboundProxyAddress.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork )
                            {
                                // the outbound proxy and card addresses must not be the same
                                if ( outboundProxyAddress.Equals( voipCard.IPAddress ) )
                                {
                                    // Same rules as for the proxy. Text that does not parse, host
                                    // names and IPv6 addresses are never compared, because
                                    // TryParse or the address family test fails first.
                                    errors.Add( string.Format( Resources.IdVoIPLineLevelAddressMustBeDifferentFromCardIPAddress,
                                        lineIndex + 1, Resources.IdOutboundProxyAddress,
                                        voipLine.OutboundProxyAddress, voipCard.IPAddress ) );
                                }
                                else if ( voipCard.Gateway.Equals( IPAddress.Any ) &&
                                    !ValidationToolIPAddressIsOnSubnet.Validate( outboundProxyAddress, voipCard.IPAddress, voipCard.SubnetMask ) )
                                {
                                    errors.Add( string.Format( Resources.IdVoIPLineLevelAddressMustBeInSubnetAsCardIPAddress,
                                        lineIndex + 1, Resources.IdOutboundProxyAddress,
                                        voipLine.OutboundProxyAddress, voipCard.IPAddress ) );
                                }
                            }

                            // if NAT static is enabled
                            if ( voipLine.AdvancedOptions.NATStaticEnable &&
                                !voipLine.AdvancedOptions.NATStaticPublicAddress.Equals( IPAddress.Any ) )
                            {
                                // the NAT static public address and card addresses must not be the same
                                if ( voipLine.AdvancedOptions.NATStaticPublicAddress.Equals( voipCard.IPAddress ) )
                                {
                                    // The static NAT address is already an IPAddress, so no
                                    // parsing is needed. It is only checked when NAT static is
                                    // enabled and the address is not 0.0.0.0.
                                    errors.Add( string.Format( Resources.IdVoIPLineLevelAddressMustBeDifferentFromCardIPAddress,
                                        lineIndex + 1, Resources.IdNATStaticPublicAddress,
                                        voipLine.AdvancedOptions.NATStaticPublicAddress, voipCard.IPAddress ) );
                                }
                                else if ( voipCard.Gateway.Equals( IPAddress.Any ) &&
                                    !ValidationToolIPAddressIsOnSubnet.Validate( voipLine.AdvancedOptions.NATStaticPublicAddress, voipCard.IPAddress, voipCard.SubnetMask ) )
                                {
                                    errors.Add( string.Format( Resources.IdVoIPLineLevelAddressMustBeInSubnetAsCardIPAddress,
                                        lineIndex + 1, Resources.IdNATStaticPublicAddress,
                                        voipLine.AdvancedOptions.NATStaticPublicAddress, voipCard.IPAddress ) );
                                }
                            }

                            // if STUN is enabled
                            if ( voipLine.AdvancedOptions.STUNEnable )
                            {
                                // determine the STUN server address
                                IPAddress stunServerAddress = IPAddress.Any;

                                // if the STUN server address parses and is IPv4...
                                if ( IPAddress.TryParse( voipLine.AdvancedOptions.STUNServerAddress, out stunServerAddress ) &&
                                    stunServerAddress.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork )
                                {
                                    // the STUN server and card addresses must not be the same
                                    if ( stunServerAddress.Equals( voipCard.IPAddress ) )
                                    {
                                        // The STUN server is only checked when STUN is enabled on
                                        // the line.
                                        errors.Add( string.Format( Resources.IdVoIPLineLevelAddressMustBeDifferentFromCardIPAddress,
                                            lineIndex + 1, Resources.IdSTUNServerAddress,
                                            voipLine.AdvancedOptions.STUNServerAddress, voipCard.IPAddress ) );
                                    }
                                    else if ( voipCard.Gateway.Equals( IPAddress.Any ) &&
                                        !ValidationToolIPAddressIsOnSubnet.Validate( stunServerAddress, voipCard.IPAddress, voipCard.SubnetMask ) )
                                    {
                                        errors.Add( string.Format( Resources.IdVoIPLineLevelAddressMustBeInSubnetAsCardIPAddress,
                                            lineIndex + 1, Resources.IdSTUNServerAddress,
                                            voipLine.AdvancedOptions.STUNServerAddress, voipCard.IPAddress ) );
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When a card prefers SIPS certificates, every enabled line on that card must have a SIPS
        /// keyword. A null or empty keyword fails; other card preferences skip the check.
        /// </summary>
        private void ValidateSipsKeywords( List<string> errors )
        {
            // define the port quantity
            const int portQty = 2;

            // get the line enable list
            List<bool> lineEnableList = generalConfigPanel.LineEnableList;

            // get the VoIP card config list
            List<VoIP1Card> voipCards = voipCardConfigPanel.GetCurrentVoIPCardConfigList();

            // get the VoIP line config list
            List<VoIP1Line> voipLines = voipLineConfigPanel.GetCurrentVoIPLineConfigList();

            // iterate the cards
            for ( int cardIndex = 0; cardIndex < voipCards.Count; cardIndex++ )
            {
                // if the card is configured for preferred SIPS...
                if ( voipCards[ cardIndex ].AdvancedOptions.CertificatePreference == VoIP1Certificate.Keyword )
                {
                    // Line indices card * 2 and card * 2 + 1 are the card's two lines.
                    for ( int portIndex = 0; portIndex < portQty; portIndex++ )
                    {
                        // determine the line index
                        int lineIndex = ( cardIndex * portQty ) + portIndex;

                        // determine line enable
                        if ( lineEnableList[ lineIndex ] )
                        {
                            // if the SIPS keyword is empty...
                            if ( string.IsNullOrEmpty( voipLines[ lineIndex ].SipsKeyword ) )
                            {
                                // ...there's an error
                                errors.Add( string.Format( Resources.IdVoIPLineSipsKeywordMustBeConfigured, lineIndex + 1 ) );
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// A VLAN change on a card is copied to both of its lines, for example card 1 updates lines
        /// 2 and 3. The change is then reported as a general change so the dialog is marked
        /// modified.
        /// </summary>
        private void OnVLanEnableChanging( object sender, VoIPCardOptionChangedEventArgs e )
        {
            // update each line's VLAN enable being changed
            for ( int portIndex = 0; portIndex < 2; portIndex++ )
            {
                // determine the line index from each card index
                int lineIndex = ( e.CardIndex * 2 ) + portIndex;

                // update the line's VLAN enable value
                voipLineConfigPanel.UpdateVLanEnableOption( lineIndex, e.VLanEnable );
            }

            // call the event handler
            OnConfigGeneralChanged( sender, e );
        }

        /// <summary>
        /// Same card-to-lines pattern for the QoS mode.
        /// </summary>
        private void OnQoSModeChanging( object sender, VoIPCardOptionChangedEventArgs e )
        {
            // update each line's QoS mode being changed
            for ( int portIndex = 0; portIndex < 2; portIndex++ )
            {
                // determine the line index from each card index
                int lineIndex = ( e.CardIndex * 2 ) + portIndex;

                // update the line's QoS Mode value
                voipLineConfigPanel.UpdateQoSMode( lineIndex, e.QoSMode );
            }

            // call the event handler
            OnConfigGeneralChanged( sender, e );
        }

        /// <summary>
        /// Same card-to-lines pattern for the SIP transport.
        /// </summary>
        private void OnSipTransportChanging( object sender, VoIPCardOptionChangedEventArgs e )
        {
            // update each line's SIP transport being changed
            for ( int portIndex = 0; portIndex < 2; portIndex++ )
            {
                // determine the line index from each card index
                int lineIndex = ( e.CardIndex * 2 ) + portIndex;

                // update the line's SIP transport value
                voipLineConfigPanel.UpdateSipTransport( lineIndex, e.SipTransport );
            }

            // call the event handler
            OnConfigGeneralChanged( sender, e );
        }
        #endregion

        #region Live Control Members

        /// <summary>
        /// Fills the data source with copies of each line's live control, so edits in the dialog do
        /// not touch the device objects until they are committed. Inserting at LineNumber - 1
        /// places each copy at its line index only if the lines are visited in ascending order
        /// starting with line 1.
        /// </summary>
        protected override void PopulateLiveControlDataSource()
        {
            // create the line copier
            CopyVoIP1LineLiveControl lineCopier = new CopyVoIP1LineLiveControl();

            // create the VoIP card copier
            CopyVoIP1Card cardCopier = new CopyVoIP1Card();

            // iterate device lines
            foreach ( TelcoLine line in device.Lines )
            {
                // create a copy of the line's live control
                VoIP1LineLiveControl lineCopy = lineCopier.Copy( line.LiveControl as VoIP1LineLiveControl );

                // insert the lineCopy into the data source
                lineLiveControlDataSource.Insert( line.LineNumber - 1, lineCopy );
            }
        }

        /// <summary>
        /// Shows the live data of the selected line. An index outside the data source is ignored
        /// rather than raising an error.
        /// </summary>
        protected override void PopulateLiveControls( int lineIndex )
        {
            if ( lineIndex >= 0 && lineIndex < lineLiveControlDataSource.Count )
            {
                // call the base class synchronization retrieval method
                base.PopulateLiveControls( lineIndex );

                // set the live control voip general panel detail
                liveCtrlVoIPGeneralPanel.SetControlDetail( lineLiveControlDataSource[ lineIndex ] as VoIP1LineLiveControl );

                // set the network metering panel detail
                networkMeteringPanel.SetControlDetail( lineIndex );
            }
        }

        /// <summary>
        /// After the base commits the DSP data, the general panel writes its checkbox values back.
        /// </summary>
        protected override void CommitDspControlData( int lineIndex )
        {
            // call the base method
            base.CommitDspControlData( lineIndex );

            // set the checkbox control's data
            liveCtrlVoIPGeneralPanel.SetEntityDetail();
        }

        /// <summary>
        /// The general panel's transmit state follows the base, so it stops sending when live
        /// control is off.
        /// </summary>
        protected override void EnableLiveControlTx( bool enable )
        {
            // call the base class
            base.EnableLiveControlTx( enable );

            // enable the live control tx for liveControlVoIPGeneralPanel
            liveCtrlVoIPGeneralPanel.LiveControlTxEnabled = enable;
        }

        /// <summary>
        /// The base blocks come first, then one set of VoIP general blocks per line. deviceTypeId
        /// is passed by reference, so the value the base sets is the one used for the VoIP blocks.
        /// </summary>
        protected override List<ConfigBlockLiveControl> GetLiveControlBlocksToRequest( ref DeviceTypeId deviceTypeId )
        {
            // call the base class
            List<ConfigBlockLiveControl> lcBlocks = new List<ConfigBlockLiveControl>();
            lcBlocks.AddRange( base.GetLiveControlBlocksToRequest( ref deviceTypeId ) );

            // request the VoIP specific device constraint level
            for ( int lineIndex = 0; lineIndex < device.Lines.Count; lineIndex++ )
            {
                // Line numbers in the blocks are 1-based.
                lcBlocks.AddRange( liveCtrlVoIPGeneralPanel.GetLiveControlConfigBlocksToRequest( deviceTypeId, lineIndex + 1 ) );
            }

            return lcBlocks;
        }

        /// <summary>
        /// Adds each line's voice, tone and call blocks to the hardware device's list, which must
        /// already exist in the base dictionary under this device's type id.
        /// </summary>
        protected override Dictionary<DeviceTypeId, List<ConfigBlockLiveControl>> GetLiveControlBlocksToSendImmediately()
        {
            // get the device type id
            DeviceTypeId deviceTypeId = device.GetDeviceTypeId();

            // create a config block collection
            Dictionary<DeviceTypeId, List<ConfigBlockLiveControl>> configBlocks = base.GetLiveControlBlocksToSendImmediately();

            // get the HardwareDevice config block list
            List<ConfigBlockLiveControl> hdBlocks = configBlocks[ deviceTypeId ];

            // iterate device lines
            for ( int lineIndex = 0; lineIndex < device.Lines.Count; lineIndex++ )
            {
                // must handle the selected line differently...
                if ( lineIndex == selectedLiveControlLineIndex )
                {
                    // add the HardwareDevice live control blocks for the selected line
                    hdBlocks.AddRange( liveCtrlVoIPGeneralPanel.GetLiveControlConfigBlocksToSend( lineIndex + 1 ) );
                }
                // ...but all other lines are easier because we're just pulling variables out of the data source
                else
                {
                    // get the line's live control data
                    VoIP1LineLiveControl lineLiveControl = lineLiveControlDataSource[ lineIndex ] as VoIP1LineLiveControl;

                    // create a ConfigStructure Codec List
                    List<ConfigStructureVoIP1LineCodec> codecs = new List<ConfigStructureVoIP1LineCodec>();

                    // iterate codecs
                    foreach ( VoIP1CodecInfo codec in lineLiveControl.Codecs )
                    {
                        // create a codec structure
                        ConfigStructureVoIP1LineCodec codecStructure = new ConfigStructureVoIP1LineCodec();

                        // initialize the codec info
                        codecStructure.Codec = codec.Codec;
                        // The codecs are copied field by field into config structures, so the
                        // block does not share the data source's codec objects.
                        codecStructure.Enable = codec.Enable;
                        codecStructure.MaxJitterBuffer = codec.MaxJitterBuffer;
                        codecStructure.MinJitterBuffer = codec.MinJitterBuffer;

                        // add it to the list
                        codecs.Add( codecStructure );
                    }

                    // add a line voice features config block to the list
                    hdBlocks.Add(
                        new ConfigBlockVoIP1LineVoiceFeatures( deviceTypeId.DeviceType, deviceTypeId.DeviceId, (byte) ( lineIndex + 1 ),
                            lineLiveControl.VadEnable, lineLiveControl.VadThreshold, codecs,
                            Project.IsTeltetiaReleaseVersion ) );

                    // add a line tones config block to the list
                    hdBlocks.Add(
                        new ConfigBlockVoIP1LineTones( deviceTypeId.DeviceType, deviceTypeId.DeviceId, (byte)( lineIndex + 1 ),
                        lineLiveControl.CallProgressToneLevel, lineLiveControl.DtmfOffTime, lineLiveControl.DtmfOnTime,
                        lineLiveControl.DtmfViaSIPInfo, lineLiveControl.LocalDtmfLevel, lineLiveControl.LocalDtmfMute,
                        lineLiveControl.OutOfBandDtmfEnable, lineLiveControl.OutOfBandDtmfPayload,
                        Project.IsTeltetiaReleaseVersion ) );

                    // add a line call features config block to the list
                    hdBlocks.Add(
                        new ConfigBlockVoIP1LineCallFeatures( deviceTypeId.DeviceType, deviceTypeId.DeviceId, (byte)( lineIndex + 1 ),
                        lineLiveControl.AutoAnswerRingCount, lineLiveControl.DirectURLDialing, lineLiveControl.RFC2543StyleHold,
                        Project.IsTeltetiaReleaseVersion ) );
                }
            }

            return configBlocks;
        }

        /// <summary>
        /// Applies a live control block received from the device. The block may arrive off the UI
        /// thread, so it is re-posted with BeginInvoke and handled later on the UI thread; the
        /// caller does not wait for it.
        /// </summary>
        protected override void OnLiveControlBlockRequestReceived( ConfigBlockLiveControl liveControlBlock )
        {
            // Invoke the delegate
            if ( InvokeRequired )
            {
                BeginInvoke( new LiveControlSetterDelegate( OnLiveControlBlockRequestReceived ), new object[] { liveControlBlock } );
            }
            else
            {
                // get the device item (line number); subtract 1 to get the line index
                byte deviceId = liveControlBlock.GetDeviceItem();

                // get the block id
                ConfigBlockTypes blockType = liveControlBlock.GUID.BlockId.BlockType;

                // deviceId is the 1-based line number. The data source is indexed with deviceId -
                // 1, while controller channels are compared with deviceId itself.
                switch ( blockType )
                {
                    case ConfigBlockTypes.BLOCK_VOIP1_LINE_VOICE:
                        {
                            // typecast the liveControlBlock to a voice features config block
                            ConfigBlockVoIP1LineVoiceFeatures voiceBlock = liveControlBlock as ConfigBlockVoIP1LineVoiceFeatures;

                            // save the live control into the data source and update the active list
                            SaveLiveControlContentToDataSource( voiceBlock, deviceId - 1 );

                            // if the block data matches currently-selected subchannel...
                            if ( liveCtrlVoIPGeneralPanel.VoiceLiveController.GetLiveControlChannel() == deviceId )
                            {
                                // The block always updates the data source, but it updates the
                                // visible panel only when its line is the channel currently shown.
                                liveCtrlVoIPGeneralPanel.SetLiveControl( liveControlBlock );
                            }
                        }
                        break;
                    case ConfigBlockTypes.BLOCK_VOIP1_LINE_TONES:
                        {
                            // typecast the liveControlBlock to a tones config block
                            ConfigBlockVoIP1LineTones tonesBlock = liveControlBlock as ConfigBlockVoIP1LineTones;

                            // save the live control into the data source and update the active list
                            SaveLiveControlContentToDataSource( tonesBlock, deviceId - 1 );

                            // if the block data matches currently-selected subchannel...
                            if ( liveCtrlVoIPGeneralPanel.ToneLiveController.GetLiveControlChannel() == deviceId )
                            {
                                liveCtrlVoIPGeneralPanel.SetLiveControl( liveControlBlock );
                            }
                        }
                        break;
                    case ConfigBlockTypes.BLOCK_VOIP1_LINE_CALL:
                        {
                            // typecast the liveControlBlock to a call features config block
                            ConfigBlockVoIP1LineCallFeatures callBlock = liveControlBlock as ConfigBlockVoIP1LineCallFeatures;

                            // save the live control into the data source and update the active list
                            SaveLiveControlContentToDataSource( callBlock, deviceId - 1 );

                            // if the block data matches currently-selected subchannel...
                            if ( liveCtrlVoIPGeneralPanel.CallLiveController.GetLiveControlChannel() == deviceId )
                            {
                                liveCtrlVoIPGeneralPanel.SetLiveControl( liveControlBlock );
                            }
                        }
                        break;
                    // Block types not handled here are passed to the base.
                    default:
                        {
                            // send it to the base method
                            base.OnLiveControlBlockRequestReceived( liveControlBlock );
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Stores received call feature values for a line. An index outside the data source is
        /// ignored.
        /// </summary>
        private void SaveLiveControlContentToDataSource( ConfigBlockVoIP1LineCallFeatures callBlock, int lineIndex )
        {
            // if the line index is valid
            if ( lineIndex >= 0 && lineIndex < lineLiveControlDataSource.Count )
            {
                // get the line live control data
                VoIP1LineLiveControl lineLiveControl = lineLiveControlDataSource[ lineIndex ] as VoIP1LineLiveControl;

                // initialize the data from the config block
                lineLiveControl.AutoAnswerRingCount = callBlock.AutoAnswerRingCount;
                lineLiveControl.DirectURLDialing = callBlock.DirectUrlDialing;
                lineLiveControl.RFC2543StyleHold = callBlock.Rfc2543StyleHold;
            }
        }

        /// <summary>
        /// Replaces the line's whole codec list with the block's list, so codecs missing from the
        /// block are removed rather than kept.
        /// </summary>
        private void SaveLiveControlContentToDataSource( ConfigBlockVoIP1LineVoiceFeatures voiceBlock, int lineIndex )
        {
            // if the line index is valid
            if ( lineIndex >= 0 && lineIndex < lineLiveControlDataSource.Count )
            {
                // get the line live control data
                VoIP1LineLiveControl lineLiveControl = lineLiveControlDataSource[ lineIndex ] as VoIP1LineLiveControl;

                // initialize the data from the config block
                lineLiveControl.Codecs.Clear();
                lineLiveControl.VadEnable = voiceBlock.VadEnable;
                lineLiveControl.VadThreshold = voiceBlock.VadThreshold;

                // iterate through codecs
                foreach ( ConfigStructureVoIP1LineCodec codec in voiceBlock.Codecs )
                {
                    // create a codec structure
                    VoIP1CodecInfo codecStructure = new VoIP1CodecInfo();

                    codecStructure.Codec = codec.Codec;
                    codecStructure.Enable = codec.Enable;
                    codecStructure.MaxJitterBuffer = codec.MaxJitterBuffer;
                    codecStructure.MinJitterBuffer = codec.MinJitterBuffer;

                    // add it to the list
                    lineLiveControl.Codecs.Add( codecStructure );
                }
            }
        }

        /// <summary>
        /// Stores received tone and DTMF values for a line. An index outside the data source is
        /// ignored.
        /// </summary>
        private void SaveLiveControlContentToDataSource( ConfigBlockVoIP1LineTones tonesBlock, int lineIndex )
        {
            // if the line index is valid
            if ( lineIndex >= 0 && lineIndex < lineLiveControlDataSource.Count )
            {
                // get the line live control data
                VoIP1LineLiveControl lineLiveControl = lineLiveControlDataSource[ lineIndex ] as VoIP1LineLiveControl;

                // initialize the data from the config block
                lineLiveControl.CallProgressToneLevel = tonesBlock.CallProgressToneLevel;
                lineLiveControl.DtmfOffTime = tonesBlock.DtmfOffTime;
                lineLiveControl.DtmfOnTime = tonesBlock.DtmfOnTime;
                lineLiveControl.DtmfViaSIPInfo = tonesBlock.DtmfViaSIPInfo;
                lineLiveControl.LocalDtmfLevel = tonesBlock.LocalDtmfLevel;
                lineLiveControl.LocalDtmfMute = tonesBlock.LocalDtmfMute;
                lineLiveControl.OutOfBandDtmfEnable = tonesBlock.OutOfBandDtmfEnable;
                lineLiveControl.OutOfBandDtmfPayload = tonesBlock.OutOfBandDtmfPayloadType;
            }
        }
        #endregion
    }
}
