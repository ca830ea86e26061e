/*
 * Internal reasons an interworld gateway is unusable; None is the zero value.
 */
namespace Teltetia.Network.Services
{
    internal enum InterworldGatewayUnusableReasons
    {
        None,
        Temporarily,
        DeviceMismatch,
    }
}
