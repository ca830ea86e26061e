using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    /// <summary>
    /// Pastes the settings of source WR to a target WR
    /// </summary>
    public class PasteWR1 : PasteHardwareDevice<Core.WR1>
    {

        // Attributes
        private readonly CopyZone copyZone;
        /// <summary>
        /// Maps the copied zone to the equivalent zone in the target's world.
        /// </summary>
        private readonly ZoneResolver zoneResolver;

        /// <summary>
        /// PasteWR constructor
        /// </summary>
        public PasteWR1() : base(Manager.WR1, PasteContexts.ConfigurationSettings)
        {
            this.copyZone = new CopyZone();
            this.zoneResolver = new ZoneResolver();
        }

        /// <summary>
        /// Paste WR Audio and Live Control settings.
        /// </summary>
        /// <param name="source">source WR</param>
        /// <param name="target">target WR</param>
        protected override void PasteAudioAndLiveControlSettings(WR1 source, WR1 target)
        {
        }

        /// <summary>
        /// Paste the configuration settings.
        /// </summary>
        /// <param name="source">source WR</param>
        /// <param name="target">target WR</param>
        /// <param name="isPasteSpecial">Flag indicating that paste is a Paste Special</param>
        protected override void PasteConfigurationSettings(WR1 source, WR1 target, bool isPasteSpecial)
        {
            if (source.Zone != null)
            {
                // Copy then resolve: the copy detaches the zone from the source project and
                // Resolve swaps it for the matching zone in the target world.
                target.Zone = this.copyZone.Copy(source.Zone);
                target.Zone = this.zoneResolver.Resolve(target.Zone, target.World);
            }
            else
            {
                // A source with no zone clears the target's zone as well.
                target.Zone = null;
            }
        }
    }
}
