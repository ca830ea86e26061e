/*
 * Reads and writes the PagingStationPin link table, which ties paging stations to pin groups.
 * GetPagingStationPinGroups returns an open reader that the caller must dispose, and
 * AddPinGroupToPagingStation inserts one link row.
 */
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    internal static class PagingStationPinDA
    {
        //----------------------------------------------------------------------
        public static SqlCeDataReader GetPagingStationPinGroups(int pagingStationPrimaryKey)
        {
            // Declared outside the try so that the reader created inside can be returned. The
            // command is disposed when the using block ends, but the reader is handed on to the
            // caller, which reads and disposes it, as PinGroupDA.Fill does.
            SqlCeDataReader reader = null;
            try
            {
                DatabaseManager dbManager = DatabaseFactory.GetDatabase("Teltetia.Database");
                // The join adds the pin group's name, description and pin code to each link row,
                // and only links for the given station are returned.
                string sqlStatement = "SELECT PagingStationPin.PagingStationPinId, PagingStationPin.PagingStationId, " +
                    "PagingStationPin.PinGroupId, PinGroup.Name, PinGroup.Description, PinGroup.PinCode " +
                    "FROM PagingStationPin INNER JOIN PinGroup ON PinGroup.PinGroupId = PagingStationPin.PinGroupId " +
 "WHERE PagingStationId = @PagingStationId";
                using (SqlCeCommand cmd = dbManager.CreateCommand(sqlStatement))
                {
                    cmd.Parameters.AddWithValue("@PagingStationId", pagingStationPrimaryKey);
                    reader = dbManager.ExecuteReader(cmd);
                }
            }
            catch (SqlCeException e)
            {
                // Database errors are logged here and then rethrown unchanged by the bare throw,
                // keeping their stack trace. Other exception types pass through without being
                // logged.
                ExceptionManager.LogException(e);
                throw;
            }
            return reader;
        }
        //**********************************************************************************************************************************
        public static int AddPinGroupToPagingStation(int pagingStationId,
        int pinGroupId)
        {
            int primaryKey = 0;
            try
            {
                DatabaseManager dbManager = DatabaseFactory.GetDatabase("Teltetia.Database");
                string sql = "INSERT INTO [PagingStationPin] ([PagingStationId], [PinGroupId] ) VALUES (@PagingStationId, @PinGroupId )";
                using (SqlCeCommand cmd = dbManager.CreateCommand(sql))
                {
                    cmd.Parameters.AddWithValue("@PagingStationId", pagingStationId);
                    cmd.Parameters.AddWithValue("@PinGroupId", pinGroupId);
                    // The value ExecuteInsert returns becomes the method's result, which is the
                    // key of the new link row.
                    primaryKey = dbManager.ExecuteInsert(cmd);
                }
            }
            catch (SqlCeException e)
            {
                ExceptionManager.LogException(e);
                throw;
            }
            return primaryKey;
        }
    }
}
