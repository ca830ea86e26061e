using System;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// Config transfer new status update.
    /// </summary>
    /// <param name="source">The object that fired the event.</param>
    /// <param name="world">The world (null for all worlds).</param>
    /// <param name="message">The message.</param>
    /// <param name="error">Was it an error?</param>
    public delegate void ConfigTransferNewStatusStringHandler(Object source, byte world, String message, bool error);
}
