/*
 * Copies a telco call action's name, id, action kind and page prompt flags onto another. When the
 * source has a device control input, the target gets a separate copy of it. CopyTelcoLine uses
 * this copier for each line's call action list.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyCallAction : CopyBaseEntity<CallAction>
    {
        /// <summary>
        /// A single helper is created once and reused for every nested control input copy.
        /// </summary>
        private CopyDeviceControlInput copyControlInput;

        public CopyCallAction()
        {
            this.copyControlInput = new CopyDeviceControlInput();
        }

        public override void Copy(CallAction source, CallAction target)
        {
            target.Name = source.Name;
            target.ActionId = source.ActionId;
            target.Action = source.Action;
            target.IsPageNowPromptEnabled = source.IsPageNowPromptEnabled;
            target.IsPageEndingPromptEnabled = source.IsPageEndingPromptEnabled;
            target.IsPageRecordedPromptEnabled = source.IsPageRecordedPromptEnabled;
            target.IsTransmitPageAfterHangUp = source.IsTransmitPageAfterHangUp;
            target.RepeatingPageAction = source.RepeatingPageAction;

            // With no source control input, the target keeps whatever control input it already
            // had; it is not cleared to null.
            if (source.ControlInput != null)
                target.ControlInput = copyControlInput.Copy(source.ControlInput, null);
        }
    }
}
