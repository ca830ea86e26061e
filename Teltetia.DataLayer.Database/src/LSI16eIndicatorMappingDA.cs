/*
 * Writes and reads rows of the LSI16eIndicatorMapping table. Each row ties an indicator channel of
 * one LSI record to a device, identified by a device type id and a key id, along with an order
 * number. Insert adds one row, and List returns an open reader over all rows for one LSI key. Both
 * log a SqlCeException and rethrow it.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;
using Teltetia.Resource;

namespace Teltetia.DataLayer.Database
{
  internal static class LSI16eIndicatorMappingDA
  {
    #region Public Interface

    public static int Insert(int lsiPrimaryKey, ushort indicatorChannel, byte order, int deviceTypeId, int deviceKeyId)
    {
      int rowsAffected = 0;

      try
      {
        DatabaseManager databaseManager = DatabaseFactory.GetDatabase("Teltetia.Database");
        // Order is double-quoted because ORDER is a reserved SQL word.
        String sql = @"INSERT INTO [LSI16eIndicatorMapping] (LSIId, IndicatorChannel, ""Order"", DeviceTypeId, DeviceKeyId) VALUES (@lsiId, @indicatorChannel, @order, @deviceTypeId, @deviceKeyId)";
        using (SqlCeCommand command = databaseManager.CreateCommand(sql))
        {
          command.Parameters.AddWithValue("@lsiId", lsiPrimaryKey);
          command.Parameters.AddWithValue("@indicatorChannel", indicatorChannel);
          command.Parameters.AddWithValue("@order", order);
          command.Parameters.AddWithValue("@deviceTypeId", deviceTypeId);
          command.Parameters.AddWithValue("@deviceKeyId", deviceKeyId);
          rowsAffected = databaseManager.ExecuteInsert(command);
        }
      }
      catch (SqlCeException e)
      {
        ExceptionManager.LogException(e);
        throw;
      }

      return rowsAffected;    
    }

    public static SqlCeDataReader List(int lsiPrimaryKey)
    {
      SqlCeDataReader reader = null;

      try
      {
        DatabaseManager databaseManager = DatabaseFactory.GetDatabase("Teltetia.Database");
        // Rows come sorted by channel and then by Order, so a caller reading them in sequence sees
        // each channel's mappings grouped together and in order. The caller must dispose the
        // reader.
        String sql = @"SELECT * FROM [LSI16eIndicatorMapping] WHERE LSIId=@lsiId ORDER BY IndicatorChannel, ""Order""";
        using (SqlCeCommand command = databaseManager.CreateCommand(sql))
        {
          command.Parameters.AddWithValue("@lsiId", lsiPrimaryKey);
          reader = databaseManager.ExecuteReader(command);
        }
      }
      catch (SqlCeException e)
      {
        ExceptionManager.LogException(e);
        throw;
      }

      return reader;
    }

    #endregion
  }
}
