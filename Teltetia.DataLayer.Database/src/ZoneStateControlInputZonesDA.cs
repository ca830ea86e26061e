using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Framework.ExceptionManagement;
using Teltetia.Network;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// Zone State Control Input Zones Data Access operations.
    /// </summary>
    static class ZoneStateControlInputZonesDA    {
        /// <summary>
        /// Insert a Zone State Control Input Zone in database.
        /// </summary>
        /// <param name="zoneId">The zone identifyer</param>
        /// <param name="zoneStateControlInputId">The zone state control input identifyer</param>
        /// <returns></returns>
        public static int Insert(int zoneId, int zoneStateControlInputId)
        {
            int result = 0;
            try
            {
                DatabaseManager dbo = DatabaseFactory.GetDatabase("Teltetia.Database");

                // One row links one zone to a zone state control input, so several zones take one
                // call each.
                string sqlCommand = "INSERT INTO [ZoneStateControlInputZones]" +
                                    "([ZoneId]," +
                                    "[ZoneStateControlInputId])" +
                                    "VALUES " +
                                    "(@ZoneId," +
                                    "@ZoneStateControlInputId)";


                using (SqlCeCommand cmd = dbo.CreateCommand(sqlCommand))
                {
                    // A zone id of zero is stored as zero, with no NULL mapping.
                    cmd.Parameters.AddWithValue("@ZoneId", zoneId);
                    cmd.Parameters.AddWithValue("@ZoneStateControlInputId", zoneStateControlInputId);

                    // The ExecuteInsert result is returned; a failure is logged and rethrown.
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
        /// Gets a Zone State Control Input Zones by Zone State Control Input Id. 
        /// </summary>        
        /// <param name="zoneStateControlInputId">The unique Zone State Control Input id.</param>
        /// <returns>SqlCeDataReader with Zone State Control Input Zones information.</returns>
        public static SqlCeDataReader GetByZoneStateControlInput(int zoneStateControlInputId)
        {
            SqlCeDataReader zoneStateControlInputZonesDR = null;
            try
            {
                DatabaseManager dbo = DatabaseFactory.GetDatabase("Teltetia.Database");

                // Every zone linked to the zone state control input comes back as its own row.
                string sqlCommand = "SELECT " +
                                    "[PrimaryKey]," +
                                    "[ZoneId]," +
                                    "[ZoneStateControlInputId] " +
                                    "FROM [ZoneStateControlInputZones] " +
                                    "WHERE [ZoneStateControlInputId] = @ZoneStateControlInputId";
                // The caller owns the returned reader and must dispose it.
                using (SqlCeCommand cmd = dbo.CreateCommand(sqlCommand))
                {
                    cmd.Parameters.AddWithValue("@ZoneStateControlInputId", zoneStateControlInputId);

                    // Execute and return as a data reader.
                    zoneStateControlInputZonesDR = dbo.ExecuteReader(cmd);
                }
            }
            catch (SqlCeException sqlEx)
            {
                ExceptionManager.LogException(sqlEx);
                throw;
            }
            return zoneStateControlInputZonesDR;
        }
    }
}
