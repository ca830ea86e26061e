/*
 * Saves and loads the PLD settings of an output channel, kept in a PLD table as one row per
 * channel linked by the channel's key. Save inserts the channel's PLD and writes the new key back,
 * so the output channel must already have its own PrimaryKey. Fill reads the first row found for
 * that channel and copies its values into the channel's existing Pld object. Insert and List are
 * private wrappers around single SQL statements.
 */
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    internal static class PLDDA
    {
        #region Save

        /// <summary>
        /// Always inserts a new row; it does not update or remove any row saved earlier for the
        /// same channel.
        /// </summary>
        public static void Save(DeviceAudioOutputChannel outputChannel)
        {
            outputChannel.Pld.PrimaryKey = Insert(outputChannel.Pld, outputChannel.PrimaryKey);
        }

        #endregion

        #region Fill

        public static void Fill(DeviceAudioOutputChannel outputChannel)
        {
            // The channel's PrimaryKey must already be loaded, because it is the foreign key used
            // to find the PLD row.
            using (SqlCeDataReader reader = List(outputChannel.PrimaryKey))
            {
                // Only the first matching row is used; when there is none, the channel's Pld keeps
                // its current values.
                if (reader.Read())
                {
                    outputChannel.Pld.Location = reader.GetString(reader.GetOrdinal("Location"));
                    // The numeric columns are read as double and narrowed to float, so values
                    // beyond float precision are rounded.
                    outputChannel.Pld.CentreFrequency = (float)reader.GetDouble(reader.GetOrdinal("CentreFrequency"));
                    outputChannel.Pld.NominalImpedance = (float)reader.GetDouble(reader.GetOrdinal("NominalImpedance"));
                    outputChannel.Pld.Tolerance = (float)reader.GetDouble(reader.GetOrdinal("Tolerance"));
                    outputChannel.Pld.IsConfigured = reader.GetBoolean(reader.GetOrdinal("IsConfigured"));
                    outputChannel.Pld.Level = (float)reader.GetDouble(reader.GetOrdinal("Level"));
                    outputChannel.Pld.PrimaryKey = reader.GetInt32(reader.GetOrdinal("PrimaryKey"));
                }
            }
        }
        #endregion

        #region Database Methods

        /// <summary>
        /// Returns the key reported by ExecuteInsert; a SqlCeException is logged and rethrown, so a
        /// failed insert never returns the initial 0.
        /// </summary>
        private static int Insert(PLD pld, int channelId)
        {
            // ===[ Local Declarations ]==========
            int primaryKey = 0;
            try
            {
                DatabaseManager db;
                //Get the database
                db = DatabaseFactory.GetDatabase("Teltetia.Database");
                string sql = @"INSERT INTO [PLD]([ChannelId],[Location],[CentreFrequency],[NominalImpedance],[Tolerance],[Level],[IsConfigured])VALUES (@ChannelId,@Location,@CentreFrequency,@NominalImpedance,@Tolerance,@Level,@IsConfigured)";
                using (SqlCeCommand command = db.CreateCommand(sql))
                {
                    command.Parameters.AddWithValue("@ChannelId", channelId);
                    command.Parameters.AddWithValue("@Location", pld.Location);
                    command.Parameters.AddWithValue("@CentreFrequency", pld.CentreFrequency);
                    command.Parameters.AddWithValue("@NominalImpedance", pld.NominalImpedance);
                    command.Parameters.AddWithValue("@Tolerance", pld.Tolerance);
                    command.Parameters.AddWithValue("@Level", pld.Level);
                    command.Parameters.AddWithValue("@IsConfigured", pld.IsConfigured);
                    primaryKey = db.ExecuteInsert(command);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                throw;
            }

            return primaryKey;
        }

        /// <summary>
        /// Returns an open reader over all PLD rows of the channel, in no set order; the caller
        /// owns and must dispose it.
        /// </summary>
        private static SqlCeDataReader List(int channelId)
        {
            // ===[ Local Declarations ]==========
            SqlCeDataReader reader = null;
            try
            {
                DatabaseManager db;
                //Get the database
                db = DatabaseFactory.GetDatabase("Teltetia.Database");
                string sql = @"SELECT [PrimaryKey],[Location],[CentreFrequency],[NominalImpedance],[Tolerance],[Level],[IsConfigured] FROM [PLD] WHERE [ChannelId] = @channelId";
                using (SqlCeCommand command = db.CreateCommand(sql))
                {
                    command.Parameters.AddWithValue("@channelId", channelId);
                    reader = db.ExecuteReader(command);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                throw;
            }

            return reader;
        }
        #endregion
    }
}
