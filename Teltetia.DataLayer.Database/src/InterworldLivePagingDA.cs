/*
 * Saves and reloads an MS1 unit's live interworld paging configuration as an InterworldLivePaging
 * row. The row holds up to three binary blobs: a settings XML and two configuration files. Insert
 * adds only the blob columns whose byte arrays are set. Fill reads the row back through
 * GetLatestForConfigVersion and copies each non-null blob onto the unit's configuration file
 * object.
 */
using Teltetia.DataLayer.Database;
using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database {
	internal static class InterworldLivePagingDA {
		/// <summary>
		/// Always inserts a new row; nothing here removes earlier rows for the same world and unit.
		/// </summary>
		public static void Save(MS1 ms1) {
			Insert(ms1);
		}

		public static int Insert(MS1 ms1) {

			int insertedPrimaryKey = 0;

			try {
				DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

				// The column list, the VALUES list and the parameters are built by three passes
				// over the same null checks in the same order. A change to one pass must be
				// mirrored in the other two, or the column and value counts will not match. For
				// example, with only PJSipConf set the text becomes INSERT INTO
				// InterworldLivePaging (WorldId, MS1Id, PJSipConf) VALUES (@WorldId, @MS1Id,
				// @PJSipConf).
				string sql = "INSERT INTO InterworldLivePaging (WorldId, MS1Id";

				if(ms1.LiveInterworldPagingConfigFile.InterworldLivePagingSettingsXMLInBytes != null) {
					sql += ", InterworldLivePagingSettingsXML";
				}

				if(ms1.LiveInterworldPagingConfigFile.PJSipConfInBytes != null) {
					sql += ", PJSipConf";
				}

				if(ms1.LiveInterworldPagingConfigFile.ExtensionsConfInBytes != null) {
					sql += ", ExtensionsConf";
				}

				sql += ") VALUES (@WorldId, @MS1Id";

				if(ms1.LiveInterworldPagingConfigFile.InterworldLivePagingSettingsXMLInBytes != null) {
					sql += ", @InterworldLivePagingSettingsXML";
				}

				if(ms1.LiveInterworldPagingConfigFile.PJSipConfInBytes != null) {
					sql += ", @PJSipConf";
				}

				if(ms1.LiveInterworldPagingConfigFile.ExtensionsConfInBytes != null) {
					sql += ", @ExtensionsConf";
				}

				sql += ")";

				using(SqlCeCommand command = database.CreateCommand(sql)) {
					command.Parameters.AddWithValue("@WorldId", ms1.World.Id);
					command.Parameters.AddWithValue("@MS1Id", ms1.Id);

					if(ms1.LiveInterworldPagingConfigFile.InterworldLivePagingSettingsXMLInBytes != null) {
						command.Parameters.AddWithValue("@InterworldLivePagingSettingsXML", ms1.LiveInterworldPagingConfigFile.InterworldLivePagingSettingsXMLInBytes);
					}

					if(ms1.LiveInterworldPagingConfigFile.PJSipConfInBytes != null) {
						command.Parameters.AddWithValue("@PJSipConf", ms1.LiveInterworldPagingConfigFile.PJSipConfInBytes);
					}

					if(ms1.LiveInterworldPagingConfigFile.ExtensionsConfInBytes != null) {
						command.Parameters.AddWithValue("@ExtensionsConf", ms1.LiveInterworldPagingConfigFile.ExtensionsConfInBytes);
					}

					// Returns the identity key reported by the database manager for the new row.
					insertedPrimaryKey = database.ExecuteInsert(command);
				}

			} catch(SqlCeException ex) {
				ExceptionManager.LogException(ex);
				throw;
			}

			return insertedPrimaryKey;
		}

		/// <summary>
		/// Selects every row for this world and unit, with no ordering. The caller gets the open
		/// reader and must dispose it.
		/// </summary>
		public static SqlCeDataReader GetLatestForConfigVersion(MS1 ms1) {
			SqlCeDataReader dataReader = null;

			try {
				DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

				string sql = "SELECT [WorldId], [MS1Id], [InterworldLivePagingSettingsXML], [PJSipConf], [ExtensionsConf] " +
					"FROM [InterworldLivePaging] WHERE [WorldId] = @WorldId AND [MS1Id] = @MS1Id";

				using(SqlCeCommand command = database.CreateCommand(sql)) {
					command.Parameters.AddWithValue("@WorldId", ms1.World.Id);
					command.Parameters.AddWithValue("@MS1Id", ms1.Id);

					dataReader = database.ExecuteReader(command);
				}
			} catch(SqlCeException ex) {
				ExceptionManager.LogException(ex);
				throw;
			}

			return dataReader;
		}

		internal static void Fill(MS1 ms1) {
			using(SqlCeDataReader dataReader = GetLatestForConfigVersion(ms1)) {
				// Only the first row returned is used. When there is none, the configuration file
				// keeps its current contents.
				if(dataReader.Read()) {

					// A NULL column leaves the matching property unchanged instead of clearing it.
					if(!dataReader.IsDBNull(dataReader.GetOrdinal("InterworldLivePagingSettingsXML"))) {
						// Calling GetBytes with a null buffer returns the field's length, which
						// sizes the array. The second call then copies the bytes into it.
						byte[] data = new byte[dataReader.GetBytes(dataReader.GetOrdinal("InterworldLivePagingSettingsXML"), 0, null, 0, int.MaxValue)];
						dataReader.GetBytes(dataReader.GetOrdinal("InterworldLivePagingSettingsXML"), 0, data, 0, data.Length);
						ms1.LiveInterworldPagingConfigFile.InterworldLivePagingSettingsXMLInBytes = data;
					}

					if(!dataReader.IsDBNull(dataReader.GetOrdinal("PJSipConf"))) {
						byte[] data = new byte[dataReader.GetBytes(dataReader.GetOrdinal("PJSipConf"), 0, null, 0, int.MaxValue)];
						dataReader.GetBytes(dataReader.GetOrdinal("PJSipConf"), 0, data, 0, data.Length);
						ms1.LiveInterworldPagingConfigFile.PJSipConfInBytes = data;
					}

					if(!dataReader.IsDBNull(dataReader.GetOrdinal("ExtensionsConf"))) {
						byte[] data = new byte[dataReader.GetBytes(dataReader.GetOrdinal("ExtensionsConf"), 0, null, 0, int.MaxValue)];
						dataReader.GetBytes(dataReader.GetOrdinal("ExtensionsConf"), 0, data, 0, data.Length);
						ms1.LiveInterworldPagingConfigFile.ExtensionsConfInBytes = data;
					}
				}
			}
		}
	}
}
