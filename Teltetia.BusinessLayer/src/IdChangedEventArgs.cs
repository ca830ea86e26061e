/*
 * Event data for an IdEntity whose byte Id has changed, keeping the entity together with the Id it
 * had before the change.
 */
using Teltetia.Core;
using System;

namespace Teltetia.BusinessLayer
{
    public class IdChangedEventArgs : System.EventArgs
    {
        private IdEntity idEntity;
        private byte oldId;

        public IdChangedEventArgs(IdEntity idEntity, byte oldId)
        {
            this.idEntity = idEntity;
            this.oldId = oldId;
        }

        public IdEntity IdEntity
        {
            get { return this.idEntity; }
        }

        public byte OldId
        {
            get { return this.oldId; }
        }
    }
}
