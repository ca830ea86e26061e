using System;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Commands;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Services;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// Base for smoke tests: Execute checks the universe structure, then the hardware, and derived
    /// commands act only when _canExecuteCommand stays true.
    /// </summary>
    public abstract class BaseSmokeTestCommand : BaseCommand
    {
        /// <summary>
        /// Read by derived Execute overrides after base.Execute returns to decide whether to go on.
        /// </summary>
        protected bool _canExecuteCommand = true;

        public BaseSmokeTestCommand()
            : base()
        {
        }

        /// <summary>
        /// The description of the test we run
        /// </summary>
        public abstract string DescriptionOfTest { get; }

        /// <summary>
        /// A message that displays the required hardware configuration for the test without the configuration being tested for.
        /// </summary>
        public abstract string RequiredHardwareConfiguration { get; }

        /// <summary>
        /// A message that tests the universe configuration for the test to work
        /// </summary>
        public abstract string RequiredUniverseConfiguration { get; }

        /// <summary>
        /// Every check reads Project.Universe, so the command stays disabled while no universe is
        /// loaded.
        /// </summary>
        public override bool Enabled => Project.Universe != null;

        public override void Execute()
        {
            base.Execute();

            // Reset on each run so an earlier failed check does not block this one.
            _canExecuteCommand = true;
            // Structure is checked before hardware because hardware checks may index into the
            // worlds the structure check guarantees.
            if (!IsUniverseStructureCorrect())
            {
                _canExecuteCommand = false;
                MessageService.ShowError(RequiredUniverseConfiguration);
                return;
            }
            else if (!IsHardwareNeededForConfigurationPresent())
            {
                _canExecuteCommand = false;
                MessageService.ShowError(RequiredHardwareConfiguration);
                return;
            }

            if (DescriptionOfTest != null)
            {
                MessageService.ShowInformation(DescriptionOfTest);
            }
        }

        /// <summary>
        /// Tests the expected configuration that the smoke test is expecting.
        /// </summary>
        protected virtual bool IsHardwareNeededForConfigurationPresent()
        {
            // Defaults to false, so a derived test that does not override this can never proceed.
            return false;
        }

        protected virtual bool IsUniverseStructureCorrect()
        {
            return false;
        }

        /// <summary>
        /// Create a basic <see cref="PageCode"/> for testing.
        /// </summary>
        /// <param name="world">The <see cref="World"/> to add the <see cref="PageCode"/> too.</param>
        /// <param name="priority">The <see cref="PageCode"/>'s paging priority.</param>
        /// <param name="name">The common <see cref="Teltetia.Core.BaseEntity.Name"/> of the <see cref="PageCode"/> to save as in <see cref="Project"/>.</param>
        /// <param name="zone">The <see cref="Zone"/> to put in the <see cref="PageCode"/>.</param>
        /// <returns>A new PageCode</returns>
        protected PageCode CreateBasicPageCode(World world, byte priority, string name, Zone zone)
        {
            SortedZoneList list = new SortedZoneList();
            list.Add(zone);
            return CreateBasicPageCode(world, priority, name, list);
        }

        /// <summary>
        /// Create a basic <see cref="PageCode"/> for testing.
        /// </summary>
        /// <param name="world">The <see cref="World"/> to add the <see cref="PageCode"/> too.</param>
        /// <param name="priority">The <see cref="PageCode"/>'s paging priority.</param>
        /// <param name="name">The Core <see cref="Teltetia.Core.BaseEntity.Name"/> for the pagecode to be saved as in <see cref="Project"/>.</param>
        /// <param name="zones">The group of <see cref="Zone"/>s to attach to the <see cref="PageCode"/></param>
        /// <returns>A new PageCode</returns>
        protected PageCode CreateBasicPageCode(World world, byte priority, string name, SortedZoneList zones)
        {
            PageCode output = new PageCode();
            output.PagingPriority = priority;
            output.Name = name;
            // Throws on every call after setting priority and name, so no PageCode is ever
            // returned.
            throw new NotImplementedException("Needs updating since core refactor");
        }

        /// <summary>
        /// Create a basic <see cref="Zone"/> for testing.
        /// </summary>
        /// <param name="world">The world the <see cref="Zone"/> goes to in <see cref="Project"/>.</param>
        /// <param name="name">The common <see cref="Teltetia.Core.BaseEntity.Name"/> to save the zone</param>
        /// <returns>A new <see cref="Zone"/>.</returns>
        protected Zone CreateBasicZone(World world, string name)
        {
            Zone output = new Zone();
            // Throws on every call; no Zone is ever returned.
            throw new NotImplementedException("Needs updating since core refactor");
        }

        /// <summary>
        /// Create a <see cref="ControlHandle"/> for testing.
        /// </summary>
        /// <param name="world">The world the control handle should be added to.</param>
        /// <param name="name">The Core <see cref="Teltetia.Core.BaseEntity.Name"/> that the control handle will be saved as in <see cref="Project"/></param>
        /// <param name="inputSource">The <see cref="ControlHandleInputSource" /> to use.</param>
        protected ControlHandle CreateControlHandle(World world, string name, ControlHandleInputSource inputSource)
        {
            ControlHandle output = new ControlHandle();
            output.Name = name;
            output.InputSource = inputSource;
            // Throws on every call after setting name and input source.
            throw new NotImplementedException("Needs updating since core refactor");
        }
    }
}
