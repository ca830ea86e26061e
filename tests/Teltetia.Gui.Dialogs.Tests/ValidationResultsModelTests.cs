/*
 * Checks how validation messages become the results tree and the overall outcome.
 * DefaultValidationModel puts the project at the root with a folder for each world, and places
 * errors ahead of warnings within that folder. Messages about the universe sit directly under the
 * root. ValidationResultsModel keeps the last results in a static property, which Dispose clears
 * so that no test sees another test's results.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Gui.Config;
using Teltetia.Gui.Models;
using Xunit;

namespace Teltetia.Gui.Dialogs.Tests
{
    public class ValidationResultsModelTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "Teltetia.Gui.Dialogs.Tests", Guid.NewGuid().ToString("N"));

        public ValidationResultsModelTests()
        {
            Directory.CreateDirectory(folder);
            Project.NewProject(1, Path.Combine(folder, "site.vop"), "Site", "Main", "00:11:22:33:44:55", false);
        }

        public void Dispose()
        {
            ValidationResultsModel.ValidationResults = null;
            Project.CloseProject();
            Directory.Delete(folder, true);
        }

        [Fact]
        public void WorldMessagesAreGroupedUnderTheirWorldErrorsFirst()
        {
            World world = Project.Universe.Worlds[0];
            List<ValidationMessage> messages = new List<ValidationMessage>
            {
                new ValidationMessage(ValidationMessageType.Warning, world, "warning"),
                new ValidationMessage(ValidationMessageType.Error, world, "error"),
                new ValidationMessage(ValidationMessageType.Message, Project.Universe, "universe")
            };

            // Messages are given with the warning before the error, to show that the model orders
            // them by type and does not keep input order.
            ValidationEntity root = new DefaultValidationModel().LoadValidationModel(messages);

            // The root takes the site name that was passed to NewProject.
            Assert.Equal("Site", root.Name);
            Assert.Equal(2, root.ValidationEntities.Count);
            // The world folder comes first and the universe message second.
            WorldValidationEntity worldFolder = Assert.IsType<WorldValidationEntity>(root.ValidationEntities[0]);
            Assert.Same(world, worldFolder.World);
            Assert.Equal(new[] { ValidationMessageType.Error, ValidationMessageType.Warning },
                worldFolder.ValidationEntities.ConvertAll(e => ((CoreValidationEntity)e).ValidationMessage.MessageType).ToArray());
            Assert.Equal("universe", ((CoreValidationEntity)root.ValidationEntities[1]).ValidationMessage.Message);
        }

        [Fact]
        public void AnErrorMakesTheConfigurationInvalidAndWarningsOnlyValidWithWarnings()
        {
            World world = Project.Universe.Worlds[0];

            ValidationResultsModel.ValidationResults = new List<ValidationMessage> { new ValidationMessage(ValidationMessageType.Warning, world, "w") };
            // Warnings alone give ValidWithWarnings.
            Assert.Equal(ValidationResult.ValidWithWarnings, ValidationResultsModel.ResultOfLastValidation);

            ValidationResultsModel.ValidationResults = new List<ValidationMessage>
            {
                new ValidationMessage(ValidationMessageType.Error, world, "e"),
                new ValidationMessage(ValidationMessageType.Warning, world, "w")
            };
            // One error outweighs any warnings beside it.
            Assert.Equal(ValidationResult.Invalid, ValidationResultsModel.ResultOfLastValidation);

            ValidationResultsModel.ValidationResults = null;
            // No results at all count as Valid.
            Assert.Equal(ValidationResult.Valid, ValidationResultsModel.ResultOfLastValidation);
        }
    }
}
