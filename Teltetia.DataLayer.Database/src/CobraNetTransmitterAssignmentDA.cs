/*
 * Persists and restores the assignment of a CobraNet transmitter in the
 * CobraNetTransmitterAssignment table. The table has a column group for each kind of source:
 * device id and type, bundle and bundle index, non-Teltetia bundle key, and background input key.
 * Save tries the assignment against four concrete types in turn and writes one row where only the
 * matching kind's columns are non-zero. Fill reads the transmitter's first row through List and,
 * guided by the transmitter's Type, resolves the stored keys against the devices, VI8 units,
 * bundles or background inputs held by the World. A missing row, a Type with no case, or an
 * unmatched bundle or background input key leaves a plain TransmitterAssignmentBase.
 */
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Framework.ExceptionManagement;
using Teltetia.Network;

namespace Teltetia.DataLayer.Database
{
    internal static class CobraNetTransmitterAssignmentDA
    {
        /// <summary>
        /// The casts are tried in a fixed order and the first non-null match writes the row. An
        /// assignment that matches none, or whose Device, Bundle or BackgroundInput is null, writes
        /// nothing.
        /// </summary>
        public static void Save(int cobraNetTransmitterId, TransmitterAssignmentBase transmitterAssignmentBase)
        {
            if (transmitterAssignmentBase != null)
            {
                TransmitterForNonTeltetiaBundle transmitterForNonTeltetiaBundle = transmitterAssignmentBase as TransmitterForNonTeltetiaBundle;
                if (transmitterForNonTeltetiaBundle != null && transmitterForNonTeltetiaBundle.Bundle != null)
                {
                    // Arguments map in order to DeviceId, DeviceType, Bundle, BundleIndex,
                    // NonTeltetiaBundleId and CobraNetBackgroundInputId. Here only the bundle key
                    // is non-zero, and it must already hold the key stored by
                    // NonTeltetiaBundleDA.Save.
                    Insert(cobraNetTransmitterId, 0, 0, 0, 0, transmitterForNonTeltetiaBundle.Bundle.PrimaryKey, 0);
                }
                else
                {
                    TransmitterForVI8CobraNetInput transmitterForVI8CobraNetInput = transmitterAssignmentBase as TransmitterForVI8CobraNetInput;
                    if (transmitterForVI8CobraNetInput != null && transmitterForVI8CobraNetInput.Device != null)
                    {
                        // A VI8 input keeps the device's Id and type plus its BundleIndex. Every
                        // branch of Save passes 0 for the Bundle column.
                        Insert(cobraNetTransmitterId, transmitterForVI8CobraNetInput.Device.Id, (byte)transmitterForVI8CobraNetInput.Device.DeviceType, 0, transmitterForVI8CobraNetInput.BundleIndex, 0, 0);
                    }
                    else
                    {
                        TransmitterForLocalCobraNetInput transmitterForLocalCobraNetInput = transmitterAssignmentBase as TransmitterForLocalCobraNetInput;
                        if (transmitterForLocalCobraNetInput != null && transmitterForLocalCobraNetInput.Device != null)
                        {
                            // A local input stores only the device identity, with BundleIndex left
                            // at 0; Fill rebuilds it from DeviceId and DeviceType.
                            Insert(cobraNetTransmitterId, transmitterForLocalCobraNetInput.Device.Id, (byte)transmitterForLocalCobraNetInput.Device.DeviceType, 0, 0, 0, 0);
                        }
                        else
                        {
                            TransmitterForCobraNetBackgroundInput transmitterForCobraNetBackgroundInput = transmitterAssignmentBase as TransmitterForCobraNetBackgroundInput;
                            if (transmitterForCobraNetBackgroundInput != null && transmitterForCobraNetBackgroundInput.BackgroundInput != null)
                            {
                                // A background input is stored by its PrimaryKey alone, so that
                                // key must already be set on the input.
                                Insert(cobraNetTransmitterId, 0, 0, 0, 0, 0, transmitterForCobraNetBackgroundInput.BackgroundInput.PrimaryKey);
                            }
                        }
                    }
                }
            }
        }

