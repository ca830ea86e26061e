/*
 * Builds the rows of a zone output channel report. For each world it first collects the secondary
 * (backup) amplifier/DSP units and the failover channels named by units without a secondary. Then,
 * for each zone, it gathers the assigned output channels and writes one row per channel.
 * GetZoneChannels depends on the backup device list that LoadTableData builds for the same world.
 * Backup and failover items get a "(Failover)" suffix, and spare channels reserved by a unit's
 * failover mode are left out.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Controls;
using Teltetia.Framework;
using Teltetia.Gui.Reporting;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
    public class ReportZoneOutputChannelsCommand : BaseReportCommand<ReportData.ZoneChannelDataTable>
    {
        public ReportZoneOutputChannelsCommand()
            : base(Resources.IdReportZoneOutputChannels, "Teltetia.Gui.Reporting.ZoneOutputChannels.rdlc", "ReportData_ZoneChannel", new ReportData.ZoneChannelDataTable(), false)
        {

        }

        /// <summary>
        /// Returns a list of AudioOutputChannels within the supplied world that have been assigned to the 
        /// specified zone.
        /// </summary>
        private List<DeviceAudioOutputChannel> GetZoneChannels(World world, Zone zone, List<HardwareDevice> backupDevices)
        {
            // Channels are matched by zone Id rather than by reference. The Contains checks keep
            // each channel once per zone, even if it is reached both as a primary channel and as a
            // backup channel.
            List<DeviceAudioOutputChannel> channelList = new List<DeviceAudioOutputChannel>();

            // Find all of the audio channels belonging to this zone
            foreach (NetworkedAmplifierProcessor nap in world.GetNetworkedAmplifierProcessors())
            {
                // If this amp/dsp is not a backup device...
                if (!backupDevices.Contains(nap))
                {
                    // ...Look for the amp/dsp channels assigned to the corresponding zone.  Note that this section of code
                    // only searches for the primary channels of the amp/dsp device
                    foreach (DeviceAudioOutputChannel ch in nap.OutputChannels)
                    {
                        // Backup units are skipped above, so their channels can enter the list
                        // only through their primary in the secondary branch below.
                        if (ch.Zone != null && ch.Zone.Id == zone.Id)
                        {
                            if (!channelList.Contains(ch))
                            {
                                channelList.Add(ch);
                            }

                            // ChannelNumber is 1-based while OutputChannels is indexed from 0, so
                            // primary channel 3 pulls Secondary.OutputChannels[2]. The backup
                            // channel is chosen by matching number, not by its own zone.
                            NetworkedAmplifierProcessor napu = ch.HardwareDevice as NetworkedAmplifierProcessor;

                            // Secondary handling
                            if (napu.Secondary != null)
                            {
                                // If this unit has a backup device, then look to see which of the backup channels is indeed inserted into this zone
                                DeviceAudioOutputChannel backupChannel = napu.Secondary.OutputChannels[ch.ChannelNumber - 1];

                                if (!channelList.Contains(backupChannel))
                                {
                                    channelList.Add(backupChannel);
                                }
                            }
                        }
                    }
                }
            }

            // VO4 channels are matched only by their own zone, and no backup handling applies to
            // them.
            foreach (VO4 vo4 in world.VO4s)
            {
                foreach (DeviceAudioOutputChannel ch in vo4.OutputChannels)
                {
                    if (ch.Zone != null && ch.Zone.Id == zone.Id)
                    {
                        if (!channelList.Contains(ch))
                        {
                            channelList.Add(ch);
                        }
                    }
                }
            }

            return channelList;
        }

        protected override void LoadTableData(ReportData.ZoneChannelDataTable dataTable)
        {
            // The table is cleared first, so reloading does not append rows to those from an
            // earlier load.
            dataTable.Clear();

            // Keep track of the failover channels so that they may be marked in the report
            List<DeviceAudioOutputChannel> failoverChannels = new List<DeviceAudioOutputChannel>();
            List<HardwareDevice> backupDevices = new List<HardwareDevice>();

            foreach (World w in Project.Universe.Worlds)
            {
                // Both lists are rebuilt for each world, so backup and failover markings from one
                // world never carry over to another.
                failoverChannels.Clear();
                backupDevices.Clear();

                // Enumerator through all Amplifier/DSP devices looking for backup devices/channels
                foreach (NetworkedAmplifierProcessor nap in w.GetNetworkedAmplifierProcessors())
                {
                    // A unit with a Secondary contributes only that Secondary here, and its
                    // channels' FailoverChannel values are not examined.
                    if (nap.Secondary != null)
                    {
                        if (!backupDevices.Contains(nap.Secondary))
                        {
                            backupDevices.Add(nap.Secondary);
                        }
                    }
                    else
                    {
                        // Only units without a Secondary reach here, and each FailoverChannel they
                        // name is recorded once so its row can be labelled later.
                        foreach (DeviceAudioOutputChannel ch in nap.OutputChannels)
                        {
                            if (ch.FailoverChannel != null && !failoverChannels.Contains(ch.FailoverChannel))
                            {
                                failoverChannels.Add(ch.FailoverChannel);
                            }
                        }
                    }
                }

                foreach (Zone z in w.Zones)
                {
                    foreach (DeviceAudioOutputChannel ch in GetZoneChannels(w, z, backupDevices))
                    {
                        ReportData.ZoneChannelRow zoneChannelRow = dataTable.NewZoneChannelRow();

                        zoneChannelRow.WorldName = w.Name;
                        zoneChannelRow.WorldId = w.Id;
                        zoneChannelRow.DeviceId = ch.HardwareDevice.Id;
                        zoneChannelRow.DeviceType = EnumHelper.GetDescription(ch.HardwareDevice.DeviceType);
                        zoneChannelRow.ZoneId = z.Id;
                        zoneChannelRow.ZoneName = z.Name;
                        zoneChannelRow.ChannelId = ch.ChannelNumber;
                        // This defaults to true, so channels of backup units and of non-amplifier
                        // devices are always reported. Only the failover-mode checks below can
                        // clear it.
                        bool channelUsed = true;

                        NetworkedAmplifierProcessor primaryNap = ch.HardwareDevice as NetworkedAmplifierProcessor;

                        if (primaryNap != null)
                        {
                            // If this is a backup device, then mark it as such
                            if (backupDevices.Contains(ch.HardwareDevice))
                            {
                                // Backup-unit channels carry the suffix on the device name and
                                // bypass the failover-mode filter.
                                zoneChannelRow.DeviceName = string.Format("{0} (Failover)", ch.HardwareDevice.Name);
                                zoneChannelRow.ChannelName = ch.Name;
                            }
                            else
                            {
                                // In Seven2One mode channel 8 is treated as spare, so channels 1
                                // to 7 produce rows and channel 8 does not.
                                if (primaryNap.FailoverMode == AmplifierFailoverMode.Seven2One)
                                {
                                    channelUsed = ch.ChannelNumber != 8;
                                }
                                else if (primaryNap.FailoverMode == AmplifierFailoverMode.Three2One)
                                {
                                    // In Three2One mode channels 4 and 8 are left out, so of
                                    // channels 1 to 8 only 1 to 3 and 5 to 7 remain.
                                    channelUsed = !(ch.ChannelNumber == 4 || ch.ChannelNumber == 8);
                                }
                                zoneChannelRow.DeviceName = ch.HardwareDevice.Name;

                                // If this is a failover channel, then mark it as such
                                if (failoverChannels.Contains(ch))
                                {
                                    // The suffix marks a channel that some unit without a
                                    // Secondary names as its FailoverChannel.
                                    zoneChannelRow.ChannelName = string.Format("{0} (Failover)", ch.Name);
                                }
                                else
                                {
                                    zoneChannelRow.ChannelName = ch.Name;
                                }
                            }
                        }
                        else
                        {
                            // Devices that are not NetworkedAmplifierProcessors, such as the VO4s
                            // gathered by GetZoneChannels, get plain names.
                            zoneChannelRow.DeviceName = ch.HardwareDevice.Name;
                            zoneChannelRow.ChannelName = ch.Name;
                        }

                        // Rows for spare channels are created but never added, so they do not
                        // appear in the table.
                        if (channelUsed)
                        {
                            dataTable.AddZoneChannelRow(zoneChannelRow);
                        }
                    }
                }
            }
        }
    }
}
