/*
 * Persists the WR1 devices of a World to the WS1 table and rebuilds them from it. Save inserts one
 * row per device and writes the new identity back onto each WR1. Fill reads the world's rows
 * through List and links each device to its zone. Both depend on zones being handled first: Save
 * reads Zone.PrimaryKey, and Fill resolves zones with FindZoneByPrimaryKey.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Network;

namespace Teltetia.DataLayer.Database
{
    internal static class WR1DA
    {
        public static void Save(World world)
        {
            foreach (WR1 wr1 in world.WR1s)
            {
                // The zone key falls back to 0 when the device has no zone, and Insert turns any
                // key of 0 or below into a database null.
                wr1.PrimaryKey = Insert(wr1.Description, wr1.Id, wr1.Name,
                    (wr1.Zone != null) ? wr1.Zone.PrimaryKey : 0,
                    world.PrimaryKey);
            }
        }

        public static void Fill(World world)
        {
            // The reader from List stays open until this using block ends, and the block also
            // disposes it if a row fails to map.
            using (SqlCeDataReader reader = List(world.PrimaryKey))
            {
                while (reader.Read())
                {
                    WR1 wr1 = new WR1();
                    wr1.Description = reader.GetString(reader.GetOrdinal("Description"));
                    wr1.Name = reader.GetString(reader.GetOrdinal("Name"));
                    wr1.Id = reader.GetByte(reader.GetOrdinal("Id"));
                    wr1.PrimaryKey = reader.GetInt32(reader.GetOrdinal("WS1Id"));
                    // A null ZoneId leaves Zone unset, which mirrors Save writing 0 for a device
                    // without a zone.
                    if (!reader.IsDBNull(reader.GetOrdinal("ZoneId")))
                    {
                        wr1.Zone = world.FindZoneByPrimaryKey(reader.GetInt32(reader.GetOrdinal("ZoneId")));
                    }
                    wr1.World = world;
                    world.WR1s.Add(wr1);
                }
            }
        }

        /// <summary>
        /// Inserts one row and returns the identity that ExecuteInsert reports. A SqlCeException is
        /// logged and rethrown, so the 0 default is not returned on failure.
        /// </summary>
        public static int Insert(string description, byte id, string name, int zoneId, int worldId)
        {
            int primaryKey = 0;

            try
            {
                DatabaseManager dbManager = DatabaseFactory.GetDatabase(DatabaseName.Teltetia);
                string sql = "INSERT INTO [WS1] ([Description], [Id], [Name], [ZoneId], [worldId] " +
                    ") VALUES (@Description, @Id, @Name, @ZoneId, @worldId " +
                    ")";
                using (SqlCeCommand sqlCmd = dbManager.CreateCommand(sql))
                {
                    sqlCmd.Parameters.AddWithValue("@Description", description);
                    sqlCmd.Parameters.AddWithValue("@Id", id);
                    sqlCmd.Parameters.AddWithValue("@Name", name);
                    if (zoneId > 0)
                    {
                        sqlCmd.Parameters.AddWithValue("@ZoneId", zoneId);
                    }
                    else
                    {
                        sqlCmd.Parameters.AddWithValue("@ZoneId", DBNull.Value);
                    }
                    sqlCmd.Parameters.AddWithValue("@worldId", worldId);
                    //add the record to the db and retrieve the new identity
                    primaryKey = dbManager.ExecuteInsert(sqlCmd);
                }
            }
            catch (SqlCeException ex)
            {
                Framework.ExceptionManagement.ExceptionManager.LogException(ex);
                throw;
            }
            return primaryKey;
        }

        /// <summary>
        /// Returns an open reader over the world's rows. The command is disposed here, but the
        /// caller owns the reader and must dispose it, as Fill does.
        /// </summary>
        public static SqlCeDataReader List(int worldId)
        {
            SqlCeDataReader sqlReader = null;

            try
            {
                DatabaseManager dbManager = DatabaseFactory.GetDatabase(DatabaseName.Teltetia);
                string sql = "SELECT [WS1Id], [Description], [Id], [Name], [ZoneId], [WorldId] " +
                    "FROM [WS1] " +
                    "WHERE [WorldId] = @WorldId " +
                    "";
                using (SqlCeCommand sqlCmd = dbManager.CreateCommand(sql))
                {
                    sqlCmd.Parameters.AddWithValue("@WorldId", worldId);
                    sqlReader = dbManager.ExecuteReader(sqlCmd);
                }
            }
            catch (SqlCeException ex)
            {
                Framework.ExceptionManagement.ExceptionManager.LogException(ex);
                throw;
            }

            return sqlReader;
        }
    }
}
