/*
 * Carries two flags and a list of call action proxies, all set once by the constructor and exposed
 * only through getter properties, so the values can't be replaced after construction.
 */
using System.Collections.Generic;

using Teltetia.Core;
namespace Teltetia.Gui.Controls.DevicePanels {
    
    public class CallActionClipboardData : BaseClipboardData {
        private bool isWelcomePromptEnabled;
        private bool isContinuousActionsEnabled;
        private List<CallActionProxy> callActions;

        /// <summary>
        /// The list is stored by reference, not copied, so later changes the caller makes to it, or
        /// makes through CallActions, affect the same list.
        /// </summary>
        public CallActionClipboardData(bool isWelcomePromptEnabled, bool isContinuousActionsEnabled, List<CallActionProxy> callActions) {
            this.isWelcomePromptEnabled = isWelcomePromptEnabled;
            this.isContinuousActionsEnabled = isContinuousActionsEnabled;
            this.callActions = callActions;
        }

        public bool IsWelcomePromptEnabled {
            get {
                return this.isWelcomePromptEnabled;
            }
        }

        public bool IsContinuousActionsEnabled {
            get {
                return this.isContinuousActionsEnabled;
            }
        }

        public List<CallActionProxy> CallActions {
            get {
                return this.callActions;
            }
        }
    }
}
