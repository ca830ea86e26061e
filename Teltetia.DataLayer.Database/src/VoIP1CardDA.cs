/*
 * Stores and reloads the per-card network and time-synchronisation settings of a VoIP1 device in
 * the VoIP1Card table, with one row per card linked by DeviceId. Insert turns the card's IP
 * addresses into strings and writes an empty SynchronisedTime as NULL. Fill reverses both steps,
 * parsing each address and turning NULL back into an empty string. Fill also creates the VoIP1Card
 * objects and attaches them to the device, which VoIP1CardAdvancedDA.Fill needs before it can add
 * each card's advanced options.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Net;
using System.Text;

using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    internal static class VoIP1CardDA
    {
        #region Public Methods

        /// <summary>
        /// The card's HardwareDevice must be set, because its PrimaryKey becomes DeviceId, the
        /// column List filters on when reloading.
        /// </summary>
        public static int Insert(VoIP1Card card)
        {
            int primaryKey = 0;

            try
            {
                DatabaseManager dbManager = DatabaseFactory.GetDatabase("Teltetia.Database");

                string query = "INSERT INTO [VoIP1Card]" +
                  "([DeviceId],[CardNo],[VLAN],[VLANID],[DHCP],[Domain],[IPAddress]" +
                  ",[SubNetMask],[Gateway],[PrimaryDNS],[ScondaryDNS],[TimeSyncMode]" +
                  ",[SNTP],[TimeSyncInterval],[DaylightSaving],[TimeZone],[SynchronisedTime])" +
                  "VALUES (@DeviceId,@CardNo,@VLAN,@VLANID,@DHCP,@Domain,@IPAddress" +
                  ",@SubNetMask,@Gateway,@PrimaryDNS,@ScondaryDNS,@TimeSyncMode"+
                  ",@SNTP,@TimeSyncInterval,@DaylightSaving,@TimeZone,@SynchronisedTime)";

                using (SqlCeCommand command = dbManager.CreateCommand(query))
                {
                    command.Parameters.AddWithValue("@DeviceId", card.HardwareDevice.PrimaryKey);
                    command.Parameters.AddWithValue("@CardNo", card.CardNumber);
                    command.Parameters.AddWithValue("@VLAN", card.VlanEnable);
                    command.Parameters.AddWithValue("@VLANID", card.VlanId);
                    command.Parameters.AddWithValue("@DHCP", card.DhcpEnable);
                    command.Parameters.AddWithValue("@Domain", card.Domain);
                    // Each address is stored as its ToString text, so IPAddress, SubnetMask,
                    // Gateway, PrimaryDns and SecondaryDns must all be non-null. Fill reads them
                    // back with IPAddress.TryParse.
                    command.Parameters.AddWithValue("@IPAddress", card.IPAddress.ToString());
                    command.Parameters.AddWithValue("@SubNetMask", card.SubnetMask.ToString());
                    command.Parameters.AddWithValue("@Gateway", card.Gateway.ToString());
                    command.Parameters.AddWithValue("@PrimaryDNS", card.PrimaryDns.ToString());
                    command.Parameters.AddWithValue("@ScondaryDNS", card.SecondaryDns.ToString());
                    command.Parameters.AddWithValue("@TimeSyncMode", card.TimeSynchronisationMode);
                    command.Parameters.AddWithValue("@SNTP", card.SntpAddress);
                    command.Parameters.AddWithValue("@TimeSyncInterval", card.TimeSynchronisationInterval);
                    command.Parameters.AddWithValue("@DaylightSaving", card.DaylightSavingEnable);
                    command.Parameters.AddWithValue("@TimeZone", card.TimeZone);
                    // A null or empty SynchronisedTime is written as NULL, so after a reload
                    // either one comes back as string.Empty.
                    if (String.IsNullOrEmpty(card.SynchronisedTime))
                    {
                        command.Parameters.AddWithValue("@SynchronisedTime", DBNull.Value);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@SynchronisedTime", card.SynchronisedTime);
                    }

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
        /// Cards are appended to voip1.Cards without clearing it. Each new card points back at
        /// voip1 through HardwareDevice, so a later Insert writes the same DeviceId.
        /// </summary>
        public static void Fill(VoIP1 voip1)
        {
            using (SqlCeDataReader dataReader = List(voip1.PrimaryKey))
            {
                while (dataReader.Read())
                {
                    VoIP1Card card = new VoIP1Card();

                    card.HardwareDevice = voip1;
                    card.PrimaryKey = dataReader.GetInt32(dataReader.GetOrdinal("PrimaryKey"));
                    // CardNo is read as an int and narrowed to byte. In the default unchecked
                    // context only the low eight bits survive, so a stored 300 would read as 44.
                    card.CardNumber = (byte)dataReader.GetInt32(dataReader.GetOrdinal("CardNo"));
                    card.VlanEnable = dataReader.GetBoolean(dataReader.GetOrdinal("VLAN"));
                    card.VlanId = (uint)dataReader.GetInt32(dataReader.GetOrdinal("VLANID"));
                    card.DhcpEnable = dataReader.GetBoolean(dataReader.GetOrdinal("DHCP"));
                    card.Domain = dataReader.GetString(dataReader.GetOrdinal("Domain"));

                    string ipAddress = dataReader.GetString(dataReader.GetOrdinal("IPAddress"));
                    IPAddress address;
                    // An address is assigned only when TryParse succeeds, so text that does not
                    // parse leaves the property at whatever the new VoIP1Card started with. The
                    // same address variable is reused for all five fields because each one is used
                    // right after parsing.
                    if (IPAddress.TryParse(ipAddress, out address))
                    {
                        card.IPAddress = address;
                    }
                    ipAddress = dataReader.GetString(dataReader.GetOrdinal("SubNetMask"));
                    if (IPAddress.TryParse(ipAddress, out address))
                    {
                        card.SubnetMask = address;
                    }
                    ipAddress = dataReader.GetString(dataReader.GetOrdinal("Gateway"));
                    if (IPAddress.TryParse(ipAddress, out address))
                    {
                        card.Gateway = address;
                    }
                    ipAddress = dataReader.GetString(dataReader.GetOrdinal("PrimaryDNS"));
                    if (IPAddress.TryParse(ipAddress, out address))
                    {
                        card.PrimaryDns = address;
                    }
                    ipAddress = dataReader.GetString(dataReader.GetOrdinal("ScondaryDNS"));
                    if (IPAddress.TryParse(ipAddress, out address))
                    {
                        card.SecondaryDns = address;
                    }

                    // TimeSyncMode is read with GetByte and cast to the Devices enum, the reverse
                    // of Insert passing the enum value.
                    card.TimeSynchronisationMode = (Devices.TimeSynchronisationMode)dataReader.GetByte(dataReader.GetOrdinal("TimeSyncMode"));
                    card.SntpAddress = dataReader.GetString(dataReader.GetOrdinal("SNTP"));
                    card.TimeSynchronisationInterval = (uint)dataReader.GetInt32(dataReader.GetOrdinal("TimeSyncInterval"));
                    card.DaylightSavingEnable = dataReader.GetBoolean(dataReader.GetOrdinal("DaylightSaving"));
                    // TimeZone is kept as a signed int, unlike the interval and the VLAN id, which
                    // are cast to uint.
                    card.TimeZone = dataReader.GetInt32(dataReader.GetOrdinal("TimeZone"));
                    // string.Empty is the value for a NULL SynchronisedTime, which matches Insert
                    // writing an empty value as NULL.
                    card.SynchronisedTime = string.Empty;

                    if (!dataReader.IsDBNull(dataReader.GetOrdinal("SynchronisedTime")))
                    {
                        card.SynchronisedTime = dataReader.GetString(dataReader.GetOrdinal("SynchronisedTime"));
                    }

                    voip1.Cards.Add(card);
                }
            }
        }

        /// <summary>
        /// Returns an open reader over every card row of the given device. The caller owns the
        /// reader and must dispose it, as Fill does. There is no ORDER BY, so cards come back in
        /// whatever order the database returns them.
        /// </summary>
        public static SqlCeDataReader List(int voip1Id)
        {
            SqlCeDataReader dataReader = null;

            try
            {
                DatabaseManager dbManager = DatabaseFactory.GetDatabase("Teltetia.Database");

                string query = "SELECT [PrimaryKey],[CardNo],[VLAN],[VLANID],[DHCP],[Domain],[IPAddress]" +
                  ",[SubNetMask],[Gateway],[PrimaryDNS],[ScondaryDNS],[TimeSyncMode],[SNTP]" +
                  ",[TimeSyncInterval],[DaylightSaving],[SynchronisedTime],[TimeZone] " +
                  "FROM [VoIP1Card] WHERE DeviceId = @DeviceId";

                using (SqlCeCommand command = dbManager.CreateCommand(query))
                {
                    command.Parameters.AddWithValue("@DeviceId", voip1Id);

                    dataReader = dbManager.ExecuteReader(command);
                }
            }
            catch (SqlCeException sqlCeException)
            {
                ExceptionManager.LogException(sqlCeException);
                throw;
            }

            return dataReader;
        }
        #endregion
    }
}
