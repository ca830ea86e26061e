/*
 * Smoke-test command for control handles. Execute finds the first world that has both a VI6 and a
 * VO4. There it creates eight control handles with ControlInput as their input source, named with
 * suffixes 1 to 8. It then renames that world's first VI6 and first VO4 after the test, saves
 * both, and stops. The hardware check applies the same per-world condition, requiring both device
 * types in one world.
 */
using System.Collections.Generic;

using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Commands;
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.Gui.Commands
{
    public class SmokeTest6 : BaseSmokeTestCommand
    {
        #region Constructors

        public SmokeTest6()
            : base()
        {
            this.Name = "Smoke Test 6";
        }

        #endregion

        #region Properties

        public override string RequiredHardwareConfiguration
        {
            get { return "Requires 1 VI6 and 1 VO4"; }
        }

        public override string RequiredUniverseConfiguration
        {
            get { return "Any"; }
        }

        public override string DescriptionOfTest
        {
            get { return "Tests Control Handles"; }
        }

        #endregion

        #region Methods

        public override void Execute()
        {
            base.Execute();

            if (this._canExecuteCommand)
            {
                foreach (World world in Project.Universe.Worlds)
                {
                    // Worlds are tried in order, and a world holding only one of the two device
                    // types is skipped.
                    if (world.VI6s.Count > 0 && world.VO4s.Count > 0)
                    {
                        List<ControlHandle> controlHandles = new List<ControlHandle>();

                        // Each handle is created in the matched world with
                        // ControlHandleInputSource.ControlInput, e.g. the first is named 'Smoke
                        // Test 6 - 1'.
                        ControlHandle vi6Input = CreateControlHandle(world, this.Name + " - 1", ControlHandleInputSource.ControlInput);
                        controlHandles.Add(vi6Input);

                        ControlHandle vi6Input2 = CreateControlHandle(world, this.Name + " - 2", ControlHandleInputSource.ControlInput);
                        controlHandles.Add(vi6Input2);

                        ControlHandle vi6Input3 = CreateControlHandle(world, this.Name + " - 3", ControlHandleInputSource.ControlInput);
                        controlHandles.Add(vi6Input3);

                        ControlHandle vi6Input4 = CreateControlHandle(world, this.Name + " - 4", ControlHandleInputSource.ControlInput);
                        controlHandles.Add(vi6Input4);

                        ControlHandle vi6Input5 = CreateControlHandle(world, this.Name + " - 5", ControlHandleInputSource.ControlInput);
                        controlHandles.Add(vi6Input5);

                        ControlHandle vi6Input6 = CreateControlHandle(world, this.Name + " - 6", ControlHandleInputSource.ControlInput);
                        controlHandles.Add(vi6Input6);

                        ControlHandle vi6Input7 = CreateControlHandle(world, this.Name + " - 7", ControlHandleInputSource.ControlInput);
                        controlHandles.Add(vi6Input7);

                        ControlHandle vi6Input8 = CreateControlHandle(world, this.Name + " - 8", ControlHandleInputSource.ControlInput);
                        controlHandles.Add(vi6Input8);

                        // Only the first VI6 and the first VO4 are renamed and saved, even if the
                        // world has more of either.
                        VI6 vi6 = world.VI6s[0];
                        vi6.Name = this.Name;
                        UpdateCoreCommand.Execute(vi6, true);

                        VO4 vo4 = world.VO4s[0];
                        vo4.Name = this.Name;
                        UpdateCoreCommand.Execute(vo4, true);

                        // Stops after the first matching world, so later worlds are left unchanged
                        // even if they also qualify.
                        break;
                    }
                }
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// True as soon as one world holds both a VI6 and a VO4. A VA8600 alone does not count
        /// here, unlike in SmokeTest5.
        /// </summary>
        protected override bool IsHardwareNeededForConfigurationPresent()
        {
            bool result = false;

            foreach (World world in Project.Universe.Worlds)
            {
                if (world.VI6s.Count > 0 && world.VO4s.Count > 0)
                {
                    result = true;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// No structural requirement, so any universe passes.
        /// </summary>
        protected override bool IsUniverseStructureCorrect()
        {
            return true;
        }

        #endregion
    }
}
