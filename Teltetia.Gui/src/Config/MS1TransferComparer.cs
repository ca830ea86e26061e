/*
 * Orders MS1 transfers by ascending MS1 Id; a null transfer or MS1 throws during comparison.
 */
using System;
using System.Collections.Generic;
using Teltetia.Core;

namespace Teltetia.Gui.Config
{
    class MS1TransferComparer : IComparer<MS1Transfer>
    {
        public int Compare(MS1Transfer x, MS1Transfer y)
        {
            return x.MS1.Id.CompareTo(y.MS1.Id);
        }
    }
}
