/*
 * Saves and loads the per-line settings of a VoIP1 device in the VoIP1Line table: SIP
 * registration, proxy and session values, plus the live compressor-limiter and trim levels. Insert
 * binds one parameter per column from a VoIP1Line and its LiveControl, then returns the new
 * identity. Fill reads the rows that List selects for one device and adds each rebuilt line to
 * that device's Lines. Each line is linked back to the given device and to a card found in that
 * device's Cards, so those cards must be loaded before Fill.
 */
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Text;
using Teltetia.DataLayer.Database;
using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;
using Teltetia.Devices;

namespace Teltetia.DataLayer.Database
{
    static class VoIP1LineDA
    {
        /// <summary>
        /// Both line.HardwareDevice and line.VoIPCard must be non-null, since their keys are read.
        /// The new identity is returned but not written to line.PrimaryKey, so unlike
        /// UniversePreambleDA.Save the caller must store it.
        /// </summary>
        public static int Insert(VoIP1Line line)
        {
            const string sql = "INSERT INTO [VoIP1Line]" +
            "([VoIP1KeyId],[VoIP1CardKeyId],[LineNumber],[Enabled],[WelcomePromptEnabled],[ContinuousActionsEnabled],[PreambleMode],[EnablePinAccess],[SipExtension],[SipDisplayName],[SipDomain],[AuthenticationUser],[AuthenticationPassword],[ProxyAddress],[ProxyPort],[ProxyVendor],[OutboundProxyAddress],[OutboundProxyPort],[RegistrationExpiration],[SipSignalingPort],[SipT1Timer],[SipRetransmitTimeout],[SessionTimer],[SessionRefresher],[SessionExpiration],[MinSessionExpires],[Prack],[Keyword],[CompLimiter_Attack],[CompLimiter_Ratio],[CompLimiter_Release],[CompLimiter_Enabled],[CompLimiter_Threshold],[CompLimiter_SoftKnee],[LiveInputTrimLevel],[LivePreambleTrimLevel],[LivePromptTrimLevel],[LiveOutputTrimLevel],[Name],[Description])" +
            "VALUES " +
            "(@VoIP1KeyId,@VoIP1CardKeyId,@LineNumber,@Enabled,@WelcomePromptEnabled,@ContinuousActionsEnabled,@PreambleMode,@EnablePinAccess,@SipExtension,@SipDisplayName,@SipDomain,@AuthenticationUser,@AuthenticationPassword,@ProxyAddress,@ProxyPort,@ProxyVendor,@OutboundProxyAddress,@OutboundProxyPort,@RegistrationExpiration,@SipSignalingPort,@SipT1Timer,@SipRetransmitTimeout,@SessionTimer,@SessionRefresher,@SessionExpiration,@MinSessionExpires,@Prack,@Keyword,@CompLimiter_Attack,@CompLimiter_Ratio,@CompLimiter_Release,@CompLimiter_Enabled,@CompLimiter_Threshold,@CompLimiter_SoftKnee,@LiveInputTrimLevel,@LivePreambleTrimLevel,@LivePromptTrimLevel,@LiveOutputTrimLevel,@Name,@Description)";

            int identity = 0;

            try
            {
                var db = DatabaseFactory.GetDatabase("Teltetia.Database");

                using (SqlCeCommand command = db.CreateCommand(sql))
                {
                    command.Parameters.AddWithValue("@VoIP1KeyId", line.HardwareDevice.PrimaryKey);
                    command.Parameters.AddWithValue("@VoIP1CardKeyId", line.VoIPCard.PrimaryKey);
                    command.Parameters.AddWithValue("@Name", line.Name);
                    command.Parameters.AddWithValue("@Description", line.Description);
                    command.Parameters.AddWithValue("@LineNumber", line.LineNumber);
                    command.Parameters.AddWithValue("@Enabled", line.Enabled);
                    command.Parameters.AddWithValue("@WelcomePromptEnabled", line.IsWelcomePromptEnabled);
                    command.Parameters.AddWithValue("@ContinuousActionsEnabled", line.IsContinuousActionsEnabled);
                    // PreambleMode is passed as its enum value, and Fill reads it back from a byte
                    // column, so its values have to fit in 0 to 255.
                    command.Parameters.AddWithValue("@PreambleMode", line.PreambleMode);
                    command.Parameters.AddWithValue("@EnablePinAccess", line.IsPinAccessEnabled);
                    command.Parameters.AddWithValue("@SipExtension", line.SipExtension);
                    command.Parameters.AddWithValue("@SipDisplayName", line.SipDisplayName);
                    command.Parameters.AddWithValue("@SipDomain", line.SipDomain);
                    command.Parameters.AddWithValue("@AuthenticationUser", line.AuthenticationUser);
                    command.Parameters.AddWithValue("@AuthenticationPassword", line.AuthenticationPassword);
                    command.Parameters.AddWithValue("@ProxyAddress", line.ProxyAddress);
                    command.Parameters.AddWithValue("@ProxyPort", line.ProxyPort);
                    command.Parameters.AddWithValue("@ProxyVendor", line.ProxyVendor);
                    command.Parameters.AddWithValue("@OutboundProxyAddress", line.OutboundProxyAddress);
                    command.Parameters.AddWithValue("@OutboundProxyPort", line.OutboundProxyPort);
                    command.Parameters.AddWithValue("@RegistrationExpiration", line.RegistrationExpiration);
                    command.Parameters.AddWithValue("@SipSignalingPort", line.SipSignallingPort);
                    command.Parameters.AddWithValue("@SipT1Timer", line.SipT1Timer);
                    command.Parameters.AddWithValue("@SipRetransmitTimeout", line.SipRetransmitTimeout);
                    command.Parameters.AddWithValue("@SessionTimer", line.SessionTimerEnable);
                    command.Parameters.AddWithValue("@SessionRefresher", line.SessionRefresher);
                    command.Parameters.AddWithValue("@SessionExpiration", line.SessionExpiration);
                    command.Parameters.AddWithValue("@MinSessionExpires", line.SessionMinimumExpiration);
                    command.Parameters.AddWithValue("@Prack", line.Prack);
                    command.Parameters.AddWithValue("@Keyword", line.SipsKeyword);
                    // The compressor-limiter values are narrowed to float before they are stored,
                    // while Fill assigns GetDouble results straight back. So 0.1 comes back as the
                    // float nearest 0.1 widened to double, about 0.100000001, not exactly 0.1.
                    command.Parameters.AddWithValue("@CompLimiter_Attack", (float)line.LiveControl.CompLimitAttack);
                    command.Parameters.AddWithValue("@CompLimiter_Ratio", (float)line.LiveControl.CompLimitRatio);
                    command.Parameters.AddWithValue("@CompLimiter_Release", (float)line.LiveControl.CompLimitRelease);
                    command.Parameters.AddWithValue("@CompLimiter_Enabled", line.LiveControl.CompLimitEnable);
                    command.Parameters.AddWithValue("@CompLimiter_Threshold", (float)line.LiveControl.CompLimitThreshold);
                    command.Parameters.AddWithValue("@CompLimiter_SoftKnee", line.LiveControl.CompLimitSoftKnee);
                    // Trim levels are bound as they are; Fill reads them as double and casts them
                    // back to float.
                    command.Parameters.AddWithValue("@LiveInputTrimLevel", line.LiveControl.InputTrimLevel);
                    command.Parameters.AddWithValue("@LivePreambleTrimLevel", line.LiveControl.PreambleTrimLevel);
                    command.Parameters.AddWithValue("@LivePromptTrimLevel", line.LiveControl.PromptTrimLevel);
                    command.Parameters.AddWithValue("@LiveOutputTrimLevel", line.LiveControl.OutputTrimLevel);

                    // This identity is the only result of the insert; the line object itself is
                    // not touched.
                    identity = db.ExecuteInsert(command);
                }
            }
            catch (SqlCeException sqlexception)
            {
                ExceptionManager.LogException(sqlexception);
                // A bare throw rethrows the same exception with its stack trace, so identity is
                // never returned after a failure.
                throw;
            }

            return identity;
        }

