// Stand-in for the hardware: not part of the product. The device's remote commands other than PLD
// detection, each acknowledged with its id and logged: reset and initialise (53) forgets the
// configuration it holds and its log; reset (1) restarts it; the failover triggers (9001 channel,
// 9002 device) are answered from the failover mode of the amplifier block its configuration holds
// (not configured when none or standalone), and device failover on the primary of a chassis pair
// hands its chassis to its backup until the primary is reset; clear chart history (9082) is taken; an LSI's reset
// system fault (10011) clears its active alarms when the feature block its configuration holds
// enables remote system fault reset (feature 0), else it fails.
namespace Teltetia.DeviceStandIn
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Teltetia.Devices;
    using Teltetia.Network.Config;

    public partial class StandInDevice
    {
        /// <summary>A chassis pair's primary has handed its chassis over (the backup: has taken it), until the primary is reset.</summary>
        private bool _chassisFailedOver;

        /// <summary>
        /// Carries out a remote command; <paramref name="answer"/> is the value acknowledged (the one
        /// sent, where the command has no result). False for a remote id the device does not know.
        /// </summary>
        private bool OnRemoteCommand(uint remoteId, uint value, out uint answer)
        {
            answer = value;
            switch (remoteId)
            {
                case (uint)HardwareDeviceRemoteHandles.ResetInitialise:
                    ForgetConfiguration();
                    WriteLog("Reset and initialised");
                    return true;
                case (uint)NetworkAmplifierRemoteHandles.Reset:
                    // Restarted: what it was only running with goes; its configuration and log stay.
                    _live.Clear();
                    _meteringUntil = DateTime.MinValue;
                    _pldMeasurements.Clear();
                    WriteLog("Restarted, firmware " + Firmware);
                    if (_chassisFailedOver && ChassisPrimary)
                        HandOverChassis(false);
                    return true;
                case (uint)NetworkAmplifierRemoteHandles.SimulateCardFault:
                case (uint)NetworkAmplifierRemoteHandles.SimulateChassisFault:
                    var amplifier = Configured<ConfigBlockTeltetiaAmplifier>().FirstOrDefault();
                    bool failover = amplifier != null && amplifier.FailoverMode != AmplifierFailoverMode.Standalone;
                    bool handOver = failover && remoteId == (uint)NetworkAmplifierRemoteHandles.SimulateChassisFault && ChassisPrimary;
                    if (handOver && _chassisFailedOver)
                    {
                        answer = (uint)VAXXXXFaultReturnCodes.Again;
                        return true;
                    }
                    answer = (uint)(failover ? VAXXXXFaultReturnCodes.AllOK : VAXXXXFaultReturnCodes.NotConfigured);
                    WriteLog(!failover ? "Failover not triggered: not configured for failover"
                        : remoteId == (uint)NetworkAmplifierRemoteHandles.SimulateCardFault ? "Failover triggered on channel " + (value + 1) : "Device failover triggered");
                    if (handOver)
                        HandOverChassis(true);
                    return true;
                case (uint)NetworkAmplifierRemoteHandles.BandDataClearHistory:
                    WriteLog("Band chart history cleared on channel " + (value + 1));
                    return true;
                case (uint)LSIRemoteHandles.ClearSystemFault:
                    var features = Configured<ConfigBlockDeviceFeatures>().FirstOrDefault();
                    uint remoteReset;
                    bool enabled = features != null && features.Features.TryGetValue(0, out remoteReset) && remoteReset > 0;
                    if (enabled)
                    {
                        foreach (var alarm in _alarms.Where(a => a.State == AlarmStates.ALARM_BAD))
                        {
                            alarm.State = AlarmStates.ALARM_GOOD;
                            alarm.Time = WorldTime;
                            alarm.UpdateAlarmInventory();
                        }
                    }
                    answer = (uint)(enabled ? LSIFaultReturnCodes.AllOK : LSIFaultReturnCodes.Failed);
                    WriteLog(enabled ? "System fault reset" : "System fault not reset: remote system fault reset not enabled");
                    return true;
            }
            return false;
        }

        /// <summary>Whether this device is the primary of a chassis pair in the configuration it holds.</summary>
        private bool ChassisPrimary
        {
            get { return Configured<ConfigBlockTeltetiaAmplifier>().Any(a => a.FailoverMode == AmplifierFailoverMode.Chassis && a.Primary); }
        }

        /// <summary>
        /// Whether the device carries its chassis (the discovery reply's ChassisIsActive): in chassis
        /// failover, the primary until it hands the chassis over, and then its backup.
        /// </summary>
        private bool ChassisActive
        {
            get { return Configured<ConfigBlockTeltetiaAmplifier>().Any(a => a.FailoverMode == AmplifierFailoverMode.Chassis && a.Primary != _chassisFailedOver); }
        }

        /// <summary>
        /// The primary hands its chassis to its backup (the amplifier of its type with the backup id),
        /// or takes it back; both log it and announce their operating mode to the program.
        /// </summary>
        private void HandOverChassis(bool failedOver)
        {
            var backupId = new DeviceTypeId(Id.DeviceType, Configured<ConfigBlockTeltetiaAmplifier>().First().BackupDeviceId);
            _chassisFailedOver = failedOver;
            StandInDevice backup = _host.Devices.FirstOrDefault(d => d != this && d.World == World && d.Id.Equals(backupId));
            WriteLog(String.Format(failedOver ? "Chassis handed over to {0}" : "Chassis taken back from {0}", backupId));
            Announce();
            if (backup == null)
                return;
            lock (backup._lock)
            {
                backup._chassisFailedOver = failedOver;
                backup.WriteLog(String.Format(failedOver ? "Chassis taken over from {0}" : "Chassis handed back to {0}", Id));
                backup.Announce();
            }
        }

        /// <summary>The blocks of a type in the device's configuration: those its root block lists.</summary>
        private IEnumerable<T> Configured<T>() where T : ConfigBlockBase
        {
            if (_rootBlock == null)
                return new T[0];
            return _blocks.Values.Concat(_ftpConfigBlocks.Values).OfType<T>().Where(b => _rootBlock.GUIDs.Any(g => Key(g) == Key(b.GUID)));
        }
    }
}
