using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// This is part of conversion from release to release 1.0.5.0
    /// </summary>
    internal class CheckLSI16EmergencyDevice : BaseCommand
    {
        #region Execute
        /// <summary>
        /// The flag is reset on every LSI from its option module, so running this again gives the
        /// same result.
        /// </summary>
        public override void Execute()
        {
            foreach(World world in Universe.Worlds)
            {
                foreach(LSI lsi in world.LSIs)
                {
                    //From here, we check if the LSI16 is using an IM16 option module.
                    //If so, we set the LSI16 as an emergency device.
                    IM16 outputModule = lsi.OptionModule as IM16;
                    // A null module, or any module other than IM16, clears the emergency flag.
                    if (outputModule is IM16)
                    {
                        lsi.IsAnEVariant = true;
                    }
                    else
                    {
                        lsi.IsAnEVariant = false;
                    }
                }
            }
        }
        #endregion
    }
}
