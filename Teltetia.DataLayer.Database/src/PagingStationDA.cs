/*
 * Persists the paging stations of one World to the SQL Server Compact database and loads them back
 * by world and device type. Save walks the DS10, DS4, WS4 and WS10 lists in that order. For each
 * station, SavePagingStation inserts the station row through Insert and stores the returned key on
 * the station. Only then are page code, emergency code, pin group, preamble and audio input rows
 * written against that key, so the station insert must come first. Loading goes the other way:
 * List returns an open reader over the matching rows, and the two Fill methods build one station
 * per row through FillCommonPagingStation, with the no-presets variant also reading the stored
 * assignment mode.
 */
using Teltetia.Core;
using Teltetia.Devices;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Linq;
using System.Text;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// Writes paging stations of one world to the database and reads them back. Each station row is
    /// inserted first, and its child rows (pin groups, page codes, preambles, audio input) are then
    /// keyed by the new primary key.
    /// </summary>
    internal static class PagingStationDA
    {
        // 8888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888
        private static void SavePinGroups(PagingStation pagingStation,
            BaseList<PinGroup> pinGroups)
        {
            // Each pin group is linked by its existing primary key, so pin groups must already be
            // saved and keyed before this runs; the loop writes only the link rows, not the groups
            // themselves.
            foreach (PinGroup pinGroup in pinGroups)
            {
                PagingStationPinDA.AddPinGroupToPagingStation(
                    pagingStation.PrimaryKey,
                    pinGroup.PrimaryKey);
            }
        }
        // 8888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888
        private static void SavePageCodes(PagingStation pagingStation, BaseList<PageCode> pageCodes)
        {
            // Used only for the page-code-based mode: each entry is a PageCode with no input key
            // of its own, so 0 is sent as the input key.
            foreach (PageCode pageCode in pageCodes)
            {
                // A null entry still produces a row, with page code key 0; the key returned by
                // Insert is discarded, unlike in SaveDevicePageCodes.
                DevicePageCodeDA.Insert(
                    pagingStation.PrimaryKey,
                    pagingStation.DeviceType,
                    pageCode != null ? pageCode.PrimaryKey : 0,
                    0);
            }
        }
        // 888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888
        private static void SaveDevicePageCodes(PagingStation pagingStation, BaseList<DevicePageCode> pageCodes)
        {
            // Each entry carries its own InputKeyId, which is stored next to the page code key in
            // the row.
            foreach (DevicePageCode pageCode in pageCodes)
            {
                // The new row key is written back into the DevicePageCode, so after Save each
                // assignment object holds the key of its own row; a null PageCode is stored as key
                // 0.
                pageCode.PrimaryKey = DevicePageCodeDA.Insert(
                    pagingStation.PrimaryKey,
                    pagingStation.DeviceType,
                    pageCode.PageCode != null ? pageCode.PageCode.PrimaryKey : 0,
                    pageCode.InputKeyId);
            }
        }

        // 8888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888
        private static void SavePreambles(PagingStation pagingStation, SortedPreambleList preambles)
        {
            // Preambles are inserted in the enumeration order of SortedPreambleList, and each
            // priority range is passed through unchanged.
            foreach (Preamble preamble in preambles)
            {
                // A preamble without an audio file is still written, with audio file key 0.
                DevicePreambleDA.Insert(
                    pagingStation.PrimaryKey,
                    pagingStation.DeviceType,
                    preamble.AudioFile != null ? preamble.AudioFile.PrimaryKey : 0,
                    preamble.MinPriority,
                    preamble.MaxPriority);
            }
        }

        // 8888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888
        private static void SaveCommonData(PagingStation pagingStation)
        {
            // Called after the station row exists, because the pin group and preamble writers key
            // their rows by pagingStation.PrimaryKey.
            SavePinGroups(pagingStation, pagingStation.PinGroups);
            SavePreambles(pagingStation, pagingStation.Preambles);
            // The audio input channel row is written only when a channel is set; a null channel
            // leaves no row.
            if (pagingStation.InputChannel != null)
                DeviceAudioInputChannelDA.Save(pagingStation, pagingStation.InputChannel);
        }
        // 888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888
        public static void Save(World world)
        {
            // Save the DS10s
            foreach (DS10 ds10 in world.DS10s)
            {
                // DS10 and WS10 store their own assignment mode, which decides below which page
                // code lists are written.
                SavePagingStation(world, ds10, ds10.PageCodeAssignmentMode);

                // FIXED writes the plain page code list with input key 0; any other mode writes
                // the per-button assignments.
                if (ds10.PageCodeAssignmentMode == PageCodeAssignmentModes.PageCodeBasedAssignment)
                    SavePageCodes(ds10, ds10.PageCodes);
                else
                    SaveDevicePageCodes(ds10, ds10.ButtonBasedPageCodeAssignments);

                // For example, a DS10 with two pin groups and one preamble adds two link rows and
                // one preamble row here, all keyed by ds10.PrimaryKey.
                SaveCommonData(ds10);

                // Emergency page codes follow the same mode as the normal page codes, so a FIXED
                // station never writes button-based emergency rows.
                if (ds10.PageCodeAssignmentMode == PageCodeAssignmentModes.PageCodeBasedAssignment)
                {
                    // In this branch each list element is the emergency code itself; a null
                    // element is still inserted with key 0, and input key 0 is sent, matching
                    // SavePageCodes.
                    foreach (EmergencyPageCode pageCode in ds10.EmergencyPageCodes)
                    {
                        DeviceEmergencyPageCodeDA.Insert(
                            ds10.PrimaryKey,
                            ds10.DeviceType,
                            pageCode != null ? pageCode.PrimaryKey : 0,
                            0);
                    }
                }
                else
                {
                    // Each assignment pairs an emergency code with an input key; a null
                    // EmergencyPageCode is written as key 0, and the assignment's own InputKeyId
                    // is stored.
                    foreach (DeviceEmergencyPageCode pageCode in ds10.ButtonBasedEmergencyPageCodeAssignments)
                    {
                        DeviceEmergencyPageCodeDA.Insert(
                            ds10.PrimaryKey,
                            ds10.DeviceType,
                            pageCode.EmergencyPageCode != null ? pageCode.EmergencyPageCode.PrimaryKey : 0,
                            pageCode.InputKeyId);
                    }
                }
            }

            // Save the DS4s
            foreach (DS4 ds4 in world.DS4s)
            {
                // DS4 stations are always saved as PRESET and always use per-button page code
                // assignments.
                SavePagingStation(world, ds4, PageCodeAssignmentModes.ButtonBasedAssignment);
                // For DS4, the PageCodes list already holds DevicePageCode assignments, so it goes
                // straight to SaveDevicePageCodes, and each assignment receives its new row key.
                SaveDevicePageCodes(ds4, ds4.PageCodes);
                SaveCommonData(ds4);
                // Here the new emergency row key is written back into each assignment, unlike the
                // DS10 and WS10 branches.
                foreach (DeviceEmergencyPageCode pageCode in ds4.EmergencyPageCodes)
                    pageCode.PrimaryKey = DeviceEmergencyPageCodeDA.Insert(
                        ds4.PrimaryKey,
                        ds4.DeviceType,
                        pageCode.EmergencyPageCode != null ? pageCode.EmergencyPageCode.PrimaryKey : 0,
                        pageCode.InputKeyId);
            }

            // Save the WS4s
            foreach (WS4 ws4 in world.WS4s)
            {
                // WS4 stations follow the same PRESET-only path as DS4.
                SavePagingStation(world, ws4, PageCodeAssignmentModes.ButtonBasedAssignment);
                SaveDevicePageCodes(ws4, ws4.PageCodes);
                SaveCommonData(ws4);
                // Emergency assignments get their row keys written back, as in the DS4 loop.
                foreach (DeviceEmergencyPageCode pageCode in ws4.EmergencyPageCodes)
                    pageCode.PrimaryKey = DeviceEmergencyPageCodeDA.Insert(
                        ws4.PrimaryKey,
                        ws4.DeviceType,
                        pageCode.EmergencyPageCode != null ? pageCode.EmergencyPageCode.PrimaryKey : 0,
                        pageCode.InputKeyId);
            }

            // Save the WS10s
            foreach (WS10 ws10 in world.WS10s)
            {
                // Same flow as DS10: the station's own mode selects fixed or button-based page
                // codes and emergency codes.
                SavePagingStation(world, ws10, ws10.PageCodeAssignmentMode);

                // Example: a WS10 in PageCodeBasedAssignment mode with three page codes writes
                // three rows with input key 0, and its ButtonBasedPageCodeAssignments list is not
                // written, whatever it holds.
                if (ws10.PageCodeAssignmentMode == PageCodeAssignmentModes.PageCodeBasedAssignment)
                    SavePageCodes(ws10, ws10.PageCodes);
                else
                    SaveDevicePageCodes(ws10, ws10.ButtonBasedPageCodeAssignments);

                SaveCommonData(ws10);

                if (ws10.PageCodeAssignmentMode == PageCodeAssignmentModes.PageCodeBasedAssignment)
                {
                    foreach (EmergencyPageCode pageCode in ws10.EmergencyPageCodes)
                    {
                        DeviceEmergencyPageCodeDA.Insert(
                            ws10.PrimaryKey,
                            ws10.DeviceType,
                            pageCode != null ? pageCode.PrimaryKey : 0,
                            0);
                    }
                }
                else
                {
                    foreach (DeviceEmergencyPageCode pageCode in ws10.ButtonBasedEmergencyPageCodeAssignments)
                    {
                        DeviceEmergencyPageCodeDA.Insert(
                            ws10.PrimaryKey,
                            ws10.DeviceType,
                            pageCode.EmergencyPageCode != null ? pageCode.EmergencyPageCode.PrimaryKey : 0,
                            pageCode.InputKeyId);
                    }
                }
            }
        }

        // 888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888
        private static void SavePagingStation(World world,
            PagingStation item,
            PageCodeAssignmentModes assignmentMode)
        {
            // Nullable so that a missing VAM1 page code reaches Insert as no value rather than as
            // key 0, unlike the child rows, which use 0.
            int? vam1PageCodeId;

            // A missing VAM1 page code becomes null here, and Insert turns that into a database
            // NULL.
            vam1PageCodeId = null;
            // Only the key is stored, so the VAM1 page code must already have a primary key. The
            // station row written below takes its assignment mode from the parameter, not from
            // item.
            if (item.VAM1PageCode != null)
                vam1PageCodeId = item.VAM1PageCode.PrimaryKey;

            // RevertToRepeatScreenTimeout is a ushort cast to byte, so only 0 to 255 round-trip.
            // For example, 300 is stored as 44.
            item.PrimaryKey = Insert(
                item.Description,
                item.DeviceType,
                item.Id,
                item.Name,
                world.PrimaryKey,
                item.StoreAndForwardPagingBundle,
                item.PinCodeEnabled,
                item.IsEmergencyPagingStation,
                (byte)item.AuxPortMode,
                (byte)item.PTTSource,
                (byte)item.AudioSource,
                (byte)item.VAM1PageCodeOption,
                vam1PageCodeId,
                (byte)item.SecurityLockingMethod,
                (byte)item.RevertToRepeatScreenTimeout,
                (byte)item.PreambleMode,
                (byte)assignmentMode);
        }
        // 88888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888
        public static void FillPagingStationPreset<PagingStationType>(
            Universe universe,
            World world,
            DeviceType pagingStationTypeId,
            BaseList<PagingStationType> pagingStations)
                where PagingStationType : PagingStationPreset, new()
        {
            // The reader from List is owned here and is disposed by the using block.
            using (SqlCeDataReader reader = List(world.PrimaryKey, pagingStationTypeId))
            {
                // Rows arrive in whatever order the SELECT returns, since List has no ORDER BY.
                // New stations are appended without clearing the list, so calling twice for the
                // same world adds the same stations twice.
                while (reader.Read())
                {
                    // The new() constraint lets each row get a fresh instance of the concrete
                    // station type.
                    PagingStationType pagingStation = new PagingStationType();
                    // Preset types take no assignment mode from the row; the
                    // PageCodeAssignmentMode column, written as ButtonBasedAssignment for DS4 and
                    // WS4, is not read here.
                    FillCommonPagingStation(universe, world, reader, pagingStation);
                    pagingStations.Add(pagingStation);
                }
            }
        }
        //**********************************************************************************************************************************
        public static void FillPagingStationNoPresets<PagingStationType>(
            Universe universe,
            World world,
            DeviceType pagingStationTypeId,
            BaseList<PagingStationType> pagingStations)
                where PagingStationType : PagingStationNoPresets, new()
        {
            // Same query and loop as FillPagingStationPreset; only the type constraint and the
            // extra mode column differ.
            using (SqlCeDataReader reader = List(world.PrimaryKey, pagingStationTypeId))
            {
                while (reader.Read())
                {
                    PagingStationType pagingStation = new PagingStationType();
                    FillCommonPagingStation(universe, world, reader, pagingStation);
                    // The stored byte is cast straight to the enum, so a value with no named
                    // member still becomes an enum value without an error. This mode then decides,
                    // on the next Save, which page code lists are written.
                    pagingStation.PageCodeAssignmentMode = (PageCodeAssignmentModes)reader.GetByte(reader.GetOrdinal("PageCodeAssignmentMode"));
                    pagingStations.Add(pagingStation);
                }
            }
        }
        //**********************************************************************************************************************************
        private static void FillCommonPagingStation<T>(
            Universe universe,
            World world,
            SqlCeDataReader reader,
            T pagingStation) where T : PagingStation
        {
            // World is set from the argument, not read from the row; the WorldId filter in List
            // makes the row belong to that world.
            pagingStation.World = world;
            // Columns are looked up by name, so the column order of SELECT * does not matter. The
            // key read here is the one later Saves and child rows depend on.
            pagingStation.PrimaryKey = reader.GetInt32(reader.GetOrdinal("PagingStationId"));
            // Description and Name are read without an IsDBNull check, so both columns must hold
            // non-NULL text or GetString throws.
            pagingStation.Description = reader.GetString(reader.GetOrdinal("Description"));
            pagingStation.Name = reader.GetString(reader.GetOrdinal("Name"));
            // Id and the enum columns below are read with GetByte, matching the byte values that
            // Insert writes.
            pagingStation.Id = reader.GetByte(reader.GetOrdinal("Id"));
            // The bundle is read as an int and converted with Convert.ToUInt16, which throws
            // OverflowException outside 0 to 65535.
            pagingStation.StoreAndForwardPagingBundle = Convert.ToUInt16(reader.GetInt32(reader.GetOrdinal("StoreAndForwardPagingBundle")));
            pagingStation.IsEmergencyPagingStation = reader.GetBoolean(reader.GetOrdinal("IsEmergencyDevice"));
            pagingStation.PinCodeEnabled = reader.GetBoolean(reader.GetOrdinal("PinCodeEnabled"));
            // PinGroups is reset to an empty list; this method loads no pin group links.
            pagingStation.PinGroups = new BaseList<PinGroup>();
            pagingStation.AuxPortMode = (PagingStationAuxPortModes)reader.GetByte(reader.GetOrdinal("AuxPortMode"));
            pagingStation.PTTSource = (PagingStationPTTSources)reader.GetByte(reader.GetOrdinal("PTTSource"));
            pagingStation.AudioSource = (PagingStationAudioSources)reader.GetByte(reader.GetOrdinal("AudioSource"));
            pagingStation.SecurityLockingMethod = (PagingStationSecurityLockingMethods)reader.GetByte(reader.GetOrdinal("SecurityLockingMethod"));
            pagingStation.VAM1PageCodeOption = (PagingStationVAM1PageCodeOptions)reader.GetByte(reader.GetOrdinal("VM1PageCodeOption"));
            // The widening cast from byte to ushort cannot fail; values above 255 never reach this
            // point because the save path narrowed them.
            pagingStation.RevertToRepeatScreenTimeout = (ushort)reader.GetByte(reader.GetOrdinal("RevertToRepeatScreenTimeout"));
            pagingStation.PreambleMode = (PreambleMode)reader.GetByte(reader.GetOrdinal("PreambleMode"));
            int index;
            // The ordinal is looked up once and reused for both the NULL check and the read.
            index = reader.GetOrdinal("VM1PageCodeId");
            // A NULL VM1PageCodeId means no VAM1 page code. Any other value is resolved through
            // the universe's page code lookup.
            if (reader.IsDBNull(index))
                pagingStation.VAM1PageCode = null;
            else
                pagingStation.VAM1PageCode = universe.FindPageCodeByPrimaryKey(reader.GetInt32(index));
        }
        //**********************************************************************************************************************************
        public static int Insert(
            string description,
            DeviceType deviceTypeId,
            byte id,
            string name,
            int worldId,
            ushort storeAndForwardPagingStoreAndForwardPagingBundle,
            bool pinCodeEnabled,
            bool isEmergencyDevice,
            byte auxPortMode,
            byte pttSource,
            byte audioSource,
            byte vm1PageCodeOption,
            int? vm1PageCodeId,
            byte securityMethod,
            byte revertToRepeatScreenTimeout,
            byte preambleMode,
            byte pageCodeAssignmentMode)
        {
            // Stays 0 only until ExecuteInsert runs. On a SqlCeException the method rethrows, so 0
            // is never returned from a failed insert.
            int id_added = 0;
            try
            {
                // A database manager is fetched by its configured name on every call, and each
                // insert runs as its own command.
                DatabaseManager dbManager = DatabaseFactory.GetDatabase("Teltetia.Database");
                // Parameters are named, so the order of the AddWithValue calls below need not
                // match the column list, but every @name in the statement must be added.
                string sql = @"INSERT INTO [PagingStation]([WorldId],[Id],[Name],[Description],[DeviceTypeId],[StoreAndForwardPagingBundle],[PinCodeEnabled],[IsEmergencyDevice],[AuxPortMode],[PTTSource],[AudioSource],[VM1PageCodeOption],[VM1PageCodeId],[SecurityLockingMethod],[RevertToRepeatScreenTimeout],[PreambleMode],[PageCodeAssignmentMode])VALUES (@WorldId,@Id,@Name,@Description,@DeviceTypeId,@StoreAndForwardPagingBundle,@PinCodeEnabled,@IsEmergencyDevice,@AuxPortMode,@PTTSource,@AudioSource,@VM1PageCodeOption,@VM1PageCodeId,@SecurityLockingMethod,@RevertToRepeatScreenTimeout,@PreambleMode,@PageCodeAssignmentMode)";
                using (SqlCeCommand cmd = dbManager.CreateCommand(sql))
                {

                    // AddWithValue infers the parameter type from the .NET type of the value, here
                    // a ushort.
                    cmd.Parameters.AddWithValue("@StoreAndForwardPagingBundle", storeAndForwardPagingStoreAndForwardPagingBundle);
                    cmd.Parameters.AddWithValue("@Description", description);
                    // DeviceTypeId is passed as the DeviceType enum value, and List filters by the
                    // same enum, so saved rows match that query.
                    cmd.Parameters.AddWithValue("@DeviceTypeId", deviceTypeId);
                    cmd.Parameters.AddWithValue("@Id", id);
                    cmd.Parameters.AddWithValue("@Name", name);
                    cmd.Parameters.AddWithValue("@WorldId", worldId);
                    cmd.Parameters.AddWithValue("@PinCodeEnabled", pinCodeEnabled);
                    cmd.Parameters.AddWithValue("@IsEmergencyDevice", isEmergencyDevice);
                    cmd.Parameters.AddWithValue("@AuxPortMode", auxPortMode);
                    cmd.Parameters.AddWithValue("@PTTSource", pttSource);
                    cmd.Parameters.AddWithValue("@AudioSource", audioSource);
                    cmd.Parameters.AddWithValue("@VM1PageCodeOption", vm1PageCodeOption);
                    // A null id is sent as DBNull.Value so the column holds NULL, which
                    // FillCommonPagingStation reads back as no VAM1 page code.
                    if (vm1PageCodeId != null)
                        cmd.Parameters.AddWithValue("@VM1PageCodeId", vm1PageCodeId);
                    else
                        cmd.Parameters.AddWithValue("@VM1PageCodeId", DBNull.Value);
                    cmd.Parameters.AddWithValue("@SecurityLockingMethod", securityMethod);
                    cmd.Parameters.AddWithValue("@RevertToRepeatScreenTimeout", revertToRepeatScreenTimeout);
                    cmd.Parameters.AddWithValue("@PreambleMode", preambleMode);
                    cmd.Parameters.AddWithValue("@PageCodeAssignmentMode", pageCodeAssignmentMode);
                    // The returned value becomes the station's PrimaryKey in SavePagingStation and
                    // the parent key for all of its child rows.
                    id_added = dbManager.ExecuteInsert(cmd);
                }
            }
            catch (SqlCeException e)
            {
                // Only SqlCeException is caught and logged; exceptions of other types leave the
                // method without logging.
                ExceptionManager.LogException(e);
                // throw; rethrows with the original stack trace, so callers see the database error
                // itself.
                throw;
            }
            return id_added;
        }
        //*******************************************************************************************
        public static SqlCeDataReader List(int worldId, DeviceType pagingStationType)
        {
            SqlCeDataReader returnvalue = null;
            try
            {
                DatabaseManager dbManager = DatabaseFactory.GetDatabase("Teltetia.Database");
                // Each fragment ends in a space, so the joined statement reads SELECT * FROM
                // [PagingStation] WHERE ...; without a trailing space, two keywords would run
                // together.
                string[] statements = new string[]{"SELECT * ",
                     "FROM [PagingStation] ",                      
                     "WHERE [WorldId] = @WorldId AND [DeviceTypeId] = @DeviceTypeId"};
                StringBuilder sb = new StringBuilder();
                foreach (string s in statements)
                {
                    sb.Append(s);
                }
                string sql = sb.ToString();

                // The command is disposed when the block ends, but the reader is returned open;
                // the caller owns it and must dispose it, as both Fill methods do with using.
                using (SqlCeCommand cmd = dbManager.CreateCommand(sql))
                {
                    cmd.Parameters.AddWithValue("@WorldId", worldId);
                    // Together with @WorldId, this limits the rows to one world and one device
                    // type, the same pair that Insert writes.
                    cmd.Parameters.AddWithValue("@DeviceTypeId", pagingStationType);
                    returnvalue = dbManager.ExecuteReader(cmd);
                }
            }
            catch (SqlCeException e)
            {
                // As in Insert, the error is logged and rethrown, so a database error never yields
                // a null reader.
                ExceptionManager.LogException(e);
                throw;
            }
            return returnvalue;
        }
        //*****
    }
}
