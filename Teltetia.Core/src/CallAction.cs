using System;
using Teltetia.Devices;

namespace Teltetia.Core
{
    /// <summary>
    /// The CallAction class represents a call action object which
    /// defines an action that is triggered either as soon as the call is 
    /// answered or in response to a call action control input. 
    /// In addition this object defines the action as a page and other meta.
    /// </summary>
    public class CallAction : BaseEntity
    {
        /// <summary>
        /// All fields keep their default values until set; the constructor sets nothing.
        /// </summary>
        private int actionId;
        private DeviceControlInput controlInput;
        private ControlInputAction action;
        /// <summary>
        /// The three prompt flags are independent values; this class does not enforce how they
        /// combine.
        /// </summary>
        private bool isPageNowPromptEnabled;
        private bool isPageEndingPromptEnabled;
        private bool isPageRecordedPromptEnabled;
        // Pages will be executed after hang up.
        private bool isTransmitPageAfterHangUp;
        /// <summary>
        /// Null until assigned.
        /// </summary>
        private RepeatingPageAction repeatingPageAction;

        /// <summary>
        /// Constructor.
        /// </summary>
        public CallAction() : base()
        {
        }

        /// <summary>
        /// Gets or sets the action id.
        /// </summary>
        public int ActionId
        {
            get { return actionId; }
            set { actionId = value; }
        }

        /// <summary>
        /// Gets or sets the control input.
        /// </summary>
        public DeviceControlInput ControlInput
        {
            get { return controlInput; }
            set { controlInput = value; }
        }

        /// <summary>
        /// Gets or sets the action.
        /// </summary>
        public ControlInputAction Action
        {
            get { return action; }
            set { action = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to play the page now prompt
        /// before the page contents is transmitted.
        /// </summary>
        public bool IsPageNowPromptEnabled
        {
            get { return isPageNowPromptEnabled; }
            set { isPageNowPromptEnabled = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to play the page ending prompt
        /// after the page contents is transmitted.
        /// </summary>
        public bool IsPageEndingPromptEnabled
        {
            get { return isPageEndingPromptEnabled; }
            set { isPageEndingPromptEnabled = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to replace the page now prompt
        /// with the recorded page now prompt.
        /// </summary>
        public bool IsPageRecordedPromptEnabled
        {
            get { return isPageRecordedPromptEnabled; }
            set { isPageRecordedPromptEnabled = value; }
        }

        /// <summary>
        /// When true, the page is transmitted after the caller hangs up.
        /// </summary>
        public bool IsTransmitPageAfterHangUp
        {
            get => isTransmitPageAfterHangUp;
            set => isTransmitPageAfterHangUp = value;
        }

        /// <summary>
        /// Gets or sets the repeating page action.
        /// </summary>
        public RepeatingPageAction RepeatingPageAction
        {
            get => repeatingPageAction;
            set => repeatingPageAction = value;

        }
    }
}
