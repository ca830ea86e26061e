/*
 * Configuration states numbered 0 to 6; the upper-case ADMISSIONPENDING and LOGOFF follow
 * Compiled.
 */
namespace Teltetia.Network.Services
{
    public enum ConfigState
    {
        NoConfigPresent,
        NeedsCompileForConfigChange,
        NeedsCompileForLiveControlChange,
        ConfigUpdateInProgress,
        Compiled,
        ADMISSIONPENDING,
        LOGOFF
    }
}
