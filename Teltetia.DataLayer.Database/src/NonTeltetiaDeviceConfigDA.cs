/*
 * Saves and loads one XML configuration blob per world for devices that are not the program's own,
 * tied to the universe's last config version. Save inserts a new row only when the world holds XML
 * bytes, and Fill reads the newest row for that config version and world, keeps the raw bytes and
 * parses them into the world's proxy. Insert, List and Get wrap single SQL statements, and List
 * and Get return open readers the caller must dispose.
 */
using System;
using System.Data.SqlServerCe;
using System.Xml;
using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    internal static class NonTeltetiaDeviceConfigDA
    {
        #region Save

        /// <summary>
        /// Each call adds another row rather than replacing the earlier one; Fill copes with this
        /// by reading the row with the highest key first.
        /// </summary>
        public static void Save(Universe universe, World world)
        {
            // A world without XML bytes writes nothing and keeps its current PrimaryKey.
            if (world.NonTeltetiaDeviceConfig.XmlBytes != null)
            {
                // The config version key comes from universe.LastConfig, so that config version
                // must already have a key before this runs.
                world.NonTeltetiaDeviceConfig.PrimaryKey = Insert(universe.LastConfig.ConfigVersion.PrimaryKey, world.NonTeltetiaDeviceConfig.Proxy.DateOfGeneration, world.NonTeltetiaDeviceConfig.XmlBytes, world.Id);
            }
        }

        #endregion

        #region Fill

        /// <summary>
        /// When no row matches the config version and world, the world's config is left as it was.
        /// </summary>
        public static void Fill(Universe universe, World world)
        {
            using (SqlCeDataReader reader = List(universe.LastConfig.ConfigVersion.PrimaryKey, world.PrimaryKey))
            {
                // Only the first row is read; with List ordering by PrimaryKey descending, this is
                // the most recently inserted blob.
                if (reader.Read())
                {
                    int ord = reader.GetOrdinal("XmlData");
                    // Calling GetBytes with a null buffer returns the field's total length, used
                    // here to size the array before the second call copies the whole value.
                    var buffer = new byte[reader.GetBytes(ord, 0, null, 0, int.MaxValue)];
                    reader.GetBytes(ord, 0, buffer, 0, buffer.Length);
                    world.NonTeltetiaDeviceConfig.XmlBytes = buffer;

                    // The stored bytes are decoded as UTF-8 text before parsing, so the blob must
                    // hold UTF-8 encoded XML.
                    string xml = System.Text.Encoding.UTF8.GetString(buffer);
                    XmlDocument doc = new XmlDocument();
                    // With no resolver the document does not fetch external DTDs or entities while
                    // loading.
                    doc.XmlResolver = null;
                    doc.LoadXml(xml);

                    // Parsing happens after XmlBytes is set, so the raw bytes are already stored
                    // on the world even if LoadXml or LoadFromXml throws.
                    world.NonTeltetiaDeviceConfig.Proxy.LoadFromXml(doc, world);
                }
            }
        }

        #endregion

        #region Insert

        /// <summary>
        /// Stores the XML blob with its generation date and returns the new row's key; a
        /// SqlCeException is logged and rethrown.
        /// </summary>
        public static int Insert(int configVersionId, DateTime dateOfGeneration, byte[] xmlData, byte worldId)
        {
            // ===[ Local Declarations ]==========
            int primaryKey = 0;
            try
            {
                DatabaseManager db;
                //Get the database
                db = DatabaseFactory.GetDatabase("Teltetia.Database");
                string sql = @"INSERT INTO [NonTeltetiaDeviceConfig]([ConfigVersionId],[DateOfGeneration],[XmlData],[WorldId])VALUES (@ConfigVersionId,@DateOfGeneration,@XmlData,@WorldId)";
                using (SqlCeCommand command = db.CreateCommand(sql))
                {
                    command.Parameters.AddWithValue("@ConfigVersionId", configVersionId);
                    command.Parameters.AddWithValue("@DateOfGeneration", dateOfGeneration);
                    command.Parameters.AddWithValue("@XmlData", xmlData);
                    command.Parameters.AddWithValue("@WorldId", worldId);
                    primaryKey = db.ExecuteInsert(command);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                throw;
            }

            return primaryKey;
        }

        #endregion

        #region List

        /// <summary>
        /// Filters on both config version and world and sorts newest first; the returned reader is
        /// owned and disposed by the caller.
        /// </summary>
        public static SqlCeDataReader List(int configVersionId, int worldId)
        {
            // ===[ Local Declarations ]==========
            SqlCeDataReader reader = null;
            try
            {
                DatabaseManager db;
                //Get the database
                db = DatabaseFactory.GetDatabase("Teltetia.Database");
                string sql = @"SELECT [PrimaryKey],[ConfigVersionId],[DateOfGeneration],[XmlData],[WorldId] FROM [NonTeltetiaDeviceConfig] WHERE [ConfigVersionId] = @ConfigVersionId AND [WorldId] = @WorldId ORDER BY [PrimaryKey] DESC";
                using (SqlCeCommand command = db.CreateCommand(sql))
                {
                    command.Parameters.AddWithValue("@ConfigVersionId", configVersionId);
                    command.Parameters.AddWithValue("@WorldId", worldId);
                    reader = db.ExecuteReader(command);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                throw;
            }

            return reader;
        }

        #endregion

        #region Get

        /// <summary>
        /// Selects one row by its key and returns the open reader for the caller to consume and
        /// dispose.
        /// </summary>
        public static SqlCeDataReader Get(int primaryKey)
        {
            // ===[ Local Declarations ]==========
            SqlCeDataReader reader = null;

            try
            {
                DatabaseManager db;
                //Get the database
                db = DatabaseFactory.GetDatabase("Teltetia.Database");
                string sql = @"SELECT [PrimaryKey],[ConfigVersionId],[DateOfGeneration],[XmlData],[WorldId] FROM [NonTeltetiaDeviceConfig] WHERE [PrimaryKey] = @primaryKey";
                using (SqlCeCommand command = db.CreateCommand(sql))
                {
                    command.Parameters.AddWithValue("@PrimaryKey", primaryKey);
                    reader = db.ExecuteReader(command);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                throw;
            }

            return reader;
        }

        #endregion
    }
}
