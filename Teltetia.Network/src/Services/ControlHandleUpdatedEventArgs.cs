/*
 * Callback that reports an updated control handle with its source and world.
 */
using Teltetia.Network.ControlHandles;

namespace Teltetia.Network.Services
{
    public delegate void ControlHandleUpdatedHandler(object updateSource, byte world, ControlHandle controlHandle);
}
