/*
 * Copies MS1 devices between in-memory World objects and the MessageBox table of a SQL Server
 * Compact database, one row per device, filtered by WorldId. Save walks a world's devices and
 * calls Insert for each one to get the new row key. It then hands that key to the other
 * data-access classes, which store the device's pin-group links, preambles, VoIP prompts, routes,
 * extensions, e-mail notifications and, on request, its compiled configuration. Fill works the
 * other way: List runs a SELECT for one world, and Fill turns each row into a new MS1 appended to
 * world.MS1s. Insert and Fill share a convention for many optional columns: a zero number or an
 * empty string is written as NULL, and on read a NULL is either skipped or replaced with a
 * default.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Text;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// Stateless and internal to the data layer. Every call asks DatabaseFactory for the database
    /// by the same configured name, "Teltetia.Database", so the methods share nothing but that
    /// database.
    /// </summary>
    internal static class MS1DA
    {
        /// <summary>
        /// Inserts rows only and never updates or deletes, so each call adds a new MessageBox row
        /// for every device in the world. The universe argument is used only by the
        /// compiled-configuration writers. needToSaveCompiledConfiguration decides whether those
        /// writers run after each device's table rows are stored.
        /// </summary>
        public static void Save(Universe universe, World world, bool needToSaveCompiledConfiguration)
        {
            // All per-device work happens inside this loop, so device N's rows and its compiled
            // files are finished before device N+1 is inserted.
            foreach (var ms1 in world.MS1s)
            {
                // This must come first. Every child insert below takes ms1.PrimaryKey as its
                // owning key, so the key has to be the one the database just assigned and not
                // whatever value the object held before.
                ms1.PrimaryKey = MS1DA.Insert(ms1);

                // Pin Groups.
                foreach (var pinGroup in ms1.PinGroups)
                {
                    // Only stores the link between the device and each pin group. It relies on
                    // pinGroup.PrimaryKey already holding that group's database key, because the
                    // group itself is not inserted here.
                    MS1PinDA.AddPinGroupToMS1(ms1.PrimaryKey, pinGroup.PrimaryKey);
                }

                // Each preamble's new key is written back onto the object, so the in-memory model
                // matches the stored rows after Save returns.
                foreach (var preamble in ms1.Preambles)
                {
                    // A preamble with no audio file is stored with audio key 0 rather than
                    // failing. The device type goes along with the MS1 key.
                    preamble.PrimaryKey = DevicePreambleDA.Insert(ms1.PrimaryKey, ms1.DeviceType, preamble.AudioFile != null ? preamble.AudioFile.PrimaryKey : 0, preamble.MinPriority, preamble.MaxPriority);
                }

                // Same pattern as preambles: a missing AudioFile becomes key 0, and the returned
                // key replaces the prompt's PrimaryKey.
                foreach (var voipPrompt in ms1.VoIPPrompts)
                {
                    voipPrompt.PrimaryKey = VoipPromptDA.Insert(ms1.PrimaryKey, voipPrompt.AudioFile != null ? voipPrompt.AudioFile.PrimaryKey : 0, voipPrompt.PromptName, voipPrompt.PromptNumber);
                }

                foreach (var voIPRoute in ms1.VoIPRoutes)
                {
                    // Routes need no null checks here. Network, mask and gateway are passed
                    // through as they are.
                    voIPRoute.PrimaryKey = VoIPRouteDA.Insert(ms1.PrimaryKey, voIPRoute.Network, voIPRoute.SubnetMask, voIPRoute.Gateway);
                }

                // Extensions point at a page code rather than an audio file. When no page code is
                // mapped, 0 is stored in its place.
                foreach (var voIPExtension in ms1.VoIPExtensions)
                {
                    // The argument order is Extension first, then the MS1 key. This differs from
                    // the sibling inserts, so a new argument must be added at the matching
                    // position in VoIPExtensionDA.Insert.
                    voIPExtension.PrimaryKey = VoIPExtensionDA.Insert(voIPExtension.Extension, ms1.PrimaryKey, voIPExtension.MappedPageCode != null ? voIPExtension.MappedPageCode.PrimaryKey : 0, voIPExtension.IsPinAccessEnabled, voIPExtension.IsWelcomePromptEnabled, voIPExtension.IsPageNowPromptEnabled, voIPExtension.IsPageRecordedPromptEnabled, voIPExtension.IsTransmitPageAfterHangUp, voIPExtension.IsContinuousPaging, voIPExtension.IsConferenceSyncRequired, voIPExtension.RingDuration);
                }

                // Notifications hang off ms1.Email, not ms1 itself, but they are still keyed by
                // the MS1 row. GetSources() is evaluated for each notification at save time.
                foreach (var emailNotification in ms1.Email.EmailNotifications)
                {
                    emailNotification.PrimaryKey = EmailNotificationDA.Insert(ms1.PrimaryKey, emailNotification.SourceEmail, emailNotification.DestinationEmail, emailNotification.Frequency, emailNotification.GetSources(), emailNotification.Attachment);
                }

                // When the flag is false, only the database rows are written for this device, and
                // these four writers are skipped entirely.
                if (needToSaveCompiledConfiguration)
                {
                    // The first three writers receive the universe as well as the device.
                    // InterworldLivePagingDA receives only the device. All four run after the
                    // device's rows exist, so any keys they read from ms1 are already set.
                    VOIPPromptListDA.Save(universe, ms1);
                    EmailNotificationConfigFileDA.Save(universe, ms1);
                    RS232ConfigDA.Save(universe, ms1);
                    InterworldLivePagingDA.Save(ms1);
                }
            }
        }

        /// <summary>
        /// Loads every MessageBox row for world.PrimaryKey and appends one MS1 per row to
        /// world.MS1s. Existing entries are not cleared, so calling this twice on the same world
        /// lists each device twice. Only the MessageBox columns are loaded here. Pin groups start
        /// as an empty list, and the child rows written by Save are not read back by this method.
        /// </summary>
        public static void Fill(World world)
        {
            // The using block disposes the reader that List hands over. The caller owns it, and
            // closing it here frees the connection resources it holds.
            using (var sqlCeDataReader = MS1DA.List(world.PrimaryKey))
            {
                // Zero rows simply leave world.MS1s as it was.
                while (sqlCeDataReader.Read())
                {
                    // Every column is looked up by name through GetOrdinal, so the SELECT's column
                    // order in List does not matter, but each name here must appear in that
                    // SELECT. Columns read without an IsDBNull guard must be non-NULL in the
                    // table. A typed getter on a NULL value, or on a column of another SQL type,
                    // throws and aborts the whole load.
                    var ms1 = new MS1();
                    // The back-reference is set before anything else, so code running inside the
                    // MS1 setters can already reach its world.
                    ms1.World = world;
                    ms1.Description = sqlCeDataReader.GetString(sqlCeDataReader.GetOrdinal("Description"));
                    // A NULL address leaves the property at the value a new MS1 starts with. This
                    // matches Insert, which writes NULL when the address's string form is empty.
                    if (!sqlCeDataReader.IsDBNull(sqlCeDataReader.GetOrdinal("ControlIPAddress")))
                    {
                        ms1.ControlIPAddress = Utilities.ParseIPAddress(sqlCeDataReader.GetString(sqlCeDataReader.GetOrdinal("ControlIPAddress")));
                    }
                    // Read unguarded, so UseDedicatedLiwpPort must never be NULL.
                    ms1.UseDedicatedLiveInterworldPagingPort = sqlCeDataReader.GetBoolean(sqlCeDataReader.GetOrdinal("UseDedicatedLiwpPort"));
                    if (!sqlCeDataReader.IsDBNull(sqlCeDataReader.GetOrdinal("Lan4GatewayIPAddress")))
                    {
                        ms1.Lan4GatewayIPAddress = Utilities.ParseIPAddress(sqlCeDataReader.GetString(sqlCeDataReader.GetOrdinal("Lan4GatewayIPAddress")));
                    }
                    if (!sqlCeDataReader.IsDBNull(sqlCeDataReader.GetOrdinal("Lan4IPAddress")))
                    {
                        ms1.Lan4IPAddress = Utilities.ParseIPAddress(sqlCeDataReader.GetString(sqlCeDataReader.GetOrdinal("Lan4IPAddress")));
                    }
                    if (!sqlCeDataReader.IsDBNull(sqlCeDataReader.GetOrdinal("Lan4SubNetMaskIPAddress")))
                    {
                        ms1.Lan4SubNetMaskIPAddress = Utilities.ParseIPAddress(sqlCeDataReader.GetString(sqlCeDataReader.GetOrdinal("Lan4SubNetMaskIPAddress")));
                    }
                    ms1.Name = sqlCeDataReader.GetString(sqlCeDataReader.GetOrdinal("Name"));
                    // The Id column must be a tinyint because GetByte is used. The device id is
                    // therefore limited to 0 to 255.
                    ms1.Id = sqlCeDataReader.GetByte(sqlCeDataReader.GetOrdinal("Id"));
                    ms1.NumberOfPlaybackChannels = sqlCeDataReader.GetInt32(sqlCeDataReader.GetOrdinal("NumberOfPlaybackChannels"));
                    // MessageBoxId is the key the database assigned when Insert ran. It becomes
                    // ms1.PrimaryKey, which the child tables are keyed by.
                    ms1.PrimaryKey = sqlCeDataReader.GetInt32(sqlCeDataReader.GetOrdinal("MessageBoxId"));
                    // Bundle1 is the only bundle column read back. Insert writes Bundle2 to
                    // Bundle8 as well, but this method leaves those properties as a new MS1 has
                    // them.
                    if (!sqlCeDataReader.IsDBNull(sqlCeDataReader.GetOrdinal("Bundle1")))
                    {
                        // The stored Int32 is narrowed with Convert.ToUInt16, which checks the
                        // range. For example, 5000 becomes 5000, but 70000 or -1 throws
                        // OverflowException. NULL, which Insert writes when BaseBundle is 0,
                        // leaves BaseBundle at its initial value.
                        ms1.BaseBundle = Convert.ToUInt16(sqlCeDataReader.GetInt32(sqlCeDataReader.GetOrdinal("Bundle1")));
                    }
                    ms1.VoipEnabled = sqlCeDataReader.GetBoolean(sqlCeDataReader.GetOrdinal("VoipEnabled"));
                    ms1.Voip.AllowNonStandardG726 = sqlCeDataReader.GetBoolean(sqlCeDataReader.GetOrdinal("AllowNonStandardG726"));
                    ms1.Voip.PinCodeEnabled = sqlCeDataReader.GetBoolean(sqlCeDataReader.GetOrdinal("PinCodesEnabled"));
                    ms1.Voip.UseDedicatedVoIPPort = sqlCeDataReader.GetBoolean(sqlCeDataReader.GetOrdinal("UseDedicatedVoIPPort"));
                    if (!sqlCeDataReader.IsDBNull(sqlCeDataReader.GetOrdinal("VoipAddress")))
                    {
                        ms1.Voip.IPAddress = Utilities.ParseIPAddress(sqlCeDataReader.GetString(sqlCeDataReader.GetOrdinal("VoipAddress")));
                    }
                    if (!sqlCeDataReader.IsDBNull(sqlCeDataReader.GetOrdinal("VoipNetMask")))
                    {
                        ms1.Voip.NetMask = Utilities.ParseIPAddress(sqlCeDataReader.GetString(sqlCeDataReader.GetOrdinal("VoipNetMask")));
                    }
                    if (!sqlCeDataReader.IsDBNull(sqlCeDataReader.GetOrdinal("VoipGateway")))
                    {
                        ms1.Voip.Gateway = Utilities.ParseIPAddress(sqlCeDataReader.GetString(sqlCeDataReader.GetOrdinal("VoipGateway")));
                    }
                    // Insert stores an empty user name as NULL. Mapping NULL back to String.Empty
                    // here makes an empty name survive the round trip as empty rather than null.
                    // The same holds for the password below.
                    ms1.Voip.UserName = sqlCeDataReader.IsDBNull(sqlCeDataReader.GetOrdinal("UserName")) ? String.Empty : sqlCeDataReader.GetString(sqlCeDataReader.GetOrdinal("UserName"));
                    ms1.Voip.Password = sqlCeDataReader.IsDBNull(sqlCeDataReader.GetOrdinal("Password")) ? String.Empty : sqlCeDataReader.GetString(sqlCeDataReader.GetOrdinal("Password"));
                    ms1.Voip.AllowCallFromAnyUser = sqlCeDataReader.GetBoolean(sqlCeDataReader.GetOrdinal("AllowCallFromAnyUser"));
                    // CallLimit is read as a byte and is never NULL, because Insert writes it
                    // unconditionally, including 0.
                    ms1.Voip.CallLimit = sqlCeDataReader.GetByte(sqlCeDataReader.GetOrdinal("CallLimit"));
                    ms1.Voip.Qualify = sqlCeDataReader.GetBoolean(sqlCeDataReader.GetOrdinal("Qualify"));
                    ms1.Voip.CanInvite = sqlCeDataReader.GetBoolean(sqlCeDataReader.GetOrdinal("CanInvite"));
                    // The byte is cast straight to the enum with no range check. A stored value
                    // with no named member still loads, as an unnamed enum value. The same applies
                    // to DtmfMode, Qos, the DSCP fields and the other enum casts below.
                    ms1.Voip.Insecure = (Insecure)sqlCeDataReader.GetByte(sqlCeDataReader.GetOrdinal("Insecure"));
                    // The registration times, SipT1Timer, RtpTimeout and MaxJitterBuffer all
                    // follow one rule. Insert turns 0 into NULL, and here NULL is skipped, so the
                    // property keeps whatever the new Voip object was built with. If that initial
                    // value is not 0, a saved 0 will not load back as 0.
                    if (!sqlCeDataReader.IsDBNull(sqlCeDataReader.GetOrdinal("MaxRegistrationTime")))
                    {
                        ms1.Voip.MaxRegistrationTime = sqlCeDataReader.GetInt32(sqlCeDataReader.GetOrdinal("MaxRegistrationTime"));
                    }
                    if (!sqlCeDataReader.IsDBNull(sqlCeDataReader.GetOrdinal("MinRegistrationTime")))
                    {
                        ms1.Voip.MinRegistrationTime = sqlCeDataReader.GetInt32(sqlCeDataReader.GetOrdinal("MinRegistrationTime"));
                    }
                    if (!sqlCeDataReader.IsDBNull(sqlCeDataReader.GetOrdinal("DefaultRegistrationTime")))
                    {
                        ms1.Voip.DefaultRegistrationTime = sqlCeDataReader.GetInt32(sqlCeDataReader.GetOrdinal("DefaultRegistrationTime"));
                    }
                    if (!sqlCeDataReader.IsDBNull(sqlCeDataReader.GetOrdinal("SipT1Timer")))
                    {
                        ms1.Voip.SipT1Timer = sqlCeDataReader.GetInt32(sqlCeDataReader.GetOrdinal("SipT1Timer"));
                    }
                    if (!sqlCeDataReader.IsDBNull(sqlCeDataReader.GetOrdinal("RtpTimeout")))
                    {
                        ms1.Voip.RtpTimeout = sqlCeDataReader.GetInt32(sqlCeDataReader.GetOrdinal("RtpTimeout"));
                    }
                    ms1.Voip.DtmfMode = (DualToneMultiFrequency)sqlCeDataReader.GetByte(sqlCeDataReader.GetOrdinal("DtmfMode"));
                    if (!sqlCeDataReader.IsDBNull(sqlCeDataReader.GetOrdinal("MaxJitterBuffer")))
                    {
                        ms1.Voip.MaxJitterBuffer = sqlCeDataReader.GetInt32(sqlCeDataReader.GetOrdinal("MaxJitterBuffer"));
                    }
                    ms1.Voip.SendCompactS1Headers = sqlCeDataReader.GetBoolean(sqlCeDataReader.GetOrdinal("SendCompactS1Headers"));
                    ms1.Voip.Qos = (QoS)sqlCeDataReader.GetByte(sqlCeDataReader.GetOrdinal("Qos"));
                    ms1.Voip.IpPrecedence = sqlCeDataReader.GetByte(sqlCeDataReader.GetOrdinal("IpPrecedence"));
                    ms1.Voip.LowDelay = sqlCeDataReader.GetBoolean(sqlCeDataReader.GetOrdinal("LowDelay"));
                    ms1.Voip.Reliability = sqlCeDataReader.GetBoolean(sqlCeDataReader.GetOrdinal("Reliability"));
                    ms1.Voip.MaxThroughput = sqlCeDataReader.GetBoolean(sqlCeDataReader.GetOrdinal("MaxThroughput"));
                    ms1.Voip.MinCost = sqlCeDataReader.GetBoolean(sqlCeDataReader.GetOrdinal("MinCost"));
                    ms1.Voip.DscpForRtp = (DifferentiatedServicesCodePoint)sqlCeDataReader.GetByte(sqlCeDataReader.GetOrdinal("DscpForRtp"));
                    ms1.Voip.DscpForSignaling = (DifferentiatedServicesCodePoint)sqlCeDataReader.GetByte(sqlCeDataReader.GetOrdinal("DscpForSignaling"));
                    // Codecs are stored as one string. AllowedCodecsToString on save and
                    // AllowedCodecsFromString on load must stay in step for the list to
                    // round-trip. NULL skips the call and leaves the default codec set.
                    if (!sqlCeDataReader.IsDBNull(sqlCeDataReader.GetOrdinal("AllowedCodecs")))
                    {
                        ms1.Voip.AllowedCodecsFromString(sqlCeDataReader.GetString(sqlCeDataReader.GetOrdinal("AllowedCodecs")));
                    }
                    ms1.Voip.DtmfTones = sqlCeDataReader.IsDBNull(sqlCeDataReader.GetOrdinal("DtmfTones")) ? String.Empty : sqlCeDataReader.GetString(sqlCeDataReader.GetOrdinal("DtmfTones"));
                    // Unlike the other guarded columns, a NULL timeout is not skipped. It is
                    // replaced with VoIPDefaultSettings.DtmfTonesWaitTimeout, narrowed to a byte,
                    // so the property always receives a value here.
                    ms1.Voip.DtmfTonesWaitTimeout = sqlCeDataReader.IsDBNull(sqlCeDataReader.GetOrdinal("DtmfTonesWaitTimeout")) ? (byte)VoIPDefaultSettings.DtmfTonesWaitTimeout : sqlCeDataReader.GetByte(sqlCeDataReader.GetOrdinal("DtmfTonesWaitTimeout"));
                    // A fresh empty list is assigned here. Pin-group membership is not loaded by
                    // this method, so any links Save stored are not restored on this path.
                    ms1.PinGroups = new BaseList<PinGroup>();
                    ms1.Email.EmailNotificationEnabled = sqlCeDataReader.GetBoolean(sqlCeDataReader.GetOrdinal("EmailNotificationEnabled"));
                    // EmailTransmissionMethod is read as a 16-bit integer, so the column must be a
                    // smallint for GetInt16 to succeed.
                    ms1.Email.EmailTransmissionMethod = (EmailTransmissionMethods)sqlCeDataReader.GetInt16(sqlCeDataReader.GetOrdinal("EmailTransmissionMethod"));
                    if (!sqlCeDataReader.IsDBNull(sqlCeDataReader.GetOrdinal("SMTPServer")))
                    {
                        ms1.Email.SMTPServer = sqlCeDataReader.GetString(sqlCeDataReader.GetOrdinal("SMTPServer"));
                    }
                    if (!sqlCeDataReader.IsDBNull(sqlCeDataReader.GetOrdinal("SMTPUsername")))
                    {
                        ms1.Email.SMTPUsername = sqlCeDataReader.GetString(sqlCeDataReader.GetOrdinal("SMTPUsername"));
                    }
                    if (!sqlCeDataReader.IsDBNull(sqlCeDataReader.GetOrdinal("SMTPPassword")))
                    {
                        ms1.Email.SMTPPassword = sqlCeDataReader.GetString(sqlCeDataReader.GetOrdinal("SMTPPassword"));
                    }
                    ms1.Email.UseSMTPAuthentication = sqlCeDataReader.GetBoolean(sqlCeDataReader.GetOrdinal("UseSMTPAuthentication"));
                    ms1.Email.UseNonStandardSMTPPort = sqlCeDataReader.GetBoolean(sqlCeDataReader.GetOrdinal("UseNonStandardSMTPPort"));
                    // SMTPPort is read even when UseNonStandardSMTPPort is false, so the stored
                    // port is kept whichever way the flag points.
                    ms1.Email.SMTPPort = sqlCeDataReader.GetInt32(sqlCeDataReader.GetOrdinal("SMTPPort"));
                    ms1.RS232Enabled = sqlCeDataReader.GetBoolean(sqlCeDataReader.GetOrdinal("RS232Enabled"));
                    // The serial settings are stored as plain integers. StopBits, Parity and
                    // Handshake are System.IO.Ports enums, and their numeric values are what the
                    // columns hold.
                    ms1.RS232Settings.BaudRate = (BaudRate)sqlCeDataReader.GetInt32(sqlCeDataReader.GetOrdinal("BaudRate"));
                    ms1.RS232Settings.StopBits = (System.IO.Ports.StopBits)sqlCeDataReader.GetInt32(sqlCeDataReader.GetOrdinal("StopBits"));
                    ms1.RS232Settings.Parity = (System.IO.Ports.Parity)sqlCeDataReader.GetInt32(sqlCeDataReader.GetOrdinal("Parity"));
                    ms1.RS232Settings.DataBits = (DataBits)sqlCeDataReader.GetInt32(sqlCeDataReader.GetOrdinal("DataBits"));
                    ms1.RS232Settings.FlowControl = (System.IO.Ports.Handshake)sqlCeDataReader.GetInt32(sqlCeDataReader.GetOrdinal("FlowControl"));
                    ms1.PreambleMode = (PreambleMode)sqlCeDataReader.GetByte(sqlCeDataReader.GetOrdinal("PreambleMode"));
                    ms1.IsExtendedHardware = sqlCeDataReader.GetBoolean(sqlCeDataReader.GetOrdinal("IsExtendedHardware"));
                    // The live interworld paging jitter and priority settings are stored as signed
                    // int or tinyint columns and cast to uint. In the default unchecked context, a
                    // stored Int32 of -1 would arrive as 4294967295.
                    ms1.AdvancedLiveInterworldPagingConfig.JitterBufferMode = (JitterBufferMode)sqlCeDataReader.GetByte(sqlCeDataReader.GetOrdinal("LIWPJitterBufferMode"));
                    ms1.AdvancedLiveInterworldPagingConfig.JitterBufferMaxSize = (uint)sqlCeDataReader.GetInt32(sqlCeDataReader.GetOrdinal("LIWPJitterMaxBuffer"));
                    ms1.AdvancedLiveInterworldPagingConfig.JitterBufferResyncThreshold = (uint)sqlCeDataReader.GetInt32(sqlCeDataReader.GetOrdinal("LIWPJitterResyncThreshold"));
                    ms1.AdvancedLiveInterworldPagingConfig.JitterBufferTargetExtra = (uint)sqlCeDataReader.GetInt32(sqlCeDataReader.GetOrdinal("LIWPJitterTargetExtra"));
                    ms1.AdvancedLiveInterworldPagingConfig.SipL2CoSPriority = (uint)sqlCeDataReader.GetByte(sqlCeDataReader.GetOrdinal("LIWPSipL2CoSPriority"));
                    ms1.AdvancedLiveInterworldPagingConfig.SipL3QoSDiffserv = (QoSDiffServMode)sqlCeDataReader.GetByte(sqlCeDataReader.GetOrdinal("LIWPSipL3QoSDiffServ"));
                    ms1.AdvancedLiveInterworldPagingConfig.RtpL2CoSPriority = (uint)sqlCeDataReader.GetByte(sqlCeDataReader.GetOrdinal("LIWPRtpL2CoSPriority"));
                    ms1.AdvancedLiveInterworldPagingConfig.RtpL3QoSDiffserv = (QoSDiffServMode)sqlCeDataReader.GetByte(sqlCeDataReader.GetOrdinal("LIWPRtpL3QoSDiffServ"));
                    // The device is added only after every column has been read, so a failing row
                    // never leaves a half-filled MS1 in the list.
                    world.MS1s.Add(ms1);
                }
            }
        }

        /// <summary>
        /// Writes one MessageBox row from ms1 and returns the key that database.ExecuteInsert
        /// reports. MessageBoxId is not in the column list, so the database supplies it. Requires
        /// ms1.World to be set, because its PrimaryKey becomes WorldId.
        /// </summary>
        public static int Insert(MS1 ms1)
        {
            // The initial 0 only reaches the caller if ExecuteInsert itself returns 0. A
            // SqlCeException is rethrown, so a failed insert never returns a key.
            int key = 0;

            try
            {
                var database = DatabaseFactory.GetDatabase("Teltetia.Database");
                // The column list and the VALUES list are matched by position. Adding a column
                // means adding it to both lists in the same place, adding an AddWithValue for its
                // parameter, and adding it to the SELECT in List and to the reads in Fill.
                var sql = "INSERT INTO [MessageBox]([WorldId],[Id],[Name],[Description],[NumberOfPlaybackChannels],[Bundle1],[Bundle2],[Bundle3],[Bundle4],[Bundle5],[Bundle6],[Bundle7],[Bundle8],[UseDedicatedVoIPPort],[VoipAddress],[VoipNetMask],[VoipGateway],[ControlIPAddress],[UseDedicatedLiwpPort],[Lan4GatewayIPAddress],[Lan4IPAddress],[Lan4SubNetMaskIPAddress],[UserName],[Password],[AllowCallFromAnyUser],[CallLimit],[Qualify],[CanInvite],[Insecure],[MaxRegistrationTime],[MinRegistrationTime],[DefaultRegistrationTime],[SipT1Timer],[RtpTimeout],[DtmfMode],[MaxJitterBuffer],[SendCompactS1Headers],[Qos],[IPPrecedence],[LowDelay],[Reliability],[MaxThroughput],[MinCost],[DscpForRtp],[AllowedCodecs],[DscpForSignaling],[PinCodesEnabled],[VoipEnabled],[AllowNonStandardG726],[DtmfTones],[DtmfTonesWaitTimeout],[EmailNotificationEnabled],[EmailTransmissionMethod],[SMTPServer],[UseSMTPAuthentication],[SMTPUsername],[SMTPPassword],[UseNonStandardSMTPPort],[SMTPPort],[RS232Enabled],[BaudRate],[StopBits],[Parity],[DataBits],[FlowControl],[PreambleMode],[IsExtendedHardware],[LIWPJitterBufferMode],[LIWPJitterMaxBuffer],[LIWPJitterResyncThreshold],[LIWPJitterTargetExtra],[LIWPSipL2CoSPriority],[LIWPSipL3QoSDiffServ],[LIWPRtpL2CoSPriority],[LIWPRtpL3QoSDiffServ])VALUES (@WorldId,@Id,@Name,@Description,@NumberOfPlaybackChannels,@Bundle1,@Bundle2,@Bundle3,@Bundle4,@Bundle5,@Bundle6,@Bundle7,@Bundle8,@UseDedicatedVoIPPort,@VoipAddress,@VoipNetMask,@VoipGateway,@ControlIPAddress,@UseDedicatedLiwpPort,@Lan4GatewayIPAddress,@Lan4IPAddress,@Lan4SubNetMaskIPAddress,@UserName,@Password,@AllowCallFromAnyUser,@CallLimit,@Qualify,@CanInvite,@Insecure,@MaxRegistrationTime,@MinRegistrationTime,@DefaultRegistrationTime,@SipT1Timer,@RtpTimeout,@DtmfMode,@MaxJitterBuffer,@SendCompactS1Headers,@Qos,@IPPrecedence,@LowDelay,@Reliability,@MaxThroughput,@MinCost,@DscpForRtp,@AllowedCodecs,@DscpForSignaling,@PinCodesEnabled,@VoipEnabled,@AllowNonStandardG726,@DtmfTones,@DtmfTonesWaitTimeout,@EmailNotificationEnabled,@EmailTransmissionMethod,@SMTPServer,@UseSMTPAuthentication,@SMTPUsername,@SMTPPassword,@UseNonStandardSMTPPort,@SMTPPort,@RS232Enabled,@BaudRate,@StopBits,@Parity,@DataBits,@FlowControl,@PreambleMode,@IsExtendedHardware,@LIWPJitterBufferMode,@LIWPJitterMaxBuffer,@LIWPJitterResyncThreshold,@LIWPJitterTargetExtra,@LIWPSipL2CoSPriority,@LIWPSipL3QoSDiffServ,@LIWPRtpL2CoSPriority,@LIWPRtpL3QoSDiffServ)";

                // The command is disposed once the insert runs, whether or not it succeeds.
                using (var command = database.CreateCommand(sql))
                {
                    command.Parameters.AddWithValue("@WorldId", ms1.World.PrimaryKey);
                    command.Parameters.AddWithValue("@Id", ms1.Id);
                    command.Parameters.AddWithValue("@Name", ms1.Name);
                    command.Parameters.AddWithValue("@Description", ms1.Description);
                    command.Parameters.AddWithValue("@NumberOfPlaybackChannels", ms1.NumberOfPlaybackChannels);
                    // Each bundle that is 0 is stored as NULL. For example, BaseBundle 0 becomes
                    // NULL in Bundle1, and Fill then leaves BaseBundle untouched. BaseBundle 12 is
                    // stored as 12.
                    if (ms1.BaseBundle == 0)
                    {
                        command.Parameters.AddWithValue("@Bundle1", DBNull.Value);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@Bundle1", ms1.BaseBundle);
                    }
                    if (ms1.Bundle2 == 0)
                    {
                        command.Parameters.AddWithValue("@Bundle2", DBNull.Value);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@Bundle2", ms1.Bundle2);
                    }
                    if (ms1.Bundle3 == 0)
                    {
                        command.Parameters.AddWithValue("@Bundle3", DBNull.Value);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@Bundle3", ms1.Bundle3);
                    }
                    if (ms1.Bundle4 == 0)
                    {
                        command.Parameters.AddWithValue("@Bundle4", DBNull.Value);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@Bundle4", ms1.Bundle4);
                    }
                    if (ms1.Bundle5 == 0)
                    {
                        command.Parameters.AddWithValue("@Bundle5", DBNull.Value);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@Bundle5", ms1.Bundle5);
                    }
                    if (ms1.Bundle6 == 0)
                    {
                        command.Parameters.AddWithValue("@Bundle6", DBNull.Value);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@Bundle6", ms1.Bundle6);
                    }
                    if (ms1.Bundle7 == 0)
                    {
                        command.Parameters.AddWithValue("@Bundle7", DBNull.Value);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@Bundle7", ms1.Bundle7);
                    }
                    if (ms1.Bundle8 == 0)
                    {
                        command.Parameters.AddWithValue("@Bundle8", DBNull.Value);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@Bundle8", ms1.Bundle8);
                    }
                    command.Parameters.AddWithValue("@UseDedicatedVoIPPort", ms1.Voip.UseDedicatedVoIPPort);
                    // Emptiness is judged by the address's string form. An address whose
                    // ToString() is empty is stored as NULL, and anything else is stored as text
                    // that Fill later passes to Utilities.ParseIPAddress. The same test applies to
                    // the other address columns below.
                    if (String.IsNullOrEmpty(ms1.Voip.IPAddress.ToString()))
                    {
                        command.Parameters.AddWithValue("@VoipAddress", DBNull.Value);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@VoipAddress", ms1.Voip.IPAddress.ToString());
                    }
                    if (String.IsNullOrEmpty(ms1.Voip.NetMask.ToString()))
                    {
                        command.Parameters.AddWithValue("@VoipNetMask", DBNull.Value);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@VoipNetMask", ms1.Voip.NetMask.ToString());
                    }
                    if (String.IsNullOrEmpty(ms1.Voip.Gateway.ToString()))
                    {
                        command.Parameters.AddWithValue("@VoipGateway", DBNull.Value);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@VoipGateway", ms1.Voip.Gateway.ToString());
                    }
                    if (String.IsNullOrEmpty(ms1.ControlIPAddress.ToString()))
                    {
                        command.Parameters.AddWithValue("@ControlIPAddress", DBNull.Value);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@ControlIPAddress", ms1.ControlIPAddress.ToString());
                    }
                    command.Parameters.AddWithValue("@UseDedicatedLiwpPort", ms1.UseDedicatedLiveInterworldPagingPort);
                    if (String.IsNullOrEmpty(ms1.Lan4GatewayIPAddress.ToString()))
                    {
                        command.Parameters.AddWithValue("@Lan4GatewayIPAddress", DBNull.Value);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@Lan4GatewayIPAddress", ms1.Lan4GatewayIPAddress.ToString());
                    }
                    if (String.IsNullOrEmpty(ms1.Lan4IPAddress.ToString()))
                    {
                        command.Parameters.AddWithValue("@Lan4IPAddress", DBNull.Value);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@Lan4IPAddress", ms1.Lan4IPAddress.ToString());
                    }
                    if (String.IsNullOrEmpty(ms1.Lan4SubNetMaskIPAddress.ToString()))
                    {
                        command.Parameters.AddWithValue("@Lan4SubNetMaskIPAddress", DBNull.Value);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@Lan4SubNetMaskIPAddress", ms1.Lan4SubNetMaskIPAddress.ToString());
                    }
                    // An empty or null user name becomes NULL. Fill turns NULL back into
                    // String.Empty, so both null and empty load as empty.
                    if (String.IsNullOrEmpty(ms1.Voip.UserName))
                    {
                        command.Parameters.AddWithValue("@UserName", DBNull.Value);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@UserName", ms1.Voip.UserName);
                    }
                    if (String.IsNullOrEmpty(ms1.Voip.Password))
                    {
                        command.Parameters.AddWithValue("@Password", DBNull.Value);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@Password", ms1.Voip.Password);
                    }
                    command.Parameters.AddWithValue("@AllowCallFromAnyUser", ms1.Voip.AllowCallFromAnyUser);
                    command.Parameters.AddWithValue("@CallLimit", ms1.Voip.CallLimit);
                    command.Parameters.AddWithValue("@Qualify", ms1.Voip.Qualify);
                    command.Parameters.AddWithValue("@CanInvite", ms1.Voip.CanInvite);
                    // Enum-typed settings are cast to byte so the parameter matches the tinyint
                    // columns that Fill reads with GetByte.
                    command.Parameters.AddWithValue("@Insecure", (byte)ms1.Voip.Insecure);
                    // A zero registration time is stored as NULL rather than 0. Fill skips NULL,
                    // so the zero is not written back into the object on load.
                    if (ms1.Voip.MaxRegistrationTime == 0)
                    {
                        command.Parameters.AddWithValue("@MaxRegistrationTime", DBNull.Value);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@MaxRegistrationTime", ms1.Voip.MaxRegistrationTime);
                    }
                    if (ms1.Voip.MinRegistrationTime == 0)
                    {
                        command.Parameters.AddWithValue("@MinRegistrationTime", DBNull.Value);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@MinRegistrationTime", ms1.Voip.MinRegistrationTime);
                    }
                    if (ms1.Voip.DefaultRegistrationTime == 0)
                    {
                        command.Parameters.AddWithValue("@DefaultRegistrationTime", DBNull.Value);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@DefaultRegistrationTime", ms1.Voip.DefaultRegistrationTime);
                    }
                    if (ms1.Voip.SipT1Timer == 0)
                    {
                        command.Parameters.AddWithValue("@SipT1Timer", DBNull.Value);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@SipT1Timer", ms1.Voip.SipT1Timer);
                    }
                    if (ms1.Voip.RtpTimeout == 0)
                    {
                        command.Parameters.AddWithValue("@RtpTimeout", DBNull.Value);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@RtpTimeout", ms1.Voip.RtpTimeout);
                    }
                    command.Parameters.AddWithValue("@DtmfMode", (byte)ms1.Voip.DtmfMode);
                    if (ms1.Voip.MaxJitterBuffer == 0)
                    {
                        command.Parameters.AddWithValue("@MaxJitterBuffer", DBNull.Value);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@MaxJitterBuffer", ms1.Voip.MaxJitterBuffer);
                    }
                    command.Parameters.AddWithValue("@SendCompactS1Headers", ms1.Voip.SendCompactS1Headers);
                    command.Parameters.AddWithValue("@Qos", (byte)ms1.Voip.Qos);
                    command.Parameters.AddWithValue("@IPPrecedence", ms1.Voip.IpPrecedence);
                    command.Parameters.AddWithValue("@LowDelay", ms1.Voip.LowDelay);
                    command.Parameters.AddWithValue("@Reliability", ms1.Voip.Reliability);
                    command.Parameters.AddWithValue("@MaxThroughput", ms1.Voip.MaxThroughput);
                    command.Parameters.AddWithValue("@MinCost", ms1.Voip.MinCost);
                    command.Parameters.AddWithValue("@DscpForRtp", (byte)ms1.Voip.DscpForRtp);
                    // AllowedCodecsToString() is called twice, once for the empty test and once
                    // for the value. An empty result stores NULL, and Fill then keeps the default
                    // codec set.
                    if (String.IsNullOrEmpty(ms1.Voip.AllowedCodecsToString()))
                    {
                        command.Parameters.AddWithValue("@AllowedCodecs", DBNull.Value);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@AllowedCodecs", ms1.Voip.AllowedCodecsToString());
                    }
                    command.Parameters.AddWithValue("@DscpForSignaling", (byte)ms1.Voip.DscpForSignaling);
                    command.Parameters.AddWithValue("@PinCodesEnabled", ms1.Voip.PinCodeEnabled);
                    command.Parameters.AddWithValue("@VoipEnabled", ms1.VoipEnabled);
                    command.Parameters.AddWithValue("@AllowNonStandardG726", ms1.Voip.AllowNonStandardG726);
                    if (String.IsNullOrEmpty(ms1.Voip.DtmfTones))
                    {
                        command.Parameters.AddWithValue("@DtmfTones", DBNull.Value);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@DtmfTones", ms1.Voip.DtmfTones);
                    }
                    // Always written, never NULL. Fill's default for a NULL timeout therefore only
                    // applies to rows that came from somewhere other than this method.
                    command.Parameters.AddWithValue("@DtmfTonesWaitTimeout", ms1.Voip.DtmfTonesWaitTimeout);
                    command.Parameters.AddWithValue("@EmailNotificationEnabled", ms1.Email.EmailNotificationEnabled);
                    // Passed as the enum value itself, not cast to a number like the other enums.
                    // Fill reads the column back as an Int16.
                    command.Parameters.AddWithValue("@EmailTransmissionMethod", ms1.Email.EmailTransmissionMethod);
                    if (String.IsNullOrEmpty(ms1.Email.SMTPServer))
                    {
                        command.Parameters.AddWithValue("@SMTPServer", DBNull.Value);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@SMTPServer", ms1.Email.SMTPServer);
                    }
                    command.Parameters.AddWithValue("@UseSMTPAuthentication", ms1.Email.UseSMTPAuthentication);
                    if (String.IsNullOrEmpty(ms1.Email.SMTPUsername))
                    {
                        command.Parameters.AddWithValue("@SMTPUsername", DBNull.Value);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@SMTPUsername", ms1.Email.SMTPUsername);
                    }
                    if (String.IsNullOrEmpty(ms1.Email.SMTPPassword))
                    {
                        command.Parameters.AddWithValue("@SMTPPassword", DBNull.Value);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@SMTPPassword", ms1.Email.SMTPPassword);
                    }
                    command.Parameters.AddWithValue("@UseNonStandardSMTPPort", ms1.Email.UseNonStandardSMTPPort);
                    command.Parameters.AddWithValue("@SMTPPort", ms1.Email.SMTPPort);
                    command.Parameters.AddWithValue("@RS232Enabled", ms1.RS232Enabled);
                    // The serial settings are cast to int to match Fill's GetInt32 reads of the
                    // same columns.
                    command.Parameters.AddWithValue("@BaudRate", (int)ms1.RS232Settings.BaudRate);
                    command.Parameters.AddWithValue("@StopBits", (int)ms1.RS232Settings.StopBits);
                    command.Parameters.AddWithValue("@Parity", (int)ms1.RS232Settings.Parity);
                    command.Parameters.AddWithValue("@DataBits", (int)ms1.RS232Settings.DataBits);
                    command.Parameters.AddWithValue("@FlowControl", (int)ms1.RS232Settings.FlowControl);
                    command.Parameters.AddWithValue("@PreambleMode", (byte)ms1.PreambleMode);
                    command.Parameters.AddWithValue("@IsExtendedHardware", ms1.IsExtendedHardware);
                    // The live interworld paging settings are passed as their own types: an enum
                    // mode, uint sizes and priorities, and the DiffServ mode enums. Fill reads
                    // them back with GetByte or GetInt32.
                    command.Parameters.AddWithValue("@LIWPJitterBufferMode", ms1.AdvancedLiveInterworldPagingConfig.JitterBufferMode);
                    command.Parameters.AddWithValue("@LIWPJitterMaxBuffer", ms1.AdvancedLiveInterworldPagingConfig.JitterBufferMaxSize);
                    command.Parameters.AddWithValue("@LIWPJitterResyncThreshold", ms1.AdvancedLiveInterworldPagingConfig.JitterBufferResyncThreshold);
                    command.Parameters.AddWithValue("@LIWPJitterTargetExtra", ms1.AdvancedLiveInterworldPagingConfig.JitterBufferTargetExtra);
                    command.Parameters.AddWithValue("@LIWPSipL2CoSPriority", ms1.AdvancedLiveInterworldPagingConfig.SipL2CoSPriority);
                    command.Parameters.AddWithValue("@LIWPSipL3QoSDiffServ", ms1.AdvancedLiveInterworldPagingConfig.SipL3QoSDiffserv);
                    command.Parameters.AddWithValue("@LIWPRtpL2CoSPriority", ms1.AdvancedLiveInterworldPagingConfig.RtpL2CoSPriority);
                    command.Parameters.AddWithValue("@LIWPRtpL3QoSDiffServ", ms1.AdvancedLiveInterworldPagingConfig.RtpL3QoSDiffserv);

                    // database.ExecuteInsert runs the command, and its result becomes the new
                    // device's key that Save hands to every child insert.
                    key = database.ExecuteInsert(command);
                }
            }
            catch (SqlCeException sqlExc)
            {
                // Only SqlCeException is logged here. The bare throw rethrows it with its original
                // stack, so Save stops at this device and no child rows are written for it. Other
                // exception types pass through without logging.
                ExceptionManager.LogException(sqlExc);
                throw;
            }

            return key;
        }

        /// <summary>
        /// Returns an open reader over every MessageBox row whose WorldId equals worldId. The
        /// caller owns the reader and must dispose it, as Fill does with its using block.
        /// </summary>
        public static SqlCeDataReader List(int worldId)
        {
            // Stays null only if the query throws. The exception is rethrown, so callers never
            // receive null from a failed query.
            SqlCeDataReader sqlCeDataReader = null;

            try
            {
                var database = DatabaseFactory.GetDatabase("Teltetia.Database");
                // MessageBoxId is selected along with every column Insert writes. Fill needs it to
                // restore each device's PrimaryKey.
                var sql = "SELECT [MessageBoxId],[WorldId],[Id],[Name],[Description],[NumberOfPlaybackChannels],[Bundle1],[Bundle2],[Bundle3],[Bundle4],[Bundle5],[Bundle6],[Bundle7],[Bundle8],[UseDedicatedVoIPPort],[VoipAddress],[VoipNetMask],[VoipGateway],[ControlIPAddress],[UseDedicatedLiwpPort],[Lan4GatewayIPAddress],[Lan4IPAddress],[Lan4SubNetMaskIPAddress],[UserName],[Password],[AllowCallFromAnyUser],[CallLimit],[Qualify],[CanInvite],[Insecure],[MaxRegistrationTime],[MinRegistrationTime],[DefaultRegistrationTime],[SipT1Timer],[RtpTimeout],[DtmfMode],[MaxJitterBuffer],[SendCompactS1Headers],[Qos],[IPPrecedence],[LowDelay],[Reliability],[MaxThroughput],[MinCost],[DscpForRtp],[AllowedCodecs],[DscpForSignaling],[PinCodesEnabled],[VoipEnabled],[AllowNonStandardG726],[DtmfTones],[DtmfTonesWaitTimeout],[EmailNotificationEnabled],[EmailTransmissionMethod],[SMTPServer],[UseSMTPAuthentication],[SMTPUsername],[SMTPPassword],[UseNonStandardSMTPPort],[SMTPPort],[RS232Enabled],[BaudRate],[StopBits],[Parity],[DataBits],[FlowControl],[PreambleMode],[IsExtendedHardware],[LIWPJitterBufferMode],[LIWPJitterMaxBuffer],[LIWPJitterResyncThreshold],[LIWPJitterTargetExtra],[LIWPSipL2CoSPriority],[LIWPSipL3QoSDiffServ],[LIWPRtpL2CoSPriority],[LIWPRtpL3QoSDiffServ] FROM [MessageBox] WHERE [WorldId] = @WorldId";
                using (var command = database.CreateCommand(sql))
                {
                    // Only the world filter is parameterised. A world with no devices yields a
                    // reader with no rows rather than an error.
                    command.Parameters.AddWithValue("@WorldId", worldId);

                    sqlCeDataReader = database.ExecuteReader(command);
                }
            }
            catch (SqlCeException sqlExc)
            {
                // Logged and rethrown unchanged, the same as in Insert, so Fill's using block
                // never opens when the query fails.
                ExceptionManager.LogException(sqlExc);
                throw;
            }

            return sqlCeDataReader;
        }
    }
}
