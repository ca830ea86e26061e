/*
 * Pairs an editable zone with the core DigitalSignageEventZone of a digital signage event. A
 * wrapper built from a zone alone has no core zone until Execute. Execute always makes a new core
 * zone from the editable zone's core Zone, replacing any it held.
 */
using System;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Commands;
using Teltetia.Core;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
    [Serializable]
    public class UpdatableDigitalSignageEventZone : ICommand
    {
        #region Properties

        public UpdatableZone Zone
        {
            get { return mZone; }
        }

        public DigitalSignageEventZone DigitalSignageEventZone
        {
            get { return this.mDigitalSignageEventZone; }
        }



        #endregion

        #region Fields

        private UpdatableZone mZone;
        private DigitalSignageEventZone mDigitalSignageEventZone;

        #endregion

        #region Constructors

        public UpdatableDigitalSignageEventZone(UpdatableZone zone)
        {
            mZone = zone;
        }

        /// <summary>
        /// Loads an existing core zone and finds the matching editable zone in the given world.
        /// </summary>
        public UpdatableDigitalSignageEventZone(World world, DigitalSignageEventZone dsez)
        {
            this.mDigitalSignageEventZone = dsez;
            this.mZone = WorldAdapter.GetUpdatableZone(world, world, dsez.Zone);
        }


        #endregion

        #region ICommand Members

        public void Execute()
        {            
            this.mDigitalSignageEventZone = new DigitalSignageEventZone(this.mZone.Zone);            
        }
        #endregion
    }
}
