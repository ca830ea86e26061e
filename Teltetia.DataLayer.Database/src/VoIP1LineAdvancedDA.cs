/*
 * Persists a line's advanced VoIP options in the VoIP1LineAdvanced table of a SQL Server Compact
 * database, covering audio flags, TCP flags, the RTP port range, SRTP, encoding rate, layer-2
 * priorities, layer-3 type-of-service groups, keep-alive, static NAT and STUN. Insert flattens the
 * options object, including its two nested ToS groups, into one parameterized INSERT keyed by the
 * line's primary key. List selects the row for one line id and returns an open reader. Fill
 * consumes that reader and writes each column back onto the same options object. Enums travel as
 * bytes and the NAT address travels as text, so Insert and Fill must convert each value in
 * matching ways. A SqlCeException raised in Insert or List is logged and rethrown.
 */
using System.Net;
using System.Data.SqlServerCe;
using Teltetia.Framework.ExceptionManagement;
using Teltetia.Core;
using System.Data.Common;

namespace Teltetia.DataLayer.Database
{
    static class VoIP1LineAdvancedDA
    {
        /// <summary>
        /// Adds one VoIP1LineAdvanced row for the line. The result always comes from
        /// dbm.ExecuteInsert, because any earlier failure leaves the method by exception before the
        /// initial 0 could be returned.
        /// </summary>
        public static int Insert(VoIP1Line line)
        {
            int ret = 0;
            try
            {
                // The options object is used as is, with no cast. If AdvancedOptions is null, the
                // first parameter read throws a NullReferenceException, which is not caught or
                // logged here.
                VoIP1LineAdvancedOptions VoIPAdvanced = line.AdvancedOptions;

                // create the database manager
                DatabaseManager dbm = DatabaseFactory.GetDatabase("Teltetia.Database");

                // create the database command string
                string CommandString = "INSERT INTO [VoIP1LineAdvanced]" +
                    "([LineId],[AGCEnabled],[CallerId],[UseOneAudioFormat]" +
                    ",[TCPNoDelay],[TCPProvideTimeStamp],[TCPPAWSEnable],[TCPRTTAlgorithmEnable],[TCPUserPeerMSS],[TCPPermitSACK],[TCPSendSACK],[TCPFastRetransmit]" +
                    ",[RTPPortStart],[RTPPortEnd],[StaticRTPPort],[SRTP],[EncodingRate]" +
                    ",[L2RTPUserPriority],[L2CallControlUserPriority]," +
                    "[L3RTPPrecedence],[L3RTPMinDelay],[L3RTPMaxThroughput],[L3RTPMaxReliability],[L3RTPMinCost],[L3CallControlPrecedence],[L3CallControlMinDelay],[L3CallControlMaxThroughput],[L3CallControlMaxReliability],[L3CallControlMinCost],[RTPTraffic],[CallControlTraffic]" +
                    ",[KeepAliveMode],[KeepAliveInterval]" +
                    ",[NATStatic],[NATStaticPublicAddress],[NATStaticRTPPort],[NATStaticSignallingPort],[STUNEnable],[STUNServerPort],[STUNServerAddress])" +
                    "VALUES " +
                    "(@LineId,@AGCEnabled,@CallerId,@UseOneAudioFormat" +
                    ",@TCPNoDelay,@TCPProvideTimeStamp,@TCPPAWSEnable,@TCPRTTAlgorithmEnable,@TCPUserPeerMSS,@TCPPermitSACK,@TCPSendSACK,@TCPFastRetransmit" +
                    ",@RTPPortStart,@RTPPortEnd,@StaticRTPPort,@SRTP,@EncodingRate" +
                    ",@L2RTPUserPriority,@L2CallControlUserPriority" +
                    ",@L3RTPPrecedence,@L3RTPMinDelay,@L3RTPMaxThroughput,@L3RTPMaxReliability,@L3RTPMinCost,@L3CallControlPrecedence,@L3CallControlMinDelay,@L3CallControlMaxThroughput,@L3CallControlMaxReliability,@L3CallControlMinCost,@RTPTraffic,@CallControlTraffic" +
                    ",@KeepAliveMode,@KeepAliveInterval" +
                    ",@NATStatic,@NATStaticPublicAddress,@NATStaticRTPPort,@NATStaticSignallingPort,@STUNEnable,@STUNServerPort,@STUNServerAddress)";

                using (SqlCeCommand sqlCeCommand = dbm.CreateCommand(CommandString))
                {
                    // LineId links the row to the line. The table's own PrimaryKey is not written
                    // by this INSERT and is read back by Fill.
                    sqlCeCommand.Parameters.AddWithValue("@LineId", line.PrimaryKey);
                    sqlCeCommand.Parameters.AddWithValue("@AGCEnabled", VoIPAdvanced.AGCEnabled);
                    // Several column names differ from their property names: CallerId holds
                    // CallerIdEnable, TCPPAWSEnable holds TCPPawEnable, and TCPUserPeerMSS holds
                    // TCPUsePeerMSS. Renaming either side means updating Insert, List and Fill
                    // together.
                    sqlCeCommand.Parameters.AddWithValue("@CallerId", VoIPAdvanced.CallerIdEnable);
                    sqlCeCommand.Parameters.AddWithValue("@UseOneAudioFormat", VoIPAdvanced.UseOneAudioFormat);
                    sqlCeCommand.Parameters.AddWithValue("@TCPNoDelay", VoIPAdvanced.TCPNoDelay);
                    sqlCeCommand.Parameters.AddWithValue("@TCPProvideTimeStamp", VoIPAdvanced.TCPProvideTimeStamp);
                    sqlCeCommand.Parameters.AddWithValue("@TCPPAWSEnable", VoIPAdvanced.TCPPawEnable);
                    sqlCeCommand.Parameters.AddWithValue("@TCPRTTAlgorithmEnable", VoIPAdvanced.TCPRttAlgorithmEnable);
                    sqlCeCommand.Parameters.AddWithValue("@TCPUserPeerMSS", VoIPAdvanced.TCPUsePeerMSS);
                    sqlCeCommand.Parameters.AddWithValue("@TCPPermitSACK", VoIPAdvanced.TCPPermitSACK);
                    sqlCeCommand.Parameters.AddWithValue("@TCPSendSACK", VoIPAdvanced.TCPSendSACK);
                    sqlCeCommand.Parameters.AddWithValue("@TCPFastRetransmit", VoIPAdvanced.TCPFastRetransmit);
                    
                    sqlCeCommand.Parameters.AddWithValue("@RTPPortStart", VoIPAdvanced.RTPPortStart);
                    sqlCeCommand.Parameters.AddWithValue("@RTPPortEnd", VoIPAdvanced.RTPPortEnd);
                    // The StaticRTPPort column stores the boolean StaticRTPPortEnable, not a port
                    // number.
                    sqlCeCommand.Parameters.AddWithValue("@StaticRTPPort", VoIPAdvanced.StaticRTPPortEnable);
                    // Enum settings are stored as a single byte, and Fill casts them back from
                    // GetByte. In an unchecked context, an underlying value above 255 is truncated
                    // by this cast; for example, 300 would be stored as 44 and load back as a
                    // different value.
                    sqlCeCommand.Parameters.AddWithValue("@SRTP", (byte)VoIPAdvanced.SRTP);
                    sqlCeCommand.Parameters.AddWithValue("@EncodingRate", (byte)VoIPAdvanced.EncodingRate);
                    
                    sqlCeCommand.Parameters.AddWithValue("@L2RTPUserPriority", VoIPAdvanced.L2RTPUserPriority);
                    sqlCeCommand.Parameters.AddWithValue("@L2CallControlUserPriority", VoIPAdvanced.L2CallControlUserPriority);
                    
                    // Each layer-3 ToS group, one for RTP and one for call control, is flattened
                    // into a precedence number plus four flags. Fill reads the same five columns
                    // back into the matching nested group.
                    sqlCeCommand.Parameters.AddWithValue("@L3RTPPrecedence", VoIPAdvanced.L3RTPToS.Precedence);
                    sqlCeCommand.Parameters.AddWithValue("@L3RTPMinDelay", VoIPAdvanced.L3RTPToS.MinDelay);
                    sqlCeCommand.Parameters.AddWithValue("@L3RTPMaxThroughput", VoIPAdvanced.L3RTPToS.MaxThroughput);
                    sqlCeCommand.Parameters.AddWithValue("@L3RTPMaxReliability", VoIPAdvanced.L3RTPToS.MaxReliability);
                    sqlCeCommand.Parameters.AddWithValue("@L3RTPMinCost", VoIPAdvanced.L3RTPToS.MinCost);
                    sqlCeCommand.Parameters.AddWithValue("@L3CallControlPrecedence", VoIPAdvanced.L3CallControlToS.Precedence);
                    sqlCeCommand.Parameters.AddWithValue("@L3CallControlMinDelay", VoIPAdvanced.L3CallControlToS.MinDelay);
                    sqlCeCommand.Parameters.AddWithValue("@L3CallControlMaxThroughput", VoIPAdvanced.L3CallControlToS.MaxThroughput);
                    sqlCeCommand.Parameters.AddWithValue("@L3CallControlMaxReliability", VoIPAdvanced.L3CallControlToS.MaxReliability);
                    sqlCeCommand.Parameters.AddWithValue("@L3CallControlMinCost", VoIPAdvanced.L3CallControlToS.MinCost);
                    // The two DiffServ traffic modes follow the same byte round trip as the other
                    // enums and are restored as QoSDiffServMode in Fill.
                    sqlCeCommand.Parameters.AddWithValue("@RTPTraffic", (byte)VoIPAdvanced.L3RTPTraffic);
                    sqlCeCommand.Parameters.AddWithValue("@CallControlTraffic", (byte)VoIPAdvanced.L3CallControlTraffic);

                    sqlCeCommand.Parameters.AddWithValue("@KeepAliveMode", (byte)VoIPAdvanced.KeepAliveMode);
                    sqlCeCommand.Parameters.AddWithValue("@KeepAliveInterval", VoIPAdvanced.KeepAliveInterval);

                    sqlCeCommand.Parameters.AddWithValue("@NATStatic", VoIPAdvanced.NATStaticEnable);
                    sqlCeCommand.Parameters.AddWithValue("@NATStaticPublicAddress", VoIPAdvanced.NATStaticPublicAddress.ToString());
                    sqlCeCommand.Parameters.AddWithValue("@NATStaticRTPPort", VoIPAdvanced.NATStaticRTPPort);
                    // The column is spelled NATStaticSignallingPort while the property is
                    // NATStaticSignalingPort. The two spellings must be kept as they are in all
                    // three methods.
                    sqlCeCommand.Parameters.AddWithValue("@NATStaticSignallingPort", VoIPAdvanced.NATStaticSignalingPort);
                    sqlCeCommand.Parameters.AddWithValue("@STUNEnable", VoIPAdvanced.STUNEnable);
                    sqlCeCommand.Parameters.AddWithValue("@STUNServerPort", VoIPAdvanced.STUNServerPort);
                    // Unlike the NAT address, the STUN server address is a string and is stored
                    // with no conversion.
                    sqlCeCommand.Parameters.AddWithValue("@STUNServerAddress", VoIPAdvanced.STUNServerAddress);

                    // The returned value is whatever ExecuteInsert reports for this command.
                    ret = dbm.ExecuteInsert(sqlCeCommand);
                }
            }
            catch (SqlCeException e)
            {
                // Only SQL Server Compact errors are logged. The bare throw keeps the original
                // exception and stack trace for the caller.
                ExceptionManager.LogException(e);
                throw;
            }

            return ret;
        }

