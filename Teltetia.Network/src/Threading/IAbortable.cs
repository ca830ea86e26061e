/*
 * Single-method contract for work that can be asked to abort.
 */
namespace Teltetia.Network.Threading
{
    public interface IAbortable
    {
        void Abort();
    }
}
