/*
 * Callback for interworld connection events, with the object that raised them.
 */
namespace Teltetia.Network.Services
{
    public delegate void InterworldConnectionHandler(object src, InterworldConnectionEventArg e);
}
