/*
 * Loads and saves pin groups for a Universe. Fill(universe) reads every PinGroup row into
 * universe.PinGroups. Fill(universe, hardwareDevice) then attaches groups to a paging station or
 * MS1 device by looking up each linked id through the universe, so the universe's groups should be
 * filled first. Save inserts each group in the universe and writes the returned key back onto it.
 * Insert turns unique-constraint failures into DuplicateNameException, and List hands back an open
 * reader that Fill disposes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Text;
using Teltetia.Core;
using Teltetia.Core.Xml;
using Teltetia.Framework.ExceptionManagement;


namespace Teltetia.DataLayer.Database
{
    internal static class PinGroupDA
    {
        public static void Save(Universe universe)
        {
            // Each group is inserted in turn, with no transaction here. If one fails, for example
            // on a duplicate name, the groups before it are already stored and carry their new
            // keys, while the rest keep their old ones.
            foreach (PinGroup item in universe.PinGroups)
            {
                item.PrimaryKey = Insert(
                    item.Name,
                    item.Description,
                    item.PinCode,
                    item.GroupId
                    );
            }
        }
        //**********************************************************************************************************************************
        public static void Fill(Universe universe)
        {
            using (SqlCeDataReader reader = List())
            {
                while (reader.Read())
                {
                    try
                    {
                        PinGroup item = new PinGroup();
                        // Columns are found by name through GetOrdinal, so the column order in
                        // List's SELECT does not matter. GetString throws on a NULL Name,
                        // Description or PinCode.
                        item.PrimaryKey = reader.GetInt32(reader.GetOrdinal("PinGroupId"));
                        item.Name = reader.GetString(reader.GetOrdinal("Name"));
                        item.Description = reader.GetString(reader.GetOrdinal("Description"));
                        item.PinCode = reader.GetString(reader.GetOrdinal("PinCode"));
                        // The value is read as an int and then narrowed. Convert.ToUInt16 throws
                        // OverflowException for anything outside 0 to 65535, for example 70000 or
                        // -1. That exception is not a SqlCeException, so it escapes the catch
                        // below without being logged.
                        item.GroupId = Convert.ToUInt16(reader.GetInt32(reader.GetOrdinal("GroupId")));
                        universe.PinGroups.Add(item);
                    }
                    catch (SqlCeException e)
                    {
                        ExceptionManager.LogException(e);
                        throw;
                    }
                }
            }
        }
        //**********************************************************************************************************************************
        public static void Fill(Universe universe, HardwareDevice hardwareDevice)
        {
            // Only the two device types tested here get pin groups. Any other HardwareDevice, or a
            // null one, leaves both the universe and the device unchanged.
            PagingStation pagingStation = hardwareDevice as PagingStation;
            if (pagingStation != null)
            {
                using (SqlCeDataReader pagingStationPinGroupReader = PagingStationPinDA.GetPagingStationPinGroups(pagingStation.PrimaryKey))
                {
                    while (pagingStationPinGroupReader.Read())
                    {
                        try
                        {
                            PinGroup pinGroup = null;
                            // A NULL PinGroupId adds a null entry to the station's list instead of
                            // skipping the row, so the list keeps one entry per link row.
                            if (!pagingStationPinGroupReader.IsDBNull(pagingStationPinGroupReader.GetOrdinal("PinGroupId")))
                            {
                                pinGroup = universe.GetPinGroupByPrimaryKey(pagingStationPinGroupReader.GetInt32(pagingStationPinGroupReader.GetOrdinal("PinGroupId")));
                            }
                            pagingStation.PinGroups.Add(pinGroup);
                        }
                        catch (SqlCeException e)
                        {
                            ExceptionManager.LogException(e);
                            throw;
                        }
                    }
                }
            }
            else
            {
                MS1 ms1 = hardwareDevice as MS1;
                if (ms1 != null)
                {
                    // Follows the same steps as the paging station branch, but reads the links
                    // through MS1PinDA and uses the base device's PrimaryKey.
                    using (SqlCeDataReader ms1PinGroupReader = MS1PinDA.GetMS1PinGroups(hardwareDevice.PrimaryKey))
                    {
                        while (ms1PinGroupReader.Read())
                        {
                            try
                            {
                                PinGroup pinGroup = null;
                                if (!ms1PinGroupReader.IsDBNull(ms1PinGroupReader.GetOrdinal("PinGroupId")))
                                {
                                    pinGroup = universe.GetPinGroupByPrimaryKey(ms1PinGroupReader.GetInt32(ms1PinGroupReader.GetOrdinal("PinGroupId")));
                                }
                                ms1.PinGroups.Add(pinGroup);
                            }
                            catch (SqlCeException e)
                            {
                                ExceptionManager.LogException(e);
                                throw;
                            }
                        }
                    }
                }
            }
        }
        //**********************************************************************************************************************************
        public static int Insert(
            string name,
            string description,
            string pinCode,
            int groupId)
        {
            int primaryKey = 0;
            try
            {
                DatabaseManager dbManager = DatabaseFactory.GetDatabase("Teltetia.Database");
                string sql = @"INSERT INTO [PinGroup]([Name],[Description],[PinCode],[GroupId])VALUES (@Name,@Description,@PinCode,@GroupId)";
                using (SqlCeCommand cmd = dbManager.CreateCommand(sql))
                {
                    cmd.Parameters.AddWithValue("@Name", name);
                    // A null description is stored as an empty string, while the name and pin code
                    // are passed as given.
                    cmd.Parameters.AddWithValue("@Description", description == null ? string.Empty : description);
                    cmd.Parameters.AddWithValue("@PinCode", pinCode);
                    cmd.Parameters.AddWithValue("@GroupId", groupId);
                    primaryKey = dbManager.ExecuteInsert(cmd);
                }
            }
            catch (SqlCeException e)
            {
                ExceptionManager.LogException(e);
                // The exception is logged before it is translated. Constraint names are matched in
                // the message text: a clash on the name constraint becomes
                // DuplicateNameException("PinGroupName"), one on the pin code constraint becomes
                // DuplicateNameException("PinCode"), and any other database error is rethrown
                // unchanged.
                if (e.Message.Contains("UQ__PinGroup"))
                    throw new DuplicateNameException("PinGroupName");
                else if (e.Message.Contains("UQ_Pincode"))
                    throw new DuplicateNameException("PinCode");
                else
                    throw;
            }
            return primaryKey;
        }
        //**********************************************************************************************************************************
        public static SqlCeDataReader List()
        {
            // Like the reader in PagingStationPinDA, this one outlives its disposed command. The
            // caller owns it and must dispose it, as Fill does with a using block.
            SqlCeDataReader reader = null;
            try
            {
                DatabaseManager dbManager = DatabaseFactory.GetDatabase("Teltetia.Database");
                string sqlStatement = "SELECT [PinGroupId],[Name],[Description],[PinCode],[GroupId] FROM [PinGroup]";
                using (SqlCeCommand cmd = dbManager.CreateCommand(sqlStatement))
                {
                    reader = dbManager.ExecuteReader(cmd);
                }
            }
            catch (SqlCeException e)
            {
                ExceptionManager.LogException(e);
                throw;
            }
            return reader;
        }
        //**********************************************************************************************************************************
    }
}
