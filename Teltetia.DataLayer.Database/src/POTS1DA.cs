using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// Stores and loads POTS1 telephone interface devices for each world.
    /// </summary>
    internal static class POTS1DA
    {
        /// <summary>
        /// Retrieve data from persistent location.
        /// </summary>
        /// <param name="world">
        /// The world data that you want to retrieve.
        /// </param>
        public static void Fill(World world)
        {
            // Devices are appended to world.POTS1s, so the world should be filled only once.
            // CallActionDA.Fill depends on this list being loaded first.
            using (SqlCeDataReader reader = List(world.PrimaryKey))
            {
                while (reader.Read())
                {
                    POTS1 pots1 = new POTS1();
                                
                    // Basic Info
                    pots1.PrimaryKey = reader.GetInt32(reader.GetOrdinal("PrimaryKey"));
                    pots1.Id = reader.GetByte(reader.GetOrdinal("DeviceId"));
                    // GetString throws on NULL, so Name and Description columns must hold values.
                    pots1.Name = reader.GetString(reader.GetOrdinal("Name"));
                    pots1.Description = reader.GetString(reader.GetOrdinal("Description"));

                    // TelcoExtended Settings
                    pots1.SecondaryNetworkPortEnabled = reader.GetBoolean(reader.GetOrdinal("SecondaryNetworkPortEnable"));
                    pots1.PowerSupply1FaultTriggersAlarms = reader.GetBoolean(reader.GetOrdinal("PowerSupply1FaultTriggersAlarm"));
                    pots1.PowerSupply2FaultTriggersAlarms = reader.GetBoolean(reader.GetOrdinal("PowerSupply2FaultTriggersAlarm"));
                    // Country is stored as a signed int and reinterpreted as uint here; values
                    // above int.MaxValue round-trip only through this cast.
                    pots1.Country = (uint)reader.GetInt32(reader.GetOrdinal("Country"));
                    pots1.CardQty = reader.GetByte(reader.GetOrdinal("CardQty"));

                    // Other stuff relating to this POTS1
                    pots1.World = world;

                    world.POTS1s.Add(pots1);
                }
            }
        }

        /// <summary>
        /// Retrieve all entrys in database.
        /// </summary>
        /// <param name="worldId">
        /// The worldId from the database's perpective.
        /// </param>
        /// <returns>
        /// An instance of <see cref="SqlCeDataReader"/> containing all .
        /// </returns>
        public static SqlCeDataReader List(int worldId)
        {
            SqlCeDataReader reader = null;

            try
            {
                // Get a new instance of our database object
                DatabaseManager databaseManager = DatabaseFactory.GetDatabase("Teltetia.Database");

                // Put together all the database command string
                const string sql = @"SELECT " +
                                    @"[PrimaryKey]," +
                                    @"[WorldId]," +
                                    @"[DeviceId]," +
                                    @"[Name]," +
                                    @"[Description]," +
                                    @"[SecondaryNetworkPortEnable]," +
                                    @"[PowerSupply1FaultTriggersAlarm]," +
                                    @"[PowerSupply2FaultTriggersAlarm]," +
                                    @"[Country]," +
                                    @"[CardQty]" +
                                    @" FROM [POTS1]" +
                                    @" WHERE [WorldId] = @WorldId";

                using (SqlCeCommand cmd = databaseManager.CreateCommand(sql))
                {
                    cmd.Parameters.AddWithValue("@WorldId", worldId);

                    reader = databaseManager.ExecuteReader(cmd);
                }
            }
            catch (SqlCeException sqlException)
            {
                ExceptionManager.LogException(sqlException);
                throw;
            }

            return reader;
        }

        /// <summary>
        /// Insert a new entry into the database based on the passed POTS1 instance.
        /// </summary>
        /// <param name="pots1">
        /// An instance of POTS1 containing the data you want to save.
        /// </param>
        /// <returns>
        /// The primary key of the data that has just been saved.
        /// </returns>
        public static int Insert(POTS1 pots1)
        {
            int newPrimaryKey = 0;

            try
            {
                // Get a new instance of our database object
                DatabaseManager databaseManager = DatabaseFactory.GetDatabase("Teltetia.Database");

                // Put together all the database command string
                const string sql = @"INSERT INTO [POTS1](" +
                                    @"[WorldId]," +
                                    @"[DeviceId]," +
                                    @"[Name]," +
                                    @"[Description]," +
                                    @"[SecondaryNetworkPortEnable]," +
                                    @"[PowerSupply1FaultTriggersAlarm]," +
                                    @"[PowerSupply2FaultTriggersAlarm]," +
                                    @"[Country]," +
                                    @"[CardQty])" +
                                    @"VALUES (" +
                                    @"@WorldId," +
                                    @"@DeviceId," +
                                    @"@Name," +
                                    @"@Description," +
                                    @"@SecondaryNetworkPortEnable," +
                                    @"@PowerSupply1FaultTriggersAlarm," +
                                    @"@PowerSupply2FaultTriggersAlarm," +
                                    @"@Country," +
                                    @"@CardQty)";

                using (SqlCeCommand cmd = databaseManager.CreateCommand(sql))
                {
                    // pots1.World must be set, or this line throws.
                    cmd.Parameters.AddWithValue("@WorldId", pots1.World.PrimaryKey);
                    cmd.Parameters.AddWithValue("@DeviceId", pots1.Id);
                    cmd.Parameters.AddWithValue("@Name", pots1.Name);
                    cmd.Parameters.AddWithValue("@Description", pots1.Description);

                    cmd.Parameters.AddWithValue("@SecondaryNetworkPortEnable", pots1.SecondaryNetworkPortEnabled);
                    cmd.Parameters.AddWithValue("@PowerSupply1FaultTriggersAlarm", pots1.PowerSupply1FaultTriggersAlarms);
                    cmd.Parameters.AddWithValue("@PowerSupply2FaultTriggersAlarm", pots1.PowerSupply2FaultTriggersAlarms);
                    cmd.Parameters.AddWithValue("@Country", pots1.Country);
                    cmd.Parameters.AddWithValue("@CardQty", pots1.CardQty);

                    // The caller is responsible for storing the returned key on the device,
                    // because CallActionDA saves rows against device.PrimaryKey.
                    newPrimaryKey = databaseManager.ExecuteInsert(cmd);
                }
            }
            catch (SqlCeException sqlex)
            {
                ExceptionManager.LogException(sqlex);
                throw;
            }

            return newPrimaryKey;
        }
    }
}
