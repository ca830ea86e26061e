/*
 * Smoke-test command for background sources that works only in the first world. Execute makes one
 * zone and turns every input channel of the first VI6 into a named Background channel in that
 * zone's background list. It then points channel 0 of every VO4 and VA8600 in the world at that
 * zone. The hardware check inspects only the first world, and the universe check accepts any
 * structure.
 */
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Commands;
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.Gui.Commands
{
    public class SmokeTest5 : BaseSmokeTestCommand
    {
        #region Constructors

        public SmokeTest5()
            : base()
        {
            this.Name = "Smoke Test 5";
        }

        #endregion

        #region Properties

        public override string RequiredHardwareConfiguration
        {
            get { return "Requires 1 VI6 and an Output Device (VO4 or VA8600)"; }
        }

        public override string RequiredUniverseConfiguration
        {
            get { return "Any"; }
        }

        public override string DescriptionOfTest
        {
            get { return "Tests Background Selection"; }
        }

        #endregion

        #region Methods

        public override void Execute()
        {
            base.Execute();

            if (this._canExecuteCommand)
            {
                // Only the first world is used, even in a multi-world universe.
                World world = Project.Universe.Worlds[0];
                Zone zone = CreateBasicZone(world, this.Name + " Zone");
                foreach (DeviceAudioInputChannel vi6Input in world.VI6s[0].InputChannels)
                {
                    // Channels are named by number, e.g. channel 3 becomes 'Source 3'. Each
                    // channel is saved before it is added to the zone.
                    vi6Input.Name = "Source " + vi6Input.ChannelNumber;
                    vi6Input.InputChannelType = InputChannelType.Background;
                    UpdateCoreCommand.Execute(vi6Input, true);
                    zone.BackgroundChannels.Add(ZoneBackgroundChannelCollection.CreateZoneBackgroundSourceEntity(vi6Input));
                }

                // Unlike SmokeTest2, every VO4 and VA8600 in the world is pointed at the zone, not
                // just the first one.
                foreach (VO4 vo4 in world.VO4s)
                {
                    vo4.OutputChannels[0].Zone = zone;
                    // Device ids are formatted as two-digit uppercase hex, e.g. id 10 gives 'Smoke
                    // Test 5 - 0A'.
                    vo4.Name = this.Name + " - " + vo4.Id.ToString("X2");
                    UpdateCoreCommand.Execute(vo4, true);
                }

                foreach (VA8600 va8600 in world.VA8600s)
                {
                    va8600.OutputChannels[0].Zone = zone;
                    va8600.Name = this.Name + " - " + va8600.Id.ToString("X2");
                    UpdateCoreCommand.Execute(va8600, true);
                }
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Requires a VI6 plus a VO4 or VA8600 in the first world. Other worlds are not inspected,
        /// even if they hold the hardware.
        /// </summary>
        protected override bool IsHardwareNeededForConfigurationPresent()
        {
            bool result = false;

            World world = Project.Universe.Worlds[0];

            if (world.VI6s.Count > 0)
            {
                if (world.VO4s.Count > 0 || world.VA8600s.Count > 0)
                {
                    result = true;
                }
            }

            return result;
        }

        protected override bool IsUniverseStructureCorrect()
        {
            return true;
        }

        #endregion
    }
}
