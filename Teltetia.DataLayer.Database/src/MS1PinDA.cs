/*
 * Links pin groups to an MS1 record through the MS1Pin table and reads those links back.
 * AddPinGroupToMS1 writes one link row, and GetMS1PinGroups runs a join with PinGroup and hands an
 * open reader to its caller. Fill consumes that reader, turns each row into a PinGroup taken from
 * the universe and appends it to ms1.PinGroups. Every method fetches its DatabaseManager by the
 * name "Teltetia.Database", and a SqlCeException is logged and rethrown with throw, which keeps
 * the original stack trace; other exception types pass through unlogged.
 */
using System.Data.SqlServerCe;

namespace Teltetia.DataLayer.Database
{
    using Teltetia.Core;
    using Teltetia.Framework.ExceptionManagement;

    static class MS1PinDA
    {
        /// <summary>
        /// Parameters are bound by name, so the order of the AddWithValue calls does not have to
        /// follow the column list; the result is whatever ExecuteInsert yields for the new row.
        /// </summary>
        public static int AddPinGroupToMS1(int ms1Id, int pinGroupId)
        {
            int retVal = 0;

            try
            {
                DatabaseManager databaseManager = DatabaseFactory.GetDatabase("Teltetia.Database");

                string commandText = "INSERT INTO [MS1Pin]" +
                                            "([MS1Id]," +
                                            "[PinGroupId])" +
                                        "VALUES " +
                                        "(@MS1Id," +
                                        "@PinGroupId)";

                using (SqlCeCommand sqlCeCommand = databaseManager.CreateCommand(commandText))
                {
                    sqlCeCommand.Parameters.AddWithValue("@MS1Id", ms1Id);
                    sqlCeCommand.Parameters.AddWithValue("@PinGroupId", pinGroupId);

                    retVal = databaseManager.ExecuteInsert(sqlCeCommand);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);

                throw;
            }

            return retVal;
        }

        /// <summary>
        /// The reader is handed to the caller, who must dispose it; Fill does so with a using
        /// block. Because of the inner join, only links whose PinGroupId has a matching PinGroup
        /// row come back.
        /// </summary>
        public static SqlCeDataReader GetMS1PinGroups(int ms1PrimaryKey)
        {
            SqlCeDataReader retVal = null;

            try
            {
                DatabaseManager databaseManager = DatabaseFactory.GetDatabase("Teltetia.Database");

                string commandText = "SELECT MS1Pin.MS1PinId, MS1Pin.MS1Id, MS1Pin.PinGroupId, PinGroup.Name, PinGroup.Description, PinGroup.PinCode" +
                                        " FROM MS1Pin" +
                                        " INNER JOIN PinGroup" +
                                        " ON PinGroup.PinGroupId = MS1Pin.PinGroupId" +
                                        " WHERE MS1Id = @MS1Id";

                using (SqlCeCommand sqlCeCommand = databaseManager.CreateCommand(commandText))
                {
                    sqlCeCommand.Parameters.AddWithValue("@MS1Id", ms1PrimaryKey);

                    retVal = databaseManager.ExecuteReader(sqlCeCommand);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);

                throw;
            }

            return retVal;
        }

        /// <summary>
        /// Rows are appended in the order the reader yields them, since the query has no ORDER BY.
        /// Each PinGroupId is resolved with universe.GetPinGroupByPrimaryKey, so the universe's pin
        /// groups need to be loaded before this runs. A NULL PinGroupId still appends an entry, a
        /// null one.
        /// </summary>
        internal static void Fill(Universe universe, MS1 ms1)
        {
            using (SqlCeDataReader dataReader = MS1PinDA.GetMS1PinGroups(ms1.PrimaryKey))
            {
                while (dataReader.Read())
                {
                    try
                    {
                        PinGroup pinGroup = null;

                        if (!dataReader.IsDBNull(dataReader.GetOrdinal("PinGroupId")))
                        {
                            pinGroup = universe.GetPinGroupByPrimaryKey(dataReader.GetInt32(dataReader.GetOrdinal("PinGroupId")));
                        }

                        ms1.PinGroups.Add(pinGroup);
                    }
                    catch (SqlCeException ex)
                    {
                        ExceptionManager.LogException(ex);

                        throw;
                    }
                }
            }
        }
    }
}
