/*
 * Stores and reloads the ELD entries that belong to a device audio output channel, using the ELD
 * table keyed by the channel's primary key. Save walks the channel's ELDs and calls Insert for
 * each one, writing the returned key back onto that ELD. Fill calls List and turns each row into
 * an ELD linked back to the channel. The channel's PrimaryKey must already hold its stored key
 * before Save runs, because it becomes the foreign key of every row. Database errors are logged
 * through ExceptionManager and then rethrown unchanged.
 */
using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;
using System.Data.SqlServerCe;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// ELD (EDID Like Data) Database Access Class.
    /// </summary>
    internal static class EldDA
    {
        #region Public Methods

        /// <summary>
        /// Save an ELD into the data base.
        /// </summary>
        /// <param name="outputChannel"></param>
        public static void Save(DeviceAudioOutputChannel outputChannel)
        {
            foreach (ELD eld in outputChannel.ELDs)
            {
                // The key returned by Insert replaces whatever the ELD held, so after Save each
                // ELD carries the key of its new row.
                eld.PrimaryKey = EldDA.Insert(eld.MACAddress, eld.Location, outputChannel.PrimaryKey);
            }
        }

        /// <summary>
        /// Fill the indicated output channel with ELD's.
        /// </summary>
        /// <param name="outputChannel"></param>
        public static void Fill(DeviceAudioOutputChannel outputChannel)
        {
            // List hands back an open reader, and this using block disposes it once every row has
            // been read.
            using (var reader = EldDA.List(outputChannel.PrimaryKey))
            {
                while (reader.Read())
                {
                    var eld = new ELD();
                    // The direct cast throws if the column holds DBNull, whereas Location below
                    // uses as string, so a NULL location comes back as null.
                    eld.MACAddress = (string)reader["MACAddress"];
                    eld.Location = reader["Location"] as string;
                    eld.PrimaryKey = (int)reader["ELDId"];
                    eld.OutputChannel = outputChannel;
                    // Rows are appended to the channel's existing list, so calling Fill twice on
                    // the same channel duplicates its ELDs.
                    outputChannel.ELDs.Add(eld);
                }
            }
        }

        /// <summary>
        /// Insert a new ELD into the databade.
        /// </summary>
        /// <param name="macAddress"></param>
        /// <param name="location"></param>
        /// <param name="deviceAudioOutputChannelId"></param>
        /// <returns></returns>
        public static int Insert(string macAddress, string location, int deviceAudioOutputChannelId)
        {
            int primaryKey = 0;

            // Setup the record to add
            try
            {
                DatabaseManager databaseManager = DatabaseFactory.GetDatabase("Teltetia.Database");
                string commandString = "INSERT INTO [ELD] " +
                                       "([MACAddress], [Location], [DeviceAudioOutputChannelId])" +
                                       "VALUES (@MACAddress, @Location, @DeviceAudioOutputChannelId)";

                using (SqlCeCommand command = databaseManager.CreateCommand(commandString))
                {
                    command.Parameters.AddWithValue("@MACAddress", macAddress);

                    // A null location is sent as DBNull.Value because ADO.NET treats a parameter
                    // whose value is null as having no value, not as SQL NULL.
                    if (location != null)
                    {
                        command.Parameters.AddWithValue("@Location", location);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@Location", System.DBNull.Value);
                    }
                    command.Parameters.AddWithValue("@DeviceAudioOutputChannelId", deviceAudioOutputChannelId);
                    primaryKey = databaseManager.ExecuteInsert(command);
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
        /// Get eld's by output channel.
        /// </summary>
        /// <param name="deviceAudioOutputChannelId"></param>
        /// <returns></returns>
        public static SqlCeDataReader List(int deviceAudioOutputChannelId)
        {
            SqlCeDataReader reader = null;

            try
            {
                DatabaseManager databaseManager = DatabaseFactory.GetDatabase("Teltetia.Database");
                string commandString = "SELECT * FROM [ELD] " +
                                       "WHERE DeviceAudioOutputChannelId = @DeviceAudioOutputChannelId";

                using (SqlCeCommand command = databaseManager.CreateCommand(commandString))
                {
                    command.Parameters.AddWithValue("@DeviceAudioOutputChannelId", deviceAudioOutputChannelId);
                    reader = databaseManager.ExecuteReader(command);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                throw;
            }

            // The returned reader is still open, so the caller owns it and must dispose it, as
            // Fill does.
            return reader;
        }

        #endregion
    }

}
