/*
 * Exposes the base panel's selected control handles as a list of ControlHandleEventControlHandle
 * wrappers, converting in both directions each time the property is read or written.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Teltetia.Core;

namespace Teltetia.Gui.Controls
{
    public class ControlHandleEventControlHandleSelectionPanel : ControlHandleSelectionPanel
    {
        public ControlHandleEventControlHandleSelectionPanel()
        {
            AttachEventHandlers();
        }

        [Browsable(false), ReadOnly(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<ControlHandleEventControlHandle> SelectedControlHandleEventControlHandles
        {
            get
            {
                // Every read builds a new list of new wrappers, so changing the returned list does
                // not change the selection; assign the property to do that.
                List<ControlHandleEventControlHandle> controlHandleEventControlHandles = new List<ControlHandleEventControlHandle>();

                foreach (ControlHandle controlHandle in SelectedControlHandles)
                {
                    controlHandleEventControlHandles.Add(new ControlHandleEventControlHandle(controlHandle));
                }

                return controlHandleEventControlHandles;
            }

            set
            {
                // Unwraps each entry and hands the whole list to SelectedControlHandles in one
                // assignment.
                List<ControlHandle> controlHandles = new List<ControlHandle>();
                foreach (ControlHandleEventControlHandle chech in value)
                {
                    controlHandles.Add(chech.ControlHandle);
                }

                SelectedControlHandles = controlHandles;
            }
        }
    }
}
