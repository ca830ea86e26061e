/*
 * Persists GPIO1 devices to the GPIO1 table and loads them back for a world. Save inserts each
 * GPIO1 row first. It then saves the device's control outputs, its option module row and one input
 * row per IM16G input, and each child uses the key stored on the device by the earlier insert.
 * Fill reads a world's rows through List and adds rebuilt GPIO1 objects to that world. It restores
 * only the device's own columns, not its outputs or option module. Insert and List log any
 * SqlCeException and rethrow it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
  internal static class GPIO1DA
  {
    #region Public Interface

    /// <summary>
    /// Each GPIO1 must have World set, with its PrimaryKey already assigned, because that key is
    /// written as the WorldId column.
    /// </summary>
    public static void Save(World world)
    {
      foreach (GPIO1 gpio1 in world.GPIO1s)
      {
        // Whatever ExecuteInsert returns is stored as the device's PrimaryKey. The output and
        // option module saves below read it, so this line must run first.
        gpio1.PrimaryKey = GPIO1DA.Insert(gpio1.Description, gpio1.Id, gpio1.Name, gpio1.SecondaryNetworkFaultTriggersAlarm, gpio1.Aux1PowerSupplyFaultTriggersAlarm, gpio1.Aux2PowerSupplyFaultTriggersAlarm, gpio1.Poe1PowerSupplyFaultTriggersAlarm, gpio1.Poe2PowerSupplyFaultTriggersAlarm, gpio1.World.PrimaryKey);

        #region Save DeviceControlOutputs

        foreach (DeviceControlOutput deviceControlOutput in gpio1.ControlOutputs)
        {
          DeviceControlOutputDA.Save(gpio1, deviceControlOutput);
        }

        #endregion

        #region Save OptionModules

        // The option module type is stored as its integer value. The returned value becomes the
        // module's key, which is used for each input row below.
        gpio1.OptionModule.PrimaryKey = GPIO1OptionModuleDA.Insert(gpio1.PrimaryKey, (int)gpio1.OptionModule.OptionModuleType);

        // The loop below reads Inputs through this cast, so it assumes the option module is an
        // IM16G.
        var im16g = gpio1.OptionModule as IM16G;

        foreach (var input in im16g.Inputs)
        {
          // Each input is copied into a new DeviceControlInput so it can be saved through
          // DeviceControlInputDA. The GPIO1IM16GInput row then links the module key to the key
          // that save sets on deviceControlInput, together with the logic level and active state
          // as integers.
          var deviceControlInput = new DeviceControlInput(input.LogicEventType, input.LogicEvent);
          deviceControlInput.Name = input.Name;
          deviceControlInput.Description = input.Description;
          deviceControlInput.ChannelNumber = input.ChannelNumber;
          deviceControlInput.HardwareDevice = gpio1;

          DeviceControlInputDA.Save(gpio1, deviceControlInput);
          GPIO1IM16GInputDA.Insert(gpio1.OptionModule.PrimaryKey, deviceControlInput.PrimaryKey, (int)input.LogicLevel, (int)input.ActiveState);
        }

        #endregion
      }
    }

    public static void Fill(World world)
    {
      // The using block disposes the reader, and each row read yields one new GPIO1.
      using (SqlCeDataReader reader = List(world.PrimaryKey))
      {
        while (reader.Read())
        {
          GPIO1 gpio1 = new GPIO1();

          gpio1.Description = reader.GetString(reader.GetOrdinal("Description"));
          gpio1.Name = reader.GetString(reader.GetOrdinal("Name"));
          gpio1.Id = reader.GetByte(reader.GetOrdinal("Id"));
          gpio1.PrimaryKey = reader.GetInt32(reader.GetOrdinal("GPIO1Id"));
          gpio1.SecondaryNetworkFaultTriggersAlarm = reader.GetBoolean(reader.GetOrdinal("SecondaryNetworkAlarm"));
          gpio1.Aux1PowerSupplyFaultTriggersAlarm = reader.GetBoolean(reader.GetOrdinal("Aux1PowerAlarm"));
          gpio1.Aux2PowerSupplyFaultTriggersAlarm = reader.GetBoolean(reader.GetOrdinal("Aux2PowerAlarm"));
          gpio1.Poe1PowerSupplyFaultTriggersAlarm = reader.GetBoolean(reader.GetOrdinal("Poe1PowerAlarm"));
          gpio1.Poe2PowerSupplyFaultTriggersAlarm = reader.GetBoolean(reader.GetOrdinal("Poe2PowerAlarm"));
          gpio1.World = world;

          world.GPIO1s.Add(gpio1);
        }
      }
    }

    /// <summary>
    /// Runs a parameterised INSERT of one GPIO1 row and returns what DatabaseManager.ExecuteInsert
    /// returns; Save stores that value as the device's primary key.
    /// </summary>
    public static int Insert(String description, byte id, String name, bool secondaryNetworkFaultAlarm, bool aux1PowerSupplyFaultAlarm, bool aux2PowerSupplyFaultAlarm, bool poe1PowerSupplyFaultAlarm, bool poe2PowerSupplyFaultAlarm, int worldId)
    {
      int rowsAffected = 0;

      try
      {
        DatabaseManager databaseManager = DatabaseFactory.GetDatabase("Teltetia.Database");
        String sql =
            "INSERT INTO [GPIO1] " +
              "([Description], [Id], [Name], [SecondaryNetworkAlarm], [Aux1PowerAlarm], [Aux2PowerAlarm], [Poe1PowerAlarm], [Poe2PowerAlarm], [WorldId] ) " +
            "VALUES " +
              "(@Description, @Id, @Name, @SecondaryNetworkAlarm, @Aux1PowerAlarm, @Aux2PowerAlarm, @Poe1PowerAlarm, @Poe2PowerAlarm, @WorldId )";
        using (SqlCeCommand command = databaseManager.CreateCommand(sql))
        {
          command.Parameters.AddWithValue("@Description", description);
          command.Parameters.AddWithValue("@Id", id);
          command.Parameters.AddWithValue("@Name", name);
          command.Parameters.AddWithValue("@SecondaryNetworkAlarm", secondaryNetworkFaultAlarm);
          command.Parameters.AddWithValue("@Aux1PowerAlarm", aux1PowerSupplyFaultAlarm);
          command.Parameters.AddWithValue("@Aux2PowerAlarm", aux2PowerSupplyFaultAlarm);
          command.Parameters.AddWithValue("@Poe1PowerAlarm", poe1PowerSupplyFaultAlarm);
          command.Parameters.AddWithValue("@Poe2PowerAlarm", poe2PowerSupplyFaultAlarm);
          command.Parameters.AddWithValue("@WorldId", worldId);
          rowsAffected = databaseManager.ExecuteInsert(command);
        }
      }
      catch (SqlCeException e)
      {
        ExceptionManager.LogException(e);
        // The bare throw keeps the original stack trace after logging.
        throw;
      }

      return rowsAffected;
    }


    /// <summary>
    /// Returns an open reader over every GPIO1 row whose WorldId matches. The caller owns the
    /// reader and must dispose it, as Fill does.
    /// </summary>
    public static SqlCeDataReader List(int worldId)
    {
      SqlCeDataReader reader = null;
      try
      {
        DatabaseManager databaseManager = DatabaseFactory.GetDatabase("Teltetia.Database");
        String sql = "SELECT [GPIO1Id],  [Description],  [Id],  [Name],  [SecondaryNetworkAlarm], [Aux1PowerAlarm], [Aux2PowerAlarm], [Poe1PowerAlarm], [Poe2PowerAlarm], [WorldId] FROM [GPIO1] WHERE [WorldId] = @WorldId ";
        using (SqlCeCommand command = databaseManager.CreateCommand(sql))
        {
          command.Parameters.AddWithValue("@WorldId", worldId);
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
