/*
 * Event data holding one read-write flag, Allowed, which stays false until someone sets it.
 */
using System;

namespace Teltetia.Gui.Controls
{
    public class CanRemoveFromViewArg : EventArgs
    {
        #region Variables
        bool allowed; 
        #endregion

        public CanRemoveFromViewArg()
        {
        }

        public bool Allowed
        {
            get { return allowed; }
            set { allowed = value; }
        }
    }
}
