/*
 * Saves and loads the nurse call rules that belong to each nurse call group. Save walks every TTS1
 * in the world, every group on it and every rule in each group, inserting each rule under its
 * group's key and writing the new key back onto the rule. Fill reads one group's rules in RuleId
 * order and resolves the stored page code key, voice name and voice language against the
 * universe's page codes and TTS voices. Groups must already carry their stored keys before Save
 * runs. Rules must carry theirs before NurseCallTapTransactionDA.Save uses them as foreign keys.
 */
using System;
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// Each rule row holds its group key, paging settings, repeat settings and the voice it speaks
    /// with, where the voice is stored by name and language rather than by key.
    /// </summary>
    internal static class NurseCallRuleDA
    {
        public static void Save( World world)
        {
            foreach (TTS1 tts1of6000 in world.TTS1s)
            {
                foreach (NurseCallGroup group in tts1of6000.NurseCallGroups)
                {
                    foreach (NurseCallRule rule in group.Rules)
                    {
                        // Writing the key back here lets this rule's tap transactions be saved
                        // against it afterwards.
                        rule.PrimaryKey = NurseCallRuleDA.Insert(group.PrimaryKey, rule);
                    }
                }
            }
        }

        public static void Fill( Universe universe, NurseCallGroup group )
        {
            // The reader is opened before the try, so a database error raised inside List is
            // logged by List itself, while errors raised while reading rows are logged here.
            using (SqlCeDataReader reader = List(group.PrimaryKey))
            {
                try
                {
                    while (reader.Read())
                    {
                        var rule = new NurseCallRule();

                        rule.PrimaryKey = reader.GetInt32(reader.GetOrdinal("NurseCallRuleId"));
                        rule.Name = reader.GetString(reader.GetOrdinal("Name"));
                        // A PageCodeId of 0, which Insert writes for a rule without a page code,
                        // is passed to FindPageCodeByPrimaryKey like any other key.
                        rule.PageCode = universe.FindPageCodeByPrimaryKey(reader.GetInt32(reader.GetOrdinal("PageCodeId")));
                        // Convert.ToByte is checked, so a stored 200 becomes 200, while 300 or a
                        // negative value throws OverflowException and stops the load.
                        rule.PagingPriority = Convert.ToByte( reader.GetInt32(reader.GetOrdinal("PagingPriority")));
                        rule.PlayPreamble = reader.GetBoolean(reader.GetOrdinal("PlayPreamble"));
                        rule.AutoRepeatEnabled = reader.GetBoolean(reader.GetOrdinal("AutoRepeatEnabled"));
                        // The RepeatHours, RepeatMinutes and RepeatSeconds columns map to the
                        // RepeatInterval properties, and the interval is kept as three separate
                        // integers.
                        rule.RepeatCount = reader.GetInt32(reader.GetOrdinal("RepeatCount"));
                        rule.RepeatIntervalHours = reader.GetInt32(reader.GetOrdinal("RepeatHours"));
                        rule.RepeatIntervalMinutes = reader.GetInt32(reader.GetOrdinal("RepeatMinutes"));
                        rule.RepeatIntervalSeconds = reader.GetInt32(reader.GetOrdinal("RepeatSeconds"));
                        rule.RuleId = reader.GetInt32(reader.GetOrdinal("RuleId"));
                        rule.Enabled = reader.GetBoolean(reader.GetOrdinal("Enabled"));

                        // GetString throws on NULL, so these columns must hold text. Insert writes
                        // empty strings when a rule has no voice.
                        string voiceName = reader.GetString(reader.GetOrdinal("VoiceName"));
                        string voiceLanguage = reader.GetString(reader.GetOrdinal("VoiceLanguage"));
                        // The voice is matched by name and language together, and a rule saved
                        // without a voice is looked up with two empty strings.
                        rule.Voice = universe.TTSVoices.Find(voiceName, voiceLanguage);

                        // Rows arrive sorted by RuleId, so rules are appended in that order after
                        // any the group already holds.
                        group.Rules.Add(rule);
                    }
                }
                catch (SqlCeException ex)
                {
                    ExceptionManager.LogException(ex);
                    throw;
                }
            }
        }

        public static SqlCeDataReader List(int groupId)
        {
            SqlCeDataReader reader = null;

            try
            {
                DatabaseManager databaseManager = DatabaseFactory.GetDatabase("Teltetia.Database");
                // The columns are listed by name, and ordering by RuleId fixes the order in which
                // Fill adds rules to the group.
                string commandString = "SELECT [NurseCallRuleId], [Name], [PageCodeId], [PagingPriority], " +
                                       "[PlayPreamble], [VoiceName], [VoiceLanguage], [AutoRepeatEnabled], [RepeatCount], [RepeatHours], [RepeatMinutes], [RepeatSeconds], [RuleId], [Enabled] " + 
                                       "FROM [NurseCallRule] " +
                                       "WHERE [GroupId] = @GroupId " +
                                       "ORDER BY [RuleId]";

                using (SqlCeCommand command = databaseManager.CreateCommand(commandString))
                {
                    command.Parameters.AddWithValue("@GroupId", groupId);
                    reader = databaseManager.ExecuteReader(command);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                throw;
            }

            return reader;
        }

        public static int Insert(int groupId, NurseCallRule rule)
        {
            int primaryKey = 0;

            // Setup the record to add
            try
            {
                DatabaseManager databaseManager = DatabaseFactory.GetDatabase("Teltetia.Database");
                string commandString = "INSERT INTO [NurseCallRule] ([GroupId], [RuleId], [Name], [PageCodeId], [PagingPriority], " +
                                       "[PlayPreamble], [VoiceName], [VoiceLanguage], [AutoRepeatEnabled], [RepeatCount], [RepeatHours], [RepeatMinutes], [RepeatSeconds], [Enabled]) " +
                                       "VALUES (@GroupId, @RuleId, @Name, @PageCodeId, @PagingPriority, " +
                                       "@PlayPreamble, @VoiceName, @VoiceLanguage, @AutoRepeatEnabled, @RepeatCount, @RepeatHours, @RepeatMinutes, @RepeatSeconds,@Enabled )";

                using (SqlCeCommand command = databaseManager.CreateCommand(commandString))
                {
                    command.Parameters.AddWithValue("@GroupId", groupId);
                    command.Parameters.AddWithValue("@RuleId", rule.RuleId);
                    command.Parameters.AddWithValue("@Name", rule.Name);
                    // A missing page code is stored as 0 instead of NULL, so the column always
                    // holds an integer for Fill to read.
                    command.Parameters.AddWithValue("@PageCodeId", rule.PageCode != null ? rule.PageCode.PrimaryKey : 0);
                    command.Parameters.AddWithValue("@PagingPriority", rule.PagingPriority);
                    command.Parameters.AddWithValue("@PlayPreamble", rule.PlayPreamble);
                    // Voice name and language are both written as empty strings when there is no
                    // voice, which keeps the pair consistent for the lookup in Fill.
                    command.Parameters.AddWithValue("@VoiceName", rule.Voice != null ? rule.Voice.Name : string.Empty);
                    command.Parameters.AddWithValue("@VoiceLanguage", rule.Voice != null ? rule.Voice.Language : string.Empty);
                    command.Parameters.AddWithValue("@AutoRepeatEnabled", rule.AutoRepeatEnabled );
                    command.Parameters.AddWithValue("@RepeatCount", rule.RepeatCount );
                    command.Parameters.AddWithValue("@RepeatHours", rule.RepeatIntervalHours);
                    command.Parameters.AddWithValue("@RepeatMinutes", rule.RepeatIntervalMinutes );
                    command.Parameters.AddWithValue("@RepeatSeconds", rule.RepeatIntervalSeconds);
                    command.Parameters.AddWithValue("@Enabled", rule.Enabled);
                    primaryKey = databaseManager.ExecuteInsert(command);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                throw;
            }

            return primaryKey;
        }
    }
}
