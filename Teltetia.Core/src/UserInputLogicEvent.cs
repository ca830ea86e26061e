/*
 * A logic event tied to one audio input channel. It also carries a paging priority, a background
 * mode, a sorted zone list, and optional signage text with an enable flag. The short constructor
 * and Initialise both give priority 1 and a Mute background, while the full constructor sets every
 * field from its arguments. ToString joins the channel name and its hardware device with the text
 * of each non-null zone.
 */
using Teltetia.Devices;
using Teltetia.Resource;
using System;

namespace Teltetia.Core
{
    [Serializable]
    public class UserInputLogicEvent : LogicEventBase
    {
        #region Constructors

        /// <summary>
        /// Zones, signage text and the signage flag stay null and false here.
        /// </summary>
        public UserInputLogicEvent(DeviceAudioInputChannel inputChannel)
        {
            this.inputChannel    = inputChannel; 
            this.pagingPriority  = 1; 
            this.backGroundMode  = BackGroundMode.Mute;
        }

        /// <summary>
        /// The arguments are stored as given, with no checks, so null zones or null text are kept
        /// as null.
        /// </summary>
        public UserInputLogicEvent(DeviceAudioInputChannel inputChannel, byte priority, BackGroundMode bgmMode, SortedZoneList zones, bool signageEnabled, string signageText)
        {
            this.inputChannel    = inputChannel;
            this.pagingPriority  = priority;
            this.backGroundMode  = bgmMode;
            this.zones           = zones;
            this.signageEnabled = signageEnabled;
            this.signageText = signageText;
        }

        #endregion

        #region Properties

        public bool SignageEnabled
        {
            get { return this.signageEnabled; }
            set { this.signageEnabled = value; }
        }

        public string SignageText
        {
            get { return this.signageText; }
            set { this.signageText = value; }
        }

        public DeviceAudioInputChannel InputChannel
        {
            get { return inputChannel; }
            set { inputChannel = value; }
        }

        public byte PagingPriority
        {
            get { return pagingPriority; }
            set { pagingPriority = value; }
        }

        public BackGroundMode BackGroundMode
        {
            get { return backGroundMode; }
            set { backGroundMode = value; }
        }

        public SortedZoneList Zones
        {
            get { return zones; }
            set { zones = value; }
        }

        #endregion // Properties

        #region Input Channel Variables
        DeviceAudioInputChannel inputChannel;
        byte pagingPriority;
        BackGroundMode backGroundMode;
        SortedZoneList zones;
        bool signageEnabled;
        string signageText;
        #endregion // Members

        /// <summary>
        /// Initialises this instance.
        /// </summary>
        public override void Initialise()
        {
            base.Initialise();

            // These are the same defaults as the single-argument constructor, except that the
            // input channel is cleared as well.
            this.inputChannel = null;
            this.pagingPriority = 1;
            this.backGroundMode = BackGroundMode.Mute;
            this.zones = null;
            this.signageText = null;
            this.signageEnabled = false;
        }

        #region Methods

        /// <summary>
        /// Return a string summarising the event.
        /// </summary>
        public override string ToString()
        {
            string returnData = string.Empty;
            if (this.inputChannel != null)
            {
                // The hardware device is formatted through its own ToString.
                returnData = string.Format("{0}; {1}", this.inputChannel.Name, this.inputChannel.HardwareDevice);
            }
            else
            {
                // Without a channel the text starts with the shared "none" resource text, and
                // zones can still be appended after it.
                returnData = Resources.IdNone;
            }

            // A null or empty zone list adds nothing. Null entries inside the list are skipped, so
            // a list holding only nulls appends "; " with nothing after it.
            if (this.zones != null && this.zones.Count > 0)
            {
                System.Collections.Generic.List<string> stringList = new System.Collections.Generic.List<string>();
                foreach (Zone zone in this.zones)
                {
                    if (zone != null)
                    {
                        stringList.Add(zone.ToString());
                    }
                }

                // Example: a channel named "Mic 1" on a device whose text is "D", with zones whose
                // text is A and B, gives "Mic 1; D; A, B".
                returnData = returnData + "; " + string.Join(", ", stringList.ToArray());
            }

            return returnData;
        }
        #endregion // Methods
    }
}
