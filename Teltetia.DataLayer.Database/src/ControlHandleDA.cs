using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Linq;
using System.Text;

using Teltetia.Core;
using Teltetia.DataLayer.Database;
using Teltetia.Framework.ExceptionManagement;
using Teltetia.Devices;

namespace Teltetia.DataLayer.Database
{
  /// <summary>
  /// Stores and reads the control handles belonging to a World in the "Teltetia.Database" database.
  /// </summary>
  internal static class ControlHandleDA
  {
    #region Methods

    #region Operations

    /// <summary>
    /// Saves the specified world object.
    /// </summary>
    /// <param name="world">The world object to be saved.</param>
    /// <exception cref="System.NullReferenceException">If the specified world is null.</exception>
    public static void Save(World world)
    {
      // Every handle is inserted as a new row and its PrimaryKey is overwritten. Saving the same
      // world twice therefore adds a second set of rows.
      foreach (ControlHandle entity in world.ControlHandles)
      {
        // The foreign key comes from each handle's own World reference, not from the world
        // argument. That world must already have its PrimaryKey assigned.
        entity.PrimaryKey = Insert(entity.Description, (int)entity.HandleId, entity.Name, entity.World.PrimaryKey, entity.InitialValue,
          entity.InputSource, entity.DefaultState);
      }
    }
    #endregion Operations

    #region Data Retrieval

    /// <summary>
    /// Fills the specified world object with data from the database.
    /// </summary>
    /// <param name="world">The world object to be filled.</param>
    /// <exception cref="System.NullReferenceException">If the specified world is null.</exception>
    /// <exception cref="System.InvalidCastException">If any of the fields cannot be cast to their specified type.</exception>
    /// <exception cref="System.ArgumentException">If any of the fields do not exist with their specified name.</exception>
    /// <exception cref="System.Data.SqlServerCe.SqlCeException"></exception>
    public static void Fill(World world)
    {
      // Loaded handles are appended to world.ControlHandles without clearing it, so filling the
      // same world twice adds every handle twice.
      using (SqlCeDataReader reader = List(world.PrimaryKey))
      {
        while (reader.Read())
        {
          ControlHandle entity = new ControlHandle();

          entity.Description = reader.GetString(reader.GetOrdinal("Description"));
          entity.Name = reader.GetString(reader.GetOrdinal("Name"));
          entity.PrimaryKey = reader.GetInt32(reader.GetOrdinal("ControlHandleId"));
          // HandleId is stored as a signed int, so the round trip holds for values from 0 to
          // 2147483647.
          entity.HandleId = Convert.ToUInt32(reader.GetInt32(reader.GetOrdinal("HandleId")));
          entity.InitialValue = Convert.ToUInt32(reader.GetInt32(reader.GetOrdinal("InitialValue")));
          // InputSource is stored as a byte, so ControlHandleInputSource values must lie in the
          // range 0 to 255.
          entity.InputSource = (ControlHandleInputSource)reader.GetByte(reader.GetOrdinal("InputSource"));
          entity.DefaultState = reader.GetBoolean(reader.GetOrdinal("DefaultState"));

          // The back-reference is set so that a later Save can read entity.World.PrimaryKey.
          entity.World = world;
          world.ControlHandles.Add(entity);
        }
      }
    }

    #endregion Data Retrieval

    #region SQL Modification Operations

    /// <summary>
    /// Creates a new record based on this ControlHandle.
    /// </summary>
    /// <param name="description">The description.</param>
    /// <param name="handleId">The handle id.</param>
    /// <param name="name">The name.</param>
    /// <param name="worldId">The world id.</param>
    /// <remarks>All non-PK fields are required.</remarks>
    /// <returns>The resultant primary key.</returns>
    /// <exception cref="System.Data.SqlServerCe.SqlCeException"></exception>
    public static int Insert(string description, int handleId, string name, int worldId, uint initialValue, ControlHandleInputSource inputSource, bool defaultState)
    {
      int primaryKey = 0;
      try
      {
        DatabaseManager databaseManager = DatabaseFactory.GetDatabase("Teltetia.Database");

        string sql = "INSERT INTO [ControlHandle] ([Description], [HandleId], [Name], [WorldId], [InitialValue], InputSource, DefaultState ) " +
                       "VALUES (@Description, @HandleId, @Name, @WorldId, @InitialValue, @InputSource, @DefaultState)";

        using (SqlCeCommand cmd = databaseManager.CreateCommand(sql))
        {
          cmd.Parameters.AddWithValue("@Description", description);
          cmd.Parameters.AddWithValue("@HandleId", handleId);
          cmd.Parameters.AddWithValue("@Name", name);
          cmd.Parameters.AddWithValue("@WorldId", worldId);
          // The column is read back with GetInt32 in Fill, so InitialValue round-trips for values
          // from 0 to 2147483647.
          cmd.Parameters.AddWithValue("@InitialValue", initialValue);
          // The enum is narrowed to a byte to match the GetByte read in Fill.
          cmd.Parameters.AddWithValue("@InputSource", (byte)inputSource);
          cmd.Parameters.AddWithValue("@DefaultState", defaultState);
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

    #region SQL Retrieval Operations

    /// <summary>
    /// Lists all ControlHandles with the specified worldPK.
    /// </summary>
    /// <param name="worldPrimaryKey">The world primary key.</param>
    /// <returns>A sqlDataReader object containing the result of the database query.</returns>
    /// <exception cref="System.Data.SqlServerCe.SqlCeException"></exception>
    public static SqlCeDataReader List(int worldPrimaryKey)
    {
      SqlCeDataReader dataReader = null;

      try
      {
        DatabaseManager databaseManager = DatabaseFactory.GetDatabase("Teltetia.Database");

        string sql = "SELECT [ControlHandleId], " +
                            " [Description], " +
                            " [HandleId], " +
                            " [Name], " +
                            " [WorldId], [InitialValue], [InputSource], [DefaultState] " +
                     " FROM [ControlHandle] WHERE [WorldId] = @WorldId ";

        using (SqlCeCommand cmd = databaseManager.CreateCommand(sql))
        {
          cmd.Parameters.AddWithValue("@WorldId", worldPrimaryKey);
          // The reader is returned open after the command is disposed. The caller must dispose it,
          // as Fill does with using.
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

    #endregion Methods
  }
}
