using Teltetia.Devices;

namespace Teltetia.Core
{
    /// <summary>
    /// This class defines a telco (TELCO) device line.
    /// </summary>
    public class TelcoLine : DeviceEntity
    {
        private ushort bundle;
        private string description;
        private bool enabled;
        /// <summary>
        /// A byte, so line numbers range from 0 to 255.
        /// </summary>
        private byte lineNumber;
        private bool isPinAccessEnabled;
        private bool isWelcomePromptEnabled;
        private bool isContinuousActionsEnabled;
        /// <summary>
        /// All child collections are created by the parameterless constructor and have no setters.
        /// </summary>
        private BaseList<CallAction> callActions;
        private BaseList<VoicePrompt> voicePrompts;
        private BaseList<PinGroup> pinGroups;
        private PreambleMode preambleMode;
        private SortedPreambleList preambles;
        /// <summary>
        /// Null after the parameterless constructor. The overload that takes a live control chains
        /// to this() first, so the collections still exist.
        /// </summary>
        private TelcoLineLiveControl liveControl;

        /// <summary>
        /// Constructor.
        /// </summary>
        public TelcoLine()
        {
            callActions = new BaseList<CallAction>();
            voicePrompts = new BaseList<VoicePrompt>();
            pinGroups = new BaseList<PinGroup>();
            preambles = new SortedPreambleList();
        }

        /// <summary>
        /// Runs the parameterless constructor first, then stores the given live control.
        /// </summary>
        public TelcoLine(TelcoLineLiveControl liveControl) : this()
        {
            this.liveControl = liveControl;
        }

        /// <summary>
        /// Gets a collection of the line's call actions.
        /// </summary>
        public BaseList<CallAction> CallActions
        {
            get { return callActions; }
        }

        /// <summary>
        /// Gets a collection of line's voice prompts.
        /// </summary>
        public BaseList<VoicePrompt> VoicePrompts
        {
            get { return voicePrompts; }
        }

        /// <summary>
        /// Gets a collection of line's pin groups.
        /// </summary>
        public BaseList<PinGroup> PinGroups
        {
            get { return pinGroups; }
        }

        /// <summary>
        /// Gets the line's preambles.
        /// </summary>
        public SortedPreambleList Preambles
        {
            get { return preambles; }
        }

        /// <summary>
        /// Gets or sets the cobranet bundle used to handle the line's audio.
        /// </summary>
        public ushort Bundle
        {
            get { return bundle; }
            set { bundle = value; }
        }

        /// <summary>
        /// Gets or sets the preamble mode.
        /// </summary>
        public PreambleMode PreambleMode
        {
            get { return preambleMode; }
            set { preambleMode = value; }
        }
        
        /// <summary>
        /// Gets or sets the line's description.
        /// </summary>
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the line is enabled or not.
        /// </summary>
        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        /// <summary>
        /// Gets or sets the line's number.
        /// </summary>
        public byte LineNumber
        {
            get { return lineNumber; }
            set { lineNumber = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether pin access is enabled.
        /// </summary>
        public bool IsPinAccessEnabled
        {
            get { return isPinAccessEnabled; }
            set { isPinAccessEnabled = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a welcome prompt is enabled.
        /// </summary>
        public bool IsWelcomePromptEnabled
        {
            get { return isWelcomePromptEnabled; }
            set { isWelcomePromptEnabled = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether continuous actions are enabled.
        /// </summary>
        public bool IsContinuousActionsEnabled
        {
            get { return isContinuousActionsEnabled; }
            set { isContinuousActionsEnabled = value; }
        }

        public TelcoLineLiveControl LiveControl
        {
            get => liveControl;
            set => liveControl = value;
        }
    }
}
