/*
 * Stores and loads the general DSP settings of a line's live-control object in the VoIP1DSPGeneral
 * table of a SQL Server Compact database. Insert copies each setting into a parameterized INSERT
 * keyed by the line's primary key. List runs a parameterized SELECT for one line id and returns an
 * open reader. Fill calls List and copies the matching row back onto the same live-control object,
 * so the column names in Fill must match the SELECT in List and the INSERT in Insert. A
 * SqlCeException raised in Insert or List is logged and rethrown, so callers still see it.
 */
using System.Data.SqlServerCe;
using Teltetia.Framework.ExceptionManagement;
using Teltetia.Core;

namespace Teltetia.DataLayer.Database
{
    static class VoIP1DSPGeneralDA
    {
        /// <summary>
        /// Adds one VoIP1DSPGeneral row for the line. The returned value is whatever
        /// dbm.ExecuteInsert reports, because every failure before that call leaves the method by
        /// exception and the initial 0 is never returned.
        /// </summary>
        public static int Insert(VoIP1Line line)
        {
            int ret = 0;
            try
            {
                // Precondition: line.LiveControl must be a VoIP1LineLiveControl. Otherwise the as
                // cast yields null, and the first parameter read below throws a
                // NullReferenceException, which the SqlCeException handler neither catches nor
                // logs.
                VoIP1LineLiveControl liveControl = line.LiveControl as VoIP1LineLiveControl;

                // create the database manager
                DatabaseManager dbm = DatabaseFactory.GetDatabase("Teltetia.Database");

                // create the SQL string
                string sqlCommand = "INSERT INTO [VoIP1DSPGeneral]" + "([LineId],[ReceiveLevel],[TransmitLevel],[DTMFOnTime],[DTMFOffTime],[LocalDTMFMute],[LocalDTMFLevel],[CallProgressToneLevel],[OutOfBandDTMF],[OutOfBandDTMFPayloadType],[DTMFviaSIPInfo],[AutoAnswerRingCount],[RFC2543StyleHold],[DirectURLDialing],[EnableVAD],[VADThreshold])" +
                        "VALUES (@LineId,@ReceiveLevel,@TransmitLevel,@DTMFOnTime,@DTMFOffTime,@LocalDTMFMute,@LocalDTMFLevel,@CallProgressToneLevel,@OutOfBandDTMF,@OutOfBandDTMFPayloadType,@DTMFviaSIPInfo,@AutoAnswerRingCount,@RFC2543StyleHold,@DirectURLDialing,@EnableVAD,@VADThreshold)";

                using (SqlCeCommand sqlCeCommand = dbm.CreateCommand(sqlCommand))
                {
                    // The row is tied to its line through LineId, which is taken from
                    // line.PrimaryKey. The table's own PrimaryKey column is not supplied here;
                    // Fill reads it back.
                    sqlCeCommand.Parameters.AddWithValue("@LineId", line.PrimaryKey);
                    sqlCeCommand.Parameters.AddWithValue("@ReceiveLevel", liveControl.ReceiveLevel);
                    sqlCeCommand.Parameters.AddWithValue("@TransmitLevel", liveControl.TransmitLevel);
                    sqlCeCommand.Parameters.AddWithValue("@DTMFOnTime", liveControl.DtmfOnTime);
                    sqlCeCommand.Parameters.AddWithValue("@DTMFOffTime", liveControl.DtmfOffTime);
                    sqlCeCommand.Parameters.AddWithValue("@LocalDTMFMute", liveControl.LocalDtmfMute);
                    sqlCeCommand.Parameters.AddWithValue("@LocalDTMFLevel", liveControl.LocalDtmfLevel);
                    sqlCeCommand.Parameters.AddWithValue("@CallProgressToneLevel", liveControl.CallProgressToneLevel);
                    sqlCeCommand.Parameters.AddWithValue("@OutOfBandDTMF", liveControl.OutOfBandDtmfEnable);
                    sqlCeCommand.Parameters.AddWithValue("@OutOfBandDTMFPayloadType", liveControl.OutOfBandDtmfPayload);
                    sqlCeCommand.Parameters.AddWithValue("@DTMFviaSIPInfo", liveControl.DtmfViaSIPInfo);
                    sqlCeCommand.Parameters.AddWithValue("@AutoAnswerRingCount", liveControl.AutoAnswerRingCount);
                    sqlCeCommand.Parameters.AddWithValue("@RFC2543StyleHold", liveControl.RFC2543StyleHold);
                    sqlCeCommand.Parameters.AddWithValue("@DirectURLDialing", liveControl.DirectURLDialing);
                    sqlCeCommand.Parameters.AddWithValue("@EnableVAD", liveControl.VadEnable);
                    sqlCeCommand.Parameters.AddWithValue("@VADThreshold", liveControl.VadThreshold);

                    ret = dbm.ExecuteInsert(sqlCeCommand);
                }
            }
            catch (SqlCeException e)
            {
                // Only SQL Server Compact errors are logged. The bare throw rethrows the same
                // exception with its original stack trace.
                ExceptionManager.LogException(e);
                throw;
            }

            return ret;
        }

