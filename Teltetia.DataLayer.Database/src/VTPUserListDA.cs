/*
 * Keeps the VTP user list of a universe as an XML byte blob in the ETAPUserList table, one row per
 * save under a config version. Save inserts the list's bytes and generation date, then writes the
 * new key back onto the list. Fill asks GetLatestForConfigVersion for the rows with that version's
 * newest DateOfGeneration and copies the first row's blob into the list's byte property. Rows are
 * only added here, so older lists for a version stay in the table.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;


namespace Teltetia.DataLayer.Database
{
    internal static class VTPUserListDA
    {
        /// <summary>
        /// Save the user list for the universe if it exists.
        /// </summary>
        /// <param name="universe"> universe with which the user list is linked. </param>         
        public static void Save(Universe universe)
        {
            // Save does nothing when the universe has no user list, or when the list has no parsed
            // XML object, since that object supplies the generation date. The byte array is passed
            // to Insert as it is.
            if (universe.VTPUserList != null && universe.VTPUserList.VTPUserListXML != null)
            {
                // Save the user list.
                universe.VTPUserList.PrimaryKey = VTPUserListDA.Insert(
                    universe.LastConfig.ConfigVersion.PrimaryKey,
                    universe.VTPUserList.VTPUserListXML.DateOfGeneration,
                    universe.VTPUserList.VTPUserListXMLInBytes);
            }
        }

        /// <summary>
        /// Each call adds a row. Two saves for one config version give two rows, and only the one
        /// with the latest DateOfGeneration is read back.
        /// </summary>
        public static int Insert(int configVersionId, System.DateTime dateOfGeneration, byte[] etapUserListInXml)
        {
            int newPrimaryKey = 0;

            try
            {
                DatabaseManager databaseManager = DatabaseFactory.GetDatabase("Teltetia.Database");

                string insertStatement = @"INSERT INTO ETAPUserList " +
                    "(ConfigVersionId, DateOfGeneration, ETAPUserListInXML) " +
                    "VALUES (@ConfigVersionId, @DateOfGeneration, @ETAPUserListInXML)";

                using (SqlCeCommand command = databaseManager.CreateCommand(insertStatement))
                {
                    command.Parameters.AddWithValue("@ConfigVersionId", configVersionId);
                    command.Parameters.AddWithValue("@DateOfGeneration", dateOfGeneration);
                    command.Parameters.AddWithValue("@ETAPUserListInXML", etapUserListInXml);

                    newPrimaryKey = databaseManager.ExecuteInsert(command);
                }
            }
            catch (SqlCeException e)
            {
                ExceptionManager.LogException(e);
                throw;
            }
            finally
            {
            }

            return newPrimaryKey;
        }    

        /// <summary>
        /// Gets the latest user list into for a specific configuration.
        /// </summary>
        /// <param name="configVersionId"> configuration version identifier</param>
        /// <returns> returns a SqlCeDataReader object.</returns>
        public static SqlCeDataReader GetLatestForConfigVersion(int configVersionId)
        {
            SqlCeDataReader dataReader = null;
            
            try
            {
                DatabaseManager databaseManager = DatabaseFactory.GetDatabase("Teltetia.Database");

                // The subquery picks the greatest DateOfGeneration for the version, and the outer
                // query returns every row that carries it, so rows with equal timestamps are all
                // returned. A version with no rows yields an empty reader.
                string selectStatement = @"SELECT " + 
                "ETAPUserListId, " +
                "ConfigVersionId, " +
                "DateOfGeneration, " +
                "ETAPUserListInXML " +
                "FROM " +
                "ETAPUserList " +
                "WHERE ConfigVersionId = @ConfigVersionId " +
                    "AND DateOfGeneration in (SELECT MAX(DateOfGeneration) FROM ETAPUserList WHERE ConfigVersionId = @ConfigVersionId)";

                using (SqlCeCommand query = databaseManager.CreateCommand(selectStatement))
                {
                    //setting parameters for dataReader.
                    query.Parameters.AddWithValue("@ConfigVersionId", configVersionId);

                    dataReader = databaseManager.ExecuteReader(query);
                }
            }
            catch (SqlCeException e)
            {
                ExceptionManager.LogException(e);
                throw;
            }
           
            return dataReader;
        }

        internal static void Fill(VTPUserList vtpUserList, ConfigVersion configVersion)
        {
            using (SqlCeDataReader dataReader = VTPUserListDA.GetLatestForConfigVersion(configVersion.PrimaryKey))
            {   
                // Only the first returned row is used. When there is no row, vtpUserList keeps
                // whatever bytes it already had.
                if (dataReader.Read())
                {
                    int columnOrdinalETAPUserList = dataReader.GetOrdinal("ETAPUserListInXML");

                    // A null buffer makes GetBytes return the blob's length, for example 800 for
                    // an 800-byte list. The array gets that size, and the second call fills all of
                    // it starting at offset 0.
                    Byte[] etapUserListInBytes = new Byte[dataReader.GetBytes(columnOrdinalETAPUserList, 0, null, 0, Int32.MaxValue)];
                    dataReader.GetBytes(columnOrdinalETAPUserList, 0, etapUserListInBytes, 0, etapUserListInBytes.Length);

                    vtpUserList.VTPUserListXMLInBytes = etapUserListInBytes;
                }
            }   
        }      
    }
}
