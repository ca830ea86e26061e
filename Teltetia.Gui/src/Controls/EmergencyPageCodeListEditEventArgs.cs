/*
 * Event data holding a settable list of emergency page codes, which is stored and returned by
 * reference with no copy or null check.
 */
using System;
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Resource;
using Teltetia.Gui.Commands;

namespace Teltetia.Gui.Controls
{
    public class EmergencyPageCodeListEditEventArgs : EventArgs
    {
        #region Public fields

        private List<UpdatableEmergencyPageCode> mPageCodes;
        public List<UpdatableEmergencyPageCode> PageCodes
        {
            get { return mPageCodes; }
            set { mPageCodes = value; }
        }

        #endregion
    }
}
