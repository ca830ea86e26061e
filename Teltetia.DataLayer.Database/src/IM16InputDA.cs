using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using Teltetia.Core;
using Teltetia.Framework.ExceptionManagement;


namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// Static helpers for contact-input channels belonging to one option module.
    /// </summary>
    internal static class IM16InputDA
    {
        /// <summary>
        /// Inserts a new IM16Input record
        /// </summary>
        /// <param name="optionModulePrimaryKey"> Option module to which this input belongs</param>
        /// <param name="channel"> Channel index</param>
        /// <param name="name"> Name of the IM16InputChannel</param>
        /// <param name="description"> Description of the IM16InputChannel</param>
        /// <param name="function"> The specific IM16Input function </param>
        /// <param name="type"> Either momentary contact or maintained (open closed) </param>
        /// <param name="logicLevel"> Normally open or normally closed </param>
        /// <param name="activeState"> Open or closed </param>
        /// <param name="emergencyZonePrimaryKey">the primary key of the emergency zone linked to this input</param>
        /// <param name="emergencyMessagePrimaryKey">the primary key of the emergency message linked to this input </param>        
        /// <returns></returns>
        public static int Insert(int optionModulePrimaryKey, int channel, string name, string description, int function,
            int type, int logicLevel, short activeState, int emergencyZonePrimaryKey, int emergencyMessagePrimaryKey, bool useAllSystemEmergencyZones)
        {
            int newPrimaryKey = 0;

            try
            {
                DatabaseManager databaseManager = DatabaseFactory.GetDatabase("Teltetia.Database");

                string insertStatement = @"INSERT INTO [IM16Input] " +
                    "([OptionModuleId], [Channel], [Name], [Description], [Function], [Type], [LogicLevel], [ActiveState], [Zone], [Message], [UseAllSystemEmergencyZones]) " +
                    "VALUES (@optionModuleId, @channel, @name, @description, @function, @type, @logicLevel, @activeState, @emergencyZonePrimaryKey, @emergencyMessagePrimaryKey, @UseAllSystemEmergencyZones)";

                using (SqlCeCommand command = databaseManager.CreateCommand(insertStatement))
                {
                    command.Parameters.AddWithValue("@optionModuleId", optionModulePrimaryKey);
                    command.Parameters.AddWithValue("@channel", channel);
                    // A null name or description is written as database null, because a plain null
                    // value would not bind as a parameter.
                    command.Parameters.AddWithValue("@name", (name == null) ? (object)DBNull.Value : name);
                    command.Parameters.AddWithValue("@description", (description == null) ? (object)DBNull.Value : description);
                    command.Parameters.AddWithValue("@function", function);
                    command.Parameters.AddWithValue("@type", type);
                    command.Parameters.AddWithValue("@logicLevel", logicLevel);
                    command.Parameters.AddWithValue("@activeState", activeState);
                    command.Parameters.AddWithValue("@UseAllSystemEmergencyZones", useAllSystemEmergencyZones);

                    //check if there's any emergency zone linked to an input.
                    if (emergencyZonePrimaryKey > 0)
                    {
                        command.Parameters.AddWithValue("@emergencyZonePrimaryKey", emergencyZonePrimaryKey);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@emergencyZonePrimaryKey", System.DBNull.Value);
                    }

                    //check if there's any emergency message linked to an input.
                    if (emergencyMessagePrimaryKey > 0)
                    {
                        command.Parameters.AddWithValue("@emergencyMessagePrimaryKey", emergencyMessagePrimaryKey);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@emergencyMessagePrimaryKey", System.DBNull.Value);
                    }

                    // The order in which parameters are added does not matter here, because each
                    // one is bound by its name.
                    newPrimaryKey = databaseManager.ExecuteInsert(command);
                }
            }
            catch (SqlCeException e)
            {
                ExceptionManager.LogException(e);
                throw;
            }

            return newPrimaryKey;
        }
        
        /// <summary>
        /// Get a list of the IM16 Inputs associated with an option module
        /// </summary>
        /// <param name="optionModulePrimaryKey"> Option module primary key</param>
        /// <returns></returns>
        public static SqlCeDataReader List(int optionModulePrimaryKey)
        {
            SqlCeDataReader dataReader = null;
            
            try
            {
                
                DatabaseManager databaseManager = DatabaseFactory.GetDatabase("Teltetia.Database");

                // Prepare statement.
                string selectStatement = @"SELECT * FROM [IM16Input] " +
                    "WHERE OptionModuleId = @OptionModuleId";

                using (SqlCeCommand query = databaseManager.CreateCommand(selectStatement))
                {
                    //setting parameters for dataReader.
                    query.Parameters.AddWithValue("@OptionModuleId", optionModulePrimaryKey);

                    // The reader is returned open, and the caller must dispose it.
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
    }
}
