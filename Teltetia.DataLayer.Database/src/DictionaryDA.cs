/*
 * Keeps project settings as string key and value pairs in a Dictionary table. Save writes each
 * ProjectInfo setting through a Save helper, which first tries an UPDATE on the key and falls back
 * to an INSERT when no row changed, so a key gets its row on its first save. Fill reads each
 * setting back through FetchValue, which returns null when the key is absent or when a
 * SqlCeException was logged. The typed Fetch helpers parse that string with TryParse and fall back
 * to false or 0. Booleans and numbers are stored in their ToString form, such as "True" or "3".
 */
using System;
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    /// <summary>Provides low level Dictionary Data Access services.</summary>
    internal static class DictionaryDA
    {
        #region Static Methods ----------------------------------------------

        /// <summary>
        /// Each setting is saved on its own. If one helper throws a DataStoreException, the
        /// settings after it in this method are not written.
        /// </summary>
        public static void Save(Universe universe)
        {
            SaveNicMacAddress(universe.ProjectInfo.NicMacAddress);
            SaveDatabaseVersion(universe.ProjectInfo.DatabaseVersion);
            SaveSkipInterrogation(universe.ProjectInfo.SkipDeviceInterrogation);
            SaveGuiVersion(universe.ProjectInfo.CreationGUIVersion);
            // The bool and int settings are turned into strings here. Their Fetch counterparts
            // parse them back with bool.TryParse and int.TryParse.
            SaveFinalRelease(universe.ProjectInfo.WasCreatedWithAReleaseVersion.ToString());
            SaveCheckFirmwareVersion(universe.ProjectInfo.CheckFirmwareVersionBeforeSend.ToString());
            SaveConfigSendPermissionLevel(universe.ProjectInfo.ConfigSendPermissionLevel.ToString());
            // Both SaveOptimiseCobraNetBundleAllocation overloads write the key
            // "OptimiseBundleAlloc", so the setting lands in the same row whichever overload the
            // property's type selects.
            SaveOptimiseCobraNetBundleAllocation(universe.ProjectInfo.OptimiseBackgroundCobraNetBundleAllocation);
            SaveSupportLargeMasterSlaveEmergencySystems(universe.ProjectInfo.SupportLargeMasterSlaveEmergencySystems);
            SaveSupportAdditionalImpedanceRangeOnChannelsMonitoredByPLD2(universe.ProjectInfo.SupportAdditionalImpedanceRangeOnChannelsMonitoredByPLD2);
        }

        public static void Fill(ProjectInfo projectInfo)
        {
            projectInfo.DatabaseVersion = FetchDatabaseVersion();
            projectInfo.NicMacAddress = FetchNicMacAddress();
            projectInfo.CreationGUIVersion = FetchGuiVersion();
            projectInfo.SkipDeviceInterrogation = FetchSkipInterrogationFlag();
            projectInfo.CheckFirmwareVersionBeforeSend = FetchCheckFirmwareVersion();
            projectInfo.ConfigSendPermissionLevel = FetchConfigSendPermissionLevel();
            projectInfo.OptimiseBackgroundCobraNetBundleAllocation = FetchOptimiseCobraNetBundleAllocation();
            projectInfo.SupportLargeMasterSlaveEmergencySystems = FetchSupportLargeMasterSlaveEmergencySystems();
            projectInfo.SupportAdditionalImpedanceRangeOnChannelsMonitoredByPLD2 = FetchSupportAdditionalImpedanceRangeOnChannelsMonitoredByPLD2();
            // If TryParse fails because the value is missing or unreadable, result stays false, so
            // both branches leave WasCreatedWithAReleaseVersion false in that case.
            bool result = false;
            if (bool.TryParse(FetchFinalRelease(), out result))
            {
                projectInfo.WasCreatedWithAReleaseVersion = result;
            }
            else
            { 
                projectInfo.WasCreatedWithAReleaseVersion = result;
            }

        }

        /// <summary>Inserts a record into the Dictionary.</summary>
        public static int Insert(string key, string value)
        {
            // The Save helpers read a return value greater than 0 from ExecuteInsert as success. A
            // SqlCeException is wrapped in a DataStoreException without being logged.
            try
            {
                string sql = "INSERT INTO Dictionary ([Key], [Value]) VALUES (@key, @value)";

                DatabaseManager db = DatabaseFactory.GetDatabase("Teltetia.Database");
                using (SqlCeCommand cmd = db.CreateCommand(sql))
                {
                    cmd.Parameters.AddWithValue("@key", key);
                    cmd.Parameters.AddWithValue("@value", value);

                    return db.ExecuteInsert(cmd);
                }
            }
            catch (SqlCeException ex)
            {
                throw new DataStoreException("Insert Dictionary Failed", ex);
            }
        }

        /// <summary>
        /// Returns true only when at least one row was affected. A false result means the key has
        /// no row yet, and that is what makes the Save helpers fall back to Insert.
        /// </summary>
        public static bool Update(string key, string value)
        {
            try
            {
                string sql = "UPDATE Dictionary " +
                             "SET [Value] = @value " +
                             "WHERE [Key] = @key";

                DatabaseManager db = DatabaseFactory.GetDatabase("Teltetia.Database");
                using (SqlCeCommand cmd = db.CreateCommand(sql))
                {
                    cmd.Parameters.AddWithValue("@value", value);
                    cmd.Parameters.AddWithValue("@key", key);

                    return db.ExecuteNonQuery(cmd) > 0;
                }
            }
            catch (SqlCeException ex)
            {
                throw new DataStoreException("Update Dictionary Failed", ex);
            }
        }

        /// <summary>
        /// The same update-then-insert pattern is used by every Save helper. On the first save of
        /// "GuiVersion", the UPDATE affects 0 rows and returns false, so Insert adds the row. Later
        /// saves update that row in place.
        /// </summary>
        public static bool SaveGuiVersion(string value)
        {
            bool result = DictionaryDA.Update("GuiVersion", value);
            if (!result)
                result = DictionaryDA.Insert("GuiVersion", value) > 0;

            return result;
        }

        public static bool SaveCheckFirmwareVersion(string value)
        {
            bool result = DictionaryDA.Update("CheckFirmwareVersion", value);
            if (!result)
                result = DictionaryDA.Insert("CheckFirmwareVersion", value) > 0;

            return result;
        }

        public static bool SaveOptimiseCobraNetBundleAllocation(string value)
        {
            bool result = DictionaryDA.Update("OptimiseBundleAlloc", value);
            if (!result)
                result = DictionaryDA.Insert("OptimiseBundleAlloc", value) > 0;

            return result;
        }

        public static bool SaveConfigSendPermissionLevel(string value)
        {
            bool result = DictionaryDA.Update("CompileAccessLevel", value);
            if (!result)
                result = DictionaryDA.Insert("CompileAccessLevel", value) > 0;

            return result;
        }

        public static bool SaveFinalRelease(string value)
        {
            bool result = DictionaryDA.Update("FinalRelease", value);
            if (!result)
                result = DictionaryDA.Insert("FinalRelease", value) > 0;

            return result;
        }

        /// <summary>
        /// The key is "Conversion " followed by latestVersion. For example, a latestVersion of "5"
        /// gives the key "Conversion 5", so each version gets its own row.
        /// </summary>
        public static bool SaveProjectConversionInfo(string latestVersion, string value)
        {
            bool result = DictionaryDA.Update(String.Format("{0} {1}", "Conversion", latestVersion), value);
            if (!result)
                result = DictionaryDA.Insert(String.Format("{0} {1}", "Conversion", latestVersion), value) > 0;

            return result;
        }

        public static bool SaveDatabaseVersion(string value)
        {
            bool result = DictionaryDA.Update("DbVersion", value);
            if (!result)
                result = DictionaryDA.Insert("DbVersion", value) > 0;

            return result;
        }

        public static bool SaveNicMacAddress(string value)
        {
            bool result = DictionaryDA.Update("NicMacAddress", value);
            if (!result)
                result = DictionaryDA.Insert("NicMacAddress", value) > 0;

            return result;
        }

        /// <summary>
        /// The value is stored as "True" or "False", which FetchOptimiseCobraNetBundleAllocation
        /// parses back.
        /// </summary>
        public static bool SaveOptimiseCobraNetBundleAllocation(bool value)
        {
            bool result = DictionaryDA.Update("OptimiseBundleAlloc", value.ToString());
            if (!result)
                result = DictionaryDA.Insert("OptimiseBundleAlloc", value.ToString()) > 0;

            return result;
        }


        public static bool SaveSupportLargeMasterSlaveEmergencySystems(bool value)
        {
            // The key "SupportLargeEmergMS" must match the key used by
            // FetchSupportLargeMasterSlaveEmergencySystems.
            bool result = DictionaryDA.Update("SupportLargeEmergMS", value.ToString());
            if (!result)
                result = DictionaryDA.Insert("SupportLargeEmergMS", value.ToString()) > 0;

            return result;
        }

        public static bool SaveSupportAdditionalImpedanceRangeOnChannelsMonitoredByPLD2(bool value)
        {
            // The key "SupportHighIMOnCh" must match the key used by
            // FetchSupportAdditionalImpedanceRangeOnChannelsMonitoredByPLD2.
            bool result = DictionaryDA.Update("SupportHighIMOnCh", value.ToString());
            if (!result)
                result = DictionaryDA.Insert("SupportHighIMOnCh", value.ToString()) > 0;

            return result;
        }

        public static bool SaveSkipInterrogation(bool value)
        {
            bool result = DictionaryDA.Update("SkipInterrogation", value.ToString());
            if (!result)
                result = DictionaryDA.Insert("SkipInterrogation", value.ToString()) > 0;

            return result;
        }

        /// <summary>
        /// The reader is returned still open, and the caller disposes it. There is no catch here,
        /// so a SqlCeException reaches FetchValue, which logs it.
        /// </summary>
        public static SqlCeDataReader Fetch(string key)
        {
            DatabaseManager db = DatabaseFactory.GetDatabase("Teltetia.Database");

            string sql = "SELECT DictionaryId, [Key], [Value] FROM Dictionary WHERE [Key] = @key";
            using (SqlCeCommand cmd = db.CreateCommand(sql))
            {
                cmd.Parameters.AddWithValue("@key", key);
                return db.ExecuteReader(cmd);
            }
        }

        public static bool FetchCheckFirmwareVersion()
        {
            bool result;
            // The TryParse result is ignored. A missing key, which gives null, or text other than
            // "True" or "False" leaves result false.
            bool.TryParse(FetchValue("CheckFirmwareVersion"), out result);
            return result;
        }

        public static int FetchConfigSendPermissionLevel()
        {
            int result;
            // A missing or non-numeric value leaves result 0.
            int.TryParse(FetchValue("CompileAccessLevel"), out result);
            return result;
        }


        public static bool FetchSkipInterrogationFlag()
        {
            bool result;
            Boolean.TryParse(FetchValue("SkipInterrogation"), out result);
            return result;
        }

        public static bool FetchOptimiseCobraNetBundleAllocation()
        {
            bool result;
            Boolean.TryParse(FetchValue("OptimiseBundleAlloc"), out result);
            return result;
        }

        public static bool FetchSupportLargeMasterSlaveEmergencySystems()
        {
            bool result;
            Boolean.TryParse(FetchValue("SupportLargeEmergMS"), out result); 
            return result;
        }

        public static bool FetchSupportAdditionalImpedanceRangeOnChannelsMonitoredByPLD2()
        {
            bool result;
            Boolean.TryParse(FetchValue("SupportHighIMOnCh"), out result);
            return result;
        }

        public static string FetchDatabaseVersion()
        {
            // The value is returned as stored, and it is null when the key is absent or the read
            // failed.
            return FetchValue("DbVersion");
        }

        public static string FetchFinalRelease()
        {
            return FetchValue("FinalRelease");
        }

        public static string FetchGuiVersion()
        {
            return FetchValue("GuiVersion");
        }

        public static string FetchNicMacAddress()
        {
            return FetchValue("NicMacAddress");
        }

        /// <summary>
        /// Only the first matching row is read. A SqlCeException is logged and not rethrown, so a
        /// database error looks the same as a missing key: both return null.
        /// </summary>
        public static string FetchValue(string key)
        {
            string value = null;
            try
            {
                using (SqlCeDataReader dr = Fetch(key))
                {
                    if (dr.Read())
                    {
                        value = dr.GetString(dr.GetOrdinal("Value"));
                    }
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
            }
            return value;
        }

        #endregion Static Methods
    }
}
