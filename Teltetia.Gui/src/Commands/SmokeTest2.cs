/*
 * Smoke-test command that wires paging between worlds in a ring. Execute creates one zone per
 * world and assigns it to output channel 0 of the world's first VO4, or else its first VA8600.
 * Each world then gets page codes into the previous world's zone, and finally the first world gets
 * them into the last world's zone. Each link adds three page codes with priorities 1 to 3 to the
 * world's first paging station. The two protected overrides state the hardware and world structure
 * the test needs.
 */
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Commands;
using Teltetia.Core;

namespace Teltetia.Gui.Commands
{
    public class SmokeTest2 : BaseSmokeTestCommand
    {
        #region Constructors

        public SmokeTest2()
            : base()
        {
            this.Name = "Smoke Test 2";
        }

        #endregion

        #region Properties

        public override string RequiredHardwareConfiguration
        {
            get { return "Requires 1 Paging Station and an Output Device (VO4 or VA8600) in each World (plus an MS1 per World)"; }
        }

        public override string RequiredUniverseConfiguration
        {
            get { return "Requires a Multi-World Universe (with 1 MS1 per world and 2 MS1's in at least one world)"; }
        }

        public override string DescriptionOfTest
        {
            get { return "Tests Paging Priorities for InterWorld Paging"; }
        }

        #endregion

        #region Methods

        public override void Execute()
        {
            base.Execute();

            // Execute does nothing unless the base class has left _canExecuteCommand true.
            if (this._canExecuteCommand)
            {
                Zone previousWorldsZone = null;

                foreach (World world in Project.Universe.Worlds)
                {
                    // Zone names embed the world id, e.g. world 2 gives 'W2-Smoke Test 2 Zone'.
                    Zone zone = CreateBasicZone(world, "W" + world.Id.ToString() + "-" + this.Name + " Zone");

                    // If there are any VO4's, assign this zone to the first VO4.
                    if (world.VO4s.Count > 0)
                    {
                        VO4 vo4 = world.VO4s[0];
                        // Only channel 0 of a single device per world is assigned. A VA8600 is
                        // used only when the world has no VO4, and a world with neither device
                        // still gets a zone but no output.
                        vo4.OutputChannels[0].Zone = zone;
                        vo4.Name = this.Name;
                        UpdateCoreCommand.Execute(vo4, true);
                    }
                    else if (world.VA8600s.Count > 0)
                    {
                        VA8600 va8600 = world.VA8600s[0];
                        va8600.OutputChannels[0].Zone = zone;
                        va8600.Name = this.Name;
                        UpdateCoreCommand.Execute(va8600, true);
                    }

                    // Give this new zone the ability to page into the previous world (except for the first world in the list.
                    if (previousWorldsZone != null)
                        GiveWorldTheAbilityToPageIntoTheSpecifiedZone(previousWorldsZone, world);

                    previousWorldsZone = zone;
                }

                // Closes the ring. For example, worlds 1, 2 and 3 give the links 2 into 1 and 3
                // into 2 inside the loop, then 1 into 3 here, so each world is linked exactly
                // once.
                if (previousWorldsZone != null)
                    GiveWorldTheAbilityToPageIntoTheSpecifiedZone(previousWorldsZone, Project.Universe.Worlds[0]);
            }
        }

        /// <summary>
        /// Creates three page codes owned by the given world that target the zone, with priorities
        /// 1, 2 and 3, and hands all three to that world's first paging station.
        /// </summary>
        private void GiveWorldTheAbilityToPageIntoTheSpecifiedZone(Zone previousWorldsZone, World world)
        {
            // Create the Page Codes and assign them a unique priority.
            PageCode pageCodeLowPriority = CreateBasicPageCode(world, 1, "Low Priority", previousWorldsZone);
            PageCode pageCodeMediumPriority = CreateBasicPageCode(world, 2, "Medium Priority", previousWorldsZone);
            PageCode pageCodeHighPriority = CreateBasicPageCode(world, 3, "High Priority", previousWorldsZone);

            // Requires at least one paging station in the world, which
            // IsHardwareNeededForConfigurationPresent checks.
            PagingStation pagingStation = world.PagingStations[0];
            // Preset stations get the codes bound to their first three buttons, and each button is
            // saved separately. Any other station is treated as PagingStationNoPresets and the
            // codes are added to its list.
            if (pagingStation is PagingStationPreset)
            {
                PagingStationPreset pagingStationPreset = pagingStation as PagingStationPreset;

                // Assign the Page Code to the Paging Station Button.
                pagingStationPreset.PageCodes[0].PageCode = pageCodeLowPriority;
                // Requires at least three preset slots on the station; slot indices 0, 1 and 2
                // match priorities 1, 2 and 3.
                UpdateCoreCommand.Execute(pagingStationPreset.PageCodes[0], true);
                pagingStationPreset.PageCodes[1].PageCode = pageCodeMediumPriority;
                UpdateCoreCommand.Execute(pagingStationPreset.PageCodes[1], true);
                pagingStationPreset.PageCodes[2].PageCode = pageCodeHighPriority;
                UpdateCoreCommand.Execute(pagingStationPreset.PageCodes[2], true);
                pagingStationPreset.Name = this.Name;
                UpdateCoreCommand.Execute(pagingStationPreset, true);
            }
            else
            {
                PagingStationNoPresets pagingStationNoPresets = pagingStation as PagingStationNoPresets;

                // Give the paging station the rights to the page codes just created.
                pagingStationNoPresets.PageCodes.Add(pageCodeLowPriority);
                pagingStationNoPresets.PageCodes.Add(pageCodeMediumPriority);
                pagingStationNoPresets.PageCodes.Add(pageCodeHighPriority);

                pagingStationNoPresets.Name = this.Name;
                UpdateCoreCommand.Execute(pagingStationNoPresets, true);
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Every world needs at least one paging station and at least one VO4 or VA8600. The first
        /// world that fails makes the method return false at once.
        /// </summary>
        protected override bool IsHardwareNeededForConfigurationPresent()
        {
            bool result = true;

            foreach (World world in Project.Universe.Worlds)
            {
                bool hardwareFound = false;
                if (world.PagingStations.Count > 0)
                {
                    if (world.VO4s.Count > 0 || world.VA8600s.Count > 0)
                        hardwareFound = true;
                }

                if (hardwareFound == false)
                {
                    return false;
                }
            }

            return result;
        }

        /// <summary>
        /// True only with two or more worlds, every world having an MS1 and at least one world
        /// having more than one. For example, worlds with 1 and 2 MS1s pass, while 1 and 1 fail and
        /// 0 and 2 fail.
        /// </summary>
        protected override bool IsUniverseStructureCorrect()
        {
            bool need2MS1s = false;

            // This smoke test will only run if there is more than one World in the Universe
            // and there is at least one world that has 2 MS1s.
            if (Project.Universe.Worlds.Count > 1)
            {
                foreach (World world in Project.Universe.Worlds)
                {
                    if (world.MS1s.Count == 0)
                    {
                        return false;
                    }

                    if (world.MS1s.Count > 1)
                    {
                        need2MS1s = true;
                    }
                }

                if (need2MS1s == true)
                {
                    // There is more than one world in the Universe, and at least one world has 2 MS1s.
                    return true;
                }
            }

            return false;
        }

        #endregion
    }
}
