/*
 * Stores and retrieves the settings row of the UserInputControlInput table for one device control
 * input: BGM mode, priority, audio input channel, signage text and a signage flag. Insert binds
 * each argument to a same-named parameter, turning null or empty signage text into NULL, and
 * returns the value from ExecuteInsert. GetByDeviceControlInput selects the same six columns plus
 * PrimaryKey and returns an open reader. SQL Server Compact errors in either method are logged and
 * rethrown.
 */
using System;
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Framework.ExceptionManagement;
using Teltetia.Network;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// User input device control input Data Access operations.
    /// </summary>
    static class UserInputDeviceControlInputDA    {
        /// <summary>
        /// Insert the user input device control input in database.
        /// </summary>
        /// <param name="deviceControlInputId">The input identifyer</param>
        /// <param name="bgmmode">The bgm mode</param>
        /// <param name="priorityId">The priority identifyer</param>
        /// <param name="audioInputChannelId">The audio input channel identifyer</param>
        /// <param name="signageText">The input signage text</param>
        /// <param name="signageEnabled">True to enable signage text</param>
        /// <returns></returns>
        public static int Insert(int bgmmode, int priorityId, int audioInputChannelId, int deviceControlInputId, string signageText, bool signageEnabled)
        {
            // Callers must pass arguments in signature order: BGM mode, priority, audio input
            // channel, device control input, signage text, signage flag. This differs from the
            // order of the parameter docs above, and the first four arguments are all ints, so a
            // swapped pair still compiles.
            int result = 0;
            try
            {
                DatabaseManager dbo = DatabaseFactory.GetDatabase("Teltetia.Database");

                // The VALUES placeholders follow the column list one for one, so any column added
                // here needs a placeholder in the same position.
                string sqlCommand = "INSERT INTO [UserInputControlInput]" +
                                    "([BGMMode]," +
                                    "[PriorityId]," +
                                    "[AudioInputChannelId]," +
                                    "[DeviceControlInputId]," +
                                    "[SignageText]," +
                                    "[SignageEnabled])" +
                                    "VALUES " +
                                    "(@BGMMode," +
                                    "@PriorityId," +
                                    "@AudioInputChannelId," +
                                    "@DeviceControlInputId," +
                                    "@SignageText," +
                                    "@SignageEnabled)";


                using (SqlCeCommand cmd = dbo.CreateCommand(sqlCommand))
                {
                    // The four ids and the mode are bound exactly as passed; unlike the signage
                    // text, a 0 here is stored as 0.
                    cmd.Parameters.AddWithValue("@BGMMode", bgmmode);
                    cmd.Parameters.AddWithValue("@PriorityId", priorityId);
                    cmd.Parameters.AddWithValue("@AudioInputChannelId", audioInputChannelId);
                    cmd.Parameters.AddWithValue("@DeviceControlInputId", deviceControlInputId);
                    // Both null and "" become NULL. Text holding only spaces, such as " ", is not
                    // empty and is stored as given.
                    if (string.IsNullOrEmpty(signageText))
                    {
                        cmd.Parameters.AddWithValue("@SignageText", DBNull.Value);
                    }
                    else
                    {
                        cmd.Parameters.AddWithValue("@SignageText", signageText);
                    }
                    // The flag is stored whatever the text is, so a row can have SignageEnabled
                    // true with NULL text.
                    cmd.Parameters.AddWithValue("@SignageEnabled", signageEnabled);

                    result = dbo.ExecuteInsert(cmd);
                }
            }
            catch (SqlCeException sqlEx)
            {
                // The exception is logged, then rethrown unchanged; other exception types are not
                // logged here.
                ExceptionManager.LogException(sqlEx);

                //Throw again.
                throw;
            }
            return result;
        }
        /// <summary>
        /// Gets a user input device control input by deviceControlInputId. 
        /// </summary>        
        /// <param name="deviceControlInputId">The unique user input device control input id.</param>
        /// <returns>SqlCeDataReader with user inpu tdevice sontrol input information.</returns>
        public static SqlCeDataReader GetByDeviceControlInput(int deviceControlInputId)
        {
            SqlCeDataReader userInputDeviceControlInputDR = null;
            try
            {
                DatabaseManager dbo = DatabaseFactory.GetDatabase("Teltetia.Database");

                // The column order for ordinal reads is PrimaryKey, BGMMode, PriorityId,
                // AudioInputChannelId, DeviceControlInputId, SignageText, SignageEnabled.
                // SignageText may be DBNull.
                string sqlCommand = "SELECT " +
                                    "[PrimaryKey]," +
                                    "[BGMMode]," +
                                    "[PriorityId]," +
                                    "[AudioInputChannelId]," +
                                    "[DeviceControlInputId]," +
                                    "[SignageText]," +
                                    "[SignageEnabled] " +
                                    "FROM [UserInputControlInput] " +
                                    "WHERE [DeviceControlInputId] = @DeviceControlInputId";
                using (SqlCeCommand cmd = dbo.CreateCommand(sqlCommand))
                {
                    cmd.Parameters.AddWithValue("@DeviceControlInputId", deviceControlInputId);

                    // Execute and return as a data reader.
                    userInputDeviceControlInputDR = dbo.ExecuteReader(cmd);
                }
            }
            catch (SqlCeException sqlEx)
            {
                ExceptionManager.LogException(sqlEx);
                throw;
            }
            // The reader is not closed here; the caller owns it.
            return userInputDeviceControlInputDR;
        }
    }
}
