/*
 * Loads and stores VoIP1 devices for a World in the SQL Server Compact database. Fill asks List
 * for a reader over the world's rows and turns each row into a VoIP1 object that it links back to
 * the world. Insert writes one VoIP1 as a row, taking the world key from the device's own World
 * reference. Both data methods log a SqlCeException before rethrowing it, while other exceptions
 * pass through unlogged.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using System.Data.SqlServerCe;
using Teltetia.Devices;
using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    internal static class VoIP1DA
    {
        /// <summary>
        /// Fills the specified world.
        /// </summary>
        /// <param name="world">The world.</param>
        public static void Fill(World world)
        {
            // The using block disposes the reader that List hands back, because List leaves that
            // job to its caller.
            using (SqlCeDataReader reader = List(world.PrimaryKey))
            {
                // Each row becomes a new VoIP1. Unlike the VO4e fill, no check is made for devices
                // already in the world, so calling Fill twice adds every row twice.
                while (reader.Read())
                {
                    VoIP1 voip1 = new VoIP1();

                    // We have Figured out this VoIP1, so let's add it.
                    voip1.PrimaryKey = reader.GetInt32(reader.GetOrdinal("PrimaryKey"));
                    // No IsDBNull checks are made before these reads, so DeviceId, Name,
                    // Description and the flags must hold values. DeviceId must also be stored as
                    // a byte for GetByte to succeed.
                    voip1.Id = reader.GetByte(reader.GetOrdinal("DeviceId"));
                    voip1.Name = reader.GetString(reader.GetOrdinal("Name"));
                    voip1.Description = reader.GetString(reader.GetOrdinal("Description"));
                    // The column name strings must match the SELECT list in List exactly. The
                    // column here is SecondaryNetworkPortEnable, without the "d" that the property
                    // name has.
                    voip1.SecondaryNetworkPortEnabled = reader.GetBoolean(reader.GetOrdinal("SecondaryNetworkPortEnable"));
                    voip1.PowerSupply1FaultTriggersAlarms = reader.GetBoolean(reader.GetOrdinal("PowerSupply1FaultTriggersAlarm"));
                    voip1.PowerSupply2FaultTriggersAlarms = reader.GetBoolean(reader.GetOrdinal("PowerSupply2FaultTriggersAlarm"));
                    // Country is read as a signed 32-bit integer and cast to uint, matching the
                    // uint that Insert writes back.
                    voip1.Country = (uint)reader.GetInt32(reader.GetOrdinal("Country"));
                    voip1.CardQty = reader.GetByte(reader.GetOrdinal("VoIPCardQty"));
                    // Setting World matters because Insert reads voip1.World.PrimaryKey. A VoIP1
                    // without a World cannot be inserted.
                    voip1.World = world;
                    world.VoIP1s.Add(voip1);
                }
            }
        }

        /// <summary>
        /// Returns a list of items from this table based on the specified WorldId.
        /// </summary>
        /// <param name="worldId">The world Id.</param>
        /// <returns></returns>
        public static SqlCeDataReader List(int worldId)
        {
            // This stays null only on the way to an exception; a normal return always carries the
            // reader from ExecuteReader.
            SqlCeDataReader reader = null;

            try
            {
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                // The verbatim string keeps line breaks inside the SQL, which the parser reads as
                // whitespace.
                string sqlCommand = @"SELECT [PrimaryKey]
                    ,[WorldId]
                    ,[DeviceId]
                    ,[Name]
                    ,[Description]
                    ,[SecondaryNetworkPortEnable]
                    ,[PowerSupply1FaultTriggersAlarm]
                    ,[PowerSupply2FaultTriggersAlarm]
                    ,[Country]
                    ,[VoIPCardQty]
                    FROM [VoIP1] WHERE ([WorldId] = @WorldId)";

                using (SqlCeCommand command = database.CreateCommand(sqlCommand))
                {
                    command.Parameters.AddWithValue("@WorldId", worldId);

                    reader = database.ExecuteReader(command);
                }
            }
            catch (SqlCeException sqlException)
            {
                // Logging first and then using a bare throw keeps the original stack trace for the
                // caller.
                ExceptionManager.LogException(sqlException);
                throw;
            }

            return reader;
        }

        /// <summary>
        /// Inserts the specified item.
        /// </summary>
        /// <param name="voip1">The item.</param>
        /// <returns></returns>
        public static int Insert(VoIP1 voip1)
        {
            int returnValue = 0;

            try
            {
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                // The column list and the VALUES list must stay in the same order. The numbered
                // trailing comments pair each column with its parameter.
                string sqlCommand = "INSERT INTO [VoIP1]" +
                        "([WorldId]" +        // 1        @WorldId
                        ",[DeviceId]" +       // 2        @DeviceId
                        ",[Name]" +           // 3        @Name
                        ",[Description]" +    // 4        @Description
                        ",[SecondaryNetworkPortEnable]" +           // 5        @SecondaryNetworkPortEnable
                        ",[PowerSupply1FaultTriggersAlarm]" +           // 6        @PowerSupply1FaultTriggersAlarm
                        ",[PowerSupply2FaultTriggersAlarm]" +           // 7        @PowerSupply2FaultTriggersAlarm
                        ",[Country]" +           // 8        @Country
                        ",[VoIPCardQty])" +           // 9        @VoIPCardQty
                     "VALUES " +
                        "(@WorldId" +        // 1        @WorldId
                        ",@DeviceId" +       // 2        @DeviceId
                        ",@Name" +           // 3        @Name
                        ",@Description" +    // 4        @Description
                        ",@SecondaryNetworkPortEnable" +           // 5        @SecondaryNetworkPortEnable
                        ",@PowerSupply1FaultTriggersAlarm" +           // 6        @PowerSupply1FaultTriggersAlarm
                        ",@PowerSupply2FaultTriggersAlarm" +           // 7        @PowerSupply2FaultTriggersAlarm
                        ",@Country" +           // 8        @Country
                        ",@VoIPCardQty)";           // 9        @VoIPCardQty

                using (SqlCeCommand command = database.CreateCommand(sqlCommand))
                {
                    // Parameters:
                    command.Parameters.AddWithValue("@WorldId", voip1.World.PrimaryKey);
                    // Each parameter name must match a placeholder in the VALUES list, since
                    // AddWithValue binds by name and infers the SQL type from the .NET value.
                    command.Parameters.AddWithValue("@DeviceId", voip1.Id);
                    command.Parameters.AddWithValue("@Name", voip1.Name);
                    command.Parameters.AddWithValue("@Description", voip1.Description);
                    command.Parameters.AddWithValue("@SecondaryNetworkPortEnable", voip1.SecondaryNetworkPortEnabled);
                    command.Parameters.AddWithValue("@PowerSupply1FaultTriggersAlarm", voip1.PowerSupply1FaultTriggersAlarms);
                    command.Parameters.AddWithValue("@PowerSupply2FaultTriggersAlarm", voip1.PowerSupply2FaultTriggersAlarms);
                    command.Parameters.AddWithValue("@Country", voip1.Country);
                    command.Parameters.AddWithValue("@VoIPCardQty", voip1.CardQty);

                    // The value from ExecuteInsert is returned unchanged. It is never 0 due to a
                    // failure here, because failures rethrow.
                    returnValue = database.ExecuteInsert(command);
                }
            }
            catch (SqlCeException sqlException)
            {
                ExceptionManager.LogException(sqlException);
                throw;
            }

            return returnValue;
        }
    }
}
