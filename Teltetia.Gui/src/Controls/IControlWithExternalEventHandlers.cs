namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// Interface for control's with external event handlers, who's controls are used externally (in Gridviews)
    /// </summary>
    public interface IControlWithExternalEventHandlers
    {
        /// <summary>
        /// Attach the external event handlers.
        /// </summary>
        void AttachEventHandlers();

        /// <summary>
        /// Release the external event handlers.
        /// </summary>
        void ReleaseEventHandlers();
    }
}
