/*
 * Smoke test that sets up paging priorities in a single-world universe: three page codes with
 * priorities 1, 2 and 3 are made for one shared zone, the zone is routed to the first output
 * channel of an output device, and the page codes are given to the first paging station. The base
 * Execute runs the universe check and then the hardware check and clears _canExecuteCommand on
 * either failure, so the setup here runs only when both pass.
 */
using System;
using Teltetia.Core;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Commands;

namespace Teltetia.Gui.Commands
{
    public class SmokeTest1 : BaseSmokeTestCommand
    {
        public SmokeTest1()
            : base()
        {
            Name = "Smoke Test 1";
        }

        /// <summary>
        /// The description of the test we run
        /// </summary>
        public override string DescriptionOfTest => "Tests Paging Priorities for a Single World";

        /// <summary>
        /// A message that displays the required hardware configuration for the test without the configuration being tested for.
        /// </summary>
        public override string RequiredHardwareConfiguration => "Requires 1 Paging Station and an Output Device (VO4 or VA8600)";

        /// <summary>
        /// A message that tests the universe configuration for the test to work
        /// </summary>
        public override string RequiredUniverseConfiguration => "Requires a Single World";

        public override void Execute()
        {
            base.Execute();
            if (_canExecuteCommand)
            {
                // Index 0 exists here because the base check required exactly one world, and the
                // hardware check required at least one paging station.
                World world = Project.Universe.Worlds[0];

                Zone zone = CreateBasicZone(world, Name + " Zone");
                PageCode lowPriority = CreateBasicPageCode(world, 1, "Low Priority", zone);
                PageCode mediumPriority = CreateBasicPageCode(world, 2, "Medium Priority", zone);
                PageCode highPriority = CreateBasicPageCode(world, 3, "High Priority", zone);

                // A VO4 is used when present; a VA8600 is used only when the world has no VO4.
                if (world.VO4s.Count > 0)
                {
                    VO4 device = world.VO4s[0];
                    device.OutputChannels[0].Zone = zone;
                    device.Name = Name;
                    UpdateCoreCommand.Execute(device, true);
                }
                else if (world.VA8600s.Count > 0)
                {
                    VA8600 device = world.VA8600s[0];
                    device.OutputChannels[0].Zone = zone;
                    device.Name = Name;
                    UpdateCoreCommand.Execute(device, true);
                }

                var pagingStation = world.PagingStations[0];
                // A preset station gets the three page codes in its first three preset slots in
                // low, medium, high order, each slot saved separately before the station itself;
                // otherwise they are appended to the station's page code list in the same order.
                if (pagingStation is PagingStationPreset)
                {
                    PagingStationPreset psp = (PagingStationPreset)pagingStation;
                    psp.PageCodes[0].PageCode = lowPriority;
                    UpdateCoreCommand.Execute(psp.PageCodes[0], true);
                    psp.PageCodes[1].PageCode = mediumPriority;
                    UpdateCoreCommand.Execute(psp.PageCodes[1], true);
                    psp.PageCodes[2].PageCode = highPriority;
                    UpdateCoreCommand.Execute(psp.PageCodes[2], true);
                    psp.Name = Name;
                    UpdateCoreCommand.Execute(psp, true);
                }
                else
                {
                    PagingStationNoPresets psnp = pagingStation as PagingStationNoPresets;
                    psnp.PageCodes.Add(lowPriority);
                    psnp.PageCodes.Add(mediumPriority);
                    psnp.PageCodes.Add(highPriority);
                    psnp.Name = Name;
                    UpdateCoreCommand.Execute(psnp, true);
                }
            }
        }

        protected override bool IsHardwareNeededForConfigurationPresent()
        {
            // Worlds[0] is reached only after IsUniverseStructureCorrect has returned true in the
            // base Execute, which means one world. Passes when there is at least one paging
            // station and at least one VO4 or VA8600.
            World world = Project.Universe.Worlds[0];

            if (world.PagingStations.Count > 0 && (world.VO4s.Count > 0 || world.VA8600s.Count > 0))
            {
                return true;
            }

            return false;
        }

        protected override bool IsUniverseStructureCorrect()
        {
            //needs to be a single world
            return Project.Universe.Worlds.Count == 1;
        }
    }
}