        /// <summary>
        /// Adds to voip1.Lines without clearing it first, so a second call adds every row again.
        /// </summary>
        public static void Fill(VoIP1 voip1)
        {
            using (SqlCeDataReader data = List(voip1.PrimaryKey))
            {
                while (data.Read())
                {
                    VoIP1Line line = new VoIP1Line();
                    // HardwareDevice is taken from the argument instead of a column, which is why
                    // List does not select VoIP1KeyId.
                    line.HardwareDevice = voip1;

                    int voip1CardKeyId = data.GetInt32(data.GetOrdinal("VoIP1CardKeyId"));
                    // If the card key has no match in voip1.Cards, VoIPCard is left null and the
                    // read does not fail.
                    line.VoIPCard = FindVoIP1CardByPrimaryKey(voip1, voip1CardKeyId);

                    line.PrimaryKey = data.GetInt32(data.GetOrdinal("PrimaryKey"));
                    // The typed getters do not convert DBNull, so each of these columns must hold
                    // a value; a NULL Name or Description makes the read throw.
                    line.Name = data.GetString(data.GetOrdinal("Name"));
                    line.Description = data.GetString(data.GetOrdinal("Description"));
                    line.LineNumber = data.GetByte(data.GetOrdinal("LineNumber"));
                    line.Enabled = data.GetBoolean(data.GetOrdinal("Enabled"));
                    line.IsWelcomePromptEnabled = data.GetBoolean(data.GetOrdinal("WelcomePromptEnabled"));
                    line.IsContinuousActionsEnabled = data.GetBoolean(data.GetOrdinal("ContinuousActionsEnabled"));
                    // Bytes are cast straight to their enums, so a stored byte that has no named
                    // member still becomes that numeric enum value.
                    line.PreambleMode = (PreambleMode)data.GetByte(data.GetOrdinal("PreambleMode"));
                    line.IsPinAccessEnabled = data.GetBoolean(data.GetOrdinal("EnablePinAccess"));
                    line.SipExtension = data.GetString(data.GetOrdinal("SipExtension"));
                    line.SipDisplayName = data.GetString(data.GetOrdinal("SipDisplayName"));
                    line.SipDomain = data.GetString(data.GetOrdinal("SipDomain"));
                    line.AuthenticationUser = data.GetString(data.GetOrdinal("AuthenticationUser"));
                    line.AuthenticationPassword = data.GetString(data.GetOrdinal("AuthenticationPassword"));
                    line.ProxyAddress = data.GetString(data.GetOrdinal("ProxyAddress"));
                    // Unsigned properties come back through GetInt32 and a uint cast. 5060 returns
                    // as 5060, but in an unchecked context a stored -1 would become 4294967295.
                    line.ProxyPort = (uint)data.GetInt32(data.GetOrdinal("ProxyPort"));
                    line.ProxyVendor = (VoIP1ProxyVendor)data.GetByte(data.GetOrdinal("ProxyVendor"));
                    line.OutboundProxyAddress = data.GetString(data.GetOrdinal("OutboundProxyAddress"));
                    line.OutboundProxyPort = (uint)data.GetInt32(data.GetOrdinal("OutboundProxyPort"));
                    line.RegistrationExpiration = (uint)data.GetInt32(data.GetOrdinal("RegistrationExpiration"));
                    line.SipSignallingPort = (uint)data.GetInt32(data.GetOrdinal("SipSignalingPort"));
                    line.SipT1Timer = (uint)data.GetInt32(data.GetOrdinal("SipT1Timer"));
                    line.SipRetransmitTimeout = (uint)data.GetInt32(data.GetOrdinal("SipRetransmitTimeout"));
                    line.SessionTimerEnable = data.GetBoolean(data.GetOrdinal("SessionTimer"));
                    line.SessionRefresher = (VoIP1SessionRefresher)data.GetByte(data.GetOrdinal("SessionRefresher"));
                    line.SessionExpiration = (uint)data.GetInt32(data.GetOrdinal("SessionExpiration"));
                    line.SessionMinimumExpiration = (uint)data.GetInt32(data.GetOrdinal("MinSessionExpires"));
                    line.Prack = (VoIP1Prack)data.GetByte(data.GetOrdinal("Prack"));
                    line.SipsKeyword = data.GetString(data.GetOrdinal("Keyword"));
                    
                    // LiveControl is written through here, not created, so a new VoIP1Line must
                    // already hold one after construction.
                    line.LiveControl.CompLimitAttack = data.GetDouble(data.GetOrdinal("CompLimiter_Attack"));
                    line.LiveControl.CompLimitRatio = data.GetDouble(data.GetOrdinal("CompLimiter_Ratio"));
                    line.LiveControl.CompLimitRelease = data.GetDouble(data.GetOrdinal("CompLimiter_Release"));
                    line.LiveControl.CompLimitEnable = data.GetBoolean(data.GetOrdinal("CompLimiter_Enabled"));
                    line.LiveControl.CompLimitThreshold = data.GetDouble(data.GetOrdinal("CompLimiter_Threshold"));
                    line.LiveControl.CompLimitSoftKnee = data.GetBoolean(data.GetOrdinal("CompLimiter_SoftKnee"));
                    line.LiveControl.InputTrimLevel = (float)data.GetDouble(data.GetOrdinal("LiveInputTrimLevel"));
                    line.LiveControl.PreambleTrimLevel = (float)data.GetDouble(data.GetOrdinal("LivePreambleTrimLevel"));
                    line.LiveControl.PromptTrimLevel = (float)data.GetDouble(data.GetOrdinal("LivePromptTrimLevel"));
                    line.LiveControl.OutputTrimLevel = (float)data.GetDouble(data.GetOrdinal("LiveOutputTrimLevel"));
                                                
                    // Lines are added in the order the reader returns them, and this query has no
                    // ORDER BY to fix that order.
                    voip1.Lines.Add(line);
                }
            }
        }

