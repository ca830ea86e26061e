/*
 * Empty abstract base that the clipboard data classes derive from.
 */
namespace Teltetia.Gui.Controls.DevicePanels {
    public abstract class BaseClipboardData {
        protected BaseClipboardData() {
           
        }
    }
}