        public static void Fill(World world, CobraNetTransmitter cobraNetTransmitter)
        {
            // Set the default first, so the transmitter always leaves Fill with a non-null
            // assignment.
            cobraNetTransmitter.Assignment = new TransmitterAssignmentBase();
            using (SqlCeDataReader cobraNetTransmitterAssignmentReader = List(cobraNetTransmitter.PrimaryKey))
            {
                // Only the first matching row is used; any extra rows for the same transmitter are
                // ignored.
                if (cobraNetTransmitterAssignmentReader.Read())
                {
                    // The case is chosen by the transmitter's Type, which must be loaded before
                    // this call. Columns not read by the chosen case are ignored even if they hold
                    // non-zero values.
                    switch (cobraNetTransmitter.Type)
                    {
                        case CobraNetTransmitterType.LocalCobraNetInput:
                            byte deviceId = cobraNetTransmitterAssignmentReader.GetByte(cobraNetTransmitterAssignmentReader.GetOrdinal("DeviceId"));
                            DeviceType deviceType = (DeviceType)cobraNetTransmitterAssignmentReader.GetByte(cobraNetTransmitterAssignmentReader.GetOrdinal("DeviceType"));
                            DeviceTypeId deviceTypeId = new DeviceTypeId(deviceType, deviceId);
                            // The lookup result is handed to the constructor as is; what a missing
                            // device gives depends on FindHardwareDeviceFromDeviceTypeId.
                            HardwareDevice hardwareDevice = world.FindHardwareDeviceFromDeviceTypeId(deviceTypeId);
                            cobraNetTransmitter.Assignment = new TransmitterForLocalCobraNetInput(hardwareDevice);
                            break;
                        case CobraNetTransmitterType.CobraNetBackgroundInput:
                            int cobraNetBackgroundInputPrimaryKey = cobraNetTransmitterAssignmentReader.GetInt32(cobraNetTransmitterAssignmentReader.GetOrdinal("CobraNetBackgroundInputId"));
                            // Linear scan by primary key. The inner break only leaves the foreach,
                            // and the break after the loop leaves the switch.
                            foreach (CobraNetBackgroundInput cobraNetBackgroundInput in world.CobraNetBackgroundInputs)
                            {
                                if (cobraNetBackgroundInput.PrimaryKey == cobraNetBackgroundInputPrimaryKey)
                                {
                                    cobraNetTransmitter.Assignment = new TransmitterForCobraNetBackgroundInput(cobraNetBackgroundInput);
                                    break;
                                }
                            }
                            break;
                        case CobraNetTransmitterType.VI8CobraNetInput:
                            // Only DeviceId and BundleIndex are read, because FindVI8ById looks up
                            // by Id alone and the stored DeviceType is not needed. For example, a
                            // row with DeviceId 2 and BundleIndex 1 becomes
                            // TransmitterForVI8CobraNetInput(1, the VI8 with Id 2); note the
                            // constructor takes the index before the device.
                            byte vi8DeviceId = cobraNetTransmitterAssignmentReader.GetByte(cobraNetTransmitterAssignmentReader.GetOrdinal("DeviceId"));
                            byte bundleIndex = cobraNetTransmitterAssignmentReader.GetByte(cobraNetTransmitterAssignmentReader.GetOrdinal("BundleIndex"));
                            VI8 vi8 = world.FindVI8ById(vi8DeviceId);
                            cobraNetTransmitter.Assignment = new TransmitterForVI8CobraNetInput(bundleIndex, vi8);
                            break;
                        case CobraNetTransmitterType.NonTeltetiaBundle:
                            int nonTeltetiaBundlePrimaryKey = cobraNetTransmitterAssignmentReader.GetInt32(cobraNetTransmitterAssignmentReader.GetOrdinal("NonTeltetiaBundleId"));
                            // World.NonTeltetiaBundles must already be filled, or no bundle
                            // matches and the default assignment stays.
                            foreach (NonTeltetiaBundle nonTeltetiaBundle in world.NonTeltetiaBundles)
                            {
                                if (nonTeltetiaBundle.PrimaryKey == nonTeltetiaBundlePrimaryKey)
                                {
                                    cobraNetTransmitter.Assignment = new TransmitterForNonTeltetiaBundle(nonTeltetiaBundle);
                                    break;
                                }
                            }
                            break;
                    }
                }
            }
        }

        #region Insert