        /// <summary>
        /// Selects every line whose VoIP1KeyId equals the given device key. The reader is left open
        /// for the caller, and Fill disposes it in its using block.
        /// </summary>
        public static SqlCeDataReader List(int voip1KeyId)
        {
            const string sql = "SELECT [PrimaryKey],[VoIP1CardKeyId],[LineNumber],[Enabled],[WelcomePromptEnabled],[ContinuousActionsEnabled],[PreambleMode],[EnablePinAccess],[SipExtension],[SipDisplayName],[SipDomain],[AuthenticationUser],[AuthenticationPassword],[ProxyAddress],[ProxyPort],[ProxyVendor],[OutboundProxyAddress],[OutboundProxyPort],[RegistrationExpiration],[SipSignalingPort],[SipT1Timer],[SipRetransmitTimeout],[SessionTimer],[SessionRefresher],[SessionExpiration],[MinSessionExpires],[Prack],[Keyword],[CompLimiter_Attack],[CompLimiter_Ratio],[CompLimiter_Release],[CompLimiter_Enabled],[CompLimiter_Threshold],[CompLimiter_SoftKnee],[LiveInputTrimLevel],[LivePreambleTrimLevel],[LivePromptTrimLevel],[LiveOutputTrimLevel],[Name],[Description] FROM [VoIP1Line] WHERE VoIP1KeyId = @VoIP1KeyId";

            SqlCeDataReader reader = null;

            try
            {
                var db = DatabaseFactory.GetDatabase("Teltetia.Database");
                using(SqlCeCommand command = db.CreateCommand(sql))
                {
                    command.Parameters.AddWithValue("@VoIP1KeyId", voip1KeyId);
                    reader = db.ExecuteReader(command);
                }
            }
            catch (SqlCeException sqlexception)
            {
                ExceptionManager.LogException(sqlexception);
                throw;
            }

            return reader;
        }

        /// <summary>
        /// Scans the cards in order and returns the first whose PrimaryKey matches, or null when
        /// none does, including when Cards is empty.
        /// </summary>
        private static VoIP1Card FindVoIP1CardByPrimaryKey(VoIP1 voip1, int primaryKey)
        {
            foreach (VoIP1Card voip1card in voip1.Cards)
            {
                if (voip1card.PrimaryKey == primaryKey)
                {
                    return voip1card;
                }
            }

            return null;
        }
    }
}
