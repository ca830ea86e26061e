/*
 * Reads and writes biquad EQ rows in the Device_BiquadEq table of the Teltetia.Database
 * connection. Fill calls List to get a reader for one device and channel. It turns each row into a
 * DeviceBiquadEq and appends it to the collection that matches the channel type. The public Save
 * overloads put the channel's key in either the input-channel or the output-channel slot. The
 * private Save passes everything to Insert and stores the returned row id back on the filter.
 * Telco lines are keyed in the input-channel column, so writes and reads for them meet on that
 * column.
 */
using System;
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// Summary description for DeviceBiQuadEqDA.
    /// </summary>
    internal static class DeviceBiquadEqDA
    {
        /// <summary>
        /// Loads a BiQuadEq from a datareader and puts it into the correct list.
        /// </summary>
        /// <param name="hardwareDevice">The device that the BiQuadEq belongs to.</param>
        /// <param name="channel">The channel that the BiQuadEq belongs to.</param>
        /// <param name="channelType">The type of channel that it is. Used to determine which channelNumber field to use
        /// on the DataReader!</param>
        public static void Fill(HardwareDevice hardwareDevice, DeviceEntity channel, ChannelType channelType)
        {
            bool first = true;
            // Holds the positions of the eight columns read per row, looked up by name before the
            // loop so each row is read by index.
            int[] ordinal = new int[8];

            // The reader is disposed when the block ends, whether the loop finishes or a Get call
            // throws; List picks the input or output channel column from channelType.
            using (SqlCeDataReader dataReader = List(hardwareDevice.DeviceType, hardwareDevice.PrimaryKey, channel.PrimaryKey,
                channelType))
            {
                if (first)
                {
                    // DeviceKeyId, DeviceTypeId and the two channel columns are selected by List
                    // but are not read here; Id is read below into FilterNumber.
                    ordinal[0] = dataReader.GetOrdinal("DeviceBiQuadEqId");
                    ordinal[1] = dataReader.GetOrdinal("BiQuadEqOrderId");
                    ordinal[2] = dataReader.GetOrdinal("BiQuadEqTypeId");
                    ordinal[3] = dataReader.GetOrdinal("Frequency");
                    ordinal[4] = dataReader.GetOrdinal("Gain");
                    ordinal[5] = dataReader.GetOrdinal("Q");
                    ordinal[6] = dataReader.GetOrdinal("Id");
                    ordinal[7] = dataReader.GetOrdinal("IsActive");

                    first = false;
                }

                // Each row yields a new DeviceBiquadEq; an empty result adds nothing and leaves
                // the channel's collections as they were.
                while (dataReader.Read())
                {
                    DeviceBiquadEq deviceBiquadEq = new DeviceBiquadEq();

                    deviceBiquadEq.PrimaryKey = dataReader.GetInt32(ordinal[0]);
                    deviceBiquadEq.Order = (BiquadEqOrders)dataReader.GetInt32(ordinal[1]);
                    deviceBiquadEq.Type = (BiquadEqTypes)dataReader.GetInt32(ordinal[2]);
                    deviceBiquadEq.Frequency = dataReader.GetDouble(ordinal[3]);
                    deviceBiquadEq.Gain = dataReader.GetDouble(ordinal[4]);
                    deviceBiquadEq.Q = dataReader.GetDouble(ordinal[5]);
                    // Id is read with GetByte, so stored values must fit 0 to 255; Insert writes
                    // it from the same byte property.
                    deviceBiquadEq.FilterNumber = dataReader.GetByte(ordinal[6]);
                    deviceBiquadEq.IsActive = dataReader.GetBoolean(ordinal[7]);

                    // A row is added only when channel is the concrete type that matches
                    // channelType. A mismatched type, or a channel type other than Telco, Input
                    // and Output, drops the row without error.
                    if (channelType == ChannelType.Telco)
                    {
                        TelcoLine telcoTransmitter = channel as TelcoLine;
                        if (telcoTransmitter != null)
                        {
                            // Telco filters are held in the line's live control rather than on the
                            // line itself.
                            telcoTransmitter.LiveControl.BiquadEqs.Add(deviceBiquadEq);
                        }
                    }
                    else if (channelType == ChannelType.Input)
                    {
                        DeviceAudioInputChannel deviceAudioInputChannel = channel as DeviceAudioInputChannel;
                        if (deviceAudioInputChannel != null)
                        {
                            deviceAudioInputChannel.BiquadEqs.Add(deviceBiquadEq);
                        }
                    }
                    else if (channelType == ChannelType.Output)
                    {
                        DeviceAudioOutputChannel deviceAudioOutputChannel = channel as DeviceAudioOutputChannel;
                        if (deviceAudioOutputChannel != null)
                        {
                            // Output channels keep these filters in RoomEqs rather than in a
                            // BiquadEqs collection.
                            deviceAudioOutputChannel.RoomEqs.Add(deviceBiquadEq);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Do the actual insert.
        /// </summary>
        public static int Insert(int deviceKeyId, DeviceType deviceTypeId, BiquadEqOrders biquadEqOrderId,
            BiquadEqTypes biquadEqTypeId, double frequency, double gain, bool isActive, byte id, double qualityFactor,
            int deviceAudioInputChannelId, int deviceAudioOutputChannelId)
        {
            // Holds the value returned by ExecuteInsert; on any exception the method throws
            // instead of returning, so a failed insert never returns this initial 0.
            int rowInsertId = 0;

            try
            {
                // Get the database connection for this call
                DatabaseManager databaseManager = DatabaseFactory.GetDatabase("Teltetia.Database");

                // Create the SQL
                string sqlCmd = "INSERT INTO [Device_BiquadEq] ([DeviceKeyId], [DeviceTypeId], [BiquadEqOrderId], [BiquadEqTypeId], [Frequency], [Gain], [IsActive], [Q], [Id], [DeviceAudioInputChannelId], [DeviceAudioOutputChannelId] ) VALUES (@DeviceKeyId, @DeviceTypeId, @BiquadEqOrderId, @BiquadEqTypeId, @Frequency, @Gain, @IsActive, @Q, @Id, @DeviceAudioInputChannelId, @DeviceAudioOutputChannelId )";

                // Create the command with Parameters
                using (SqlCeCommand sqlCommand = databaseManager.CreateCommand(sqlCmd))
                {
                    sqlCommand.Parameters.AddWithValue("@DeviceKeyId", deviceKeyId);
                    sqlCommand.Parameters.AddWithValue("@DeviceTypeId", deviceTypeId);
                    sqlCommand.Parameters.AddWithValue("@BiquadEqOrderId", biquadEqOrderId);
                    sqlCommand.Parameters.AddWithValue("@BiquadEqTypeId", (int)biquadEqTypeId);
                    sqlCommand.Parameters.AddWithValue("@Frequency", frequency);
                    sqlCommand.Parameters.AddWithValue("@Gain", gain);
                    sqlCommand.Parameters.AddWithValue("@IsActive", isActive);
                    sqlCommand.Parameters.AddWithValue("@Q", qualityFactor);
                    sqlCommand.Parameters.AddWithValue("@Id", id);
                    // Exactly one channel column gets a value and the other gets NULL. A positive
                    // input id wins; otherwise the output id is written even if it is 0. For
                    // example, the output overload passes (0, 17) and stores input NULL, output
                    // 17, while the telco overload passes (key, 0) and stores the key as input,
                    // output NULL.
                    if (deviceAudioInputChannelId > 0)
                    {
                        sqlCommand.Parameters.AddWithValue("@DeviceAudioInputChannelId", deviceAudioInputChannelId);
                        sqlCommand.Parameters.AddWithValue("@DeviceAudioOutputChannelId", DBNull.Value);
                    }
                    else
                    {
                        sqlCommand.Parameters.AddWithValue("@DeviceAudioInputChannelId", DBNull.Value);
                        sqlCommand.Parameters.AddWithValue("@DeviceAudioOutputChannelId", deviceAudioOutputChannelId);
                    }

                    // Execute the insert command
                    rowInsertId = databaseManager.ExecuteInsert(sqlCommand);
                }
            }
            catch (SqlCeException ex)
            {
                // Log and throw the excetion
                ExceptionManager.LogException(ex);
                // Only SqlCeException is logged; throw; rethrows it with its original stack, and
                // other exception types pass up without logging.
                throw;
            }

            return rowInsertId;
        }

        /// <summary>
        /// Returns a list of BiQuadEq records from the database.
        /// </summary>
        /// <param name="deviceTypeId">The device type ( Eg. Pro-DSP2 )</param>
        /// <param name="deviceKeyId">The device's primary key.</param>
        /// <param name="deviceChannelId">The FK Id of the device's audio channel.</param>
        /// <param name="channelType">The type of channel it is.</param>
        /// <returns>SqlCeDataReader that has the data in it.</returns>
        public static SqlCeDataReader List(DeviceType deviceTypeId, int deviceKeyId, int deviceChannelId,
            ChannelType channelType)
        {
            SqlCeDataReader dataReader = null;

            try
            {
                // Get the database connection for this call
                DatabaseManager databaseManager = DatabaseFactory.GetDatabase("Teltetia.Database");

                // Create the SQL
                string sqlCmd = "SELECT [DeviceBiquadEqId],  [DeviceKeyId],  [DeviceTypeId],  [BiquadEqOrderId],  [BiquadEqTypeId],  [Frequency],  [Gain],  [IsActive],  [Id],  [Q],  [DeviceAudioInputChannelId], [DeviceAudioOutputChannelId] FROM [Device_BiquadEq] ";
                // Input, None and Telco match on the input-channel column, where Insert writes
                // them; Output matches on the output-channel column.
                if (channelType != ChannelType.Output)
                {
                    sqlCmd +=
                        "WHERE [DeviceAudioInputChannelId] = @DeviceAudioChannelId  AND [DeviceTypeId] = @DeviceTypeId AND [DeviceKeyId] = @DeviceKeyId   ";
                }
                else
                {
                    sqlCmd +=
                        "WHERE [DeviceAudioOutputChannelId] = @DeviceAudioChannelId  AND [DeviceTypeId] = @DeviceTypeId AND [DeviceKeyId] = @DeviceKeyId   ";
                }
                // Create the command with Parameters
                using (SqlCeCommand sqlCommand = databaseManager.CreateCommand(sqlCmd))
                {
                    // One parameter serves either WHERE clause because both name it
                    // @DeviceAudioChannelId; a row is returned only when channel, device type and
                    // device key all match.
                    sqlCommand.Parameters.AddWithValue("@DeviceAudioChannelId", deviceChannelId);
                    sqlCommand.Parameters.AddWithValue("@DeviceTypeId", deviceTypeId);
                    sqlCommand.Parameters.AddWithValue("@DeviceKeyId", deviceKeyId);
                    // Execute the command and return the Data Reader
                    dataReader = databaseManager.ExecuteReader(sqlCommand);
                }
            }
            catch (SqlCeException ex)
            {
                // Log and throw the excetion
                ExceptionManager.LogException(ex);
                throw;
            }

            // The reader is returned open; the caller owns it and must dispose it, as Fill does
            // with its using block.
            return dataReader;
        }

        internal static void Save(HardwareDevice device, DeviceAudioInputChannel inputChannel, DeviceBiquadEq deviceBiQuadEq)
        {
            // Input channels store their key in the input-channel column and pass 0 so that Insert
            // writes NULL for output.
            Save(device, deviceBiQuadEq, inputChannel.PrimaryKey, 0);
        }

        internal static void Save(HardwareDevice device, DeviceAudioOutputChannel outputChannel, DeviceBiquadEq deviceBiQuadEq)
        {
            // Passing 0 for input makes Insert take its else branch and write the output key.
            Save(device, deviceBiQuadEq, 0, outputChannel.PrimaryKey);
        }

        internal static void Save(HardwareDevice device, TelcoLine telcoLine, DeviceBiquadEq deviceBiQuadEq)
        {
            // Telco lines reuse the input-channel column, which is why List matches Telco on that
            // column.
            Save(device, deviceBiQuadEq, telcoLine.PrimaryKey, 0);
        }

        private static void Save(HardwareDevice device, DeviceBiquadEq deviceBiQuadEq, int deviceAudioInputChannelId,
            int deviceAudioOutputChannelId)
        {
            // Copies the new row id onto the filter. Insert always adds a row, so saving the same
            // filter twice creates two rows and the key points at the later one.
            deviceBiQuadEq.PrimaryKey = Insert(device.PrimaryKey, device.DeviceType, deviceBiQuadEq.Order, deviceBiQuadEq.Type,
                deviceBiQuadEq.Frequency, deviceBiQuadEq.Gain, deviceBiQuadEq.IsActive, deviceBiQuadEq.FilterNumber,
                deviceBiQuadEq.Q, deviceAudioInputChannelId, deviceAudioOutputChannelId);
        }
    }
}
