/*
 * Saves and loads the tap transactions attached to nurse call rules. Save walks every TTS1, group
 * and rule in the world and inserts each transaction under its rule's primary key. It must
 * therefore run after NurseCallRuleDA.Save has written those keys onto the rules. Fill reads one
 * rule's transactions in Index order and rebuilds each one with only its key and Index.
 */
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    internal static class NurseCallTapTransactionDA
    {
        public static void Save(World world)
        {
            foreach (TTS1 tts1of6000 in world.TTS1s)
            {
                foreach (NurseCallGroup group in tts1of6000.NurseCallGroups)
                {
                    foreach (NurseCallRule rule in group.Rules)
                    {
                        foreach (NurseCallTapTransaction transaction in rule.TapTransactions)
                        {
                            // The transaction's key is replaced with the one returned for its new
                            // row.
                            transaction.PrimaryKey = NurseCallTapTransactionDA.Insert(rule.PrimaryKey, transaction);
                        }
                    }
                }
            }
        }

        public static void Fill(NurseCallRule rule)
        {
            using (SqlCeDataReader reader = List(rule.PrimaryKey))
            {
                try
                {
                    while (reader.Read())
                    {
                        var tapTransaction = new NurseCallTapTransaction();
                        tapTransaction.PrimaryKey = reader.GetInt32(reader.GetOrdinal("TapTransactionId"));
                        tapTransaction.Index = reader.GetInt32(reader.GetOrdinal("Index"));
                        // Transactions are appended to the rule's existing list, so the list
                        // follows Index order only if it was empty before Fill.
                        rule.TapTransactions.Add(tapTransaction);
                    }
                }
                catch (SqlCeException ex)
                {
                    ExceptionManager.LogException(ex);
                    throw;
                }
            }
        }

        public static SqlCeDataReader List(int ruleId)
        {
            SqlCeDataReader reader = null;

            try
            {
                DatabaseManager databaseManager = DatabaseFactory.GetDatabase("Teltetia.Database");
                // Index is bracketed because INDEX is a keyword in SQL. Ordering by it returns the
                // transactions in their stored sequence.
                string commandString = "SELECT [TapTransactionId], [Index] FROM [NurseCallTapTransaction] " +
                                       "WHERE [RuleId] = @RuleId " +
                                       "ORDER BY [Index]";

                using (SqlCeCommand command = databaseManager.CreateCommand(commandString))
                {
                    command.Parameters.AddWithValue("@RuleId", ruleId);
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

        public static int Insert(int ruleId, NurseCallTapTransaction tapTransaction)
        {
            int primaryKey = 0;

            // Setup the record to add
            try
            {
                DatabaseManager databaseManager = DatabaseFactory.GetDatabase("Teltetia.Database");
                // The same brackets let Index be used as a plain column name in the insert.
                string commandString = "INSERT INTO [NurseCallTapTransaction] ([RuleId], [Index]) " +
                                       "VALUES (@RuleId, @Index)";

                using (SqlCeCommand command = databaseManager.CreateCommand(commandString))
                {
                    command.Parameters.AddWithValue("@RuleId", ruleId);
                    // Only the rule key and Index are stored, and no other state of the
                    // transaction is written by this insert.
                    command.Parameters.AddWithValue("@Index", tapTransaction.Index);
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
