/*
 * Lets a hardware device produce a copy of itself and list its paste-special items.
 */
using Teltetia.Core;
using System.Collections.Generic;

namespace Teltetia.BusinessLayer.Clipboard
{
    public interface ICopyHardwareDevice
    {
        HardwareDevice Copy();

        List<PasteSpecialItem> PasteSpecialItems { get; }
    }
}
