/*
 * Copies every setting of a control handle onto another handle, including its HandleId, input
 * source, output type, initial value and default state.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyControlHandle : CopyBaseEntity<ControlHandle>
    {        
        public override void Copy(ControlHandle source, ControlHandle target)
        {
            target.Name = source.Name;
            target.Description = source.Description;
            target.HandleId = source.HandleId;
            target.InputSource = source.InputSource;
            target.ControlHandleOutputType = source.ControlHandleOutputType;            
            target.InitialValue = source.InitialValue;
            target.DefaultState = source.DefaultState;
        }
    }
}