        /// <summary>
        /// Takes a value for every column of the row, so callers pass 0 for each column their kind
        /// of assignment does not use. Returns what ExecuteInsert returns.
        /// </summary>
        public static int Insert(int cobraNetTransmitterId, byte deviceId, byte deviceType, int bundle, int bundleIndex, int nonTeltetiaBundleId, int cobraNetBackgroundInputId)
        {
            int rowsAffected = 0;
            try
            {
                DatabaseManager manager = DatabaseFactory.GetDatabase("Teltetia.Database");
                string sql = @"INSERT INTO [CobraNetTransmitterAssignment]([CobraNetTransmitterId],[DeviceId],[DeviceType],[Bundle],[BundleIndex],[NonTeltetiaBundleId],[CobraNetBackgroundInputId])" +
                    @"VALUES (@CobraNetTransmitterId,@DeviceId,@DeviceType,@Bundle,@BundleIndex,@NonTeltetiaBundleId,@CobraNetBackgroundInputId)";
                using (SqlCeCommand command = manager.CreateCommand(sql))
                {
                    command.Parameters.AddWithValue("@CobraNetTransmitterId", cobraNetTransmitterId);
                    command.Parameters.AddWithValue("@DeviceId", deviceId);
                    command.Parameters.AddWithValue("@DeviceType", deviceType);
                    command.Parameters.AddWithValue("@Bundle", bundle);
                    command.Parameters.AddWithValue("@BundleIndex", bundleIndex);
                    command.Parameters.AddWithValue("@NonTeltetiaBundleId", nonTeltetiaBundleId);
                    command.Parameters.AddWithValue("@CobraNetBackgroundInputId", cobraNetBackgroundInputId);
                    rowsAffected = manager.ExecuteInsert(command);
                }
            }
            catch (SqlCeException sqlCeException)
            {
                // Only SqlCeException is logged; the bare throw keeps its original stack trace.
                ExceptionManager.LogException(sqlCeException);
                throw;
            }
            return rowsAffected;
        }

        #endregion

        #region List

        /// <summary>
        /// Returns an open reader over this transmitter's assignment rows; the caller must dispose
        /// it, as Fill does with a using block.
        /// </summary>
        public static SqlCeDataReader List(int cobraNetTransmitterId)
        {
            SqlCeDataReader sqlCeDataReader = null;
            try
            {
                DatabaseManager manager = DatabaseFactory.GetDatabase("Teltetia.Database");
                const string sql = @"SELECT [PrimaryKey],[CobraNetTransmitterId],[DeviceId],[DeviceType],[Bundle],[BundleIndex],[NonTeltetiaBundleId],[CobraNetBackgroundInputId] FROM [CobraNetTransmitterAssignment] WHERE [CobraNetTransmitterId] = @CobraNetTransmitterId";
                using (SqlCeCommand command = manager.CreateCommand(sql))
                {
                    command.Parameters.AddWithValue("@CobraNetTransmitterId", cobraNetTransmitterId);
                    sqlCeDataReader = manager.ExecuteReader(command);
                }
            }
            catch (SqlCeException sqlCeException)
            {
                ExceptionManager.LogException(sqlCeException);
                throw;
            }
            return sqlCeDataReader;
        }

        #endregion

        #region Get

        /// <summary>
        /// Fetches one assignment row by its own PrimaryKey; the caller owns the returned reader.
        /// </summary>
        public static SqlCeDataReader Get(int primaryKey)
        {
            SqlCeDataReader sqlCeDataReader = null;
            try
            {
                DatabaseManager manager = DatabaseFactory.GetDatabase("Teltetia.Database");
                const string sql = @"SELECT [PrimaryKey],[CobraNetTransmitterId],[DeviceId],[DeviceType],[Bundle],[BundleIndex],[NonTeltetiaBundleId],[CobraNetBackgroundInputId] FROM [CobraNetTransmitterAssignment] WHERE [PrimaryKey] = @primaryKey";
                using (SqlCeCommand command = manager.CreateCommand(sql))
                {
                    command.Parameters.AddWithValue("@PrimaryKey", primaryKey);
                    sqlCeDataReader = manager.ExecuteReader(command);
                }
            }
            catch (SqlCeException sqlCeException)
            {
                ExceptionManager.LogException(sqlCeException);
                throw;
            }
            return sqlCeDataReader;
        }

        #endregion
    }
}
