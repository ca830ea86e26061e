/*
 * Stores and loads an MS1's RS232 configuration XML as a byte blob in the RS232Config table. Rows
 * are keyed by both the universe's last config version key and the MS1's primary key. Fill copies
 * the first matching row's bytes into the device's RS232ConfigFile. Save inserts a row only when
 * both the XML proxy and its bytes are present. Insert and List log a SqlCeException and rethrow
 * it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlServerCe;
using Teltetia.Framework.ExceptionManagement;
using Teltetia.Core;
using Teltetia.Resource;

namespace Teltetia.DataLayer.Database
{
  internal static class RS232ConfigDA
  { 
    #region Public Interface

    public static void Fill(Universe universe, MS1 ms1)
    {
      using (SqlCeDataReader reader = RS232ConfigDA.List(universe.LastConfig.ConfigVersion.PrimaryKey, ms1.PrimaryKey))
      {
        // If no row matches, Read returns false and XmlBytes is left untouched.
        if (reader.Read())
        {
          // Calling GetBytes with a null buffer returns the field's length, which sizes the array,
          // and the second call then copies the whole blob. For a 2,048-byte blob, the array gets
          // 2,048 elements and one copy fills it.
          var xmlBytes = new byte[reader.GetBytes(reader.GetOrdinal("XmlData"), 0, null, 0, Int32.MaxValue)];
          reader.GetBytes(reader.GetOrdinal("XmlData"), 0, xmlBytes, 0, xmlBytes.Length);
          ms1.RS232ConfigFile.XmlBytes = xmlBytes;
        }
      }
    }

    public static void Save(Universe universe, MS1 ms1)
    {
      // Nothing is written when either value is null, so a device with no generated file gets no
      // row.
      if (ms1.RS232ConfigFile.XmlProxy != null && ms1.RS232ConfigFile.XmlBytes != null)
      {
        // The proxy's generation date is stored alongside the bytes, and the MS1 key goes into
        // MessageBoxId.
        RS232ConfigDA.Insert(universe.LastConfig.ConfigVersion.PrimaryKey, ms1.RS232ConfigFile.XmlProxy.DateOfGeneration, ms1.RS232ConfigFile.XmlBytes, ms1.PrimaryKey);
      }
    }

    public static int Insert(int configVersionId, DateTime dateOfGeneration, Byte[] xmlData, int messageBoxId)
    {
      int rowsAffected = 0;

      try
      {
        DatabaseManager databaseManager = DatabaseFactory.GetDatabase("Teltetia.Database");
        String sql = "INSERT INTO [RS232Config]" +
                     "([ConfigVersionId]" +
                     ",[DateOfGeneration]" +
                     ",[XmlData]" +
                     ",[MessageBoxId])" +
                     "VALUES (" +
                     "@ConfigVersionId" +
                     ",@DateOfGeneration" +
                     ",@XmlData" +
                     ",@MessageBoxId)";

        using (SqlCeCommand command = databaseManager.CreateCommand(sql))
        {
          command.Parameters.AddWithValue("@ConfigVersionId", configVersionId);
          command.Parameters.AddWithValue("@DateOfGeneration", dateOfGeneration);
          command.Parameters.AddWithValue("@XmlData", xmlData);
          command.Parameters.AddWithValue("@MessageBoxId", messageBoxId);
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

    public static SqlCeDataReader List(int configVersionId, int messageBoxId)
    {
      SqlCeDataReader reader = null;

      try
      {
        DatabaseManager databaseManager = DatabaseFactory.GetDatabase("Teltetia.Database");
        // Returns an open reader that the caller must dispose. Fill reads only its first row, even
        // if several rows match.
        String sql = "SELECT [PrimaryKey],[ConfigVersionId],[DateOfGeneration],[XmlData],[MessageBoxId] FROM [RS232Config] WHERE ConfigVersionId = @ConfigVersionId AND MessageBoxId = @MessageBoxId";
        using (SqlCeCommand command = databaseManager.CreateCommand(sql))
        {
          command.Parameters.AddWithValue("@ConfigVersionId", configVersionId);
          command.Parameters.AddWithValue("@MessageBoxId", messageBoxId);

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
