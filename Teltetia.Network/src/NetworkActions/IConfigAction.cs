/*
 * Minimal contract for an action that can be aborted on request.
 */
namespace Teltetia.Network.NetworkActions
{
    public interface IConfigAction
    {
        void AbortAction();
    }
}
