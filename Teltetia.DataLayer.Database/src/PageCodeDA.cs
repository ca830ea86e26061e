/*
 * Maps page codes between a World and the PageCode table, including their auto-repeat settings,
 * signage, category and live-page options. Save inserts every page code of the world, stores the
 * returned value as the page code's PrimaryKey, and then uses that key to insert its audio file
 * links through PageCodeAudioFileDA. Fill runs List for the world and builds one PageCode per row,
 * in PageNo and then Name order. Insert and List must keep the same column set, because Fill reads
 * by column name what Insert wrote. Categories must carry their stored keys when saving and be
 * loaded before filling, since both directions go through the category's PrimaryKey.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlServerCe;

namespace Teltetia.DataLayer.Database
{
    using Teltetia.Core;
    using Teltetia.Devices;
    using Teltetia.Framework.ExceptionManagement;

    static class PageCodeDA
    {
        /// <summary>
        /// The page code is inserted before its audio files because each audio file row needs the
        /// page code's new key. Each AudioFile must already have its own stored PrimaryKey. Zones
        /// are not written here; PageCodeZoneDA.Save writes them and relies on the keys set in this
        /// loop.
        /// </summary>
        public static void Save(World world)
        {
            foreach (PageCode pageCode in world.PageCodes)
            {
                pageCode.PrimaryKey = Insert(pageCode, world.PrimaryKey);

                foreach (PageCodeAudioFile pageCodeAudioFile in pageCode.PageCodeAudioFiles)
                {
                    PageCodeAudioFileDA.Insert(pageCode.PrimaryKey, pageCodeAudioFile.AudioFile.PrimaryKey, pageCodeAudioFile.Order);
                }
            }
        }

        /// <summary>
        /// Only the page code row itself is loaded. Audio files and zones are filled separately by
        /// PageCodeAudioFileDA.Fill and PageCodeZoneDA.Fill, which use the PrimaryKey set here. A
        /// SqlCeException while reading is logged and rethrown, and the page codes added so far
        /// stay in world.PageCodes.
        /// </summary>
        public static void Fill(World world)
        {
            using (SqlCeDataReader dataReader = PageCodeDA.List(world.PrimaryKey))
            {
                try
                {
                    while (dataReader.Read())
                    {
                        PageCode pageCode = new PageCode();

                        pageCode.PrimaryKey = dataReader.GetInt32(dataReader.GetOrdinal("PageCodeId"));
                        pageCode.DelayedRelease = dataReader.GetBoolean(dataReader.GetOrdinal("DelayedRelease"));
                        pageCode.Name = dataReader.GetString(dataReader.GetOrdinal("Name"));
                        pageCode.PlayPreamble = dataReader.GetBoolean(dataReader.GetOrdinal("PreambleFlag"));
                        // PriorityId is read as an int and cast to byte; in an unchecked context
                        // only the low eight bits are kept, so 300 becomes 44.
                        pageCode.PagingPriority = (byte)dataReader.GetInt32(dataReader.GetOrdinal("PriorityId"));
                        pageCode.World = world;
                        // Convert.ToUInt16 throws OverflowException for values outside 0 to 65535,
                        // such as a PageNo of 70000 or -1. That exception is not a SqlCeException,
                        // so it is not logged here and it ends the whole fill.
                        pageCode.PageNo = Convert.ToUInt16(dataReader.GetInt32(dataReader.GetOrdinal("PageNo")));
                        pageCode.IsRecordedAnnouncement = dataReader.GetBoolean(dataReader.GetOrdinal("RecordedAnnoucement"));
                        pageCode.SignageEnabled = dataReader.GetBoolean(dataReader.GetOrdinal("SignageEnabled"));
                        // A NULL SignageText leaves the property at whatever the new PageCode
                        // already holds, matching Insert, which writes a null SignageText as NULL.
                        if (!dataReader.IsDBNull(dataReader.GetOrdinal("SignageText")))
                        {
                            pageCode.SignageText = dataReader.GetString(dataReader.GetOrdinal("SignageText"));
                        }

                        // The auto-repeat settings are copied straight into pageCode.AutoRepeat
                        // with no range checks; the minimum and maximum values are stored as given
                        // and are not applied to RepetitionCount or RepetitionInterval here.
                        pageCode.AutoRepeat.Enabled = dataReader.GetBoolean(dataReader.GetOrdinal("AutoRepeatEnabled"));
                        pageCode.AutoRepeat.RepetitionCount = dataReader.GetInt32(dataReader.GetOrdinal("RepetitionCount"));
                        pageCode.AutoRepeat.RepetitionInterval = dataReader.GetInt32(dataReader.GetOrdinal("RepetitionInterval"));
                        pageCode.AutoRepeat.IsInfinitePlayback = dataReader.GetBoolean(dataReader.GetOrdinal("InfinitePlayback"));
                        pageCode.AutoRepeat.AllowInfinitePlayback = dataReader.GetBoolean(dataReader.GetOrdinal("AllowInfinitePlayback"));
                        pageCode.AutoRepeat.CanModifyRepetitionCount = dataReader.GetBoolean(dataReader.GetOrdinal("CanModifyRepetitionCount"));
                        pageCode.AutoRepeat.CanModifyRepetitionInterval = dataReader.GetBoolean(dataReader.GetOrdinal("CanModifyRepetitionInterval"));
                        pageCode.AutoRepeat.IsRepetitionIntervalSecondBased = dataReader.GetBoolean(dataReader.GetOrdinal("IsRepetitionIntervalSecondBased"));
                        pageCode.AutoRepeat.MinimumRepetitionCount = dataReader.GetInt32(dataReader.GetOrdinal("MinimumRepetitionCount"));
                        pageCode.AutoRepeat.MaximumRepetitionCount = dataReader.GetInt32(dataReader.GetOrdinal("MaximumRepetitionCount"));
                        pageCode.AutoRepeat.MinimumRepetitionInterval = dataReader.GetInt32(dataReader.GetOrdinal("MinimumRepetitionInterval"));
                        pageCode.AutoRepeat.MaximumRepetitionInterval = dataReader.GetInt32(dataReader.GetOrdinal("MaximumRepetitionInterval"));
                        pageCode.StoreAndForward = dataReader.GetBoolean(dataReader.GetOrdinal("StoreAndForward"));
                        // LivePageLengthType is read with GetByte, so the column has to hold a
                        // one-byte value, which is then cast to the enum without checking that it
                        // names a defined member.
                        pageCode.LivePageLengthType = (LivePageLengthType)dataReader.GetByte(dataReader.GetOrdinal("LivePageLengthType"));
                        pageCode.CustomPageLength = dataReader.GetInt32(dataReader.GetOrdinal("CustomPageLength"));
                        // The default category is set first and replaced only when
                        // PageCodeCategoryId is not NULL, so a NULL stored by Insert comes back as
                        // DefaultCategory. A non-NULL key is resolved through the world, which
                        // needs its categories filled first.
                        pageCode.PageCodeCategory = world.PageCodeCategories.DefaultCategory;
                        if (!dataReader.IsDBNull(dataReader.GetOrdinal("PageCodeCategoryId")))
                        {
                            pageCode.PageCodeCategory = world.FindPageCodeCategoryByPrimaryKey(dataReader.GetInt32(dataReader.GetOrdinal("PageCodeCategoryId")));
                        }
                        // Column and property names differ here, as they do for PreambleFlag and
                        // PlayPreamble and for PriorityId and PagingPriority, so a rename on
                        // either side must follow this mapping.
                        pageCode.StreamLiveToRemoteWorlds = dataReader.GetBoolean(dataReader.GetOrdinal("EnabledStreamLiveToRemoteWorlds"));

                        world.PageCodes.Add(pageCode);
                    }
                }
                catch (SqlCeException ex)
                {
                    ExceptionManager.LogException(ex);

                    throw;
                }
            }
        }

        /// <summary>
        /// Returns the value ExecuteInsert yields, which Save stores as the page code's PrimaryKey.
        /// Parameters are bound by name, so the order of the AddWithValue calls does not have to
        /// follow the column list.
        /// </summary>
        public static int Insert(PageCode pageCode, int worldId)
        {
            int retVal = 0;

            try
            {
                DatabaseManager databaseManager = DatabaseFactory.GetDatabase("Teltetia.Database");

                // Each of the 26 columns listed here has a matching named parameter added below,
                // so a column added to this statement needs its own AddWithValue call as well.
                string commandText =
                    "INSERT INTO [PageCode]" +
                    " (" +
                        "[DelayedRelease]," +
                        " [Name]," +
                        " [PreambleFlag]," +
                        " [PriorityId]," +
                        " [WorldId]," +
                        " [PageNo]," +
                        " [RecordedAnnoucement]," +
                        " [PageCodeCategoryId]," +
                        " [SignageEnabled]," +
                        " [SignageText]," +
                        " [AutoRepeatEnabled]," +
                        " [RepetitionCount]," +
                        " [RepetitionInterval]," +
                        " [InfinitePlayback]," +
                        " [AllowInfinitePlayback]," +
                        " [CanModifyRepetitionCount]," +
                        " [CanModifyRepetitionInterval]," +
                        " [IsRepetitionIntervalSecondBased]," +
                        " [MinimumRepetitionCount]," +
                        " [MaximumRepetitionCount]," +
                        " [MinimumRepetitionInterval]," +
                        " [MaximumRepetitionInterval]," +
                        " [StoreAndForward]," +
                        " [LivePageLengthType]," +
                        " [CustomPageLength]," +
                        " [EnabledStreamLiveToRemoteWorlds]" +
                        " )" +
                        " VALUES (" +
                        "@DelayedRelease," +
                        " @Name," +
                        " @PreambleFlag," +
                        " @PriorityId," +
                        " @WorldId," +
                        " @PageNo," +
                        " @RecordedAnnoucement," +
                        " @PageCodeCategoryId," +
                        " @SignageEnabled," +
                        " @SignageText," +
                        " @AutoRepeatEnabled," +
                        " @RepetitionCount," +
                        " @RepetitionInterval," +
                        " @InfinitePlayback," +
                        " @AllowInfinitePlayback," +
                        " @CanModifyRepetitionCount," +
                        " @CanModifyRepetitionInterval," +
                        " @IsRepetitionIntervalSecondBased," +
                        " @MinimumRepetitionCount," +
                        " @MaximumRepetitionCount," +
                        " @MinimumRepetitionInterval," +
                        " @MaximumRepetitionInterval," +
                        " @StoreAndForward," +
                        " @LivePageLengthType," +
                        " @CustomPageLength," +
                        "@EnabledStreamLiveToRemoteWorlds" +
                        " )";

                using (SqlCeCommand sqlCeCommand = databaseManager.CreateCommand(commandText))
                {
                    sqlCeCommand.Parameters.AddWithValue("@DelayedRelease", pageCode.DelayedRelease);
                    sqlCeCommand.Parameters.AddWithValue("@Name", pageCode.Name);
                    sqlCeCommand.Parameters.AddWithValue("@PreambleFlag", pageCode.PlayPreamble);
                    sqlCeCommand.Parameters.AddWithValue("@PriorityId", pageCode.PagingPriority);
                    sqlCeCommand.Parameters.AddWithValue("@WorldId", worldId);
                    sqlCeCommand.Parameters.AddWithValue("@PageNo", pageCode.PageNo);
                    sqlCeCommand.Parameters.AddWithValue("@RecordedAnnoucement", pageCode.IsRecordedAnnouncement);
                    sqlCeCommand.Parameters.AddWithValue("@SignageEnabled", pageCode.SignageEnabled);
                    // A null SignageText is written as DBNull.Value instead of being passed as
                    // null.
                    if (pageCode.SignageText != null)
                    {
                        sqlCeCommand.Parameters.AddWithValue("@SignageText", pageCode.SignageText);
                    }
                    else
                    {
                        sqlCeCommand.Parameters.AddWithValue("@SignageText", DBNull.Value);
                    }
                    sqlCeCommand.Parameters.AddWithValue("@AutoRepeatEnabled", pageCode.AutoRepeat.Enabled);
                    sqlCeCommand.Parameters.AddWithValue("@RepetitionCount", pageCode.AutoRepeat.RepetitionCount);
                    sqlCeCommand.Parameters.AddWithValue("@RepetitionInterval", pageCode.AutoRepeat.RepetitionInterval);
                    sqlCeCommand.Parameters.AddWithValue("@InfinitePlayback", pageCode.AutoRepeat.IsInfinitePlayback);
                    sqlCeCommand.Parameters.AddWithValue("@AllowInfinitePlayback", pageCode.AutoRepeat.AllowInfinitePlayback);
                    sqlCeCommand.Parameters.AddWithValue("@CanModifyRepetitionCount", pageCode.AutoRepeat.CanModifyRepetitionCount);
                    sqlCeCommand.Parameters.AddWithValue("@CanModifyRepetitionInterval", pageCode.AutoRepeat.CanModifyRepetitionInterval);
                    sqlCeCommand.Parameters.AddWithValue("@IsRepetitionIntervalSecondBased", pageCode.AutoRepeat.IsRepetitionIntervalSecondBased);
                    sqlCeCommand.Parameters.AddWithValue("@MinimumRepetitionCount", pageCode.AutoRepeat.MinimumRepetitionCount);
                    sqlCeCommand.Parameters.AddWithValue("@MaximumRepetitionCount", pageCode.AutoRepeat.MaximumRepetitionCount);
                    sqlCeCommand.Parameters.AddWithValue("@MinimumRepetitionInterval", pageCode.AutoRepeat.MinimumRepetitionInterval);
                    sqlCeCommand.Parameters.AddWithValue("@MaximumRepetitionInterval", pageCode.AutoRepeat.MaximumRepetitionInterval);
                    sqlCeCommand.Parameters.AddWithValue("@StoreAndForward", pageCode.StoreAndForward);
                    sqlCeCommand.Parameters.AddWithValue("@LivePageLengthType", pageCode.LivePageLengthType);
                    sqlCeCommand.Parameters.AddWithValue("@CustomPageLength", pageCode.CustomPageLength);

                    // A missing category, or one whose key is 0 or less, is stored as NULL. For
                    // example, a default category that PageCodeCategoryDA.Save skipped and whose
                    // key is 0 becomes NULL, which Fill maps back to DefaultCategory.
                    int category = pageCode.PageCodeCategory != null ? pageCode.PageCodeCategory.PrimaryKey : 0;
                    if (category > 0)
                    {
                        sqlCeCommand.Parameters.AddWithValue("@PageCodeCategoryId", category);
                    }
                    else
                    {
                        sqlCeCommand.Parameters.AddWithValue("@PageCodeCategoryId", DBNull.Value);
                    }
                    sqlCeCommand.Parameters.AddWithValue("@EnabledStreamLiveToRemoteWorlds", pageCode.StreamLiveToRemoteWorlds);

                    retVal = databaseManager.ExecuteInsert(sqlCeCommand);
                }
                return retVal;
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);

                throw;
            }
        }

        /// <summary>
        /// Rows are sorted by PageNo and then Name, which sets the order of world.PageCodes after
        /// Fill. The caller owns the returned reader and must dispose it; Fill does so with a using
        /// block.
        /// </summary>
        public static SqlCeDataReader List(int worldId)
        {
            SqlCeDataReader retVal = null;

            try
            {
                DatabaseManager databaseManager = DatabaseFactory.GetDatabase("Teltetia.Database");

                // Every column that Fill reads by name must be selected here, or GetOrdinal throws
                // IndexOutOfRangeException.
                string commandText =
                    "SELECT " +
                    "[PageCodeId], " +
                        " [DelayedRelease], " +
                        " [Name], " +
                        " [PreambleFlag], " +
                        " [PriorityId], " +
                        " [WorldId], " +
                        " [PageNo], " +
                        " [RecordedAnnoucement]," +
                        " [PageCodeCategoryId]," +
                        " [SignageEnabled]," +
                        " [SignageText]," +
                        " [AutoRepeatEnabled]," +
                        " [RepetitionCount]," +
                        " [RepetitionInterval]," +
                        " [InfinitePlayback]," +
                        " [AllowInfinitePlayback]," +
                        " [CanModifyRepetitionCount]," +
                        " [CanModifyRepetitionInterval]," +
                        " [IsRepetitionIntervalSecondBased]," +
                        " [MinimumRepetitionCount]," +
                        " [MaximumRepetitionCount]," +
                        " [MinimumRepetitionInterval]," +
                        " [MaximumRepetitionInterval]," +
                        " [StoreAndForward]," +
                        " [LivePageLengthType]," +
                        " [CustomPageLength]," +
                        " [EnabledStreamLiveToRemoteWorlds]" +
                        " FROM [PageCode]" +
                        " WHERE [WorldId] = @worldId " +
                        " ORDER BY [PageNo], [Name]";

                using (SqlCeCommand sqlCeCommand = databaseManager.CreateCommand(commandText))
                {
                    sqlCeCommand.Parameters.AddWithValue("@WorldId", worldId);

                    retVal = databaseManager.ExecuteReader(sqlCeCommand);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);

                throw;
            }

            return retVal;
        }
    }
}
