using System;
using System.Data.SqlServerCe;

using Teltetia.Core;
using Teltetia.DataLayer.Database;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
  /// <summary>
  /// Stores and reads ConfigVersion rows in the database registered as "Teltetia.Database". Each saved
  /// version is a new row, and the newest row is the current version.
  /// </summary>
  internal static class ConfigVersionDA
  {
    #region Methods

    #region SQL Retrieval Operations

    /// <summary>
    /// Retrieves the latest configuration version.
    /// </summary>
    /// <returns>A data reader.</returns>
    /// <exception cref="System.Data.SqlServerCe.SqlCeException"></exception>
    public static SqlCeDataReader GetLatest()
    {
      SqlCeDataReader dataReader = null;

      try
      {
        DatabaseManager databaseManager = DatabaseFactory.GetDatabase("Teltetia.Database");

        // The subquery picks the highest ConfigVersionId, so "latest" means the most recently
        // inserted row, not the largest Version value. An empty table returns no rows.
        string sql = "SELECT ConfigVersionId, Version, SourceMachine, ProjectCreationTime, ProjectCompilationTime " +
                       "FROM ConfigVersion WHERE ConfigVersionId in (SELECT MAX(ConfigVersionId) FROM ConfigVersion AS cv)";

        using (SqlCeCommand cmd = databaseManager.CreateCommand(sql))
        {
          // The command is disposed but the reader is returned open. The caller owns the reader
          // and must dispose it, as Fill does.
          dataReader = databaseManager.ExecuteReader(cmd);
        }
      }
      catch (SqlCeException ex)
      {
        ExceptionManager.LogException(ex);
        throw;
      }
      return dataReader;
    }

    #endregion SQL Retrieval Operations

    #region SQL Modification Operations

    /// <summary>
    /// Creates a new record based on this version.
    /// </summary>
    /// <param name="version">The version.</param>
    /// <returns>The resultant primary key.</returns>
    /// <exception cref="System.Data.SqlServerCe.SqlCeException"></exception>
    public static int Insert(Int32 version, UInt32 sourceMachineId, DateTime projectCreationTime, DateTime projectCompilationTime)
    {
      int primaryKey = 0;
      try
      {
        DatabaseManager databaseManager = DatabaseFactory.GetDatabase("Teltetia.Database");

        string sql = "INSERT INTO ConfigVersion (Version, SourceMachine, ProjectCreationTime, ProjectCompilationTime ) " +
                       "VALUES (@Version, @SourceMachine, @ProjectCreationTime, @ProjectCompilationTime )";

        using (SqlCeCommand cmd = databaseManager.CreateCommand(sql))
        {
          cmd.Parameters.AddWithValue("@Version", version);
          // SourceMachine is stored as a double because a UInt32 can reach 4294967295, which is
          // beyond Int32. A double holds every UInt32 exactly, for example 4000000000 becomes
          // 4000000000.0.
          cmd.Parameters.AddWithValue("@SourceMachine", Convert.ToDouble(sourceMachineId));
          cmd.Parameters.AddWithValue("@ProjectCreationTime", projectCreationTime);
          cmd.Parameters.AddWithValue("@ProjectCompilationTime", projectCompilationTime);
          primaryKey = databaseManager.ExecuteInsert(cmd);
        }
      }
      catch (SqlCeException ex)
      {
        ExceptionManager.LogException(ex);
        throw;
      }
      return primaryKey;
    }

    #endregion SQL Modification Operations

    #region Data Retrieval

    /// <summary>
    /// Fills the specified configuration with the lastest version from the database.
    /// </summary>
    /// <param name="configVersion">The configuration object to be filled.</param>
    internal static void Fill(ConfigVersion configVersion)
    {
      using (SqlCeDataReader reader = GetLatest())
      {
        // When the table is empty, configVersion is left unchanged. Because ConfigVersionId is
        // compared with a single MAX value, at most one row is expected.
        while (reader.Read())
        {
          try
          {
            configVersion.PrimaryKey = reader.GetInt32(reader.GetOrdinal("ConfigVersionId"));
            // Version is read as a signed Int32; a negative stored value makes Convert.ToUInt32
            // throw OverflowException.
            configVersion.Version = Convert.ToUInt32(reader.GetInt32(reader.GetOrdinal("Version")));
            // This reverses the double storage used in Insert, so a value written from a UInt32
            // converts back exactly.
            configVersion.SourceMachine = Convert.ToUInt32(reader.GetDouble(reader.GetOrdinal("SourceMachine")));
            configVersion.ProjectCreationTime = reader.GetDateTime(reader.GetOrdinal("ProjectCreationTime"));
            configVersion.ProjectCompilationTime = reader.GetDateTime(reader.GetOrdinal("ProjectCompilationTime"));
          }
          catch (SqlCeException ex)
          {
            ExceptionManager.LogException(ex);
            throw;
          }
        }
      }
    }
    #endregion Data Retrieval

    #region Data Modification

    /// <summary>
    /// Saves the configuration version of the specified universe's last configuration.
    /// </summary>
    /// <param name="universe">The universe whose configuration version is to be saved.</param>
    /// <exception cref="System.NullReferenceException">If universe is null.</exception>
    internal static void Save(Universe universe)
    {
      // No point in an update. Old configs are never updated after insertion.
      universe.LastConfig.ConfigVersion.PrimaryKey = Insert(Convert.ToInt32(universe.LastConfig.ConfigVersion.Version), universe.LastConfig.ConfigVersion.SourceMachine, universe.LastConfig.ConfigVersion.ProjectCreationTime, universe.LastConfig.ConfigVersion.ProjectCompilationTime);
    }

    #endregion Data Modification

    #endregion Methods
  }
}
