namespace Teltetia.Devices
{
    public enum EmergencyLimits
    {
        /// <summary>
        /// A small system has at most 5 subsystems, out of a total of 50.
        /// </summary>
        MaximumNumberOfEmergencySubsystems = 50,               //VAMs or LSI-16s
        MaximumNumberOfEmergencySubsystemsInASmallSystem = 5  //Small System contains 5 or less VAMs or IMs which is considered an island with no external ethernet connectivty.
    }
}
