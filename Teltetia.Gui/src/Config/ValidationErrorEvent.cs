namespace Teltetia.Gui.Config
{
    /// <summary>
    /// Validation error event handler.
    /// </summary>
    /// <param name="entity">Entity that threw the error.</param>
    /// <param name="entry">Validation message.</param>
    public delegate void ValidationErrorEvent(Teltetia.Core.UniverseEntity entity, ValidationMessage entry);
}