        /// <summary>
        /// Copies the stored row onto the line's existing advanced-options object; the local
        /// variable refers to that object despite its name. If no row matches, nothing changes. If
        /// several rows match, the last one read wins.
        /// </summary>
        public static void Fill(VoIP1Line line)
        {
            VoIP1LineAdvancedOptions voip1LiveControl = line.AdvancedOptions;
            // Fill owns the reader returned by List, and the using block closes it even if a
            // column read throws.
            using (SqlCeDataReader sqlCeDataReader = List(line.PrimaryKey))
            {
                while (sqlCeDataReader.Read())
                {
                    // Each value is located by column name through GetOrdinal, so every name used
                    // here must also be in the SELECT built by List, or the lookup throws.
                    voip1LiveControl.PrimaryKey             = sqlCeDataReader.GetInt32(sqlCeDataReader.GetOrdinal("PrimaryKey"));
                    voip1LiveControl.AGCEnabled         = sqlCeDataReader.GetBoolean(sqlCeDataReader.GetOrdinal("AGCEnabled"));
                    voip1LiveControl.CallerIdEnable         = sqlCeDataReader.GetBoolean(sqlCeDataReader.GetOrdinal("CallerId"));
                    voip1LiveControl.UseOneAudioFormat         = sqlCeDataReader.GetBoolean(sqlCeDataReader.GetOrdinal("UseOneAudioFormat"));

                    voip1LiveControl.TCPNoDelay = sqlCeDataReader.GetBoolean(sqlCeDataReader.GetOrdinal("TCPNoDelay"));
                    voip1LiveControl.TCPProvideTimeStamp = sqlCeDataReader.GetBoolean(sqlCeDataReader.GetOrdinal("TCPProvideTimeStamp"));
                    voip1LiveControl.TCPPawEnable = sqlCeDataReader.GetBoolean(sqlCeDataReader.GetOrdinal("TCPPAWSEnable"));
                    voip1LiveControl.TCPRttAlgorithmEnable = sqlCeDataReader.GetBoolean(sqlCeDataReader.GetOrdinal("TCPRTTAlgorithmEnable"));
                    voip1LiveControl.TCPUsePeerMSS = sqlCeDataReader.GetBoolean(sqlCeDataReader.GetOrdinal("TCPUserPeerMSS"));
                    voip1LiveControl.TCPPermitSACK = sqlCeDataReader.GetBoolean(sqlCeDataReader.GetOrdinal("TCPPermitSACK"));
                    voip1LiveControl.TCPSendSACK = sqlCeDataReader.GetBoolean(sqlCeDataReader.GetOrdinal("TCPSendSACK"));
                    voip1LiveControl.TCPFastRetransmit = sqlCeDataReader.GetBoolean(sqlCeDataReader.GetOrdinal("TCPFastRetransmit"));

                    // Port, priority and interval columns are read as signed int and cast to uint.
                    // In an unchecked context, a stored negative number wraps to a large value, so
                    // -1 becomes 4294967295.
                    voip1LiveControl.RTPPortStart                           = (uint)sqlCeDataReader.GetInt32(sqlCeDataReader.GetOrdinal("RTPPortStart"));
                    voip1LiveControl.RTPPortEnd                             = (uint)sqlCeDataReader.GetInt32(sqlCeDataReader.GetOrdinal("RTPPortEnd"));
                    voip1LiveControl.StaticRTPPortEnable                = sqlCeDataReader.GetBoolean(sqlCeDataReader.GetOrdinal("StaticRTPPort"));
                    // These enums are read back from the byte written by Insert. A byte with no
                    // named member still loads, as an unnamed enum value.
                    voip1LiveControl.SRTP                                = (Teltetia.Devices.VoIP1SRTP)sqlCeDataReader.GetByte(sqlCeDataReader.GetOrdinal("SRTP"));
                    voip1LiveControl.EncodingRate           = (Teltetia.Devices.VoIP1EncodingRate)sqlCeDataReader.GetByte(sqlCeDataReader.GetOrdinal("EncodingRate"));

                    voip1LiveControl.L2RTPUserPriority      = (uint)sqlCeDataReader.GetInt32(sqlCeDataReader.GetOrdinal("L2RTPUserPriority"));
                    voip1LiveControl.L2CallControlUserPriority = (uint)sqlCeDataReader.GetInt32(sqlCeDataReader.GetOrdinal("L2CallControlUserPriority"));

                    // Values are assigned field by field into the ToS groups the options object
                    // already holds, mirroring the five columns per group that Insert writes.
                    voip1LiveControl.L3RTPToS.Precedence               = (uint)sqlCeDataReader.GetInt32(sqlCeDataReader.GetOrdinal("L3RTPPrecedence"));
                    voip1LiveControl.L3RTPToS.MinDelay                 = sqlCeDataReader.GetBoolean(sqlCeDataReader.GetOrdinal("L3RTPMinDelay"));
                    voip1LiveControl.L3RTPToS.MaxThroughput = sqlCeDataReader.GetBoolean(sqlCeDataReader.GetOrdinal("L3RTPMaxThroughput"));
                    voip1LiveControl.L3RTPToS.MaxReliability = sqlCeDataReader.GetBoolean(sqlCeDataReader.GetOrdinal("L3RTPMaxReliability"));
                    voip1LiveControl.L3RTPToS.MinCost = sqlCeDataReader.GetBoolean(sqlCeDataReader.GetOrdinal("L3RTPMinCost"));
                    voip1LiveControl.L3CallControlToS.Precedence = (uint)sqlCeDataReader.GetInt32(sqlCeDataReader.GetOrdinal("L3CallControlPrecedence"));
                    voip1LiveControl.L3CallControlToS.MinDelay = sqlCeDataReader.GetBoolean(sqlCeDataReader.GetOrdinal("L3CallControlMinDelay"));
                    voip1LiveControl.L3CallControlToS.MaxThroughput = sqlCeDataReader.GetBoolean(sqlCeDataReader.GetOrdinal("L3CallControlMaxThroughput"));
                    voip1LiveControl.L3CallControlToS.MaxReliability = sqlCeDataReader.GetBoolean(sqlCeDataReader.GetOrdinal("L3CallControlMaxReliability"));
                    voip1LiveControl.L3CallControlToS.MinCost = sqlCeDataReader.GetBoolean(sqlCeDataReader.GetOrdinal("L3CallControlMinCost"));
                    // The traffic-mode bytes are cast back to QoSDiffServMode, matching the byte
                    // casts in Insert.
                    voip1LiveControl.L3RTPTraffic = (Teltetia.Devices.QoSDiffServMode)sqlCeDataReader.GetByte(sqlCeDataReader.GetOrdinal("RTPTraffic"));
                    voip1LiveControl.L3CallControlTraffic = (Teltetia.Devices.QoSDiffServMode)sqlCeDataReader.GetByte(sqlCeDataReader.GetOrdinal("CallControlTraffic"));

                    voip1LiveControl.KeepAliveMode          = (Teltetia.Devices.VoIP1KeepAliveMode)sqlCeDataReader.GetByte(sqlCeDataReader.GetOrdinal("KeepAliveMode"));
                    voip1LiveControl.KeepAliveInterval  = (uint)sqlCeDataReader.GetInt32(sqlCeDataReader.GetOrdinal("KeepAliveInterval"));

                    voip1LiveControl.NATStaticEnable          = sqlCeDataReader.GetBoolean(sqlCeDataReader.GetOrdinal("NATStatic"));

                    IPAddress parsed;
                    string natStaticPublicAddress = sqlCeDataReader.GetString(sqlCeDataReader.GetOrdinal("NATStaticPublicAddress"));
                    if (IPAddress.TryParse(natStaticPublicAddress, out parsed))
                    {
                        voip1LiveControl.NATStaticPublicAddress = parsed;
                    }
                    // The NAT ports use the same int-to-uint cast as the other port columns.
                    voip1LiveControl.NATStaticRTPPort  = (uint)sqlCeDataReader.GetInt32(sqlCeDataReader.GetOrdinal("NATStaticRTPPort"));
                    voip1LiveControl.NATStaticSignalingPort    = (uint)sqlCeDataReader.GetInt32(sqlCeDataReader.GetOrdinal("NATStaticSignallingPort"));
                    voip1LiveControl.STUNEnable = sqlCeDataReader.GetBoolean(sqlCeDataReader.GetOrdinal("STUNEnable"));
                    voip1LiveControl.STUNServerPort = (uint)sqlCeDataReader.GetInt32(sqlCeDataReader.GetOrdinal("STUNServerPort"));
                    // The STUN address is assigned as the stored string, with no parsing or
                    // validation.
                    voip1LiveControl.STUNServerAddress = sqlCeDataReader.GetString(sqlCeDataReader.GetOrdinal("STUNServerAddress"));
                }
            }
        }

