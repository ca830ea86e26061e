/*
 * Copies an LSI device. It carries over its network settings, flags and connection names, and
 * deep-copies its zone inputs, virtual inputs, indicator assignments and any IM16 option module.
 * For Paste Special it can also offer the device's whole emergency sub-system, copied together
 * with its related devices. The three helper copiers are made once in the constructor and shared
 * by CopyData.
 */
using System.Collections.Generic;
using System.Net;
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyLSI : CopyHardwareDevice<LSI>
    {
        private CopyDeviceEmergencyZoneInput copyDeviceEmergencyZoneInput;
        private CopyLSIInput copyLSIInput;
        private CopyLSI16eIndicatorAssignment copyLSI16eIndicatorAssignment;

        public CopyLSI(LSI source)
            : base(source, Managers.Manager.LSI16)
        {
            copyDeviceEmergencyZoneInput = new CopyDeviceEmergencyZoneInput();
            copyLSIInput = new CopyLSIInput();
            copyLSI16eIndicatorAssignment = new CopyLSI16eIndicatorAssignment();
        }

        protected override void CopyData(LSI target)
        {
            // Each address is rebuilt from its bytes, so the target gets its own IPAddress
            // objects. All three source addresses must be non-null, or GetAddressBytes throws.
            target.IpAddress = new IPAddress(Source.IpAddress.GetAddressBytes());
            target.SubnetMask = new IPAddress(Source.SubnetMask.GetAddressBytes());
            target.DefaultGateway = new IPAddress(Source.DefaultGateway.GetAddressBytes());
            target.HasLocalUPS = Source.HasLocalUPS;
            target.AdjacentEmergencyPagingStation = Source.AdjacentEmergencyPagingStation;
            target.UserName = Source.UserName;
            target.Password = Source.Password;
            target.RS232Enabled = Source.RS232Enabled;
            target.RS232IsLocal = Source.RS232IsLocal;
            target.TCPEnabled = Source.TCPEnabled;
            target.EnableRemoteSystemFaultReset = Source.EnableRemoteSystemFaultReset;
            target.IsAnEVariant = Source.IsAnEVariant;
            target.EnablePoE1FaultAlarm = Source.EnablePoE1FaultAlarm;
            target.EnablePoE2FaultAlarm = Source.EnablePoE2FaultAlarm;

            target.EnableSystemFaultReset = Source.EnableSystemFaultReset;

            copyDeviceEmergencyZoneInput.Copy(Source.EmergencyZoneInputs, target.EmergencyZoneInputs);

            // Clear-then-add replaces the target's names with the same entries in the same order,
            // instead of appending to them.
            target.ConnectionNames.Clear();
            foreach (var connectionName in Source.ConnectionNames)
                target.ConnectionNames.Add(connectionName);

            copyLSIInput.Copy(Source.VirtualInputs, target.VirtualInputs);

            // Only an IM16 module is copied: a fresh IM16 gets copies of the source inputs. Any
            // other module type, or none, leaves target.OptionModule unchanged.
            if (Source.OptionModule is IM16)
            {
                var im16 = new IM16();
                copyLSIInput.Copy(((IM16)Source.OptionModule).Inputs, im16.Inputs);

                target.OptionModule = im16;
            }

            copyLSI16eIndicatorAssignment.Copy(Source.LSI16eIndicatorAssignments, target.LSI16eIndicatorAssignments);
        }

        /// <summary>
        /// Returns an empty list unless the source LSI belongs to the world's emergency system
        /// configuration. If it does, the LSI and the devices configured with it are copied
        /// together, and the copies are offered as one emergency sub-system paste item.
        /// </summary>
        protected override List<PasteSpecialItem> GetPasteSpecialItems()
        {
            List<PasteSpecialItem> list = new List<PasteSpecialItem>();

            if (Source.World.EmergencySystemConfiguration.Contains(Source))
            {
                List<HardwareDevice> hardwareDevices = Source.World.EmergencySystemConfiguration.GetDevices(Source);

                CopyEmergencySystemConfiguration copyEmergencySystemConfiguration = new CopyEmergencySystemConfiguration();
                KeyValuePair<LSI, List<HardwareDevice>> keyValuePair = copyEmergencySystemConfiguration.Copy(Source, hardwareDevices);

                EmergencySubSystemPasteItem emergencySubSystemPasteItem = new EmergencySubSystemPasteItem(keyValuePair.Key, keyValuePair.Value);
                list.Add(emergencySubSystemPasteItem);
            }

            return list;
        }
    }
}
