/*
 * Callback that receives the event arguments of an acknowledged alarm.
 */
namespace Teltetia.Network.Services
{
    public delegate void AlarmAcknowledgedHandler(AlarmAcknowledgeEventArgs a);
}
