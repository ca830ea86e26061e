/*
 * Loads and inserts the elements of a TTS sequence, stored as rows of the [TtsElement] table
 * linked to the sequence by SequenceId. List returns a sequence's rows sorted by the Order column.
 * Fill turns each row into a TTSElement, resolving the wave file through the universe's audio
 * files and the owning sequence through the sequence's world. Insert takes the element's fields as
 * plain arguments and writes 0 wave file ids and null or empty text as database NULLs, which Fill
 * then leaves unset.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Text;
using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    internal static class TTSElementDA
    {
        #region Fill

        /// <summary>
        /// Elements are added to sequence.Elements in ascending Order, because List sorts them.
        /// Existing entries are not cleared.
        /// </summary>
        public static void Fill(Universe universe, TTSSequence sequence)
        {
            using (SqlCeDataReader dataReader = List(sequence.PrimaryKey))
            {
                while (dataReader.Read())
                {
                    // The try sits inside the loop, so a SqlCeException on one row only skips that
                    // row and reading goes on with the next one. Other exception types end the
                    // load.
                    try
                    {
                        TTSElement element = new TTSElement();
                        element.PrimaryKey = dataReader.GetInt32(dataReader.GetOrdinal("ElementId"));
                        // A NULL WaveFileId, which Insert writes when given 0, leaves AudioFile
                        // unset. Otherwise the file is found by its primary key in
                        // universe.AudioFiles.
                        if (!dataReader.IsDBNull(dataReader.GetOrdinal("WaveFileId")))
                        {
                            element.AudioFile = universe.AudioFiles.FindByPrimaryKey(dataReader.GetInt32(dataReader.GetOrdinal("WaveFileId")));
                        }
                        // NULL text, which Insert writes for null or empty strings, leaves Text as
                        // the new element had it.
                        if (!dataReader.IsDBNull(dataReader.GetOrdinal("Text")))
                        {
                            element.Text = dataReader.GetString(dataReader.GetOrdinal("Text"));
                        }
                        element.Order = dataReader.GetInt32(dataReader.GetOrdinal("Order"));
                        element.IsAudioFile = dataReader.GetBoolean(dataReader.GetOrdinal("IsWave"));
                        // SequenceId always equals sequence.PrimaryKey here because of the WHERE
                        // clause in List, but the sequence is looked up again through its world
                        // instead of reusing the argument.
                        element.Sequence = sequence.World.FindTTSSequenceByPrimaryKey(dataReader.GetInt32(dataReader.GetOrdinal("SequenceId")));
                        element.IsTextReadOnly = dataReader.GetBoolean(dataReader.GetOrdinal("IsTextReadOnly"));
                        element.IsList = dataReader.GetBoolean(dataReader.GetOrdinal("IsList"));
                        element.MaxTextLength = dataReader.GetInt32(dataReader.GetOrdinal("TextLength"));
                        // TextMode is stored as the byte Insert received and cast back to
                        // TextInputMode.
                        element.TextInputMode = (TextInputMode)dataReader.GetByte(dataReader.GetOrdinal("TextMode"));
                        sequence.Elements.Add(element);
                    }
                    catch(SqlCeException se)
                    {
                        // The error is only written to the console and the row is dropped.
                        Console.WriteLine(se.Message);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Inserts a row in the TTSElement database table.
        /// </summary>
        /// <param name="sequenceId">Sequence primary key.</param>
        /// <param name="waveFileId">Wave file primary key, or 0 for none.</param>
        /// <param name="text">Element text.</param>
        /// <param name="order">Position of the element in the sequence.</param>
        /// <param name="isWave">Whether the element is a wave file.</param>
        /// <param name="isTextReadOnly">Whether the text is read only.</param>
        /// <param name="isList">Whether the element is a list.</param>
        /// <param name="textLength">Maximum text length.</param>
        /// <param name="textMode">Text input mode.</param>
        /// <returns></returns>
        public static int Insert(	int sequenceId,
									int waveFileId,
                                    string text,
                                    int order,
									bool isWave,
									bool isTextReadOnly, 
									bool isList, 
									int textLength, 
									byte textMode)
        {
            // Holds the value from ExecuteInsert. A SqlCeException is rethrown instead of
            // returning it.
            int result = 0;

            try
            {
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                const string sql = @"INSERT INTO [TtsElement]([SequenceId],[WaveFileId],[Text],[Order]," +
                                         "[IsWave],[IsTextReadOnly],[IsList],[TextLength],[TextMode])" +
                                    @"VALUES (@SequenceId,@WaveFileId,@Text,@Order," +
                                         "@IsWave,@IsTextReadOnly,@IsList,@TextLength,@TextMode)";

                using (SqlCeCommand command = database.CreateCommand(sql))
                {
                    command.Parameters.AddWithValue("@SequenceId", sequenceId);

                    // A diagnostic console line is written for wave elements only, and it does not
                    // affect the insert.
                    if (isWave == true)
                    {
                        Console.WriteLine("Seq: " + sequenceId.ToString() + " Wavefile Id: " + waveFileId.ToString());
                    }
                    // 0 means no wave file. For example, waveFileId 0 stores NULL, while
                    // waveFileId 12 stores 12.
                    if (waveFileId == 0)
                    {
                        command.Parameters.AddWithValue("@WaveFileId", DBNull.Value);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@WaveFileId", waveFileId);
                    }

                    // Both null and "" become NULL, so an empty text does not come back as "" when
                    // Fill reads it.
                    if (String.IsNullOrEmpty(text) == true)
                    {
                        command.Parameters.AddWithValue("@Text", DBNull.Value);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@Text", text);
                    }

                    command.Parameters.AddWithValue("@Order", order);
                    command.Parameters.AddWithValue("@IsWave", isWave);
                    command.Parameters.AddWithValue("@IsTextReadOnly", isTextReadOnly);
                    command.Parameters.AddWithValue("@IsList", isList);
                    command.Parameters.AddWithValue("@TextLength", textLength);
                    command.Parameters.AddWithValue("@TextMode", textMode);

                    result = database.ExecuteInsert(command);
                }
            }
            catch (SqlCeException se)
            {
                ExceptionManager.LogException(se);
                // The exception is logged, then rethrown with its original stack trace.
                throw;
            }

            return result;
        }

        /// <summary>
        /// Lists rows in the TTSElement database filtered by the sequence primary key foreign key ordered by the Order column in ascending order.
        /// </summary>
        /// <param name="sequencePrimaryKey">Sequence primary key.</param>
        /// <returns></returns>
        public static SqlCeDataReader List(int sequencePrimaryKey)
        {
            SqlCeDataReader result = null;

            try
            {
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                // ORDER BY [Order] is what gives Fill its element order.
                const string sql = @"SELECT [ElementId],
                                            [SequenceId],
                                            [WaveFileId],
                                            [Text],
                                            [Order],
                                            [IsWave],
                                            [IsTextReadOnly],
                                            [IsList],
                                            [TextLength],
                                            [TextMode]

                                     FROM [TtsElement]

                                     WHERE [SequenceId]=@SequenceId

                                     ORDER BY [Order]";

                using (SqlCeCommand command = database.CreateCommand(sql))
                {
                    command.Parameters.AddWithValue("@SequenceId", sequencePrimaryKey);
                    // The returned reader stays open, and the caller is responsible for disposing
                    // it.
                    result = database.ExecuteReader(command);
                }
            }
            catch (SqlCeException se)
            {
                ExceptionManager.LogException(se);
                throw;
            }

            return result;
        }
    }
}
