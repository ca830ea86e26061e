/*
 * Loads and stores email-notification settings for an MS1 device, where each notification row can
 * have several source rows in a separate table. Fill calls List, which left-joins the notification
 * table to its sources, so a notification with N sources comes back as N rows. Fill folds those
 * rows into one object per EmailNotificationId by appending each further source to a
 * comma-separated Sources string, then adds them all to the device's email settings at once.
 * Insert writes the notification row first and then uses its returned key to write one source row
 * per requested source. Each method logs a SqlCeException and rethrows it.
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
    internal static class EmailNotificationDA
    {

        public static void Fill(Core.MS1 ms1)
        {
            // The notifications are collected here and only added to ms1.Email.EmailNotifications
            // once the whole reader has been read, so an exception partway through leaves the
            // device's list unchanged.
            List<EmailNotification> emailNotifications = new List<EmailNotification>();
            // Disposing this reader ends the result set that List returned. The command that
            // produced it was already disposed inside List.
            using (SqlCeDataReader reader = List(ms1.PrimaryKey))
            {
                try
                {
                    while (reader.Read())
                    {

                        // The join gives one row per source. The first row for an id creates the
                        // object, and later rows with the same id only add their source. Exists
                        // scans the whole list, so the check is linear in the number of
                        // notifications already built.
                        if (!emailNotifications.Exists(x => x.PrimaryKey.Equals(reader.GetInt32(reader.GetOrdinal("EmailNotificationId")))))
                        {
                            EmailNotification emailNotification = new EmailNotification();
                            emailNotification.PrimaryKey = reader.GetInt32(reader.GetOrdinal("EmailNotificationId"));
                            if (!reader.IsDBNull(reader.GetOrdinal("SourceEmail")))
                            {
                                emailNotification.SourceEmail = reader.GetString(reader.GetOrdinal("SourceEmail"));

                            }
                            if (!reader.IsDBNull(reader.GetOrdinal("DestinationEmail")))
                            {
                                emailNotification.DestinationEmail = reader.GetString(reader.GetOrdinal("DestinationEmail"));

                            }
                            if (!reader.IsDBNull(reader.GetOrdinal("Source")))
                            {
                                // A notification with no source rows still comes back once from
                                // the LEFT JOIN, with Source NULL, so it ends up with no Sources
                                // value.
                                emailNotification.Sources = reader.GetSqlString(reader.GetOrdinal("Source")).ToString();
                            }
                            if (!reader.IsDBNull(reader.GetOrdinal("EmailNotificationAttachment")))
                            {
                                emailNotification.Attachment = reader.GetBoolean(reader.GetOrdinal("EmailNotificationAttachment"));
                            }
                            if (!reader.IsDBNull(reader.GetOrdinal("EmailNotificationFrequency")))
                            {
                                emailNotification.Frequency = (EmailNotificationFrequencies)reader.GetByte(reader.GetOrdinal("EmailNotificationFrequency"));
                            }
                            emailNotifications.Add(emailNotification);
                        }
                        else
                        {
                            // Example: rows (5, "A") and (5, "B") produce a single notification 5
                            // whose Sources is "A" after the first row and "A,B" after the second.
                            EmailNotification existingItem = emailNotifications.Find(x => x.PrimaryKey.Equals(reader.GetInt32(reader.GetOrdinal("EmailNotificationId"))));

                            existingItem.Sources = existingItem.Sources + "," + reader.GetString(reader.GetOrdinal("Source"));
                        }
                    }
                    // AddRange appends to whatever the device's list already holds. It does not
                    // clear the list first.
                    ms1.Email.EmailNotifications.AddRange(emailNotifications);
                }
                catch (SqlCeException exception)
                {
                    ExceptionManager.LogException(exception);
                    throw;
                }
            }
        }




        public static int Insert(int ms1PrimaryKey, string sourceEmail, string destinationEmail, EmailNotificationFrequencies frequency, List<EmailNotificationSources> sources, bool attachment)
        {
            int primaryKey = 0;

            try
            {
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                // Sources are not columns of this table. They go into EmailNotificationSource
                // below, keyed by the id returned from this insert.
                string sqlCommand =
                    "INSERT INTO [EmailNotification] (MS1PrimaryKey, SourceEmail, DestinationEmail, EmailNotificationFrequency, EmailNotificationAttachment) " +
                    "VALUES (@MS1PrimaryKey, @SourceEmail, @DestinationEmail, @EmailNotificationFrequency, @EmailNotificationAttachment)";
                {
                    using (SqlCeCommand command = database.CreateCommand(sqlCommand))
                    {
                        command.Parameters.AddWithValue("@MS1PrimaryKey", ms1PrimaryKey);
                        // Null and empty strings are both stored as NULL. Fill skips NULL columns,
                        // so an empty address reads back as unset.
                        if (!string.IsNullOrEmpty(sourceEmail))
                        {
                            command.Parameters.AddWithValue("@SourceEmail", sourceEmail);
                        }
                        else
                        {
                            command.Parameters.AddWithValue("@SourceEmail", DBNull.Value);
                        }
                        if (!string.IsNullOrEmpty(destinationEmail))
                        {
                            command.Parameters.AddWithValue("@DestinationEmail", destinationEmail);
                        }
                        else
                        {
                            command.Parameters.AddWithValue("@DestinationEmail", DBNull.Value);
                        }
                        // The frequency is passed as the enum value. Fill reads it back with
                        // GetByte and casts it to EmailNotificationFrequencies.
                        command.Parameters.AddWithValue("@EmailNotificationFrequency", frequency);
                        command.Parameters.AddWithValue("@EmailNotificationAttachment", attachment);
                        // The key returned here links every source row written in the loop below.
                        primaryKey = database.ExecuteInsert(command);

                        string sourcesCommand = "INSERT INTO [EmailNotificationSource] (EmailNotificationId, Source) "
                                                          + "VALUES (@EmailNotificationId, @Source)";
                        // Each source gets one row, stored by its enum name. An empty list stores
                        // only the notification row, and a repeated source stores a repeated row.
                        foreach (EmailNotificationSources source in sources)
                        {
                            using (SqlCeCommand sourcescommand = database.CreateCommand(sourcesCommand))
                            {
                                sourcescommand.Parameters.AddWithValue("@EmailNotificationId", primaryKey);
                                sourcescommand.Parameters.AddWithValue("@Source", source.ToString());
                                database.ExecuteInsert(sourcescommand);
                            }
                        }
                    }
                }

                return primaryKey;
            }
            catch (SqlCeException exception)
            {
                ExceptionManager.LogException(exception);
                throw;
            }
        }

        /// <summary>
        /// Returns an open reader that the caller must dispose; Fill does this with a using block.
        /// </summary>
        public static SqlCeDataReader List(int ms1PrimaryKey)
        {
            SqlCeDataReader reader = null;

            try
            {
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                // Rows are sorted only by SourceEmail. Fill looks up ids across its whole list, so
                // it does not depend on the rows for one notification being adjacent.
                string sqlCommand =
                    "SELECT EmailNotification.[EmailNotificationId], [SourceEmail], [DestinationEmail], [EmailNotificationFrequency], [EmailNotificationAttachment], [Source] "
                        + "FROM [EmailNotification] "
                        + " LEFT JOIN EmailNotificationSource ON EmailNotificationSource.EmailNotificationId = EmailNotification.EmailNotificationId "
                        + "WHERE [MS1PrimaryKey] = @ms1PrimaryKey "
                        + "ORDER BY [SourceEmail]";
                {
                    using (SqlCeCommand command = database.CreateCommand(sqlCommand))
                    {
                        command.Parameters.AddWithValue("@ms1PrimaryKey", ms1PrimaryKey);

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
