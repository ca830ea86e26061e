namespace Teltetia.Gui.Models
{
    /// <summary>
    /// Validation entity added delegate.
    /// </summary>
    /// <param name="parentValidationEntity">The parent entity.</param>
    /// <param name="addedValidationEntity">The added entity.</param>
    public delegate void ValidationEntityAddedHandler(ValidationEntity parentValidationEntity, ValidationEntity addedValidationEntity);

    /// <summary>
    /// Validation entity deleted handler.
    /// </summary>
    /// <param name="parentValidationEntity">The parent entity.</param>
    /// <param name="deletedValidationEntity">The deleted entity.</param>
    public delegate void ValidationEntityDeletedHandler(ValidationEntity parentValidationEntity, ValidationEntity deletedValidationEntity);

    /// <summary>
    /// Validation entity updated handler.
    /// </summary>
    /// <param name="validationEntity">The updated entity.</param>
    public delegate void ValidationEntityUpdatedHandler(ValidationEntity validationEntity);
}
