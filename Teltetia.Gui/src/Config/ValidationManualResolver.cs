namespace Teltetia.Gui.Config
{
    /// <summary>
    /// Manual resolver.
    /// </summary>
    /// <param name="message">Validation message.</param>
    public delegate void ValidationManualResolver(ValidationMessage message);

    /// <summary>
    /// Auto correction resolver.
    /// </summary>
    /// <param name="message">Validation message.</param>
    public delegate ValidationAutoCorrectionResult ValidationAutoCorrection(ValidationMessage message);
}
