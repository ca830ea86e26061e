/*
 * Shows two VoIP card panels as tabs and registers them with the base entityPanels and
 * entityTabPages lists in matching order. The card panels report option changes, and this panel
 * raises them again as its own events, carrying the new value and the card's index.
 * AddEventHandlers and RemoveEventHandlers attach and detach the same four handlers on each card
 * panel, so they are meant to be called in pairs. GetCurrentVoIPCardConfigList collects each
 * panel's current card configuration in tab order. VoIPCardOptionChangedEventArgs carries one
 * option value and a card index.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Services;

namespace Teltetia.Gui.Controls.DevicePanels
{
    public partial class VoIP1CardConfigPanel : BaseTelcoDeviceConfigPanel
    {
        #region Events
        /// <summary>
        /// These are raised when a card panel reports that an option is changing. CardIndex in the
        /// arguments is the panel's position in entityPanels, either 0 or 1 here.
        /// </summary>
        public event System.EventHandler<VoIPCardOptionChangedEventArgs> VLanEnableChanging;
        public event System.EventHandler<VoIPCardOptionChangedEventArgs> QoSModeChanging;
        public event System.EventHandler<VoIPCardOptionChangedEventArgs> SipTransportChanging;
        public event System.EventHandler<VoIPCardOptionChangedEventArgs> TimeSyncModeChanging;
        #endregion

        #region Constructors
        /// <summary>Creates a new instance of <see cref="VoIP1CardConfigPanel"/>.</summary>
        public VoIP1CardConfigPanel()
        {
            // This must run first because it creates the panels and tab pages that are added to
            // the lists below.
            InitializeComponent();

            entityPanels.Add(voipCardPanel1);
            entityPanels.Add(voipCardPanel2);

            // Tab pages are added in the same order as the card panels, so one index selects both
            // a card's panel and its tab.
            entityTabPages.Add(voipCardTabPage1);
            entityTabPages.Add(voipCardTabPage2);

            duplicateConfigLabel.Text = Resource.Resources.IdDuplicateVoIPCardSettings;
            audioLengthLabel.Visible = false;

            // Each card starts with its disabled panel hidden. This matches the designer padding
            // of 8, 4, 8, 8 that ShowOrHideDisabledPanels restores when show is false.
            foreach (VoIP1CardPanel entityPanel in entityPanels)
                entityPanel.ShowOrHideDisabledPanel(false);

            
            SetMenuStripState();
        }
        #endregion

        #region Overrides
        public override void LayoutControl()
        {
            base.LayoutControl();
            // Both card tabs use the same icon whatever the device type.
            voipCardTabPage1.NavIconId = ImageService.GetBitmap24x24("Single_Voip_Card.png");
            voipCardTabPage2.NavIconId = ImageService.GetBitmap24x24("Single_Voip_Card.png");
        }

        public override void ShowOrHideDisabledPanels(int entityIndex, bool show)
        {
            base.ShowOrHideDisabledPanels(entityIndex, show);
            // Showing the disabled panel narrows the tab padding to 4 on every side, and hiding it
            // restores the designer's 8, 4, 8, 8. For example, entityIndex 1 with show true sets
            // the second card tab to Padding(4). entityIndex indexes entityTabPages, which holds
            // two pages here.
            entityTabPages[entityIndex].Padding = show ?
                new Padding(4) :
                new Padding(8, 4, 8, 8);
        }
        
        public override void AddEventHandlers()
        {
            base.AddEventHandlers();

            // The cast expects every item in entityPanels to be a VoIP1CardPanel, as the
            // constructor adds.
            foreach (VoIP1CardPanel voipCardPanel in entityPanels)
            {
                // Card related events are handled here.
                voipCardPanel.VLanEnableChanging += OnVLanEnableChanging;
                voipCardPanel.QoSModeChanging += OnQoSModeChanging;
                voipCardPanel.SipTransportChanging += OnSipTransportChanging;
                voipCardPanel.TimeSyncModeChanging += OnTimeSyncModeChanging;


            }
        }

        public override void RemoveEventHandlers()
        {
            base.RemoveEventHandlers();

            // These are the same delegates that AddEventHandlers attaches, so this undoes that
            // subscription for each card panel.
            foreach (VoIP1CardPanel voipCardPanel in entityPanels)
            {
                // Card related events are handled here.
                voipCardPanel.VLanEnableChanging -= OnVLanEnableChanging;
                voipCardPanel.QoSModeChanging -= OnQoSModeChanging;
                voipCardPanel.SipTransportChanging -= OnSipTransportChanging;
                voipCardPanel.TimeSyncModeChanging -= OnTimeSyncModeChanging;
            }
        }
        #endregion

        /// <summary>
        /// Nothing happens when no one subscribes, or when the sender is not a VoIP1CardPanel found
        /// in entityPanels. Otherwise the value is read from the panel itself, not from e, and the
        /// panel's position becomes the card index. For example, a change on the second card panel
        /// gives cardIndex 1.
        /// </summary>
        private void OnVLanEnableChanging(object sender, System.EventArgs e)
        {
            if(VLanEnableChanging != null)
            {
                // Fetch the actual card configuration panel.
                VoIP1CardPanel voipCardPanel = sender as VoIP1CardPanel;
                if (voipCardPanel != null)
                {
                    // Get the index into the card list from the list of entity (card) panels.
                    int cardIndex = entityPanels.IndexOf(voipCardPanel);
                    if (cardIndex > -1)
                    {
                        // The card panel is forwarded as the sender, not this config panel.
                        VLanEnableChanging(sender,
                            new VoIPCardOptionChangedEventArgs(voipCardPanel.VLanEnable, cardIndex));
                    }
                }
            }
        }
        /// <summary>
        /// This works the same way as OnVLanEnableChanging but reports the panel's QoSMode.
        /// </summary>
        private void OnQoSModeChanging(object sender, System.EventArgs e)
        {
            if (QoSModeChanging != null)
            {
                // Fetch the actual card configuration panel.
                VoIP1CardPanel voipCardPanel = sender as VoIP1CardPanel;
                if (voipCardPanel != null)
                {
                    // Get the index into the card list from the list of entity (card) panels.
                    int cardIndex = entityPanels.IndexOf(voipCardPanel);
                    if (cardIndex > -1)
                    {
                        QoSModeChanging(sender,
                            new VoIPCardOptionChangedEventArgs(voipCardPanel.QoSMode, cardIndex));
                    }
                }
            }
        }
        /// <summary>
        /// This works the same way as OnVLanEnableChanging but reports the panel's SipTransport.
        /// </summary>
        private void OnSipTransportChanging(object sender, System.EventArgs e)
        {
            if (SipTransportChanging != null)
            {
                // Fetch the actual card configuration panel.
                VoIP1CardPanel voipCardPanel = sender as VoIP1CardPanel;
                if (voipCardPanel != null)
                {
                    // Get the index into the card list from the list of entity (card) panels.
                    int cardIndex = entityPanels.IndexOf(voipCardPanel);
                    if (cardIndex > -1)
                    {
                        SipTransportChanging(sender,
                            new VoIPCardOptionChangedEventArgs(voipCardPanel.SipTransport, cardIndex));
                    }
                }
            }
        }
        /// <summary>
        /// This works the same way as OnVLanEnableChanging but reports the panel's TimeSyncMode.
        /// </summary>
        private void OnTimeSyncModeChanging(object sender, System.EventArgs e)
        {
            if (TimeSyncModeChanging != null)
            {
                // Fetch the actual card configuration panel.
                VoIP1CardPanel voipCardPanel = sender as VoIP1CardPanel;
                if (voipCardPanel != null)
                {
                    // Get the index into the card list from the list of entity (card) panels.
                    int cardIndex = entityPanels.IndexOf(voipCardPanel);
                    if (cardIndex > -1)
                    {
                        TimeSyncModeChanging(sender,
                            new VoIPCardOptionChangedEventArgs(voipCardPanel.TimeSyncMode, cardIndex));
                    }
                }
            }
        }
        public List<VoIP1Card> GetCurrentVoIPCardConfigList()
        {
            // A new list is built on each call, with one entry per card panel in entityPanels
            // order, so element 0 belongs to the first card tab.
            List<VoIP1Card> voipCardConfigList = new List<VoIP1Card>();

            foreach (VoIP1CardPanel voipCardPanel in entityPanels)
            {
                voipCardConfigList.Add(voipCardPanel.CurrentVoIPCardConfig);
            }

            return voipCardConfigList;
        }

    }

    #region Event Arguments
    /// <summary>
    /// Each instance carries one option value plus a card index.
    /// </summary>
    public class VoIPCardOptionChangedEventArgs : System.EventArgs
    {
        #region Fields
        private bool vlanEnable;
        private QoS qosMode;
        private SIPTransport sipTransport;
        private TimeSynchronisationMode timeSyncMode;
        private int cardIndex;
        #endregion

        #region Constructors
        /// <summary>
        /// Each constructor sets only its own option and the index. The other option fields keep
        /// their defaults, which are false for the bool and the zero value for each enum, so a
        /// handler should read only the property that matches the event it handles.
        /// </summary>
        public VoIPCardOptionChangedEventArgs(bool vlanEnable, int cardIndex)
        {
            this.vlanEnable = vlanEnable;
            this.cardIndex = cardIndex;
        }
        public VoIPCardOptionChangedEventArgs(QoS qosMode, int cardIndex)
        {
            this.qosMode = qosMode;
            this.cardIndex = cardIndex;
        }
        public VoIPCardOptionChangedEventArgs(SIPTransport sipTransport, int cardIndex)
        {
            this.sipTransport = sipTransport;
            this.cardIndex = cardIndex;
        }
        public VoIPCardOptionChangedEventArgs(TimeSynchronisationMode timeSyncMode, int cardIndex)
        {
            this.timeSyncMode = timeSyncMode;
            this.cardIndex = cardIndex;
        }
        #endregion

        #region Properties
        public bool VLanEnable
        {
            get { return vlanEnable; }
            set { vlanEnable = value; }
        }
        public QoS QoSMode
        {
            get { return qosMode; }
            set { qosMode = value; }
        }
        public SIPTransport SipTransport
        {
            get { return sipTransport; }
            set { sipTransport = value; }
        }
        public TimeSynchronisationMode TimeSyncMode
        {
            get { return timeSyncMode; }
            set { timeSyncMode = value; }
        }
        /// <summary>
        /// This is the card panel's position in entityPanels, and it matches the position of that
        /// card in the list returned by GetCurrentVoIPCardConfigList.
        /// </summary>
        public int CardIndex
        {
            get { return cardIndex; }
            set { cardIndex = value; }
        }
        #endregion
    }
    #endregion
}
