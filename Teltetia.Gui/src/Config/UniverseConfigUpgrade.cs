/*
 * Gathers the per-world config upgrades of a universe into a dictionary keyed by world id,
 * together with one universe-wide flag for the ETAP user list. The flag starts false and is
 * changed only by callers.
 */
using System.Collections.Generic;
using Teltetia.Core;

namespace Teltetia.Gui.Config
{
    public class UniverseConfigUpgrade
    {
        private Dictionary<byte, WorldConfigUpgrade> _worldConfigUpgrades;
        private bool _etapUserListRequiresUpdate;

        /// <summary>
        /// Dictionary.Add throws ArgumentException if two upgrades share a world id, and a null
        /// list throws when it is enumerated.
        /// </summary>
        public UniverseConfigUpgrade(List<WorldConfigUpgrade> worldConfigUpgrades)
        {
            foreach (var value in worldConfigUpgrades)
            {
                this.WorldConfigUpgrades.Add(value.World.Id, value);
            }
        }

        /// <summary>
        /// Created on first read, so the constructor's first Add builds it and this getter never
        /// returns null.
        /// </summary>
        public Dictionary<byte, WorldConfigUpgrade> WorldConfigUpgrades
        {
            get
            {
                if (_worldConfigUpgrades == null)
                {
                    _worldConfigUpgrades = new Dictionary<byte, WorldConfigUpgrade>();
                }

                return _worldConfigUpgrades;
            }
            private set
            {
                _worldConfigUpgrades = value;
            }
        }

        public bool ETAPUserListRequiresUpdate
        {
            get
            {
                return _etapUserListRequiresUpdate;
            }
            set
            {
                _etapUserListRequiresUpdate = value;
            }
        }
    }
}
