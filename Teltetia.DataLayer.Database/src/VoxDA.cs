/*
 * Loads and stores the detector, hold, threshold and debounce settings of a Vox object in the Vox
 * table of the Teltetia.Database store. Get opens a reader over the row with a given ID, and Fill
 * copies that row onto an existing Vox. Insert writes a Vox's settings as a new row whose ID the
 * store generates. SqlCeExceptions in Insert and Get are logged and rethrown.
 */
using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;
using Teltetia.Resource;

namespace Teltetia.DataLayer.Database
{
    internal static class VoxDA
    {
        /// <summary>
        /// Fill the VOX object with data.
        /// NOTE: You must call SetDirty() method manually, since the vox is not directly used by the user, but in a specific page.
        /// </summary>
        public static void Fill(Vox vox, int primaryKey)
        {
            // The reader is disposed here. If no row has this ID, the vox is left unchanged,
            // including its PrimaryKey.
            using (SqlCeDataReader dataReader = Teltetia.DataLayer.Database.VoxDA.Get(primaryKey))
            {
                if (dataReader.Read())
                {
                    vox.PeakEnabled			=	dataReader.GetBoolean(dataReader.GetOrdinal("PeakEnabled"));
                    // Columns are read as double and narrowed to float, so any precision beyond
                    // float is lost.
                    vox.DetectorAttack		=	(float)dataReader.GetDouble(dataReader.GetOrdinal("DetectorAttack"));
                    vox.DetectorRelease		=	(float)dataReader.GetDouble(dataReader.GetOrdinal("DetectorRelease"));
                    vox.HoldAttack			=	(float)dataReader.GetDouble(dataReader.GetOrdinal("HoldAttack"));
                    vox.HoldRelease			=	(float)dataReader.GetDouble(dataReader.GetOrdinal("HoldRelease"));
                    vox.Threshold			=	(float)dataReader.GetDouble(dataReader.GetOrdinal("Threshold"));
                    // The Int32 is cast to uint; in an unchecked context a stored negative value
                    // wraps, so -1 becomes 4294967295.
                    vox.DebouncerDelayOn	=	(uint)dataReader.GetInt32(dataReader.GetOrdinal("DebouncerDelayOn"));
                    vox.DebouncerDelayOff	=	(uint)dataReader.GetInt32(dataReader.GetOrdinal("DebouncerDelayOff"));

                    // PrimaryKey is set from the row's ID, so the vox points at the row it was
                    // loaded from.
                    vox.PrimaryKey			=	dataReader.GetInt32(dataReader.GetOrdinal("ID"));
                }
            }
        }

        /// <summary>
        /// Save the object to the data store. 
        /// </summary>
        public static int Insert(Vox vox)
        {
            int returnValue = 0;
            try
            {
                DatabaseManager dbSQL = DatabaseFactory.GetDatabase("Teltetia.Database");

                // ID is not listed, so the store assigns it. Insert does not write vox.PrimaryKey;
                // whatever ExecuteInsert returns is handed back to the caller.
                string query = "INSERT INTO "
                    + "[Vox]"
                    + "("
                    + "[PeakEnabled],"
                    + "[DetectorAttack],"
                    + "[DetectorRelease],"
                    + "[HoldAttack],"
                    + "[HoldRelease],"
                    + "[Threshold],"
                    + "[DebouncerDelayOn],"
                    + "[DebouncerDelayOff]"
                    + ")"
                    + "VALUES "
                    + "(@PeakEnabled,@DetectorAttack,@DetectorRelease,@HoldAttack,@HoldRelease,@Threshold,@DebouncerDelayOn,@DebouncerDelayOff)";

                using (SqlCeCommand cmd = dbSQL.CreateCommand(query))
                {
                    cmd.Parameters.AddWithValue("@PeakEnabled", vox.PeakEnabled);
                    cmd.Parameters.AddWithValue("@DetectorAttack", vox.DetectorAttack);
                    cmd.Parameters.AddWithValue("@DetectorRelease", vox.DetectorRelease);
                    cmd.Parameters.AddWithValue("@HoldAttack", vox.HoldAttack);
                    cmd.Parameters.AddWithValue("@HoldRelease", vox.HoldRelease);
                    cmd.Parameters.AddWithValue("@Threshold", vox.Threshold);
                    // The debounce delays are passed as uint values, matching the cast back from
                    // Int32 in Fill.
                    cmd.Parameters.AddWithValue("@DebouncerDelayOn", vox.DebouncerDelayOn);
                    cmd.Parameters.AddWithValue("@DebouncerDelayOff", vox.DebouncerDelayOff);
                    returnValue = dbSQL.ExecuteInsert(cmd);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                throw;
            }
            return returnValue;
        }

        /// <summary>
        /// Get the vox data.
        /// </summary>
        /// <param name="id">PK of Vox</param>
        public static SqlCeDataReader Get(int id)
        {
            SqlCeDataReader returnValue = null;
            try
            {
                DatabaseManager dbSQL = DatabaseFactory.GetDatabase("Teltetia.Database");

                string query = "SELECT [ID],[PeakEnabled],[DetectorAttack],[DetectorRelease],[HoldAttack],[HoldRelease],[Threshold],[DebouncerDelayOn],[DebouncerDelayOff] FROM [Vox] WHERE [ID] = @id";

                // The caller owns the returned reader and must dispose it; Fill does so with
                // using.
                using (SqlCeCommand cmd = dbSQL.CreateCommand(query))
                {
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
    } // class
}
