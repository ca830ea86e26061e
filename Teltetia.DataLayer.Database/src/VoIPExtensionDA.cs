/*
 * Stores and loads the VoIP extensions of an MS1 through the [VoIPExtension] table, linked by the
 * MS1's PrimaryKey as MessageBoxId. Insert writes one extension row and turns a mapped page code
 * key of zero or less into NULL. Fill reads all rows for one MS1 back into ms1.VoIPExtensions and
 * resolves the mapped page code through the MS1's World. List supplies the reader that Fill
 * consumes, and SQL errors are logged and rethrown.
 */
#region Using Directives

using System;
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;

#endregion

namespace Teltetia.DataLayer.Database
{
    internal static class VoIPExtensionDA
    {
        /// <summary>
        /// The page codes of ms1.World must be loaded before this runs, since MappedPageCodeId is
        /// resolved against them. Extensions are appended to the existing collection, which is not
        /// cleared first.
        /// </summary>
        public static void Fill(MS1 ms1)
        {
            using (var voIPExtensionReader = VoIPExtensionDA.List(ms1.PrimaryKey))
            {
                while (voIPExtensionReader.Read())
                {
                    // Several column names differ from their property names: ExtensionNumber fills
                    // Extension, TransmitWhenHangUp fills IsTransmitPageAfterHangUp, and
                    // ConferenceSynchronisation fills IsConferenceSyncRequired. Every column here
                    // is read without a null check, so the typed getter throws if one of them is
                    // NULL.
                    var voIPExtension = new VoIPExtension
                        {
                            PrimaryKey = voIPExtensionReader.GetInt32(voIPExtensionReader.GetOrdinal("VoIPExtensionId")),
                            Extension = voIPExtensionReader.GetString(voIPExtensionReader.GetOrdinal("ExtensionNumber")),
                            IsPinAccessEnabled = voIPExtensionReader.GetBoolean(voIPExtensionReader.GetOrdinal("PinAccess")),
                            IsWelcomePromptEnabled = voIPExtensionReader.GetBoolean(voIPExtensionReader.GetOrdinal("WelcomePrompt")),
                            IsPageNowPromptEnabled = voIPExtensionReader.GetBoolean(voIPExtensionReader.GetOrdinal("PageNowPrompt")),
                            IsPageRecordedPromptEnabled = voIPExtensionReader.GetBoolean(voIPExtensionReader.GetOrdinal("PageRecordedPrompt")),
                            IsTransmitPageAfterHangUp = voIPExtensionReader.GetBoolean(voIPExtensionReader.GetOrdinal("TransmitWhenHangUp")),
                            IsContinuousPaging = voIPExtensionReader.GetBoolean(voIPExtensionReader.GetOrdinal("ContinuousPaging")),
                            IsConferenceSyncRequired = voIPExtensionReader.GetBoolean(voIPExtensionReader.GetOrdinal("ConferenceSynchronisation")),
                            RingDuration = voIPExtensionReader.GetInt32(voIPExtensionReader.GetOrdinal("RingDuration"))
                        };

                    // Insert stores NULL to mean no mapped page code, so here NULL maps back to a
                    // null reference.
                    if (voIPExtensionReader.IsDBNull(voIPExtensionReader.GetOrdinal("MappedPageCodeId")))
                    {
                        voIPExtension.MappedPageCode = null;
                    }
                    else
                    {
                        voIPExtension.MappedPageCode = ms1.World.FindPageCodeByPrimaryKey(voIPExtensionReader.GetInt32(voIPExtensionReader.GetOrdinal("MappedPageCodeId")));
                    }

                    ms1.VoIPExtensions.Add(voIPExtension);
                }
            }
        }

        /// <summary>
        /// messageBoxId is the owning MS1's PrimaryKey, the same value List filters on.
        /// ringDuration is stored as given, with no range check here.
        /// </summary>
        public static int Insert(String extensionNumber, int messageBoxId, int mappedPageCodeId, bool pinAccess, bool welcomePrompt, bool pageNowPrompt, bool pageRecordedPrompt, bool transmitWhenHangUp, bool continuousPaging, bool conferenceSynchronisation, int ringDuration)
        {
            var ret = 0;

            try
            {
                var db = DatabaseFactory.GetDatabase("Teltetia.Database");
                var sql = @"INSERT INTO [VoIPExtension]([ExtensionNumber],[MessageBoxId],[MappedPageCodeId],[PinAccess],[WelcomePrompt],[PageNowPrompt],[PageRecordedPrompt],[TransmitWhenHangUp],[ContinuousPaging],[ConferenceSynchronisation],[RingDuration])VALUES (@ExtensionNumber,@MessageBoxId,@MappedPageCodeId,@PinAccess,@WelcomePrompt,@PageNowPrompt,@PageRecordedPrompt,@TransmitWhenHangUp,@ContinuousPaging,@ConferenceSynchronisation,@RingDuration)";

                using (SqlCeCommand cmd = db.CreateCommand(sql))
                {
                    cmd.Parameters.AddWithValue("@ExtensionNumber", extensionNumber);
                    cmd.Parameters.AddWithValue("@MessageBoxId", messageBoxId);
                    cmd.Parameters.AddWithValue("@PinAccess", pinAccess);
                    cmd.Parameters.AddWithValue("@WelcomePrompt", welcomePrompt);
                    cmd.Parameters.AddWithValue("@PageNowPrompt", pageNowPrompt);
                    cmd.Parameters.AddWithValue("@PageRecordedPrompt", pageRecordedPrompt);
                    cmd.Parameters.AddWithValue("@TransmitWhenHangUp", transmitWhenHangUp);
                    cmd.Parameters.AddWithValue("@ContinuousPaging", continuousPaging);
                    cmd.Parameters.AddWithValue("@ConferenceSynchronisation", conferenceSynchronisation);
                    cmd.Parameters.AddWithValue("@RingDuration", ringDuration);
                    // Any key of 0 or below is written as NULL. A key of 0 or -1 is stored as NULL
                    // and reads back as no mapped page code, while 7 is stored as 7.
                    if (mappedPageCodeId > 0)
                    {
                        cmd.Parameters.AddWithValue("@MappedPageCodeId", mappedPageCodeId);
                    }
                    else
                    {
                        cmd.Parameters.AddWithValue("@MappedPageCodeId", DBNull.Value);
                    }

                    ret = db.ExecuteInsert(cmd);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                throw;
            }

            return ret;
        }

        /// <summary>
        /// Returns an open reader over every extension of one message box; the caller must dispose
        /// it.
        /// </summary>
        public static SqlCeDataReader List(int messageBoxId)
        {
            SqlCeDataReader dr = null;
            try
            {
                var db = DatabaseFactory.GetDatabase("Teltetia.Database");
                var sql = @"SELECT [ExtensionNumber],[VoIPExtensionId],[MappedPageCodeId],[PinAccess],[WelcomePrompt],[PageNowPrompt],[PageRecordedPrompt],[TransmitWhenHangUp],[ContinuousPaging],[ConferenceSynchronisation],[RingDuration] FROM [VoIPExtension] WHERE [MessageBoxId] = @MessageBoxId";

                using (SqlCeCommand cmd = db.CreateCommand(sql))
                {
                    cmd.Parameters.AddWithValue("@MessageBoxId", messageBoxId);

                    dr = db.ExecuteReader(cmd);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                throw;
            }

            return dr;
        }
    }
}
