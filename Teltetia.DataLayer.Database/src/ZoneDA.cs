/*
 * Maps each Zone of a World to a row in the Zone table and back, covering levels, volume range,
 * paging-inhibit settings, mute, local input and category. Save inserts zones one by one and
 * stores each new identity on the zone; later saves of WR1 devices and background channels read
 * that identity. Fill rebuilds zones in Id then Name order, sets each zone's World, and resolves
 * its category by key, so categories must be loaded first. Null local input names and categories
 * are handled on both sides, and every other column is read as non-null.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using Teltetia.Core;

namespace Teltetia.DataLayer.Database
{
    internal static class ZoneDA
    {
        public static void Save(World world)
        {
            foreach (Zone zone in world.Zones)
            {
                // The arguments are positional and their order differs from the column order, so
                // swapping two of the same type, such as the three double levels, would store them
                // in the wrong columns. A zone with no category, or in the default one, passes 0,
                // which Insert stores as null.
                zone.PrimaryKey = Insert(
                    zone.DefaultLevel,
                    zone.VolumeRangeMin,
                    zone.VolumeRangeMax,
                    zone.AllowPagingInhibit,
                    zone.BackgroundLevel,
                    zone.PagingLevel,
                    zone.Description,
                    zone.Id,
                    zone.Name,
                    zone.PagingInhibited,
                    zone.BackgroundMuted,
                    world.PrimaryKey,
                    (zone.Category != null && zone.Category != world.ZoneCategories.DefaultCategory) ? zone.Category.PrimaryKey : 0,
                    zone.LocalInput,
                    zone.LocalInputName,
                    zone.PageInhibitPriorityThreshold
                    );
            }
        }

        public static void Fill(World world)
        {
            // The reader is disposed when this block ends, including when a column read throws.
            using (SqlCeDataReader reader = List(world.PrimaryKey))
            {
                while (reader.Read())
                {
                    Zone zone = new Zone();
                    zone.World = world;
                    // Some column names differ from the property names: Mute feeds
                    // BackgroundMuted, and VolRangeMin and VolRangeMax feed the volume range.
                    zone.BackgroundLevel = reader.GetDouble(reader.GetOrdinal("BackgroundLevel"));
                    zone.DefaultLevel = reader.GetDouble(reader.GetOrdinal("DefaultLevel"));
                    zone.VolumeRangeMin = reader.GetInt32(reader.GetOrdinal("VolRangeMin"));
                    zone.VolumeRangeMax = reader.GetInt32(reader.GetOrdinal("VolRangeMax"));
                    zone.AllowPagingInhibit = reader.GetBoolean(reader.GetOrdinal("AllowPageInhibit"));
                    zone.PagingLevel = reader.GetDouble(reader.GetOrdinal("PagingLevel"));
                    zone.PrimaryKey = reader.GetInt32(reader.GetOrdinal("ZoneId"));
                    zone.Id = reader.GetByte(reader.GetOrdinal("Id"));
                    zone.Name = reader.GetString(reader.GetOrdinal("Name"));
                    zone.Description = reader.GetString(reader.GetOrdinal("Description"));
                    zone.PagingInhibited = reader.GetBoolean(reader.GetOrdinal("PagingInhibited"));
                    zone.BackgroundMuted = reader.GetBoolean(reader.GetOrdinal("Mute"));
                    zone.LocalInput = reader.GetBoolean(reader.GetOrdinal("Localinput"));
                    // A null LocalInputName leaves the property at the value a new Zone starts
                    // with. Insert writes null back when the property is null.
                    if (!(reader.IsDBNull(reader.GetOrdinal("LocalInputName"))))
                    {
                        zone.LocalInputName = reader.GetString(reader.GetOrdinal("LocalInputName"));
                    }
                    // Fill starts from the default category and replaces it only when a key is
                    // stored. For example, a null ZoneCategoryId yields the default, while 7
                    // yields whatever the World finds for key 7.
                    zone.Category = world.ZoneCategories.DefaultCategory;
                    if (!reader.IsDBNull(reader.GetOrdinal("ZoneCategoryId")))
                    {
                        zone.Category = world.FindZoneCategoryByPrimaryKey(reader.GetInt32(reader.GetOrdinal("ZoneCategoryId")));
                    }
                    // The threshold is read as a byte, matching the byte that Insert writes.
                    zone.PageInhibitPriorityThreshold = reader.GetByte(reader.GetOrdinal("PageInhibitPriorityThreshold"));
                    world.Zones.Add(zone);
                }
            }
        }

        /// <summary>
        /// Inserts one zone and returns its new identity. A SqlCeException is logged and rethrown,
        /// so the 0 default is not returned on failure.
        /// </summary>
        public static int Insert(double defaultLevel, int volumeRangeMin, int volumeRangeMax, bool allowPageInhibit, 
            double backgroundLevel, double pagingLevel, 
            string description, byte id, string name, 
            bool pagingInhibited, bool backgroundMuted, 
            int worldId, int zoneCategoryPrimaryKey, 
            bool localInput, string localInputName, 
            byte pageInhibitPriorityThreshold)
        {
            int primaryKey = 0;

            try
            {
                DatabaseManager dbManager = DatabaseFactory.GetDatabase(DatabaseName.Teltetia);
                // The VALUES list must stay aligned with the column list position by position,
                // because the insert pairs them that way.
                string sql = "INSERT INTO [Zone] ([DefaultLevel], [BackgroundLevel], [PagingLevel], [Description], [Id], [Name], [PagingInhibited], [Mute], [WorldId], VolRangeMin, " +
                    "VolRangeMax, AllowPageInhibit, ZoneCategoryId, LocalInput, LocalInputName, [PageInhibitPriorityThreshold]) " + 
                    "VALUES (@DefaultLevel, @BackgroundLevel, @PagingLevel, @Description, @Id, @Name, @PagingInhibited, @Mute, @WorldId, @VolRangeMin, " +
                    "@VolRangeMax, @AllowPageInhibit, @ZoneCategoryId, @LocalInput, @LocalInputName, @PageInhibitPriorityThreshold)";
                using (SqlCeCommand sqlCmd = dbManager.CreateCommand(sql))
                {
                    // Parameters are bound by name, so the order of these AddWithValue calls need
                    // not match the column list.
                    sqlCmd.Parameters.AddWithValue("@DefaultLevel", defaultLevel);
                    sqlCmd.Parameters.AddWithValue("@BackgroundLevel", backgroundLevel);
                    sqlCmd.Parameters.AddWithValue("@PagingLevel", pagingLevel);
                    sqlCmd.Parameters.AddWithValue("@Description", description);
                    sqlCmd.Parameters.AddWithValue("@Id", id);
                    sqlCmd.Parameters.AddWithValue("@Name", name);
                    sqlCmd.Parameters.AddWithValue("@PagingInhibited", pagingInhibited);
                    sqlCmd.Parameters.AddWithValue("@Mute", backgroundMuted);
                    sqlCmd.Parameters.AddWithValue("@VolRangeMin", volumeRangeMin);
                    sqlCmd.Parameters.AddWithValue("@VolRangeMax", volumeRangeMax);
                    sqlCmd.Parameters.AddWithValue("@AllowPageInhibit", allowPageInhibit);
                    sqlCmd.Parameters.AddWithValue("@WorldId", worldId);
                    sqlCmd.Parameters.AddWithValue("@LocalInput", localInput);
                    // A null name is written as a database null, which Fill skips when reading.
                    if (localInputName != null)
                    {
                        sqlCmd.Parameters.AddWithValue("@LocalInputName", localInputName);
                    }
                    else
                    {
                        sqlCmd.Parameters.AddWithValue("@LocalInputName", DBNull.Value);
                    }
                    // Keys of 0 or below, including the 0 that Save passes for the default
                    // category, are stored as null.
                    if (zoneCategoryPrimaryKey > 0)
                    {
                        sqlCmd.Parameters.AddWithValue("@ZoneCategoryId", zoneCategoryPrimaryKey);
                    }
                    else
                    {
                        sqlCmd.Parameters.AddWithValue("@ZoneCategoryId", DBNull.Value);
                    }
                    sqlCmd.Parameters.AddWithValue("@PageInhibitPriorityThreshold", pageInhibitPriorityThreshold);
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
        /// Rows are ordered by Id then Name, so Fill adds zones in that order. The caller must
        /// dispose the returned reader.
        /// </summary>
        public static SqlCeDataReader List(int worldId)
        {
            SqlCeDataReader sqlReader = null;

            try
            {
                DatabaseManager dbManager = DatabaseFactory.GetDatabase(DatabaseName.Teltetia);
                string sql = "SELECT [ZoneId], " +
                    " [DefaultLevel], " +
                    " [BackgroundLevel], [PagingLevel], [Description], " +
                    " [Id], " +
                    " [Name], " +
                    " [WorldId], [PagingInhibited], [Mute], [ZoneCategoryId], VolRangeMin, VolRangeMax, AllowPageInhibit, LocalInput, LocalInputName, [PageInhibitPriorityThreshold]" +
                    " FROM [Zone] " +
                    "WHERE [WorldId] = @WorldId  " +
                    "ORDER BY [Id], [Name]";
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
