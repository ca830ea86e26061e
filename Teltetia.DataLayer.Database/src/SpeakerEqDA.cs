/*
 * Stores equaliser filters for one audio output channel of a hardware device in the SpeakerEq
 * table, where each row is keyed by device key, device type and channel id. Fill reads the rows
 * returned by List into DeviceBiquadEq objects. Save passes a filter's fields to Insert and writes
 * the new key back onto the filter. List returns an open reader that Fill disposes.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Linq;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// Reads and writes the per-channel equaliser filters in "Teltetia.Database", and logs then
    /// rethrows its own errors without the security mapping.
    /// </summary>
    internal static class SpeakerEqDA
    {
        #region Public Methods
        /// <summary>
        /// Appends every matching filter to speakerEqs without clearing it; the device's DeviceType
        /// and PrimaryKey and the channel's PrimaryKey select the rows.
        /// </summary>
        public static void Fill(DeviceAudioOutputChannel channel,
            HardwareDevice hardwareDevice,
            BaseList<DeviceBiquadEq> speakerEqs)
        {
            // Indices into the ordinal array, one per column read below; the eight constants match
            // the array size of 8.
            const int SPEAKER_EQ_ID = 0;
            const int EQ_ORDER_ID = 1;
            const int EQ_TYPE_ID = 2;
            const int FREQUENCY = 3;
            const int GAIN = 4;
            const int QUALITY_FACTOR = 5;
            const int ID = 6;
            const int IS_ACTIVE = 7;

            bool init = false;
            int[] ordinal = new int[8];
            using (SqlCeDataReader dataReader = List(hardwareDevice.DeviceType, hardwareDevice.PrimaryKey, channel.PrimaryKey))
            {
                // init is always false here, so the column ordinals are looked up once, before the
                // first Read, and reused for every row instead of being resolved by name per row.
                if (!init)
                {
                    init = true;
                    ordinal[SPEAKER_EQ_ID] = dataReader.GetOrdinal("SpeakerEqId");
                    ordinal[EQ_ORDER_ID] = dataReader.GetOrdinal("EqOrderId");
                    ordinal[EQ_TYPE_ID] = dataReader.GetOrdinal("EqTypeId");
                    ordinal[FREQUENCY] = dataReader.GetOrdinal("Frequency");
                    ordinal[GAIN] = dataReader.GetOrdinal("Gain");
                    ordinal[QUALITY_FACTOR] = dataReader.GetOrdinal("Q");
                    ordinal[ID] = dataReader.GetOrdinal("Id");
                    ordinal[IS_ACTIVE] = dataReader.GetOrdinal("IsActive");
                }

                while (dataReader.Read())
                {
                    // A channel with three stored filters gives three new DeviceBiquadEq entries,
                    // in the order the reader returns them, since the List query has no ORDER BY.
                    DeviceBiquadEq bq = new DeviceBiquadEq();
                    bq.PrimaryKey = dataReader.GetInt32(ordinal[SPEAKER_EQ_ID]);
                    // EqOrderId and EqTypeId are stored integers cast straight to the enums, with
                    // no range check.
                    bq.Order = (BiquadEqOrders)dataReader.GetInt32(ordinal[EQ_ORDER_ID]);
                    bq.Type = (BiquadEqTypes)dataReader.GetInt32(ordinal[EQ_TYPE_ID]);
                    bq.Frequency = dataReader.GetDouble(ordinal[FREQUENCY]);
                    bq.Gain = dataReader.GetDouble(ordinal[GAIN]);
                    bq.Q = dataReader.GetDouble(ordinal[QUALITY_FACTOR]);
                    // The Id column is read as a byte into FilterNumber, matching the byte id that
                    // Insert stores.
                    bq.FilterNumber = dataReader.GetByte(ordinal[ID]);
                    bq.IsActive = dataReader.GetBoolean(ordinal[IS_ACTIVE]);
                    speakerEqs.Add(bq);
                }
            }
        }
        //Speaker Eq methods.
        public static int Insert(int deviceKeyId,
            DeviceType deviceTypeId,
            BiquadEqOrders order,
            BiquadEqTypes type,
            double frequency,
            double gain,
            bool isActive,
            byte id,
            double qualityFactor,
            int deviceAudioOutputChannelId)
        {
            int speakerEqId = 0;
            try
            {
                DatabaseManager db = DatabaseFactory.GetDatabase("Teltetia.Database");
                string sql = @"INSERT INTO [SpeakerEq] ([DeviceKeyId], [DeviceTypeId], [EqOrderId], [EqTypeId], [Frequency], [Gain], [IsActive], [Q], [Id], [DeviceAudioOutputChannelId] ) VALUES (@DeviceKeyId, @DeviceTypeId, @EqOrderId, @EqTypeId, @Frequency, @Gain, @IsActive, @Q, @Id, @DeviceAudioOutputChannelId )";

                using (SqlCeCommand command = db.CreateCommand(sql))
                {
                    command.Parameters.AddWithValue("@DeviceKeyId", deviceKeyId);
                    command.Parameters.AddWithValue("@DeviceTypeId", deviceTypeId);
                    command.Parameters.AddWithValue("@EqOrderId", order);
                    command.Parameters.AddWithValue("@EqTypeId", (int)type);
                    command.Parameters.AddWithValue("@Frequency", frequency);
                    command.Parameters.AddWithValue("@Gain", gain);
                    command.Parameters.AddWithValue("@IsActive", isActive);
                    command.Parameters.AddWithValue("@Q", qualityFactor);
                    command.Parameters.AddWithValue("@Id", id);
                    command.Parameters.AddWithValue("@DeviceAudioOutputChannelId", deviceAudioOutputChannelId);
                    // The key reported for the new row is returned; a SqlCeException is logged and
                    // rethrown as is, so a failure never returns 0.
                    speakerEqId = db.ExecuteInsert(command);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                throw;
            }

            return speakerEqId;
        }

        public static SqlCeDataReader List(DeviceType deviceTypeId,
            int deviceKeyId,
            int deviceAudioOutputChannelId)
        {
            SqlCeDataReader dataReader = null;
            try
            {
                DatabaseManager db = DatabaseFactory.GetDatabase("Teltetia.Database");
                // All three conditions must match, so a channel id shared with another device or
                // device type returns only this device's filters.
                string sql = @"SELECT [SpeakerEqId],  [DeviceKeyId],  [DeviceTypeId],  [EqOrderId],  [EqTypeId],  [Frequency],  [Gain],  [IsActive],  [Id],  [Q],  [DeviceAudioOutputChannelId] FROM [SpeakerEq] WHERE [DeviceAudioOutputChannelId] = @DeviceAudioOutputChannelId  AND [DeviceTypeId] = @DeviceTypeId AND [DeviceKeyId] = @DeviceKeyId   ";

                using (SqlCeCommand command = db.CreateCommand(sql))
                {
                    command.Parameters.AddWithValue("@DeviceAudioOutputChannelId", deviceAudioOutputChannelId);
                    command.Parameters.AddWithValue("@DeviceTypeId", deviceTypeId);
                    command.Parameters.AddWithValue("@DeviceKeyId", deviceKeyId);
                    // The reader is returned open after its command is disposed; the caller owns
                    // it, as Fill does with a using block.
                    dataReader = db.ExecuteReader(command);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                throw;
            }

            return dataReader;
        }
        #endregion Public Methods

        #region Internal Methods
        internal static void Save(HardwareDevice device, DeviceBiquadEq speakerEq, int deviceAudioOutputChannelId)
        {
            // Each call inserts a new row, even for a filter that already has a PrimaryKey, and
            // then overwrites PrimaryKey with the new key.
            speakerEq.PrimaryKey = SpeakerEqDA.Insert(device.PrimaryKey,
                device.DeviceType,
                speakerEq.Order,
                speakerEq.Type,
                speakerEq.Frequency,
                speakerEq.Gain,
                speakerEq.IsActive,
                speakerEq.FilterNumber,
                speakerEq.Q,
                deviceAudioOutputChannelId);
        }
        #endregion Internal Methods
    }
}
