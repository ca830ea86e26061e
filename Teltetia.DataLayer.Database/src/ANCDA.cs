/*
 * Writes a world's ANC devices as rows and reads them back. Save passes each ANC to Insert and
 * stores the generated key on the object. Fill takes the open reader from List and builds one ANC
 * per row. It links each ANC to the world's amplifier and output channel objects that are already
 * loaded, then appends it to world.ANCs. A missing amplifier or channel is written as NULL columns
 * and read back as an unset reference. Every query logs a SqlCeException before rethrowing it.
 */
using System;
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// Data layer for a world's ANC devices. The amplifier an ANC works with is stored by device type and
    /// primary key, and its source output channel by primary key, so the amplifiers are loaded first.
    /// </summary>
    internal static class ANCDA
    {
        public static void Save(World world)
        {
            // world.PrimaryKey must already be set. Any amplifier or source channel an ANC points
            // at must already carry its own key, because Insert stores those keys as they stand.
            foreach (ANC anc in world.ANCs)
            {
                // The key written back here is what other saved objects would use to refer to this
                // ANC.
                anc.PrimaryKey = Insert(world.PrimaryKey, anc);
            }
        }

        /// <summary>
        /// Fill only appends to world.ANCs and does not clear it first, so calling it twice for the
        /// same world lists every ANC twice.
        /// </summary>
        public static void Fill(World world)
        {
            // The using block disposes the reader that List hands back still open.
            using (SqlCeDataReader reader = List(world.PrimaryKey))
            {
                while (reader.Read())
                {
                    ANC anc = new ANC();
                    // Each column is found by name with GetOrdinal, so the reads do not depend on
                    // the column order in List's SELECT, but every name read here must appear in
                    // that SELECT.
                    anc.PrimaryKey = reader.GetInt32(reader.GetOrdinal("ANCId"));
                    // Id is read as a byte, the same type Insert writes it from.
                    anc.Id = reader.GetByte(reader.GetOrdinal("Id"));
                    anc.Name = reader.GetString(reader.GetOrdinal("Name"));
                    anc.Description = reader.GetString(reader.GetOrdinal("Description"));
                    anc.Bypass = reader.GetBoolean(reader.GetOrdinal("Bypass"));
                    anc.EnableMicrophone1 = reader.GetBoolean(reader.GetOrdinal("EnableMicrophone1"));
                    anc.EnableMicrophone2 = reader.GetBoolean(reader.GetOrdinal("EnableMicrophone2"));
                    anc.PhantomPower1 = reader.GetBoolean(reader.GetOrdinal("PhantomPower1"));
                    anc.PhantomPower2 = reader.GetBoolean(reader.GetOrdinal("PhantomPower2"));
                    // A float written by Insert widens to double exactly, so narrowing it back to
                    // float here returns the same value.
                    anc.Microphone1Gain = (float)reader.GetDouble(reader.GetOrdinal("Microphone1Gain"));
                    anc.Microphone2Gain = (float)reader.GetDouble(reader.GetOrdinal("Microphone2Gain"));
                    anc.NoiseThreshold = (float)reader.GetDouble(reader.GetOrdinal("NoiseThreshold"));
                    anc.RT60InMilliseconds = (float)reader.GetDouble(reader.GetOrdinal("RT60InMilliseconds"));
                    anc.MinimumCompensation = (float)reader.GetDouble(reader.GetOrdinal("MinimumCompensation"));
                    anc.MaximumCompensation = (float)reader.GetDouble(reader.GetOrdinal("MaximumCompensation"));
                    anc.NoiseFloor = (float)reader.GetDouble(reader.GetOrdinal("NoiseFloor"));
                    anc.MaximumRampInRate = (float)reader.GetDouble(reader.GetOrdinal("MaximumRampInRate"));
                    anc.MaximumRampOutRate = (float)reader.GetDouble(reader.GetOrdinal("MaximumRampOutRate"));
                    anc.RampInGainTau = (float)reader.GetDouble(reader.GetOrdinal("RampInGainTau"));
                    anc.RampOutGainTau = (float)reader.GetDouble(reader.GetOrdinal("RampOutGainTau"));
                    anc.Ratio = (float)reader.GetDouble(reader.GetOrdinal("Ratio"));
                    // Enum casts are not checked: a stored integer with no matching
                    // NoiseWeightings or AudioOutputChannelTypes member still becomes an enum
                    // value with that number.
                    anc.NoiseWeighting = (NoiseWeightings)reader.GetInt32(reader.GetOrdinal("NoiseWeighting"));
                    anc.SourceType = (AudioOutputChannelTypes)reader.GetInt32(reader.GetOrdinal("SourceType"));
                    // The ANC is tied to the world passed in, not to the WorldId column, which
                    // List selects but Fill does not read.
                    anc.World = world;
                    // A NULL key leaves the amplifier or the source channel unset.
                    if (!reader.IsDBNull(reader.GetOrdinal("AmplifierPrimaryKey")))
                    {
                        // Only AmplifierPrimaryKey is tested for NULL. Insert always writes both
                        // amplifier columns as NULL together, so AmplifierDeviceType is present
                        // whenever the key is.
                        anc.NetworkedAmplifierProcessor = world.FindNetworkedAmplifierProcessorByPrimaryKey(
                            (DeviceType)reader.GetInt32(reader.GetOrdinal("AmplifierDeviceType")),
                            reader.GetInt32(reader.GetOrdinal("AmplifierPrimaryKey")));
                    }
                    // Source channels are resolved by key alone, so the world's output channels
                    // must be loaded before Fill runs.
                    if (!reader.IsDBNull(reader.GetOrdinal("SourceChannelId")))
                    {
                        anc.SourceChannel = world.FindAudioOutputChannelByPrimaryKey(reader.GetInt32(reader.GetOrdinal("SourceChannelId")));
                    }
                    // Rows arrive ordered by Id, so the ANCs added here follow Id order.
                    world.ANCs.Add(anc);
                }
            }
        }

        /// <summary>
        /// Returns the key generated for the new row.
        /// </summary>
        public static int Insert(int worldId, ANC anc)
        {
            // The key starts at 0 and is replaced by ExecuteInsert's result. A SqlCeException is
            // logged and rethrown, so a failure of that kind never returns 0. Any other exception
            // passes through unlogged.
            int primaryKey = 0;
            try
            {
                DatabaseManager dbManager = DatabaseFactory.GetDatabase(DatabaseName.Teltetia);
                // The column and parameter lists run in the same order and cover every column
                // except the ANCId key, which List reads back together with these.
                string sql = "INSERT INTO [ANC] ([WorldId], [Id], [Name], [Description], [Bypass], [EnableMicrophone1], [EnableMicrophone2], [PhantomPower1], [PhantomPower2], [Microphone1Gain], [Microphone2Gain], [NoiseThreshold], [RT60InMilliseconds], [MinimumCompensation], [MaximumCompensation], [NoiseFloor], [MaximumRampInRate], [MaximumRampOutRate], [RampInGainTau], [RampOutGainTau], [Ratio], [NoiseWeighting], [AmplifierDeviceType], [AmplifierPrimaryKey], [SourceType], [SourceChannelId]) " +
                    "VALUES (@WorldId, @Id, @Name, @Description, @Bypass, @EnableMicrophone1, @EnableMicrophone2, @PhantomPower1, @PhantomPower2, @Microphone1Gain, @Microphone2Gain, @NoiseThreshold, @RT60InMilliseconds, @MinimumCompensation, @MaximumCompensation, @NoiseFloor, @MaximumRampInRate, @MaximumRampOutRate, @RampInGainTau, @RampOutGainTau, @Ratio, @NoiseWeighting, @AmplifierDeviceType, @AmplifierPrimaryKey, @SourceType, @SourceChannelId)";
                using (SqlCeCommand sqlCmd = dbManager.CreateCommand(sql))
                {
                    sqlCmd.Parameters.AddWithValue("@WorldId", worldId);
                    sqlCmd.Parameters.AddWithValue("@Id", anc.Id);
                    sqlCmd.Parameters.AddWithValue("@Name", anc.Name);
                    sqlCmd.Parameters.AddWithValue("@Description", anc.Description);
                    sqlCmd.Parameters.AddWithValue("@Bypass", anc.Bypass);
                    sqlCmd.Parameters.AddWithValue("@EnableMicrophone1", anc.EnableMicrophone1);
                    sqlCmd.Parameters.AddWithValue("@EnableMicrophone2", anc.EnableMicrophone2);
                    sqlCmd.Parameters.AddWithValue("@PhantomPower1", anc.PhantomPower1);
                    sqlCmd.Parameters.AddWithValue("@PhantomPower2", anc.PhantomPower2);
                    sqlCmd.Parameters.AddWithValue("@Microphone1Gain", anc.Microphone1Gain);
                    sqlCmd.Parameters.AddWithValue("@Microphone2Gain", anc.Microphone2Gain);
                    sqlCmd.Parameters.AddWithValue("@NoiseThreshold", anc.NoiseThreshold);
                    sqlCmd.Parameters.AddWithValue("@RT60InMilliseconds", anc.RT60InMilliseconds);
                    sqlCmd.Parameters.AddWithValue("@MinimumCompensation", anc.MinimumCompensation);
                    sqlCmd.Parameters.AddWithValue("@MaximumCompensation", anc.MaximumCompensation);
                    sqlCmd.Parameters.AddWithValue("@NoiseFloor", anc.NoiseFloor);
                    sqlCmd.Parameters.AddWithValue("@MaximumRampInRate", anc.MaximumRampInRate);
                    sqlCmd.Parameters.AddWithValue("@MaximumRampOutRate", anc.MaximumRampOutRate);
                    sqlCmd.Parameters.AddWithValue("@RampInGainTau", anc.RampInGainTau);
                    sqlCmd.Parameters.AddWithValue("@RampOutGainTau", anc.RampOutGainTau);
                    sqlCmd.Parameters.AddWithValue("@Ratio", anc.Ratio);
                    // Enums are stored as their integer values, which Fill casts back from
                    // GetInt32.
                    sqlCmd.Parameters.AddWithValue("@NoiseWeighting", (int)anc.NoiseWeighting);
                    sqlCmd.Parameters.AddWithValue("@SourceType", (int)anc.SourceType);
                    // With no amplifier, both amplifier columns get NULL. Fill reads that as no
                    // amplifier.
                    if (anc.NetworkedAmplifierProcessor != null)
                    {
                        sqlCmd.Parameters.AddWithValue("@AmplifierDeviceType", (int)anc.NetworkedAmplifierProcessor.DeviceType);
                        sqlCmd.Parameters.AddWithValue("@AmplifierPrimaryKey", anc.NetworkedAmplifierProcessor.PrimaryKey);
                    }
                    else
                    {
                        sqlCmd.Parameters.AddWithValue("@AmplifierDeviceType", DBNull.Value);
                        sqlCmd.Parameters.AddWithValue("@AmplifierPrimaryKey", DBNull.Value);
                    }
                    // A missing source channel stores NULL in SourceChannelId, while SourceType is
                    // written in both cases.
                    if (anc.SourceChannel != null)
                    {
                        sqlCmd.Parameters.AddWithValue("@SourceChannelId", anc.SourceChannel.PrimaryKey);
                    }
                    else
                    {
                        sqlCmd.Parameters.AddWithValue("@SourceChannelId", DBNull.Value);
                    }
                    primaryKey = dbManager.ExecuteInsert(sqlCmd);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                // The bare throw rethrows the logged exception with its original stack trace.
                throw;
            }
            return primaryKey;
        }

        /// <summary>
        /// Returns an open reader that the caller must dispose.
        /// </summary>
        public static SqlCeDataReader List(int worldId)
        {
            // The reader is created inside the using block, which disposes the command. The reader
            // itself is returned open, with rows ordered by Id.
            SqlCeDataReader sqlReader = null;
            try
            {
                DatabaseManager dbManager = DatabaseFactory.GetDatabase(DatabaseName.Teltetia);
                string sql = "SELECT [ANCId], [WorldId], [Id], [Name], [Description], [Bypass], [EnableMicrophone1], [EnableMicrophone2], [PhantomPower1], [PhantomPower2], [Microphone1Gain], [Microphone2Gain], [NoiseThreshold], [RT60InMilliseconds], [MinimumCompensation], [MaximumCompensation], [NoiseFloor], [MaximumRampInRate], [MaximumRampOutRate], [RampInGainTau], [RampOutGainTau], [Ratio], [NoiseWeighting], [AmplifierDeviceType], [AmplifierPrimaryKey], [SourceType], [SourceChannelId] FROM [ANC] WHERE [WorldId] = @WorldId ORDER BY [Id]";
                using (SqlCeCommand sqlCmd = dbManager.CreateCommand(sql))
                {
                    sqlCmd.Parameters.AddWithValue("@WorldId", worldId);
                    sqlReader = dbManager.ExecuteReader(sqlCmd);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                throw;
            }
            return sqlReader;
        }
    }
}
