/*
 * Saves and loads the network routes of an MS1 through the [VoIPRoute] table, linked by the MS1's
 * PrimaryKey as MessageBoxId. Insert writes one route, List opens a reader over one MS1's routes,
 * and Fill turns those rows into VoIPRoute objects in ms1.VoIPRoutes.
 */
#region Using Directives

using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;

#endregion Using Directives

namespace Teltetia.DataLayer.Database
{
    internal static class VoIPRouteDA
    {
        /// <summary>
        /// Appends to ms1.VoIPRoutes without clearing it first, so calling this twice for the same
        /// MS1 adds each route twice.
        /// </summary>
        public static void Fill(MS1 ms1)
        {
            using (var voIPRouteReader = VoIPRouteDA.List(ms1.PrimaryKey))
            {
                while (voIPRouteReader.Read())
                {
                    var voIPRoute = new VoIPRoute
                        {
                            PrimaryKey = voIPRouteReader.GetInt32(voIPRouteReader.GetOrdinal("VoIPRouteId")),
                            Network = voIPRouteReader.GetString(voIPRouteReader.GetOrdinal("Network")),
                            SubnetMask = voIPRouteReader.GetString(voIPRouteReader.GetOrdinal("SubnetMask")),
                            Gateway = voIPRouteReader.GetString(voIPRouteReader.GetOrdinal("Gateway"))
                        };

                    ms1.VoIPRoutes.Add(voIPRoute);
                }
            }
        }

        /// <summary>
        /// The three address values are written as text, unchanged; the method returns whatever
        /// db.ExecuteInsert gives back for the new row.
        /// </summary>
        public static int Insert(int messageBoxId, string network, string subnetMask, string gateway)
        {
            var ret = 0;
            try
            {
                var db = DatabaseFactory.GetDatabase("Teltetia.Database");

                var sql = @"INSERT INTO [VoIPRoute] ([MessageBoxId], [Network], [SubnetMask], [Gateway]) VALUES (@MessageBoxId, @Network, @SubnetMask, @Gateway)";

                using (SqlCeCommand cmd = db.CreateCommand(sql))
                {
                    cmd.Parameters.AddWithValue("@MessageBoxId", messageBoxId);
                    cmd.Parameters.AddWithValue("@Network", network);
                    cmd.Parameters.AddWithValue("@SubnetMask", subnetMask);
                    cmd.Parameters.AddWithValue("@Gateway", gateway);

                    ret = db.ExecuteInsert(cmd);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                throw;
            }

            return ret;
        }

        /// <summary>
        /// The reader is returned open, and Fill disposes it through its using block.
        /// </summary>
        public static SqlCeDataReader List(int messageBoxId)
        {
            SqlCeDataReader dr = null;
            try
            {
                var db = DatabaseFactory.GetDatabase("Teltetia.Database");
                var sql = @"SELECT [VoIPRouteId], [Network], [SubnetMask], [Gateway] FROM [VoIPRoute] WHERE [MessageBoxId] = @MessageBoxId";

                using (SqlCeCommand cmd = db.CreateCommand(sql))
                {
                    cmd.Parameters.AddWithValue("@MessageBoxId", messageBoxId);

                    dr = db.ExecuteReader(cmd);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                throw;
            }

            return dr;
        }
    }
}
