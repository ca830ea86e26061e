/*
 * Event data carrying one UniverseEntity, which can be set after construction and is null when the
 * parameterless constructor is used.
 */
using System;
using Teltetia.Core;

namespace Teltetia.BusinessLayer
{
    public class UniverseEntityEventArgs : EventArgs
    {
        private UniverseEntity entity;

        public UniverseEntityEventArgs()
        {
        }

        public UniverseEntityEventArgs(UniverseEntity entity)
        {
            this.entity = entity;
        }

        public virtual UniverseEntity UniverseEntity
        {
            get { return entity; }
            set { entity = value; }
        }
    }
}
