/*
 * Writes one row of AGC settings to the [AGCDynamics] table and loads it back by ID. Insert binds
 * the eleven settings as parameters and returns the result of ExecuteInsert. Fill calls Get, which
 * opens a reader on the row whose ID matches, and copies each column into the object it is given.
 * Get leaves the reader open, so its caller must dispose of it, as Fill does with using. Any
 * SqlCeException is logged and then rethrown to the caller.
 */
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// Stores the AGC dynamics of an input channel in [AGCDynamics], in step with VoxDA: one row is inserted
    /// before each channel row, and the row is read back by the channel's primary key.
    /// </summary>
    internal static class AGCDynamicsDA
    {
        /// <summary>
        /// Only the first row is read. If no row has this ID, the object is left exactly as it was,
        /// including its PrimaryKey.
        /// </summary>
        public static void Fill(AGCDynamics agcDynamics, int primaryKey)
        {
            using (SqlCeDataReader dataReader = Get(primaryKey))
            {
                if (dataReader.Read())
                {
                    // GetDouble reads each column as a double, and the cast narrows it to the
                    // object's float property. HoldTimeSamples is read as an Int32 instead.
                    agcDynamics.ThresholddBFullScale = (float)dataReader.GetDouble(dataReader.GetOrdinal("ThresholddBFullScale"));
                    agcDynamics.NoiseFloorSensitivitydB = (float)dataReader.GetDouble(dataReader.GetOrdinal("NoiseFloorSensitivitydB"));
                    agcDynamics.TargetLeveldBFullScale = (float)dataReader.GetDouble(dataReader.GetOrdinal("TargetLeveldBFullScale"));
                    agcDynamics.LimiterThresholdLinear = (float)dataReader.GetDouble(dataReader.GetOrdinal("LimiterThresholdLinear"));
                    agcDynamics.HoldTimeSamples = dataReader.GetInt32(dataReader.GetOrdinal("HoldTimeSamples"));
                    agcDynamics.MaximumRateSamples = (float)dataReader.GetDouble(dataReader.GetOrdinal("MaximumRateSamples"));
                    agcDynamics.MaximumGainChangedB = (float)dataReader.GetDouble(dataReader.GetOrdinal("MaximumGainChangedB"));
                    agcDynamics.MaximumGainChangedBNegative = (float)dataReader.GetDouble(dataReader.GetOrdinal("MaximumGainChangedBNegative"));
                    agcDynamics.LimiterEnable = dataReader.GetBoolean(dataReader.GetOrdinal("LimiterEnable"));
                    agcDynamics.VoicingSwitch = dataReader.GetBoolean(dataReader.GetOrdinal("VoicingSwitch"));
                    agcDynamics.NoiseFloorMinimumdBFullScale = (float)dataReader.GetDouble(dataReader.GetOrdinal("NoiseFloorMinimumdBFullScale"));
                    // The PrimaryKey is taken from the row's ID column, so after a successful Fill
                    // the object holds the key it was loaded by.
                    agcDynamics.PrimaryKey = dataReader.GetInt32(dataReader.GetOrdinal("ID"));
                }
            }
        }

        /// <summary>
        /// A channel without AGC settings gets a row of the defaults, so the keys stay in step with the channels.
        /// </summary>
        public static int Insert(AGCDynamics agcDynamics)
        {
            // The replacement object exists only inside this method. The caller's reference stays
            // null; only the default values reach the database.
            if (agcDynamics == null)
                agcDynamics = new AGCDynamics();

            // Zero is only the starting value. It is never returned on failure, because the
            // exception is rethrown.
            int returnValue = 0;
            try
            {
                DatabaseManager dbSQL = DatabaseFactory.GetDatabase("Teltetia.Database");

                string query = "INSERT INTO [AGCDynamics] ([ThresholddBFullScale],[NoiseFloorSensitivitydB],[TargetLeveldBFullScale],[LimiterThresholdLinear]," +
                    "[HoldTimeSamples],[MaximumRateSamples],[MaximumGainChangedB],[MaximumGainChangedBNegative],[LimiterEnable],[VoicingSwitch],[NoiseFloorMinimumdBFullScale]) " +
                    "VALUES (@ThresholddBFullScale,@NoiseFloorSensitivitydB,@TargetLeveldBFullScale,@LimiterThresholdLinear," +
                    "@HoldTimeSamples,@MaximumRateSamples,@MaximumGainChangedB,@MaximumGainChangedBNegative,@LimiterEnable,@VoicingSwitch,@NoiseFloorMinimumdBFullScale)";

                using (SqlCeCommand cmd = dbSQL.CreateCommand(query))
                {
                    // Each parameter name matches a placeholder in the query. AddWithValue takes
                    // each parameter's type from the property's value.
                    cmd.Parameters.AddWithValue("@ThresholddBFullScale", agcDynamics.ThresholddBFullScale);
                    cmd.Parameters.AddWithValue("@NoiseFloorSensitivitydB", agcDynamics.NoiseFloorSensitivitydB);
                    cmd.Parameters.AddWithValue("@TargetLeveldBFullScale", agcDynamics.TargetLeveldBFullScale);
                    cmd.Parameters.AddWithValue("@LimiterThresholdLinear", agcDynamics.LimiterThresholdLinear);
                    cmd.Parameters.AddWithValue("@HoldTimeSamples", agcDynamics.HoldTimeSamples);
                    cmd.Parameters.AddWithValue("@MaximumRateSamples", agcDynamics.MaximumRateSamples);
                    cmd.Parameters.AddWithValue("@MaximumGainChangedB", agcDynamics.MaximumGainChangedB);
                    cmd.Parameters.AddWithValue("@MaximumGainChangedBNegative", agcDynamics.MaximumGainChangedBNegative);
                    cmd.Parameters.AddWithValue("@LimiterEnable", agcDynamics.LimiterEnable);
                    cmd.Parameters.AddWithValue("@VoicingSwitch", agcDynamics.VoicingSwitch);
                    cmd.Parameters.AddWithValue("@NoiseFloorMinimumdBFullScale", agcDynamics.NoiseFloorMinimumdBFullScale);
                    // The result of ExecuteInsert is returned unchanged to the caller.
                    returnValue = dbSQL.ExecuteInsert(cmd);
                }
            }
            catch (SqlCeException ex)
            {
                // The exception is logged here, and then throw rethrows it with its original stack
                // trace.
                ExceptionManager.LogException(ex);
                throw;
            }
            return returnValue;
        }

        /// <summary>
        /// The returned reader is still open, so the caller must dispose of it.
        /// </summary>
        public static SqlCeDataReader Get(int id)
        {
            SqlCeDataReader returnValue = null;
            try
            {
                DatabaseManager dbSQL = DatabaseFactory.GetDatabase("Teltetia.Database");

                string query = "SELECT [ID],[ThresholddBFullScale],[NoiseFloorSensitivitydB],[TargetLeveldBFullScale],[LimiterThresholdLinear],[HoldTimeSamples]," +
                    "[MaximumRateSamples],[MaximumGainChangedB],[MaximumGainChangedBNegative],[LimiterEnable],[VoicingSwitch],[NoiseFloorMinimumdBFullScale] FROM [AGCDynamics] WHERE [ID] = @id";

                using (SqlCeCommand cmd = dbSQL.CreateCommand(query))
                {
                    // The id is bound as a parameter instead of being joined into the query text.
                    cmd.Parameters.AddWithValue("@id", id);
                    returnValue = dbSQL.ExecuteReader(cmd);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                throw;
            }
            return returnValue;
        }
    }
}
