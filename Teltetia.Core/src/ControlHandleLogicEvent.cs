/*
 * Logic event that carries a single control handle. Initialise runs the base reset and then clears
 * the handle. ToString shows the handle's name, or the resource text for none when no handle is
 * set.
 */
using Teltetia.Resource;
using System;

namespace Teltetia.Core
{
	[Serializable]
	public class ControlHandleLogicEvent : LogicEventBase
	{
        public ControlHandleLogicEvent(ControlHandle controlHandle)
		{
            this.controlHandle = controlHandle;
		}

        private ControlHandle controlHandle;
        public ControlHandle ControlHandle
		{
            get { return this.controlHandle; }
            set { this.controlHandle = value; }
		}
		#region resetLogic
		public override void Initialise()
		{
			base.Initialise();
            this.controlHandle = null;
		}
		#endregion
		#region stringMethods
		public override string ToString()
		{
            if (this.controlHandle != null)
            {
                return this.controlHandle.Name;
            }
            return Resources.IdNone;
		}
		#endregion
	}
}
