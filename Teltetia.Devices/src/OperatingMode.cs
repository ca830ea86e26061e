/*
 * Reports whether every bit of one OperatingModes mask is set in another.
 */
namespace Teltetia.Devices
{
    public static class OperatingMode
    {
        public static bool IsOperatingModeBitSet(OperatingModes opMode, OperatingModes bit)
        {
            return (opMode & bit) == bit;
        }
    }
}
