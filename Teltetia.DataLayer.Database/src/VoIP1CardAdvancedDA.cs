/*
 * Persists the advanced network, QoS, SIP transport and certificate settings of each VoIP1 card in
 * the VoIP1CardAdvanced table, with one row per card linked by CardId. Insert flattens the card's
 * AdvancedOptions, including the nested L3OtherToS values, into a single row tied to the card's
 * primary key. Fill walks every card already present on the VoIP1 device, calls List with that
 * card's key and copies the row's columns back onto the card's AdvancedOptions. Both directions
 * rely on the card's PrimaryKey, so the VoIP1Card rows must be saved, and the cards loaded, before
 * this class is used.
 */
using System.Collections.Generic;
using System.Text;

using System.Data.SqlServerCe;

using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    internal static class VoIP1CardAdvancedDA
    {
        #region Public Methods

        /// <summary>
        /// card.PrimaryKey must already hold the key of the card's VoIP1Card row, such as the value
        /// VoIP1CardDA.Insert returns, because it becomes CardId and is what Fill later searches
        /// on. The returned key belongs to the new advanced row, and nothing here stores it on the
        /// card.
        /// </summary>
        public static int Insert(VoIP1Card card)
        {
            int primaryKey = 0;

            try
            {
                DatabaseManager dbManager = DatabaseFactory.GetDatabase("Teltetia.Database");

                string query = "INSERT INTO [VoIP1CardAdvanced]" +
                  "([CardId],[TFTPSvrMode],[TFTPSvrAddr],[DHCPCustMode],[PreferHostConfig],[EthernetSpeed],[Duplex]" +
                  ",[PadShortFrame],[ShortFrame],[QoSMode],[L2UserPriority],[L3Precedence],[L3MinDelay],[L3MaxThroughput]" +
                  ",[L3MaxReliability],[L3MinCost],[DiffServMode],[SipTransport],[CertPref],[RootCertFile],[CustomCertFile]" +
                  ",[CertFile],[PrivateKeyFile])" +
                  "VALUES (@CardId,@TFTPSvrMode,@TFTPSvrAddr,@DHCPCustMode,@PreferHostConfig,@EthernetSpeed,@Duplex" +
                  ",@PadShortFrame,@ShortFrame,@QoSMode,@L2UserPriority,@L3Precedence,@L3MinDelay,@L3MaxThroughput" +
                  ",@L3MaxReliability,@L3MinCost,@DiffServMode,@SipTransport,@CertPref,@RootCertFile,@CustomCertFile" +
                  ",@CertFile,@PrivateKeyFile)";

                using (SqlCeCommand command = dbManager.CreateCommand(query))
                {
                    command.Parameters.AddWithValue("@CardId", card.PrimaryKey);
                    // Enum options like this one are written as the enum value. Fill reads them
                    // back through GetByte and a cast to the enum type.
                    command.Parameters.AddWithValue("@TFTPSvrMode", card.AdvancedOptions.TftpServerMode);
                    command.Parameters.AddWithValue("@TFTPSvrAddr", card.AdvancedOptions.TftpServerAddress);
                    command.Parameters.AddWithValue("@DHCPCustMode", card.AdvancedOptions.DhcpCustomOption);
                    command.Parameters.AddWithValue("@PreferHostConfig", card.AdvancedOptions.PreferHostConfig);
                    command.Parameters.AddWithValue("@EthernetSpeed", card.AdvancedOptions.EthernetSpeed);
                    command.Parameters.AddWithValue("@Duplex", card.AdvancedOptions.Duplex);
                    command.Parameters.AddWithValue("@PadShortFrame", card.AdvancedOptions.PadShortFrame);
                    command.Parameters.AddWithValue("@ShortFrame", card.AdvancedOptions.AcceptShortFrame);
                    command.Parameters.AddWithValue("@QoSMode", card.AdvancedOptions.QoSMode);
                    command.Parameters.AddWithValue("@L2UserPriority", card.AdvancedOptions.L2OtherUserPriority);
                    // The precedence and the four type-of-service flags come from the nested
                    // L3OtherToS object, which must be non-null here.
                    command.Parameters.AddWithValue("@L3Precedence", card.AdvancedOptions.L3OtherToS.Precedence);
                    command.Parameters.AddWithValue("@L3MinDelay", card.AdvancedOptions.L3OtherToS.MinDelay);
                    command.Parameters.AddWithValue("@L3MaxThroughput", card.AdvancedOptions.L3OtherToS.MaxThroughput);
                    command.Parameters.AddWithValue("@L3MaxReliability", card.AdvancedOptions.L3OtherToS.MaxReliability);
                    command.Parameters.AddWithValue("@L3MinCost", card.AdvancedOptions.L3OtherToS.MinCost);
                    command.Parameters.AddWithValue("@DiffServMode", card.AdvancedOptions.OtherDiffServMode);
                    command.Parameters.AddWithValue("@SipTransport", card.AdvancedOptions.SipTransport);
                    command.Parameters.AddWithValue("@CertPref", card.AdvancedOptions.CertificatePreference);
                    command.Parameters.AddWithValue("@RootCertFile", card.AdvancedOptions.RootCertificateFile);
                    command.Parameters.AddWithValue("@CustomCertFile", card.AdvancedOptions.CustomisedCertificateFile);
                    command.Parameters.AddWithValue("@CertFile", card.AdvancedOptions.CertificateFile);
                    command.Parameters.AddWithValue("@PrivateKeyFile", card.AdvancedOptions.PrivateKeyFile);

                    // Returns the key that ExecuteInsert reports. A SqlCeException is logged and
                    // rethrown instead, so no key is returned in that case.
                    primaryKey = dbManager.ExecuteInsert(command);
                }
            }
            catch (SqlCeException sqlCeException)
            {
                ExceptionManager.LogException(sqlCeException);
                throw;
            }

            return primaryKey;
        }

        /// <summary>
        /// voip1.Cards must already be filled, for example by VoIP1CardDA.Fill, because this method
        /// only updates existing cards and never adds one. A card with no matching row keeps its
        /// current AdvancedOptions. If several rows share a CardId, the loop overwrites the options
        /// once per row and the last row read wins.
        /// </summary>
        public static void Fill(VoIP1 voip1)
        {
            foreach(VoIP1Card card in voip1.Cards)
            {
                // Each card gets its own reader, and the using block disposes it before the next
                // card is queried.
                using (SqlCeDataReader dataReader = List(card.PrimaryKey))
                {
                    while (dataReader.Read())
                    {
                        // The advanced row's key is stored on AdvancedOptions, not on the card.
                        // The card's own key stays the VoIP1Card key used as CardId.
                        card.AdvancedOptions.PrimaryKey = dataReader.GetInt32(dataReader.GetOrdinal("PrimaryKey"));
                        card.AdvancedOptions.TftpServerMode = (TFTPServerMode)dataReader.GetByte(dataReader.GetOrdinal("TFTPSvrMode"));
                        card.AdvancedOptions.TftpServerAddress = dataReader.GetString(dataReader.GetOrdinal("TFTPSvrAddr"));
                        // Unsigned options are stored as signed ints and cast back to uint. In the
                        // default unchecked context the cast reinterprets the bits, so a stored -1
                        // reads as 4294967295.
                        card.AdvancedOptions.DhcpCustomOption = (uint)dataReader.GetInt32(dataReader.GetOrdinal("DHCPCustMode"));
                        card.AdvancedOptions.PreferHostConfig = dataReader.GetBoolean(dataReader.GetOrdinal("PreferHostConfig"));
                        card.AdvancedOptions.EthernetSpeed = (EthernetSpeed)dataReader.GetByte(dataReader.GetOrdinal("EthernetSpeed"));
                        card.AdvancedOptions.Duplex = (EthernetDuplex)dataReader.GetByte(dataReader.GetOrdinal("Duplex"));
                        card.AdvancedOptions.PadShortFrame = dataReader.GetBoolean(dataReader.GetOrdinal("PadShortFrame"));
                        card.AdvancedOptions.AcceptShortFrame = dataReader.GetBoolean(dataReader.GetOrdinal("ShortFrame"));
                        card.AdvancedOptions.QoSMode = (QoS)dataReader.GetByte(dataReader.GetOrdinal("QoSMode"));
                        card.AdvancedOptions.L2OtherUserPriority = (uint)dataReader.GetInt32(dataReader.GetOrdinal("L2UserPriority"));
                        card.AdvancedOptions.L3OtherToS.Precedence = (uint)dataReader.GetInt32(dataReader.GetOrdinal("L3Precedence"));
                        card.AdvancedOptions.L3OtherToS.MinDelay = dataReader.GetBoolean(dataReader.GetOrdinal("L3MinDelay"));
                        card.AdvancedOptions.L3OtherToS.MaxThroughput = dataReader.GetBoolean(dataReader.GetOrdinal("L3MaxThroughput"));
                        card.AdvancedOptions.L3OtherToS.MaxReliability = dataReader.GetBoolean(dataReader.GetOrdinal("L3MaxReliability"));
                        card.AdvancedOptions.L3OtherToS.MinCost = dataReader.GetBoolean(dataReader.GetOrdinal("L3MinCost"));
                        card.AdvancedOptions.OtherDiffServMode = (QoSDiffServMode)dataReader.GetByte(dataReader.GetOrdinal("DiffServMode"));
                        card.AdvancedOptions.SipTransport = (SIPTransport)dataReader.GetByte(dataReader.GetOrdinal("SipTransport"));
                        card.AdvancedOptions.CertificatePreference = (VoIP1Certificate)dataReader.GetByte(dataReader.GetOrdinal("CertPref"));
                        // The four certificate file columns are read without an IsDBNull check, so
                        // a NULL in any of them makes GetString throw instead of yielding an empty
                        // string.
                        card.AdvancedOptions.RootCertificateFile = dataReader.GetString(dataReader.GetOrdinal("RootCertFile"));
                        card.AdvancedOptions.CustomisedCertificateFile = dataReader.GetString(dataReader.GetOrdinal("CustomCertFile"));
                        card.AdvancedOptions.CertificateFile = dataReader.GetString(dataReader.GetOrdinal("CertFile"));
                        card.AdvancedOptions.PrivateKeyFile = dataReader.GetString(dataReader.GetOrdinal("PrivateKeyFile"));
                    }
                }
            }
        }

        /// <summary>
        /// Returns an open reader over the advanced rows whose CardId equals cardId. The caller
        /// owns the reader and must dispose it, as Fill does with using. CardId is not selected
        /// because the caller already knows it.
        /// </summary>
        public static SqlCeDataReader List(int cardId)
        {
            SqlCeDataReader dataReader = null;

            try
            {
                DatabaseManager dbManager = DatabaseFactory.GetDatabase("Teltetia.Database");

                string query = "SELECT [PrimaryKey],[TFTPSvrMode],[TFTPSvrAddr],[DHCPCustMode],[PreferHostConfig],[EthernetSpeed],[Duplex]" +
                  ",[PadShortFrame],[ShortFrame],[QoSMode],[L2UserPriority],[L3Precedence],[L3MinDelay],[L3MaxThroughput]" +
                  ",[L3MaxReliability],[L3MinCost],[DiffServMode],[SipTransport],[CertPref],[RootCertFile],[CustomCertFile]" +
                  ",[CertFile],[PrivateKeyFile] " +
                  "FROM [VoIP1CardAdvanced] WHERE CardId = @CardId";

                using (SqlCeCommand command = dbManager.CreateCommand(query))
                {
                    command.Parameters.AddWithValue("@CardId", cardId);

                    dataReader = dbManager.ExecuteReader(command);
                }
            }
            catch (SqlCeException sqlCeException)
            {
                ExceptionManager.LogException(sqlCeException);
                // Logging and then using a bare throw hands the caller the original exception with
                // its stack trace.
                throw;
            }

            return dataReader;
        }
        #endregion
    }
}
