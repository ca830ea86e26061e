using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// Data access for the links between nurse-call rules and zones.
    /// </summary>
    internal static class NurseCallRuleZoneDA
    {
        /// <summary>
        /// Writes one link row per zone of each rule; rule and zone keys must already be assigned,
        /// or the rows point at 0 or stale ids.
        /// </summary>
        public static void Save(World world)
        {
            // loop through the TTS1s
            foreach (TTS1 tts1 in world.TTS1s)
            {
                // loop through the NurseCallGroups
                foreach (NurseCallGroup group in tts1.NurseCallGroups)
                {
                    // loop through the rules
                    foreach (NurseCallRule rule in group.Rules)
                    {
                        // loop through the Zones
                        foreach (Zone zone in rule.Zones)
                        {
                            // The link row's own key is not kept; rows are identified only by the
                            // rule and zone pair.
                            NurseCallRuleZoneDA.Insert(rule.PrimaryKey, zone.PrimaryKey);
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Zones are resolved by key from the world, so zones must be loaded before rules are
        /// filled.
        /// </summary>
        public static void Fill(World world, NurseCallRule rule)
        {
            using (SqlCeDataReader reader = NurseCallRuleZoneDA.List(rule.PrimaryKey))
            {
                try
                {
                    while (reader.Read())
                    {
                        // Whatever FindZoneByPrimaryKey returns for an unknown id is added as is;
                        // there is no check here.
                        rule.Zones.Add(world.FindZoneByPrimaryKey(reader.GetInt32(reader.GetOrdinal("ZoneId"))));
                    }
                }
                catch (SqlCeException exception)
                {
                    ExceptionManager.LogException(exception);
                    throw; // Rethrow exception, caller needs to know we had a problem
                }
            }
        }

        /// <summary>Generate list by ruleId
        /// </summary>
        /// <remarks>This method opens a data reader that must be closed by the caller.
        /// </remarks>
        /// <param name="ruleId">Rule ID</param>
        /// <returns>A list of NurseCallRuleZone records</returns>
        public static SqlCeDataReader List(int ruleId)
        {
            SqlCeDataReader reader = null;

            try
            {
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                string query = ""
                    + "SELECT [ZoneId] "
                    + "FROM [NurseCallRuleZone] "
                    + "WHERE [RuleId] = @RuleId";

                using (SqlCeCommand cmd = database.CreateCommand(query))
                {
                    cmd.Parameters.AddWithValue("@RuleId", ruleId);
                    reader = database.ExecuteReader(cmd);
                }
            }
            catch (SqlCeException exception)
            {
                ExceptionManager.LogException(exception);
                throw; // Rethrow exception, caller needs to know we had a problem
            }

            return reader;
        }

        /// <summary>
        /// Returns the link row's key, which callers here ignore.
        /// </summary>
        public static int Insert(int ruleId, int zoneId)
        {
            int primaryKey = 0;

            try
            {
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                string query = ""
                    + "INSERT INTO [NurseCallRuleZone] "
                    + "([RuleId], [ZoneId]) "
                    + "VALUES (@RuleId, @ZoneId)";

                using (SqlCeCommand cmd = database.CreateCommand(query))
                {
                    cmd.Parameters.AddWithValue("@RuleId", ruleId);
                    cmd.Parameters.AddWithValue("@ZoneId", zoneId);
                    primaryKey = database.ExecuteInsert(cmd);
                }
            }
            catch (SqlCeException exception)
            {
                ExceptionManager.LogException(exception);
                throw; // Rethrow exception, caller needs to know we had a problem
            }

            return primaryKey;
        }
    }
}
