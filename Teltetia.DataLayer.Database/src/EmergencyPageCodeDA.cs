/*
 * Saves and loads a world's emergency page codes together with their zone links. Save inserts each
 * page code, replaces its in-memory key with the new one, and then writes one zone link per zone
 * through EmergencyPageCodeZoneDA using that key. Fill rebuilds the page codes from rows sorted by
 * page number and then name. It resolves each category id against the world's already-loaded
 * categories and falls back to the default category when the column is NULL. Fill does not load
 * zone links.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Text;

using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    internal static class EmergencyPageCodeDA
    {
        public static void Save(World world)
        {
            foreach (EmergencyPageCode pageCode in world.EmergencyPageCodes)
            {
                // A null category is passed as 0, which Insert writes as NULL. Fill maps NULL back
                // to the default category.
                pageCode.PrimaryKey = Insert(pageCode.DelayedRelease, pageCode.Name, pageCode.PlayPreamble, pageCode.PagingPriority, world.PrimaryKey, pageCode.PageNo,
                    pageCode.EmergencyPageCodeCategory != null ? pageCode.EmergencyPageCodeCategory.PrimaryKey : 0,
                    pageCode.EmergencyPageLengthType, pageCode.CustomPageLength,
                    pageCode.SignageEnabled, pageCode.SignageText, pageCode.StoreAndForward);
                // The zone links are written after the page code insert because they need its new
                // key. A null zone is passed with a key of 0.
                foreach (EmergencyZone zone in pageCode.EmergencyZones)
                {
                    EmergencyPageCodeZoneDA.Insert(pageCode.PrimaryKey, zone != null ? zone.PrimaryKey : 0);
                }
            }
        }

        public static void Fill(World world)
        {
            using (SqlCeDataReader reader = List(world.PrimaryKey))
            {
                try
                {
                    while (reader.Read())
                    {
                        EmergencyPageCode pageCode = new EmergencyPageCode();
                        pageCode.PrimaryKey = reader.GetInt32(reader.GetOrdinal("EmergencyPageCodeId"));
                        pageCode.DelayedRelease = reader.GetBoolean(reader.GetOrdinal("DelayedRelease"));
                        pageCode.Name = reader.GetString(reader.GetOrdinal("Name"));
                        pageCode.PlayPreamble = reader.GetBoolean(reader.GetOrdinal("PlayPreamble"));
                        // PriorityId is read as a byte, matching the byte parameter that Insert
                        // writes.
                        pageCode.PagingPriority = reader.GetByte(reader.GetOrdinal("PriorityId"));
                        pageCode.World = world;
                        // The column is read as a signed 16-bit value and converted to unsigned.
                        // Convert.ToUInt16 throws OverflowException for a negative value such as
                        // -1.
                        pageCode.PageNo = Convert.ToUInt16(reader.GetInt16(reader.GetOrdinal("PageCode")));
                        pageCode.SignageEnabled = reader.GetBoolean(reader.GetOrdinal("SignageEnabled"));
                        // The stored byte is cast to LivePageLengthType. Insert passes the enum
                        // value, so the same number round-trips.
                        pageCode.EmergencyPageLengthType = (LivePageLengthType)reader.GetByte(reader.GetOrdinal("PageLengthType"));
                        pageCode.CustomPageLength = reader.GetInt32(reader.GetOrdinal("CustomPageLength"));
                        if (!reader.IsDBNull(reader.GetOrdinal("SignageText")))
                        {
                            pageCode.SignageText = reader.GetString(reader.GetOrdinal("SignageText"));
                        }
                        // The default category is set first so that it stays in place when the
                        // column is NULL. A non-null id replaces it with the category found by
                        // key.
                        pageCode.EmergencyPageCodeCategory = world.EmergencyPageCodeCategories.DefaultCategory;
                        if (!reader.IsDBNull(reader.GetOrdinal("EmergencyPageCodeCategoryId")))
                        {

                            pageCode.EmergencyPageCodeCategory = world.FindEmergencyPageCodeCategoryByPrimaryKey(reader.GetInt32(reader.GetOrdinal("EmergencyPageCodeCategoryId")));
                        }
                        pageCode.StoreAndForward = reader.GetBoolean(reader.GetOrdinal("StoreAndForward"));


                        // Page codes are appended in PageCode order, then Name order, and nothing
                        // is cleared from the world's list first.
                        world.EmergencyPageCodes.Add(pageCode);
                    }
                }
                catch (SqlCeException exception)
                {
                    ExceptionManager.LogException(exception);
                    throw;
                }
            }
        }

        public static int Insert(bool delayedRelease, string name, bool playPreamble, byte priorityId, int worldPrimaryKey, int pageCode, int emergencyPageCodeCategoryId,
            LivePageLengthType emergencyPageLengthType, int customPageLength, bool signageEnabled, string signageText, bool storeAndForward)
        {
            int primaryKey = 0;

            try
            {
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                string sqlCommand = "INSERT INTO EmergencyPageCode (DelayedRelease, [Name], PlayPreamble, PriorityId, WorldId, PageCode, PageLengthType, CustomPageLength, SignageEnabled, SignageText, EmergencyPageCodeCategoryId, StoreAndForward) " +
                    "VALUES (@DelayedRelease, @Name, @PlayPreamble, @PriorityId, @WorldId, @PageCode, @PageLengthType, @CustomPageLength, @signageEnabled, @signageText, @EmergencyPageCodeCategoryId, @StoreAndForward)";
                {
                    using (SqlCeCommand command = database.CreateCommand(sqlCommand))
                    {
                        command.Parameters.AddWithValue("@DelayedRelease", delayedRelease);
                        command.Parameters.AddWithValue("@Name", name);
                        command.Parameters.AddWithValue("@PlayPreamble", playPreamble);
                        command.Parameters.AddWithValue("@PriorityId", priorityId);
                        command.Parameters.AddWithValue("@WorldId", worldPrimaryKey);
                        command.Parameters.AddWithValue("@PageCode", pageCode);
                        command.Parameters.AddWithValue("@PageLengthType", emergencyPageLengthType);
                        command.Parameters.AddWithValue("@CustomPageLength", customPageLength);
                        command.Parameters.AddWithValue("@signageEnabled", signageEnabled);
                        // Only null becomes NULL. An empty signage text is stored as an empty
                        // string.
                        if (signageText != null) { command.Parameters.AddWithValue("@signageText", signageText); }
                        else { command.Parameters.AddWithValue("@signageText", DBNull.Value); }

                        // A category id of 0 is stored as NULL. Fill reads NULL back as
                        // world.EmergencyPageCodeCategories.DefaultCategory.
                        if (emergencyPageCodeCategoryId == 0) { command.Parameters.AddWithValue("@EmergencyPageCodeCategoryId", DBNull.Value); }
                        else { command.Parameters.AddWithValue("@EmergencyPageCodeCategoryId", emergencyPageCodeCategoryId); }

                        command.Parameters.AddWithValue("@StoreAndForward", storeAndForward);

                        primaryKey = database.ExecuteInsert(command);
                    }
                }
            }
            catch (SqlCeException exception)
            {
                ExceptionManager.LogException(exception);
                throw;
            }

            return primaryKey;
        }

        /// <summary>
        /// Returns an open reader that the caller must dispose; Fill does this with a using block.
        /// </summary>
        public static SqlCeDataReader List(int worldId)
        {
            SqlCeDataReader reader = null;

            try
            {
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                string sqlCommand = "SELECT EmergencyPageCodeId, DelayedRelease, [Name], PlayPreamble, PriorityId, WorldId, PageCode, PageLengthType, CustomPageLength, SignageEnabled, SignageText, EmergencyPageCodeCategoryId, StoreAndForward FROM EmergencyPageCode " +
                    "WHERE WorldId = @WorldId " +
                    "ORDER BY [PageCode], [Name]";
                {
                    using (SqlCeCommand command = database.CreateCommand(sqlCommand))
                    {
                        command.Parameters.AddWithValue("@WorldId", worldId);

                        reader = database.ExecuteReader(command);
                    }
                }
            }
            catch (SqlCeException exception)
            {
                ExceptionManager.LogException(exception);
                throw;
            }

            return reader;
        }
    }
}
