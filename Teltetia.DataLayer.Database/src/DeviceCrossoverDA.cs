/*
 * Stores and loads crossover settings for device audio output channels in Device_Crossover. Save
 * passes a crossover and its output channel's key to Insert and writes the returned row id back
 * onto the crossover. Fill asks List for every row of one output channel, ordered by Id, maps each
 * row to a DeviceCrossover and appends it to the caller's collection.
 */
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    internal static class DeviceCrossoverDA
    {
        public static void Fill(DeviceAudioOutputChannel outputChannel, BaseList<DeviceCrossover> crossovers)
        {
            bool first = true;
            // Positions of the seven columns read per row, looked up by name before the loop;
            // DeviceAudioOutputChannelId is selected by List but not read.
            int[] ordinal = new int[7];

            // The reader is disposed at the end of the block, including when a Get call throws
            // partway through.
            using (SqlCeDataReader dataReader = List(outputChannel.PrimaryKey))
            {
                if (first)
                {
                    first = false;
                    ordinal[0] = dataReader.GetOrdinal("Id");
                    ordinal[1] = dataReader.GetOrdinal("DeviceCrossoverId");
                    ordinal[2] = dataReader.GetOrdinal("Crossover_Type");
                    ordinal[3] = dataReader.GetOrdinal("Crossover_Frequency");
                    ordinal[4] = dataReader.GetOrdinal("Crossover_SubType");
                    ordinal[5] = dataReader.GetOrdinal("Crossover_Enabled");
                    ordinal[6] = dataReader.GetOrdinal("Crossover_PhaseReverse");
                }

                while (dataReader.Read())
                {
                    // Id is read as a byte, the subtype as a plain int and the type cast to
                    // CrossoverEqTypes; an empty result leaves crossovers unchanged.
                    DeviceCrossover crossover = new DeviceCrossover
                        {
                            Id = dataReader.GetByte(ordinal[0]),
                            PrimaryKey = dataReader.GetInt32(ordinal[1]),
                            CrossoverType = (CrossoverEqTypes)dataReader.GetInt32(ordinal[2]),
                            CrossoverFrequency = dataReader.GetDouble(ordinal[3]),
                            CrossoverSubType = dataReader.GetInt32(ordinal[4]),
                            CrossoverEnabled = dataReader.GetBoolean(ordinal[5]),
                            CrossoverPhaseReverse = dataReader.GetBoolean(ordinal[6]),
                        };
                    // Crossovers are appended in ascending Id order, following the ORDER BY in
                    // List.
                    crossovers.Add(crossover);
                }
            }
        }

        /// <summary>
        /// Id is accepted as an int, but Fill reads it back with GetByte, so stored values must fit
        /// 0 to 255.
        /// </summary>
        public static int Insert(int id, int deviceAudioOutputChannelId, CrossoverEqTypes crossoverType, double crossoverFrequency, int crossoverSubtype, bool crossoverEnabled, bool crossoverPhaseReverse)
        {
            int rowInsertId = 0;

            try
            {
                // Get the database connection for this call
                DatabaseManager databaseManager = DatabaseFactory.GetDatabase("Teltetia.Database");

                // Create the SQL
                string sqlCmd = "INSERT INTO [Device_Crossover] ([Id], [DeviceAudioOutputChannelId], [Crossover_Type], [Crossover_Frequency], [Crossover_SubType], [Crossover_Enabled], [Crossover_PhaseReverse] ) VALUES (@Id, @DeviceAudioOutputChannelId, @Crossover_Type, @Crossover_Frequency, @Crossover_SubType, @Crossover_Enabled, @Crossover_PhaseReverse )";

                // Create the command with Parameters
                using (SqlCeCommand sqlCommand = databaseManager.CreateCommand(sqlCmd))
                {
                    sqlCommand.Parameters.AddWithValue("@Id", id);
                    sqlCommand.Parameters.AddWithValue("@DeviceAudioOutputChannelId", deviceAudioOutputChannelId);
                    sqlCommand.Parameters.AddWithValue("@Crossover_Type", crossoverType);
                    sqlCommand.Parameters.AddWithValue("@Crossover_Frequency", crossoverFrequency);
                    sqlCommand.Parameters.AddWithValue("@Crossover_SubType", crossoverSubtype);
                    sqlCommand.Parameters.AddWithValue("@Crossover_Enabled", crossoverEnabled);
                    sqlCommand.Parameters.AddWithValue("@Crossover_PhaseReverse", crossoverPhaseReverse);

                    // Execute the insert command
                    rowInsertId = databaseManager.ExecuteInsert(sqlCommand);
                }
            }
            catch (SqlCeException ex)
            {
                // Log and throw the excetion
                ExceptionManager.LogException(ex);
                // Only SqlCeException is logged before the rethrow; other exceptions pass up
                // without logging.
                throw;
            }

            return rowInsertId;
        }

        /// <returns>SqlCeDataReader that has the data in it.</returns>
        public static SqlCeDataReader List(int deviceAudioChannelId)
        {
            SqlCeDataReader dataReader = null;

            try
            {
                // Get the database connection for this call
                DatabaseManager databaseManager = DatabaseFactory.GetDatabase("Teltetia.Database");

                // Create the SQL
                string sqlCmd = "SELECT [Id], [DeviceCrossoverId], [DeviceAudioOutputChannelId], [Crossover_Type], [Crossover_Frequency], [Crossover_SubType], [Crossover_Enabled], [Crossover_PhaseReverse] FROM [Device_Crossover] WHERE [DeviceAudioOutputChannelId] = @DeviceAudioChannelId     ORDER BY [Id] ";

                // Create the command with Parameters
                using (SqlCeCommand sqlCommand = databaseManager.CreateCommand(sqlCmd))
                {
                    sqlCommand.Parameters.AddWithValue("@DeviceAudioChannelId", deviceAudioChannelId);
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

            // The caller owns the open reader and must dispose it; Fill does so with using.
            return dataReader;
        }

        public static void Save(DeviceAudioOutputChannel outputChannel, DeviceCrossover deviceCrossover)
        {
            // Each call inserts a new row and overwrites PrimaryKey with its id; no existing row
            // is updated.
            deviceCrossover.PrimaryKey = Insert(deviceCrossover.Id, outputChannel.PrimaryKey, deviceCrossover.CrossoverType, deviceCrossover.CrossoverFrequency, deviceCrossover.CrossoverSubType, deviceCrossover.CrossoverEnabled, deviceCrossover.CrossoverPhaseReverse);
        }
    }
}
