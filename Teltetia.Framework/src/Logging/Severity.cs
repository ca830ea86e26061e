/*
 * Severity levels, where Unspecified is the default zero value.
 */
namespace Teltetia.Framework.Logging
{
    public enum Severity
    {
        Unspecified,
        Information,
        Warning,
        Error
    };
}
