using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Framework.ExceptionManagement;
using Teltetia.Network;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// User Input Control Input Zones Data Access operations.
    /// </summary>
    static class UserInputControlInputZonesDA    {
        /// <summary>
        /// Insert a User Input Control Input Zone in database.
        /// </summary>
        /// <param name="zoneId">The zone identifyer</param>
        /// <param name="userInputControlInputId">The user input control input identifyer</param>
        /// <returns></returns>
        public static int Insert(int zoneId, int userInputControlInputId)
        {
            int result = 0;
            try
            {
                DatabaseManager dbo = DatabaseFactory.GetDatabase("Teltetia.Database");

                // One row is stored per zone, so linking several zones takes one call per zone.
                string sqlCommand = "INSERT INTO [UserInputControlInputZones]" +
                                    "([ZoneId]," +
                                    "[UserInputControlInputId])" +
                                    "VALUES " +
                                    "(@ZoneId," +
                                    "@UserInputControlInputId)";


                using (SqlCeCommand cmd = dbo.CreateCommand(sqlCommand))
                {
                    // A zone id of zero is stored as zero, not as NULL.
                    cmd.Parameters.AddWithValue("@ZoneId", zoneId);
                    cmd.Parameters.AddWithValue("@UserInputControlInputId", userInputControlInputId);

                    // The result comes straight from ExecuteInsert, and a failure is logged and
                    // rethrown.
                    result = dbo.ExecuteInsert(cmd);
                }
            }
            catch (SqlCeException sqlEx)
            {
                ExceptionManager.LogException(sqlEx);

                //Throw again.
                throw;
            }
            return result;
        }
        /// <summary>
        /// Gets a User Input Control Inputs by user Input Control Input Id. 
        /// </summary>        
        /// <param name="userInputControlInputId">The unique user Input control input id.</param>
        /// <returns>SqlCeDataReader with User Input Control Inputs information.</returns>
        public static SqlCeDataReader GetByUserInputControlInput(int userInputControlInputId)
        {
            SqlCeDataReader userInputControlInputZonesDR = null;
            try
            {
                DatabaseManager dbo = DatabaseFactory.GetDatabase("Teltetia.Database");

                // Each row links one zone to the user input, so callers should expect several
                // rows.
                string sqlCommand = "SELECT " +
                                    "[PrimaryKey]," +
                                    "[UserInputControlInputId]," +
                                    "[ZoneId] " +
                                    "FROM [UserInputControlInputZones] " +
                                    "WHERE [UserInputControlInputId] = @UserInputControlInputId";
                // The returned reader outlives this block, and the caller must dispose it.
                using (SqlCeCommand cmd = dbo.CreateCommand(sqlCommand))
                {
                    cmd.Parameters.AddWithValue("@UserInputControlInputId", userInputControlInputId);

                    // Execute and return as a data reader.
                    userInputControlInputZonesDR = dbo.ExecuteReader(cmd);
                }
            }
            catch (SqlCeException sqlEx)
            {
                ExceptionManager.LogException(sqlEx);
                throw;
            }
            return userInputControlInputZonesDR;
        }
    }
}
