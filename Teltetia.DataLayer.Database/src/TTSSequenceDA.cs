/*
 * Saves and loads the text-to-speech sequences of a world. Save walks the world's TTSSequences and
 * inserts one TtsSequence row for each. It writes the generated key back onto the sequence, then
 * inserts that sequence's elements through TTSElementDA and its zone links through TTSZoneDA, both
 * keyed by the new sequence key. Fill runs the reverse path: List returns an open reader over the
 * world's rows, and each row becomes a new TTSSequence appended to the world. The voice on each
 * sequence is resolved by name and language from the universe.
 */
using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlServerCe;
    using System.Linq;

    /// <summary>
    /// Stateless helper: every database method looks up the "Teltetia.Database" connection by name
    /// on each call, so there is no cached connection or shared field between calls.
    /// </summary>
    internal static class TTSSequenceDA
    {
        /// <summary>
        /// Precondition: world.PrimaryKey must already hold the world's stored key, and each zone
        /// and audio file referenced by the sequences must already have its own PrimaryKey, because
        /// only those keys are written, not the objects.
        /// </summary>
        public static void Save(World world)
        {
            foreach (TTSSequence TTSSequence in world.TTSSequences)
            {
                // The argument order must match Insert's parameter list exactly, since most
                // arguments are bools or ints and a swap would still compile. A sequence with no
                // voice is stored with "" for both VoiceName and VoiceLanguage rather than NULL.
                int primaryKey = Insert(TTSSequence.Name, // Name 
                                        world.PrimaryKey, 
                                        TTSSequence.Preamble,
                                        TTSSequence.Colour,
                                        TTSSequence.Scrolling,
                                        TTSSequence.Priority, 
                                        TTSSequence.Voice != null ? TTSSequence.Voice.Name : string.Empty,      // VoiceName
                                        TTSSequence.Voice != null ? TTSSequence.Voice.Language : string.Empty,  // VoiceLanguage
                                        TTSSequence.SignageEnabled,
                                        TTSSequence.SignageText,
                                        TTSSequence.AutoRepeat.Enabled,
                                        TTSSequence.AutoRepeat.RepetitionCount,
                                        TTSSequence.AutoRepeat.RepetitionInterval,
                                        TTSSequence.AutoRepeat.AllowInfinitePlayback,
                                        TTSSequence.AutoRepeat.IsInfinitePlayback,
                                        TTSSequence.AutoRepeat.CanModifyRepetitionCount,
                                        TTSSequence.AutoRepeat.CanModifyRepetitionInterval,
                                        TTSSequence.AutoRepeat.IsRepetitionIntervalSecondBased,
                                        TTSSequence.AutoRepeat.MinimumRepetitionCount,
                                        TTSSequence.AutoRepeat.MaximumRepetitionCount,
                                        TTSSequence.AutoRepeat.MinimumRepetitionInterval,
                                        TTSSequence.AutoRepeat.MaximumRepetitionInterval);
                                            
                // This must be set before the loops below, because both the element and zone
                // inserts pass TTSSequence.PrimaryKey as their parent id.
                TTSSequence.PrimaryKey = primaryKey;

                foreach (TTSElement TTSElement in TTSSequence.Elements)
                {
                    // An element without an audio file is stored with audio file key 0. The
                    // TextInputMode enum is narrowed to byte, so its values must fit in 0–255.
                    int elementPrimaryKey = TTSElementDA.Insert(
                                     TTSSequence.PrimaryKey,
                                     TTSElement.AudioFile == null ? 0 : TTSElement.AudioFile.PrimaryKey, // might be null
                                     TTSElement.Text,
                                     TTSElement.Order,
                                     TTSElement.IsAudioFile,
                                     TTSElement.IsTextReadOnly,
                                     TTSElement.IsList,
                                     TTSElement.MaxTextLength,
                                     (byte)TTSElement.TextInputMode
                        );
                    // The generated key is written back so the in-memory element matches its
                    // stored row.
                    TTSElement.PrimaryKey = elementPrimaryKey;
                }

                // Each zone link gets its own row in TtsSequence_Zone; ttsSequenceZone.Zone must
                // be non-null here, since its PrimaryKey is read directly.
                foreach (TTSSequenceZone ttsSequenceZone in TTSSequence.Zones)
                {
                    ttsSequenceZone.PrimaryKey = TTSZoneDA.Insert(TTSSequence.PrimaryKey, ttsSequenceZone.Zone.PrimaryKey);
                }
            }
        }

        /// <summary>
        /// Appends to world.TTSSequences without clearing it, so calling Fill twice for the same
        /// world adds every sequence twice. Only the sequence rows are read here; elements and
        /// zones are not populated by this method.
        /// </summary>
        public static void Fill(Universe universe, World world)
        {
            // List hands over an open reader, and this using block is what disposes it.
            using (SqlCeDataReader reader = List(world.PrimaryKey))
            {
                while (reader.Read())
                {
                    TTSSequence ttsSequence = new TTSSequence();
                    // Columns are located by name with GetOrdinal, so the column order of List's
                    // SELECT does not matter, but every name read here must appear in it.
                    ttsSequence.Name = reader.GetString(reader.GetOrdinal("Name"));
                    ttsSequence.PrimaryKey = reader.GetInt32(reader.GetOrdinal("SequenceId"));
                    ttsSequence.Preamble = reader.GetBoolean(reader.GetOrdinal("Preamble"));
                    ttsSequence.Scrolling = reader.GetBoolean(reader.GetOrdinal("Scrolling"));
                    ttsSequence.Colour = reader.GetInt32(reader.GetOrdinal("Colour"));
                    ttsSequence.SignageEnabled = reader.GetBoolean(reader.GetOrdinal("SignageEnabled"));
                    
                    // SignageText is the only column checked for NULL. When it is NULL the
                    // property keeps whatever value the new TTSSequence started with, mirroring
                    // Insert, which stores a null SignageText as DBNull.
                    if (!reader.IsDBNull(reader.GetOrdinal("SignageText")))
                    {
                        ttsSequence.SignageText = reader.GetString(reader.GetOrdinal("SignageText"));
                    }

                    ttsSequence.AutoRepeat.Enabled = reader.GetBoolean(reader.GetOrdinal("AutoRepeatEnabled"));
                    ttsSequence.AutoRepeat.RepetitionCount = reader.GetInt32(reader.GetOrdinal("RepetitionCount"));
                    ttsSequence.AutoRepeat.RepetitionInterval = reader.GetInt32(reader.GetOrdinal("RepetitionInterval"));
                    ttsSequence.AutoRepeat.AllowInfinitePlayback = reader.GetBoolean(reader.GetOrdinal("AllowInfinitePlayback"));
                    ttsSequence.AutoRepeat.IsInfinitePlayback = reader.GetBoolean(reader.GetOrdinal("InfinitePlayback"));
                    ttsSequence.AutoRepeat.CanModifyRepetitionCount = reader.GetBoolean(reader.GetOrdinal("CanModifyRepetitionCount"));
                    ttsSequence.AutoRepeat.CanModifyRepetitionInterval = reader.GetBoolean(reader.GetOrdinal("CanModifyRepetitionInterval"));
                    ttsSequence.AutoRepeat.IsRepetitionIntervalSecondBased = reader.GetBoolean(reader.GetOrdinal("IsRepetitionIntervalSecondBased"));
                    ttsSequence.AutoRepeat.MinimumRepetitionCount = reader.GetInt32(reader.GetOrdinal("MinimumRepetitionCount"));
                    ttsSequence.AutoRepeat.MaximumRepetitionCount = reader.GetInt32(reader.GetOrdinal("MaximumRepetitionCount"));
                    ttsSequence.AutoRepeat.MinimumRepetitionInterval = reader.GetInt32(reader.GetOrdinal("MinimumRepetitionInterval"));
                    ttsSequence.AutoRepeat.MaximumRepetitionInterval = reader.GetInt32(reader.GetOrdinal("MaximumRepetitionInterval"));

                    // VoiceName and VoiceLanguage are read without a NULL check; rows written by
                    // Save always hold a string, using "" when there is no voice.
                    string voiceName = reader.GetString(reader.GetOrdinal("VoiceName"));
                    string voiceLanguage = reader.GetString(reader.GetOrdinal("VoiceLanguage"));
                    ttsSequence.Voice = universe.TTSVoices.Find(voiceName, voiceLanguage);
                    // Priority is stored as an int column, and Convert.ToByte throws
                    // OverflowException for values outside 0–255. For example, a stored 300 fails
                    // here, while 5 becomes (byte)5.
                    ttsSequence.Priority = Convert.ToByte(reader.GetInt32(reader.GetOrdinal("Priority")));
                    // The back-reference to the owning world is set before the sequence is added.
                    ttsSequence.World = world;
                    world.TTSSequences.Add(ttsSequence);
                }
            }
        }

        /// <summary>
        /// Inserts one TtsSequence row using parameters rather than string concatenation of values
        /// and returns the key produced by ExecuteInsert.
        /// </summary>
        public static int Insert(string name, int worldId, bool preamble, int color, bool scrolling, int priority, string voiceName, string voiceLanguage, bool signageEnabled, string signageText, bool autoRepeatEnabled, int repetitionCount, int repetitionInterval, bool allowInfinitePlayback, bool isInfinitePlayback, bool canModifyRepetitionCount, bool canModifyRepetitionInterval, bool isRepetitionIntervalSecondBased, int minimumRepetitionCount, int maximumRepetitionCount, int minimumRepetitionInterval, int maximumRepetitionInterval)
        {
            // The initial 0 is only there for definite assignment: the catch always rethrows, so
            // the return below is reached only after ExecuteInsert has assigned the key.
            int primaryKey = 0;
            try
            {
                DatabaseManager ttsDatabase = DatabaseFactory.GetDatabase("Teltetia.Database");

                string sql = "INSERT INTO "
                    + "[TtsSequence]"
                    + "([Name],[WorldId],[Preamble],[Colour],[Scrolling],[Priority],[VoiceName],[VoiceLanguage],[SignageEnabled],[SignageText],[AutoRepeatEnabled],[RepetitionCount],[RepetitionInterval],[AllowInfinitePlayback],[InfinitePlayback],[CanModifyRepetitionCount],[CanModifyRepetitionInterval],[IsRepetitionIntervalSecondBased],[MinimumRepetitionCount],[MaximumRepetitionCount],[MinimumRepetitionInterval],[MaximumRepetitionInterval])"
                    + "VALUES "
                    + "(@Name,@WorldId,@Preamble,@Colour,@Scrolling,@Priority,@VoiceName,@VoiceLanguage,@SignageEnabled,@SignageText,@AutoRepeatEnabled,@RepetitionCount,@RepetitionInterval,@AllowInfinitePlayback,@InfinitePlayback,@CanModifyRepetitionCount,@CanModifyRepetitionInterval,@IsRepetitionIntervalSecondBased,@MinimumRepetitionCount,@MaximumRepetitionCount,@MinimumRepetitionInterval,@MaximumRepetitionInterval)";

                using (SqlCeCommand command = ttsDatabase.CreateCommand(sql))
                {
                    command.Parameters.AddWithValue("@Name", name);	
                    command.Parameters.AddWithValue("@WorldId", worldId);
                    command.Parameters.AddWithValue("@Preamble", preamble);
                    command.Parameters.AddWithValue("@Colour", color);
                    command.Parameters.AddWithValue("@Scrolling", scrolling);
                    command.Parameters.AddWithValue("@Priority", priority);
                    command.Parameters.AddWithValue("@VoiceName", voiceName);
                    command.Parameters.AddWithValue("@VoiceLanguage", voiceLanguage);
                    command.Parameters.AddWithValue("@signageEnabled", signageEnabled);
                    // A null signageText is sent as DBNull.Value so the column receives SQL NULL;
                    // Fill then skips it thanks to its IsDBNull check.
                    if (signageText != null)
                    {
                        command.Parameters.AddWithValue("@SignageText", signageText);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@SignageText", DBNull.Value);
                    }
                    command.Parameters.AddWithValue("@AutoRepeatEnabled", autoRepeatEnabled);
                    command.Parameters.AddWithValue("@RepetitionCount", repetitionCount);
                    command.Parameters.AddWithValue("@RepetitionInterval", repetitionInterval);
                    command.Parameters.AddWithValue("@AllowInfinitePlayback", allowInfinitePlayback);
                    command.Parameters.AddWithValue("@InfinitePlayback", isInfinitePlayback);
                    command.Parameters.AddWithValue("@CanModifyRepetitionCount", canModifyRepetitionCount);
                    command.Parameters.AddWithValue("@CanModifyRepetitionInterval", canModifyRepetitionInterval);
                    command.Parameters.AddWithValue("@IsRepetitionIntervalSecondBased", isRepetitionIntervalSecondBased);
                    command.Parameters.AddWithValue("@MinimumRepetitionCount", minimumRepetitionCount);
                    command.Parameters.AddWithValue("@MaximumRepetitionCount", maximumRepetitionCount);
                    command.Parameters.AddWithValue("@MinimumRepetitionInterval", minimumRepetitionInterval);
                    command.Parameters.AddWithValue("@MaximumRepetitionInterval", maximumRepetitionInterval);
                
                    // ExecuteInsert runs the command and returns the key, which Save stores on the
                    // TTSSequence.
                    primaryKey = ttsDatabase.ExecuteInsert(command);
                }
            }
            catch (SqlCeException ex)
            {
                // Only SqlCeException is logged; `throw;` rethrows it with its original stack
                // trace. Any other exception type passes through unlogged.
                ExceptionManager.LogException(ex);
                throw;
            }
            return primaryKey;
        }

        /// <summary>
        /// Returns an open reader over every sequence row of the given world; the caller owns it
        /// and must dispose it, as Fill does. A world with no sequences yields a reader whose first
        /// Read returns false.
        /// </summary>
        public static SqlCeDataReader List(int worldId)
        {
            SqlCeDataReader reader = null;
            try
            {
                DatabaseManager ttsDatabase = DatabaseFactory.GetDatabase("Teltetia.Database");

                // This column list must cover every name Fill passes to GetOrdinal; dropping one
                // makes GetOrdinal throw while the rows are being read.
                string sql = "SELECT "
                    + "[SequenceId]"
                    + ",[Name]"
                    + ",[WorldId]"
                    + ",[Preamble]"
                    + ",[Colour]"
                    + ",[Scrolling]"
                    + ",[Priority]"
                    + ",[VoiceName]"
                    + ",[VoiceLanguage]"
                    + ",[SignageEnabled]"
                    + ",[SignageText]"
                    + ",[AutoRepeatEnabled]"
                    + ",[RepetitionCount]"
                    + ",[RepetitionInterval]"
                    + ",[AllowInfinitePlayback]"
                    + ",[InfinitePlayback]"
                    + ",[CanModifyRepetitionCount]"
                    + ",[CanModifyRepetitionInterval]"
                    + ",[IsRepetitionIntervalSecondBased]"
                    + ",[MinimumRepetitionCount]"
                    + ",[MaximumRepetitionCount]"
                    + ",[MinimumRepetitionInterval]"
                    + ",[MaximumRepetitionInterval]"
                    + " FROM [TtsSequence]"
                    + " WHERE [WorldId] = @WorldId";

                using (SqlCeCommand command = ttsDatabase.CreateCommand(sql))
                {
                    command.Parameters.AddWithValue("WorldId", worldId);
                    reader = ttsDatabase.ExecuteReader(command);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                throw;
            }
            return reader;
        }
    }
}
