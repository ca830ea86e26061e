/*
 * A callback type for messages carrying debug and fault flags.
 */
using System.ServiceProcess;

namespace Teltetia.Framework.ServiceManagement
{
    public delegate void WindowsServiceManagerLogMessageHandler(bool debug, bool fault, string message);
}
