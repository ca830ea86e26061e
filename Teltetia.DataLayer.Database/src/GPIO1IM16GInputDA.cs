/*
 * Persists and restores the per-input settings of an IM16G option module fitted to a GPIO1 device.
 * Insert writes one row per input, linking an option module key to a device control input key
 * along with its logic level and active state, and List selects the rows for one option module.
 * Fill joins the two: for each row it fetches the linked device control input through
 * DeviceControlInputDA.Get and reads it with ControlInputReader. It then copies that input's name,
 * description, channel number and logic event onto a new IM16GInput. The GPIO1's OptionModule must
 * already be loaded, as GPIO1OptionModuleDA.Fill does, because its primary key selects the rows.
 */
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Framework.ExceptionManagement;
using System.Data.SqlServerCe;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// Database Access for the GPIO1IM16GInput.
    /// </summary>
    internal static class GPIO1IM16GInputDA
    {
        /// <summary>
        /// Insert an instance into the database
        /// </summary>
        /// <param name="optionModulePrimaryKey"></param>
        /// <param name="deviceControlInputPrimaryKey"></param>
        /// <param name="logicLevel"></param>
        /// <param name="activeState"></param>
        /// <returns></returns>
        public static int Insert(int optionModulePrimaryKey,
                                 int deviceControlInputPrimaryKey,
                                 int logicLevel,
                                 int activeState)
        {
            int primaryKey = 0;

            try
            {
                DatabaseManager databaseManager = DatabaseFactory.GetDatabase("Teltetia.Database");
                string commandString = "INSERT INTO [GPIO1IM16GInput] " +
                                       "([OptionModuleId], [DeviceControlInputId], [LogicLevel], [ActiveState]) " +
                                       "VALUES (@optionModuleId, @deviceControlInputId, @logicLevel, @activeState)";

                using (SqlCeCommand command = databaseManager.CreateCommand(commandString))
                {
                    command.Parameters.AddWithValue("@optionModuleId", optionModulePrimaryKey);
                    command.Parameters.AddWithValue("@deviceControlInputId", deviceControlInputPrimaryKey);
                    // Logic level and active state are stored as plain integers, and Fill converts
                    // them back to DigitalControlInputThresholdLevels and
                    // DigitalControlInputActiveLogicStates.
                    command.Parameters.AddWithValue("@logicLevel", logicLevel);
                    command.Parameters.AddWithValue("@activeState", activeState);
                    primaryKey = databaseManager.ExecuteInsert(command);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                throw;
            }

            return primaryKey;
        }

        /// <summary>
        /// Returns a List of IM16GInput from the database
        /// </summary>
        /// <param name="optionModulePrimaryKey"></param>
        /// <returns></returns>
        public static SqlCeDataReader List(int optionModulePrimaryKey)
        {
            // The returned reader stays open, so the caller owns it and must dispose it, as Fill
            // does with its using block.
            SqlCeDataReader reader = null;

            try
            {
                DatabaseManager databaseManager = DatabaseFactory.GetDatabase("Teltetia.Database");
                string commandString = "SELECT * FROM [GPIO1IM16GInput] " +
                                       "WHERE OptionModuleId = @OptionModuleId";

                using (SqlCeCommand command = databaseManager.CreateCommand(commandString))
                {
                    command.Parameters.AddWithValue("@OptionModuleId", optionModulePrimaryKey);
                    reader = databaseManager.ExecuteReader(command);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                throw;
            }

            return reader;
        }

        /// <summary>
        /// Fills up the GPIO-1 option module inputs with whats in the database.
        /// </summary>
        /// <param name="gpio1"></param>
        public static void Fill(GPIO1 gpio1)
        {
            using (SqlCeDataReader reader = GPIO1IM16GInputDA.List(gpio1.OptionModule.PrimaryKey))
            {
                // The as cast yields null when the option module is not an IM16G, and every input
                // is stored through this reference at the end of its row.
                var im16GOptionModule = gpio1.OptionModule as IM16G;

                while (reader.Read())
                {
                    try
                    {
                        var im16GInput = new IM16GInput();
                        // The stored integer is narrowed to a byte before the enum conversion.
                        // ActiveState on the next line converts from the int directly.
                        im16GInput.LogicLevel = (DigitalControlInputThresholdLevels)(byte)reader.GetInt32(reader.GetOrdinal("LogicLevel"));
                        im16GInput.ActiveState = (DigitalControlInputActiveLogicStates)reader.GetInt32(reader.GetOrdinal("ActiveState"));
                        int primaryKey = reader.GetInt32(reader.GetOrdinal("DeviceControlInputId"));
                        // Each row opens its own reader for the linked control input. When no
                        // matching row exists, the name, description, channel number and event
                        // keep the values the new IM16GInput started with.
                        using (SqlCeDataReader inputReader = DeviceControlInputDA.Get(primaryKey))
                        {
                            if (inputReader.Read())
                            {
                                try
                                {
                                    // ControlInputReader builds a complete DeviceControlInput from
                                    // the row in the context of this GPIO1. Only four of its
                                    // values are copied, and the object itself is not kept.
                                    DeviceControlInput controlInput = ControlInputReader.ReadControlInput(inputReader, gpio1);
                                    im16GInput.Name = controlInput.Name;
                                    im16GInput.Description = controlInput.Description;
                                    im16GInput.ChannelNumber = controlInput.ChannelNumber;
                                    im16GInput.AssignEvent(controlInput.LogicEventType, controlInput.LogicEvent);
                                }
                                catch (SqlCeException ex)
                                {
                                    ExceptionManager.LogException(ex);
                                    throw;
                                }
                            }
                        }

                        // Channel numbers are one-based while the Inputs collection is indexed
                        // from zero, so channel 1 lands in slot 0 and channel 16 in slot 15. A
                        // channel number of 0 falls outside the collection.
                        im16GOptionModule.Inputs[im16GInput.ChannelNumber - 1] = im16GInput;
                    }
                    catch (SqlCeException ex)
                    {
                        ExceptionManager.LogException(ex);
                        throw;
                    }
                }
            }
        }
    }

}
