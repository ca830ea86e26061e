namespace Teltetia.Gui.Models
{
    /// <summary>
    /// Eunmerations for folder types.
    /// </summary>
    public enum FolderType
    {
        /// <summary>
        /// An input folder.
        /// </summary>
        Inputs,
        /// <summary>
        /// An output folder.
        /// </summary>
        Outputs,
        /// <summary>
        /// A controller folder.
        /// </summary>
        Controllers,
        /// <summary>
        /// A processor folder.
        /// </summary>
        Processors,
        /// <summary>
        /// An emergency system folder.
        /// </summary>
        EmergencySystem,
        /// <summary>
        /// A non emergency system folder.
        /// </summary>
        NonEmergencySystem,
        /// <summary>
        /// An emergency controllers folder.
        /// </summary>
        EmergencyInputs,
        /// <summary>
        /// An emergency outputs folder.
        /// </summary>
        EmergencyOutputs,
        /// <summary>
        /// An emergency LSI folder.
        /// </summary>
        EmergencyLSI,
        /// <summary>
        /// Not a folder.
        /// </summary>
        None,
    }
}
