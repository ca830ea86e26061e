/*
 * Persists and restores the single assignment of a CobraNet receiver in the
 * CobraNetReceiverAssignment table. Save checks the runtime type of the assignment and writes one
 * row that fills either the device columns or the bundle column, with the unused columns set to
 * zero. Fill reads the receiver's row back through List and rebuilds the assignment by looking up
 * the referenced device or bundle in the World. Fill needs the receiver's PrimaryKey and Type to
 * be set already. Bundle assignments are only found if World.NonTeltetiaBundles is already loaded;
 * otherwise the receiver keeps a bare ReceiverAssignmentBase.
 */
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    internal static class CobraNetReceiverAssignmentDA
    {
        /// <summary>
        /// Writes at most one row. If the assignment is of any other type, or its Device or Bundle
        /// is null, nothing is written, and a later Fill yields the bare base assignment.
        /// </summary>
        public static void Save(int cobraNetReceiverId, ReceiverAssignmentBase receiverAssignmentBase)
        {
            if (receiverAssignmentBase != null)
            {
                ReceiverForCobraNetOutput receiverForCobraNetOutput = receiverAssignmentBase as ReceiverForCobraNetOutput;
                if (receiverForCobraNetOutput != null && receiverForCobraNetOutput.Device != null)
                {
                    // A device assignment stores the device's Id and DeviceType so that Fill can
                    // rebuild a DeviceTypeId, and it leaves NonTeltetiaBundleId at 0. For example,
                    // a device with Id 3 produces the row (receiverId, 3, its type, 0).
                    Insert(cobraNetReceiverId, receiverForCobraNetOutput.Device.Id, (byte)receiverForCobraNetOutput.Device.DeviceType, 0);
                }
                else
                {
                    ReceiverForNonTeltetiaBundle receiverForNonTeltetiaBundle = receiverAssignmentBase as ReceiverForNonTeltetiaBundle;
                    if (receiverForNonTeltetiaBundle != null && receiverForNonTeltetiaBundle.Bundle != null)
                    {
                        // A bundle assignment zeroes both device columns and stores the bundle's
                        // PrimaryKey. That key must already be assigned, which
                        // NonTeltetiaBundleDA.Save does.
                        Insert(cobraNetReceiverId, 0, 0, receiverForNonTeltetiaBundle.Bundle.PrimaryKey);
                    }
                }
            }
        }

        public static void Fill(World world, CobraNetReceiver cobraNetReceiver)
        {
            // Set the default first, so the receiver still ends up with a non-null assignment when
            // there is no row or no matching bundle.
            cobraNetReceiver.Assignment = new ReceiverAssignmentBase();
            using (SqlCeDataReader cobraNetReceiverAssignmentReader = List(cobraNetReceiver.PrimaryKey))
            {
                // Only the first row is read; any further rows for the same receiver are ignored.
                if (cobraNetReceiverAssignmentReader.Read())
                {
                    // The branch is chosen by the receiver's Type, not by which columns in the row
                    // are non-zero. A Type with no case keeps the default.
                    switch (cobraNetReceiver.Type)
                    {
                        case CobraNetReceiverType.CobraNetOutput:
                            byte deviceId = cobraNetReceiverAssignmentReader.GetByte(cobraNetReceiverAssignmentReader.GetOrdinal("DeviceId"));
                            DeviceType deviceType = (DeviceType) cobraNetReceiverAssignmentReader.GetByte(cobraNetReceiverAssignmentReader.GetOrdinal("DeviceType"));
                            DeviceTypeId deviceTypeId = new DeviceTypeId(deviceType, deviceId);
                            // The lookup result is passed to the constructor as is; what a missing
                            // device gives depends on FindHardwareDeviceFromDeviceTypeId.
                            HardwareDevice hardwareDevice = world.FindHardwareDeviceFromDeviceTypeId(deviceTypeId);
                            cobraNetReceiver.Assignment = new ReceiverForCobraNetOutput(hardwareDevice);
                            break;
                        case CobraNetReceiverType.NonTeltetiaBundle:
                            int nonTeltetiaBundlePrimaryKey = cobraNetReceiverAssignmentReader.GetInt32(cobraNetReceiverAssignmentReader.GetOrdinal("NonTeltetiaBundleId"));
                            // Linear scan by primary key; if no bundle matches, the default
                            // assignment stays.
                            foreach (NonTeltetiaBundle nonTeltetiaBundle in world.NonTeltetiaBundles)
                            {
                                if (nonTeltetiaBundle.PrimaryKey == nonTeltetiaBundlePrimaryKey)
                                {
                                    cobraNetReceiver.Assignment = new ReceiverForNonTeltetiaBundle(nonTeltetiaBundle);
                                    // This break only leaves the foreach; the break after the loop
                                    // leaves the switch.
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
        /// Returns what ExecuteInsert returns; NonTeltetiaBundleDA.Save stores that value as a primary
        /// key.
        /// </summary>
        public static int Insert(int cobraNetReceiverId, byte deviceId, byte deviceType, int nonTeltetiaBundleId)
        {
            int rowsAffected = 0;
            try
            {
                // The manager is fetched by its configuration name on every call; no command is
                // kept between calls.
                DatabaseManager manager = DatabaseFactory.GetDatabase("Teltetia.Database");
                string sql = @"INSERT INTO [CobraNetReceiverAssignment]([CobraNetReceiverId],[DeviceId],[DeviceType],[NonTeltetiaBundleId])" +
                    @"VALUES (@CobraNetReceiverId,@DeviceId,@DeviceType,@NonTeltetiaBundleId)";
                using (SqlCeCommand command = manager.CreateCommand(sql))
                {
                    command.Parameters.AddWithValue("@CobraNetReceiverId", cobraNetReceiverId);
                    command.Parameters.AddWithValue("@DeviceId", deviceId);
                    command.Parameters.AddWithValue("@DeviceType", deviceType);
                    command.Parameters.AddWithValue("@NonTeltetiaBundleId", nonTeltetiaBundleId);
                    rowsAffected = manager.ExecuteInsert(command);
                }
            }
            catch (SqlCeException sqlCeException)
            {
                // Only SqlCeException is logged here. The bare throw rethrows it with its stack
                // trace intact, and any other exception passes through unlogged.
                ExceptionManager.LogException(sqlCeException);
                throw;
            }
            return rowsAffected;
        }

        #endregion

        #region List

        /// <summary>
        /// Returns an open reader that the caller owns and must dispose, as Fill does with a using
        /// block. Rows are filtered by receiver, not by the assignment's own key.
        /// </summary>
        public static SqlCeDataReader List(int cobraNetReceiverId)
        {
            SqlCeDataReader sqlCeDataReader = null;
            try
            {
                DatabaseManager manager = DatabaseFactory.GetDatabase("Teltetia.Database");
                const string sql = @"SELECT [PrimaryKey],[CobraNetReceiverId],[DeviceId],[DeviceType],[NonTeltetiaBundleId] FROM [CobraNetReceiverAssignment] WHERE [CobraNetReceiverId] = @CobraNetReceiverId";
                using (SqlCeCommand command = manager.CreateCommand(sql))
                {
                    command.Parameters.AddWithValue("@CobraNetReceiverId", cobraNetReceiverId);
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
        /// Fetches one assignment row by its own PrimaryKey; the caller must dispose the returned
        /// reader.
        /// </summary>
        public static SqlCeDataReader Get(int primaryKey)
        {
            SqlCeDataReader sqlCeDataReader = null;
            try
            {
                DatabaseManager manager = DatabaseFactory.GetDatabase("Teltetia.Database");
                const string sql = @"SELECT [PrimaryKey],[CobraNetReceiverId],[DeviceId],[DeviceType],[NonTeltetiaBundleId] FROM [CobraNetReceiverAssignment] WHERE [PrimaryKey] = @primaryKey";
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
