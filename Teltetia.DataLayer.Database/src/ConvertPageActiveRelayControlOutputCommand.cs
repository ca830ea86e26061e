/*
 * Moves page-active relay priorities from WO4 audio output channels onto the matching control
 * outputs as paging-activity logic events. Execute reads output-channel rows with DeviceTypeId 7
 * and a positive priority and resolves the world and device numbers. It converts a channel only
 * when a control output row with the same channel Id gives a positive id.
 * UpdatePagingActivityControlOutput then applies the change in Universe.
 */
using System.Data;
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.DataLayer.Database
{
    internal class ConvertPageActiveRelayControlOutputCommand : BaseCommand
    {
        public override void Execute()
        {
            bool updated = false;

            string script =
                "SELECT [Id], [DeviceKeyId], [DeviceAudioOutputChannelId], [PARMPriority] FROM Device_AudioOutputChannel WHERE [DeviceTypeId] = 7 AND PARMPriority > 0";
            DataTable table = SchemaHelper.GetDataTableTeltetia(script);
            foreach (DataRow row in table.Rows)
            {
                int deviceAudioOutputChannelId = (int) row["DeviceAudioOutputChannelId"];
                byte index = (byte) row["Id"];
                int deviceKeyId = (int) row["DeviceKeyId"];
                byte priority = (byte) row["PARMPriority"];

                int worldId = (int) SchemaHelper.ExecuteScalar($"SELECT [WorldId] FROM [WO4] WHERE [WO4Id] = {deviceKeyId}");
                byte worldIndex = (byte) SchemaHelper.GetInt32ValueTeltetia($"SELECT [Id] FROM [World] WHERE [WorldId] = {worldId}");

                script =
                    $"SELECT [DeviceControlOutputId] FROM [Device_ControlOutput] WHERE [DeviceKeyId] = {deviceKeyId} AND [Id] = {index} AND [DeviceTypeId] = 7";
                int id = SchemaHelper.GetInt32ValueTeltetia(script);
                // A non-positive id skips the channel and leaves its relay priority as it was.
                if (id > 0)
                {
                    int deviceIndex = (byte)SchemaHelper.GetInt32ValueTeltetia($"SELECT [Id] FROM [WO4] WHERE [WO4Id] = {deviceKeyId}");

                    // Channel Ids are 1-based in the tables, so Id 2 maps to ControlOutputs[1] and
                    // OutputChannels[1].
                    if (UpdatePagingActivityControlOutput(worldIndex, (byte) deviceIndex, index - 1, priority))
                    {
                        updated = true;
                    }
                   
                }
               
            }

            if (updated)
            {
                Universe.ConfigChangeMade = true;
            }
        }

        /// <summary>
        /// For every VO4 in the world with the given number, puts the priority on the control
        /// output and zeroes it on the output channel with the same index; returns true if any
        /// device matched.
        /// </summary>
        private bool UpdatePagingActivityControlOutput(byte worldId, byte deviceId, int channelIndex, byte priority)
        {
            bool updated = false;
            foreach (World world in Universe.Worlds)
            {
                if (worldId == world.Id)
                {
                    foreach (VO4 device in world.VO4s)
                    {
                        if (device.Id == deviceId)
                        {
                            device.ControlOutputs[channelIndex].AssignEvent(LogicOutputEventType.PagingActivity,
                                new PagingActivityLogicEvent(priority));
                            device.OutputChannels[channelIndex].PageActiveRelayPriority = 0;

                            updated = true;
                        }
                    }

                }
            }

            return updated;
        }
    }
}