        /// <summary>
        /// Builds the SELECT for one line id and returns the open reader. The caller must dispose
        /// it, as Fill does.
        /// </summary>
        public static SqlCeDataReader List(int lineId)
        {
            SqlCeDataReader ret = null;
            try
            {
                // create the database manager
                DatabaseManager dbm = DatabaseFactory.GetDatabase("Teltetia.Database");

                // create the SQL string
                string CommandString = "SELECT [PrimaryKey],[AGCEnabled],[CallerId],[UseOneAudioFormat]" +
                    ",[TCPNoDelay],[TCPProvideTimeStamp],[TCPPAWSEnable],[TCPRTTAlgorithmEnable],[TCPUserPeerMSS],[TCPPermitSACK],[TCPSendSACK],[TCPFastRetransmit]" +
                    ",[RTPPortStart],[RTPPortEnd],[StaticRTPPort],[SRTP],[EncodingRate]" +
                    ",[L2RTPUserPriority],[L2CallControlUserPriority]," +
                    "[L3RTPPrecedence],[L3RTPMinDelay],[L3RTPMaxThroughput],[L3RTPMaxReliability],[L3RTPMinCost],[L3CallControlPrecedence],[L3CallControlMinDelay],[L3CallControlMaxThroughput],[L3CallControlMaxReliability],[L3CallControlMinCost],[RTPTraffic],[CallControlTraffic]" +
                    ",[KeepAliveMode],[KeepAliveInterval]" +
                    ",[NATStatic],[NATStaticPublicAddress],[NATStaticRTPPort],[NATStaticSignallingPort],[STUNEnable],[STUNServerPort],[STUNServerAddress] " +
                        "FROM [VoIP1LineAdvanced] WHERE [LineId] = @LineId";

                // execute the SQL string as a command
                using (SqlCeCommand DBCommand = dbm.CreateCommand(CommandString))
                {
                    DBCommand.Parameters.AddWithValue("@LineId", lineId);
                    // Only the command is disposed when this block ends. The reader produced by
                    // ExecuteReader is passed out to the caller.
                    ret = dbm.ExecuteReader(DBCommand);
                }
            }
            catch (SqlCeException e)
            {
                ExceptionManager.LogException(e);
                throw;
            }

            // This is reached only after ExecuteReader has run, so the null assigned at the start
            // is never what gets returned.
            return ret;
        }
    }
}
