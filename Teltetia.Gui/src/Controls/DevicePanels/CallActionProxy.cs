/*
 * Acts as an edit buffer for a CallAction. The constructor copies the action's settings into the
 * proxy's own fields, and the UI edits those fields through the properties. Execute then writes
 * every buffered value back onto the wrapped CallAction, so the underlying object stays unchanged
 * until Execute is called. ControlInput is the exception: it is never copied in and is only
 * derived from the control-input proxy at Execute time.
 */
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.Gui.Controls.DevicePanels
{
    public class CallActionProxy
    {
        /// <summary>
        /// The object Execute writes to; replacing it through the setter redirects the write-back
        /// without reloading the buffered fields.
        /// </summary>
        CallAction callAction;

        int actionId;
        /// <summary>
        /// Supplies ControlInput on Execute; a null proxy clears the action's ControlInput.
        /// </summary>
        VirtualControlInputLogicEventProxy controlInputProxy;
        ControlInputAction action;
        bool isPageNowPromptEnabled;
        bool isPageEndingPromptEnabled;
        bool isPageRecordedPromptEnabled;
        bool isTransmitPageAfterHangUp;
        RepeatingPageAction repeatingPageAction;
        /// <summary>
        /// Only stored and exposed here; nothing in this class reads it.
        /// </summary>
        bool isNew;

        public CallAction CallAction
        {
            get { return callAction; }
            set { callAction = value; }
        }

        public int ActionId
        {
            get { return actionId; }
            set { actionId = value; }
        }

        public VirtualControlInputLogicEventProxy ControlInputProxy
        {
            get { return controlInputProxy; }
            set { controlInputProxy = value; }
        }

        public LogicInputEventType InputEventType
        {
            // A missing proxy reports None instead of throwing, so bindings can read this before
            // an input is chosen.
            get { return (controlInputProxy == null) ? LogicInputEventType.None : controlInputProxy.InputEventType; }
        }

        public LogicEventBase InputEventValue
        {
            get { return (controlInputProxy == null) ? null : controlInputProxy.InputEventValue; }
        }

        public ControlInputAction Action
        {
            get { return action; }
            set { action = value; }
        }

        public bool IsPageNowPromptEnabled
        {
            get { return isPageNowPromptEnabled; }
            set { isPageNowPromptEnabled = value; }
        }

        public bool IsPageEndingPromptEnabled
        {
            get { return isPageEndingPromptEnabled; }
            set { isPageEndingPromptEnabled = value; }
        }

        public bool IsPageRecordedPromptEnabled
        {
            get { return isPageRecordedPromptEnabled; }
            set { isPageRecordedPromptEnabled = value; }
        }

        public bool IsTransmitPageAfterHangUp
        {
            get { return isTransmitPageAfterHangUp; }
            set { isTransmitPageAfterHangUp = value; }
        }

        public RepeatingPageAction RepeatingPageAction
        {
            get { return repeatingPageAction; }
            set { repeatingPageAction = value; }
        }


        public bool IsNew
        {
            get { return isNew; }
            set { isNew = value; }
        }

        public CallActionProxy(CallAction callAction, VirtualControlInputLogicEventProxy controlInputProxy, bool isNew)
        {
            this.callAction = callAction;
            this.controlInputProxy = controlInputProxy;
            this.isNew = isNew;
            // Must run after callAction is assigned, because PrepareForEditing dereferences it; a
            // null callAction throws here.
            PrepareForEditing();
        }

        private void PrepareForEditing()
        {
            // ControlInput is deliberately not read back here, since Execute rebuilds it from
            // controlInputProxy.
            actionId = this.callAction.ActionId;
            action = this.callAction.Action;

            isPageNowPromptEnabled = this.callAction.IsPageNowPromptEnabled;
            isPageEndingPromptEnabled = this.callAction.IsPageEndingPromptEnabled; ;
            isPageRecordedPromptEnabled = this.callAction.IsPageRecordedPromptEnabled; ;
            isTransmitPageAfterHangUp = this.callAction.IsTransmitPageAfterHangUp; ;
            repeatingPageAction = this.callAction.RepeatingPageAction;
        }

        /// <summary>
        /// Copies every buffered value back in one pass, and calling it twice writes the same
        /// values again.
        /// </summary>
        public void Execute()
        {
            this.callAction.ActionId = actionId;
            this.callAction.Action = action;
            // For example, a null proxy leaves the action with a null ControlInput even if it had
            // one before.
            this.callAction.ControlInput = (controlInputProxy == null) ? null : controlInputProxy.DeviceControlInput;

            this.callAction.IsPageNowPromptEnabled = isPageNowPromptEnabled;
            this.callAction.IsPageEndingPromptEnabled = isPageEndingPromptEnabled;
            this.callAction.IsPageRecordedPromptEnabled = isPageRecordedPromptEnabled;
            this.callAction.IsTransmitPageAfterHangUp = isTransmitPageAfterHangUp;
            this.callAction.RepeatingPageAction = repeatingPageAction;
        }
    }
}
