/*
 * Stores and loads POTS1 line settings in the POTS1Line table of the database fetched by the
 * "Teltetia.Database" key. Insert flattens one line into one row tied to the owning device's key:
 * its eight hybrid balance values and the compressor, trim and ring settings held by its live
 * control. It returns what ExecuteInsert yields for that row. Fill asks List for a reader over
 * every row with a device's key, builds a new line from each row, points it back at the device and
 * appends it to the device's Lines list. The columns written by Insert and those read by List and
 * Fill must be kept in step.
 */
using System.Collections.Generic;
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// This class contains the database operations for the POTS1Line class.
    /// </summary>
    static class POTS1LineDA
    {
        /// <summary>
        /// This method inserts a POTS1 Line into the database.
        /// </summary>
        /// <param name="line">The POTS1 Line object to insert.</param>
        /// <returns>The primary key of the row inserted.</returns>
        public static int Insert(POTS1Line line)
        {
            // Holds the value from ExecuteInsert; every exception leaves the method, so this
            // initial 0 is returned only if ExecuteInsert itself returns 0.
            int ret = 0;

            try
            {
                // A database manager is fetched on each call; the class keeps no state between
                // calls.
                DatabaseManager db = DatabaseFactory.GetDatabase("Teltetia.Database");
                // Each column here needs a matching @ placeholder in the VALUES list, a parameter
                // below, and an entry in List's SELECT and in Fill, or it is not round-tripped;
                // PrimaryKey is not written here, yet Fill reads it back.
                string sql = "INSERT INTO [POTS1Line]" +
                                    @"([POTS1KeyId]," +
                                    @"[LineNumber]," +
                                    @"[Enabled]," +
                                    @"[AGCEnable]," +
                                    @"[AutoAnswer]," +
                                    @"[DTMFToneOffDuration]," +
                                    @"[DTMFToneOnDuration]," +
                                    @"[LineEchoCancellation]," +
                                    @"[HybridBalances1]," +
                                    @"[HybridBalances2]," +
                                    @"[HybridBalances3]," +
                                    @"[HybridBalances4]," +
                                    @"[HybridBalances5]," +
                                    @"[HybridBalances6]," +
                                    @"[HybridBalances7]," +
                                    @"[HybridBalances8]," +                                    
                                    @"[WelcomePromptEnabled]," +
                                    @"[ContinuousActionsEnabled]," +
                                    @"[PreambleMode]," +
                                    @"[EnablePinAccess]," +
                                    @"[CompLimiter_Attack]," +
                                    @"[CompLimiter_Ratio]," +
                                    @"[CompLimiter_Release]," +
                                    @"[CompLimiter_Enabled]," +
                                    @"[CompLimiter_Threshold]," +
                                    @"[CompLimiter_SoftKnee]," +                                                                       
                                    @"[LiveInputTrimLevel]," +
                                    @"[LivePreambleTrimLevel]," +
                                    @"[LivePromptTrimLevel]," +
                                    @"[LiveOutputTrimLevel]," +
                                    @"[LiveLocalDtmfLevel]," +
                                    @"[LiveRingToneLevel]," +
                                    @"[LiveAutoAnswerRingCount]," +
                                    @"[LiveAutoDisconnect]," +
                                    @"[Name]," +
                                    @"[Description]," +
                                    @"[CallerId])" +
                                "VALUES (@POTS1KeyId," +
                                    @"@LineNumber," +
                                    @"@Enabled," +
                                    @"@AGCEnable," +
                                    @"@AutoAnswer," +
                                    @"@DTMFToneOffDuration," +
                                    @"@DTMFToneOnDuration," +
                                    @"@LineEchoCancellation," +
                                    @"@HybridBalances1," +
                                    @"@HybridBalances2," +
                                    @"@HybridBalances3," +
                                    @"@HybridBalances4," +
                                    @"@HybridBalances5," +
                                    @"@HybridBalances6," +
                                    @"@HybridBalances7," +
                                    @"@HybridBalances8," +
                                    @"@WelcomePromptEnabled," +
                                    @"@ContinuousActionsEnabled," +
                                    @"@PreambleMode," +
                                    @"@EnablePinAccess," +
                                    @"@CompLimiter_Attack," +
                                    @"@CompLimiter_Ratio," +
                                    @"@CompLimiter_Release," +
                                    @"@CompLimiter_Enabled," +
                                    @"@CompLimiter_Threshold," +
                                    @"@CompLimiter_SoftKnee," +
                                    @"@LiveInputTrimLevel," +
                                    @"@LivePreambleTrimLevel," +
                                    @"@LivePromptTrimLevel," +
                                    @"@LiveOutputTrimLevel," +
                                    @"@LiveLocalDtmfLevel," +
                                    @"@LiveRingToneLevel," +
                                    @"@LiveAutoAnswerRingCount," +
                                    @"@LiveAutoDisconnect," +
                                    @"@Name," +
                                    @"@Description," +
                                    @"@CallerId)";
                
                // The command is disposed when this block ends, after ExecuteInsert has run.
                using (SqlCeCommand command = db.CreateCommand(sql))
                {
                    // The owning device must already have a valid PrimaryKey, since it becomes the
                    // POTS1KeyId that List later filters on.
                    command.Parameters.AddWithValue("@POTS1KeyId", line.HardwareDevice.PrimaryKey);
                    command.Parameters.AddWithValue("@Name", line.Name);
                    command.Parameters.AddWithValue("@Description", line.Description);
                    command.Parameters.AddWithValue("@LineNumber", line.LineNumber);
                    command.Parameters.AddWithValue("@Enabled", line.Enabled);
                    command.Parameters.AddWithValue("@AGCEnable", line.AGCEnable);
                    command.Parameters.AddWithValue("@AutoAnswer", line.AutoAnswer);
                    command.Parameters.AddWithValue("@DTMFToneOffDuration", line.DTMFToneOffDuration);
                    command.Parameters.AddWithValue("@DTMFToneOnDuration", line.DTMFToneOnDuration);
                    command.Parameters.AddWithValue("@LineEchoCancellation", line.LineEchoCancellation);
                    // The CallerIdEnable flag goes into the column named CallerId, and Fill reads
                    // that column back into the same property.
                    command.Parameters.AddWithValue("@CallerId", line.CallerIdEnable);
                    
                    // HybridBalances is zero-based while the columns are numbered from 1, so index
                    // 0 lands in HybridBalances1 and index 7 in HybridBalances8; the array must
                    // hold at least eight entries or an IndexOutOfRangeException is raised before
                    // anything is written.
                    command.Parameters.AddWithValue("@HybridBalances1", line.HybridBalances[0]);
                    command.Parameters.AddWithValue("@HybridBalances2", line.HybridBalances[1]);
                    command.Parameters.AddWithValue("@HybridBalances3", line.HybridBalances[2]);
                    command.Parameters.AddWithValue("@HybridBalances4", line.HybridBalances[3]);
                    command.Parameters.AddWithValue("@HybridBalances5", line.HybridBalances[4]);
                    command.Parameters.AddWithValue("@HybridBalances6", line.HybridBalances[5]);
                    command.Parameters.AddWithValue("@HybridBalances7", line.HybridBalances[6]);
                    command.Parameters.AddWithValue("@HybridBalances8", line.HybridBalances[7]);
                    
                    command.Parameters.AddWithValue("@WelcomePromptEnabled", line.IsWelcomePromptEnabled);
                    command.Parameters.AddWithValue("@ContinuousActionsEnabled", line.IsContinuousActionsEnabled);
                    // The enum is stored as a byte and Fill casts the byte back, so only values
                    // from 0 to 255 survive the round trip; in the default unchecked context a
                    // value of 300 would be stored as 44.
                    command.Parameters.AddWithValue("@PreambleMode", (byte)line.PreambleMode);
                    command.Parameters.AddWithValue("@EnablePinAccess", line.IsPinAccessEnabled);
                    // The compressor values are narrowed to float before storing while Fill reads
                    // them with GetDouble, so a value such as 0.1 comes back as about
                    // 0.100000001490116.
                    command.Parameters.AddWithValue("@CompLimiter_Attack", (float)line.LiveControl.CompLimitAttack);
                    command.Parameters.AddWithValue("@CompLimiter_Ratio", (float)line.LiveControl.CompLimitRatio);
                    command.Parameters.AddWithValue("@CompLimiter_Release", (float)line.LiveControl.CompLimitRelease);
                    command.Parameters.AddWithValue("@CompLimiter_Enabled", line.LiveControl.CompLimitEnable);
                    command.Parameters.AddWithValue("@CompLimiter_Threshold", (float)line.LiveControl.CompLimitThreshold);
                    command.Parameters.AddWithValue("@CompLimiter_SoftKnee", line.LiveControl.CompLimitSoftKnee);
                    command.Parameters.AddWithValue("@LiveInputTrimLevel", line.LiveControl.InputTrimLevel);
                    command.Parameters.AddWithValue("@LivePreambleTrimLevel", line.LiveControl.PreambleTrimLevel);
                    command.Parameters.AddWithValue("@LivePromptTrimLevel", line.LiveControl.PromptTrimLevel);
                    command.Parameters.AddWithValue("@LiveOutputTrimLevel", line.LiveControl.OutputTrimLevel);
                    // The local DTMF, ring tone, ring count and disconnection settings exist only
                    // on POTS1LineLiveControl; the as-cast gives null for any other LiveControl
                    // type, so the line's live control must be of that type here.
                    POTS1LineLiveControl lc = line.LiveControl as POTS1LineLiveControl;
                    command.Parameters.AddWithValue("@LiveLocalDtmfLevel", lc.LocalDtmfLevel);
                    command.Parameters.AddWithValue("@LiveRingToneLevel", lc.RingToneLevel);
                    // Both the ring-count and disconnection enums are stored as bytes and Fill
                    // casts them back, with the same 0 to 255 limit as PreambleMode.
                    command.Parameters.AddWithValue("@LiveAutoAnswerRingCount", (byte)lc.AutoAnswerRingCount);
                    command.Parameters.AddWithValue("@LiveAutoDisconnect", (byte)lc.AutoDisconnect);

                    // ExecuteInsert's result becomes the method's return value, documented above
                    // as the new row's primary key.
                    ret = db.ExecuteInsert(command);
                }
            }
            catch (SqlCeException ex)
            {
                // Only SqlCeException is caught; it is logged and rethrown with its stack trace,
                // so callers still see the failure.
                ExceptionManager.LogException(ex);
                throw;
            }

            return ret;
        }

        /// <summary>
        /// This function fills the POTS1 Line List in the passed POTS1 object.
        /// The POTS1 must have a valid primary key.
        /// </summary>
        /// <param name="pots1">The POTS1 object to fill.</param>
        public static void Fill(POTS1 pots1)
        {
            // If List throws, no line is built; the using block disposes the reader, which List
            // leaves for its caller to own, even when reading a row throws.
            using (SqlCeDataReader reader = List(pots1.PrimaryKey))
            {
                // One line is appended per row, so a device with no stored rows leaves Lines as it
                // was; lines already in the list are kept, so calling Fill twice on the same
                // device adds each stored line twice.
                while (reader.Read())
                {
                    // A fresh object is needed per row because each one is added to the list by
                    // reference.
                    POTS1Line line = new POTS1Line();

                    // This back reference is what Insert later uses to read the device's
                    // PrimaryKey from the line.
                    line.HardwareDevice = pots1;
                    // Columns are located by name through GetOrdinal, so the order of List's
                    // SELECT list does not matter, but each name read here must appear there.
                    line.PrimaryKey = reader.GetInt32(reader.GetOrdinal("PrimaryKey"));
                    line.Name = reader.GetString(reader.GetOrdinal("Name"));
                    line.Description = reader.GetString(reader.GetOrdinal("Description"));
                    line.LineNumber = reader.GetByte(reader.GetOrdinal("LineNumber"));
                    line.Enabled = reader.GetBoolean(reader.GetOrdinal("Enabled"));
                    line.AGCEnable = reader.GetBoolean(reader.GetOrdinal("AGCEnable"));
                    line.AutoAnswer = reader.GetBoolean(reader.GetOrdinal("AutoAnswer"));
                    // The durations are read as signed 32-bit integers and cast to uint; in the
                    // default unchecked context a stored -1 would become 4294967295.
                    line.DTMFToneOffDuration = (uint)reader.GetInt32(reader.GetOrdinal("DTMFToneOffDuration"));
                    line.DTMFToneOnDuration = (uint)reader.GetInt32(reader.GetOrdinal("DTMFToneOnDuration"));
                    line.LineEchoCancellation = reader.GetBoolean(reader.GetOrdinal("LineEchoCancellation"));
                    line.CallerIdEnable = reader.GetBoolean(reader.GetOrdinal("CallerId"));
                    // The eight columns are written into the existing array by index, so a new
                    // POTS1Line must already provide an array of at least eight elements.
                    line.HybridBalances[0] = reader.GetByte(reader.GetOrdinal("HybridBalances1"));
                    line.HybridBalances[1] = reader.GetByte(reader.GetOrdinal("HybridBalances2"));
                    line.HybridBalances[2] = reader.GetByte(reader.GetOrdinal("HybridBalances3"));
                    line.HybridBalances[3] = reader.GetByte(reader.GetOrdinal("HybridBalances4"));
                    line.HybridBalances[4] = reader.GetByte(reader.GetOrdinal("HybridBalances5"));
                    line.HybridBalances[5] = reader.GetByte(reader.GetOrdinal("HybridBalances6"));
                    line.HybridBalances[6] = reader.GetByte(reader.GetOrdinal("HybridBalances7"));
                    line.HybridBalances[7] = reader.GetByte(reader.GetOrdinal("HybridBalances8"));
                    line.IsWelcomePromptEnabled = reader.GetBoolean(reader.GetOrdinal("WelcomePromptEnabled"));
                    line.IsContinuousActionsEnabled = reader.GetBoolean(reader.GetOrdinal("ContinuousActionsEnabled"));
                    // The byte is cast straight to the enum with no range check, so an unknown
                    // stored byte becomes an unnamed enum value, not an error.
                    line.PreambleMode = (PreambleMode)reader.GetByte(reader.GetOrdinal("PreambleMode"));
                    line.IsPinAccessEnabled = reader.GetBoolean(reader.GetOrdinal("EnablePinAccess"));
                    // These columns are read as double, the type of the CompLimit properties that
                    // Insert narrows to float on the way in.
                    line.LiveControl.CompLimitAttack = reader.GetDouble(reader.GetOrdinal("CompLimiter_Attack"));
                    line.LiveControl.CompLimitRatio = reader.GetDouble(reader.GetOrdinal("CompLimiter_Ratio"));
                    line.LiveControl.CompLimitRelease = reader.GetDouble(reader.GetOrdinal("CompLimiter_Release"));
                    line.LiveControl.CompLimitEnable  = reader.GetBoolean(reader.GetOrdinal("CompLimiter_Enabled"));
                    line.LiveControl.CompLimitThreshold = reader.GetDouble(reader.GetOrdinal("CompLimiter_Threshold"));
                    line.LiveControl.CompLimitSoftKnee = reader.GetBoolean(reader.GetOrdinal("CompLimiter_SoftKnee"));
                    // The trim levels are read as double and narrowed to float for the properties.
                    line.LiveControl.InputTrimLevel = (float)reader.GetDouble(reader.GetOrdinal("LiveInputTrimLevel"));
                    line.LiveControl.PreambleTrimLevel = (float)reader.GetDouble(reader.GetOrdinal("LivePreambleTrimLevel"));
                    line.LiveControl.PromptTrimLevel = (float)reader.GetDouble(reader.GetOrdinal("LivePromptTrimLevel"));
                    line.LiveControl.OutputTrimLevel = (float)reader.GetDouble(reader.GetOrdinal("LiveOutputTrimLevel"));
                    // As in Insert, the live control must be a POTS1LineLiveControl for the next
                    // four assignments to work.
                    POTS1LineLiveControl lc = line.LiveControl as POTS1LineLiveControl;
                    lc.LocalDtmfLevel = (float)reader.GetDouble(reader.GetOrdinal("LiveLocalDtmfLevel"));
                    lc.RingToneLevel = (float)reader.GetDouble(reader.GetOrdinal("LiveRingToneLevel"));
                    // Same unchecked byte-to-enum cast as PreambleMode, for both the ring count
                    // and the disconnection setting.
                    lc.AutoAnswerRingCount = (Teltetia.Devices.POTS1RingCount)reader.GetByte(reader.GetOrdinal("LiveAutoAnswerRingCount"));
                    lc.AutoDisconnect = (Teltetia.Devices.POTS1AutoDisconnection)reader.GetByte(reader.GetOrdinal("LiveAutoDisconnect"));

                    // The line is added only after all of its columns have been read, so a row
                    // that fails to read adds nothing for itself.
                    pots1.Lines.Add(line);
                }
            }
        }

		/// <summary>
		/// This function creates a data reader on the POTS1 Line Table.
		/// </summary>		
		/// <returns>The SqlCeDataReader</returns>
        public static SqlCeDataReader List(int pots1KeyId)
        {
            // Stays null only when an exception is thrown, and then the method rethrows instead of
            // returning it.
            SqlCeDataReader reader = null;

            try
            {
                DatabaseManager db = DatabaseFactory.GetDatabase("Teltetia.Database");

                // POTS1KeyId is filtered on but not selected, because Fill takes the device from
                // its own argument.
                string sql =
                    @"SELECT [PrimaryKey]," +
                            @"[LineNumber]," +
                            @"[Enabled]," +
                            @"[AGCEnable]," +
                            @"[AutoAnswer]," +
                            @"[DTMFToneOffDuration]," +
                            @"[DTMFToneOnDuration]," +
                            @"[LineEchoCancellation]," +
                            @"[HybridBalances1]," +
                            @"[HybridBalances2]," +
                            @"[HybridBalances3]," +
                            @"[HybridBalances4]," +
                            @"[HybridBalances5]," +
                            @"[HybridBalances6]," +
                            @"[HybridBalances7]," +
                            @"[HybridBalances8]," +
                            @"[WelcomePromptEnabled]," +
                            @"[ContinuousActionsEnabled]," +
                            @"[PreambleMode]," +
                            @"[EnablePinAccess]," +
                            @"[CompLimiter_Attack]," +
                            @"[CompLimiter_Ratio]," +
                            @"[CompLimiter_Release]," +
                            @"[CompLimiter_Enabled]," +
                            @"[CompLimiter_Threshold]," +
                            @"[CompLimiter_SoftKnee]," +                            
                            @"[LiveInputTrimLevel]," +
                            @"[LivePreambleTrimLevel]," +
                            @"[LivePromptTrimLevel]," +
                            @"[LiveOutputTrimLevel]," +
                            @"[LiveLocalDtmfLevel]," +
                            @"[LiveRingToneLevel]," +
                            @"[LiveAutoAnswerRingCount]," +
                            @"[LiveAutoDisconnect]," +
                            @"[Name]," +
                            @"[Description]," +
                            @"[CallerId] " +                           
                      "FROM [POTS1Line] " +
                      "WHERE POTS1KeyId = @POTS1KeyId";

                // Only the command is disposed at the end of this block; the reader is returned
                // open and the caller must dispose it, as Fill does with its using statement.
                using (SqlCeCommand command = db.CreateCommand(sql))
                {
                    // Rows are matched on the device key alone, so a key with no stored lines
                    // gives a reader that returns no rows.
                    command.Parameters.AddWithValue("@POTS1KeyId", pots1KeyId);
                    reader = db.ExecuteReader(command);
                }
            }
            catch (SqlCeException ex)
            {
                // Logged and rethrown as in Insert.
                ExceptionManager.LogException(ex);
                throw;
            }

            return reader;
        }
    }
}