        /// <summary>
        /// Loads the stored settings into the line's existing live-control object instead of
        /// building a new one. If no row matches, the loop never runs and every property keeps its
        /// current value. If several rows match, each row overwrites the one before it, so the last
        /// row read wins.
        /// </summary>
        public static void Fill(VoIP1Line line)
        {
            VoIP1LineLiveControl voip1LiveControl = line.LiveControl as VoIP1LineLiveControl;
            // Fill owns the reader that List returns, and the using block closes it when the loop
            // ends or a read throws.
            using (SqlCeDataReader sqlCeDataReader = List(line.PrimaryKey))
            {
                while (sqlCeDataReader.Read())
                {
                    // GetOrdinal finds each column by name, so the column order in List's SELECT
                    // does not matter. Every name used here must still appear in that SELECT, or
                    // the lookup throws.
                    voip1LiveControl.PrimaryKey      = sqlCeDataReader.GetInt32(sqlCeDataReader.GetOrdinal("PrimaryKey"));
                    // Level columns are read as double and narrowed to float, so any precision
                    // beyond float's range is lost on load.
                    voip1LiveControl.ReceiveLevel    = (float)sqlCeDataReader.GetDouble(sqlCeDataReader.GetOrdinal("ReceiveLevel"));
                    voip1LiveControl.TransmitLevel   = (float)sqlCeDataReader.GetDouble(sqlCeDataReader.GetOrdinal("TransmitLevel"));
                    // Time and count columns are read as signed int and cast to uint. In an
                    // unchecked context, a stored -1 would become 4294967295.
                    voip1LiveControl.DtmfOnTime      = (uint)sqlCeDataReader.GetInt32(sqlCeDataReader.GetOrdinal("DTMFOnTime"));
                    voip1LiveControl.DtmfOffTime     = (uint)sqlCeDataReader.GetInt32(sqlCeDataReader.GetOrdinal("DTMFOffTime"));
                    voip1LiveControl.LocalDtmfMute   = sqlCeDataReader.GetBoolean(sqlCeDataReader.GetOrdinal("LocalDTMFMute"));
                    voip1LiveControl.LocalDtmfLevel  = (float)sqlCeDataReader.GetDouble(sqlCeDataReader.GetOrdinal("LocalDTMFLevel"));
                    voip1LiveControl.CallProgressToneLevel = (float)sqlCeDataReader.GetDouble(sqlCeDataReader.GetOrdinal("CallProgressToneLevel"));
                    voip1LiveControl.OutOfBandDtmfEnable = sqlCeDataReader.GetBoolean(sqlCeDataReader.GetOrdinal("OutOfBandDTMF"));
                    voip1LiveControl.OutOfBandDtmfPayload = (uint)sqlCeDataReader.GetInt32(sqlCeDataReader.GetOrdinal("OutOfBandDTMFPayloadType"));
                    // Both of these settings are read as a single byte and cast to their enum
                    // types. A byte that matches no named member still loads, as an unnamed enum
                    // value.
                    voip1LiveControl.DtmfViaSIPInfo = (Devices.VoIP1DTMFSIPInfo)sqlCeDataReader.GetByte(sqlCeDataReader.GetOrdinal("DTMFviaSIPInfo"));
                    voip1LiveControl.AutoAnswerRingCount = (Devices.VoIP1RingCount)sqlCeDataReader.GetByte(sqlCeDataReader.GetOrdinal("AutoAnswerRingCount"));
                    voip1LiveControl.RFC2543StyleHold = sqlCeDataReader.GetBoolean(sqlCeDataReader.GetOrdinal("RFC2543StyleHold"));
                    voip1LiveControl.DirectURLDialing = sqlCeDataReader.GetBoolean(sqlCeDataReader.GetOrdinal("DirectURLDialing"));
                    voip1LiveControl.VadEnable       = sqlCeDataReader.GetBoolean(sqlCeDataReader.GetOrdinal("EnableVAD"));
                    voip1LiveControl.VadThreshold   = (float)sqlCeDataReader.GetDouble(sqlCeDataReader.GetOrdinal("VADThreshold"));
                }
            }
        }

        /// <summary>
        /// Runs the SELECT for one line id and returns the open reader. The caller must dispose it,
        /// as Fill does.
        /// </summary>
        public static SqlCeDataReader List(int lineId)
        {
            SqlCeDataReader ret = null;
            try
            {
                // create the database manager
                DatabaseManager dbm = DatabaseFactory.GetDatabase("Teltetia.Database");

                // create the SQL string
                string CommandString = "SELECT [PrimaryKey],[ReceiveLevel],[TransmitLevel],[DTMFOnTime],[DTMFOffTime],[LocalDTMFMute],[LocalDTMFLevel],[CallProgressToneLevel],[OutOfBandDTMF],[OutOfBandDTMFPayloadType],[DTMFviaSIPInfo],[AutoAnswerRingCount],[RFC2543StyleHold],[DirectURLDialing],[EnableVAD],[VADThreshold] " +
                                        "FROM [VoIP1DSPGeneral] WHERE [LineId] = @LineId";

                // execute the SQL string as a command
                using (SqlCeCommand DBCommand = dbm.CreateCommand(CommandString))
                {
                    DBCommand.Parameters.AddWithValue("@LineId", lineId);
                    // The using block disposes only the command. The reader it produced is handed
                    // back to the caller after the block ends.
                    ret = dbm.ExecuteReader(DBCommand);
                }
            }
            catch (SqlCeException e)
            {
                ExceptionManager.LogException(e);
                throw;
            }

            return ret;
        }
    }
}
