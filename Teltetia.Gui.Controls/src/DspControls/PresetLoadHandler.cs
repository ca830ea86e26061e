namespace Teltetia.Gui.Controls.DspControls
{
    /// <summary>
    /// A delegate for a crossover preset being loaded, so that the preset consumer
    /// can know whether it was manually loaded or not.
    /// </summary>
    public delegate void PresetLoadHandler(CrossoverPreset preset, bool loadedManually);
}
