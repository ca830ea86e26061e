/*
 * Stores and loads the logic level and active state of digital control inputs through the shared
 * "Teltetia.Database" connection. Insert adds a row linked to a device control input and returns
 * its identity, and List opens a reader over that input's rows. Fill walks such a reader to copy
 * each row onto a DigitalControlInput, together with the name, description, channel and event read
 * through DeviceControlInputDA and ControlInputReader. Database errors are logged through
 * ExceptionManager and rethrown unchanged.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using Teltetia.Devices;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    using Core;
    using DataLayer;

    static class DigitalControlInputDA
    {
        public static int Insert(int deviceControlInputPrimaryKey, int logicLevel, int activeState)
        {
            int primaryKey = 0;

            try
            {
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                const string sqlCommand =
                    "INSERT INTO [DigitalControlInput] " +
                        "([DeviceControlInputId], [LogicLevel], [ActiveState]) " +
                    "VALUES " +
                        "(@deviceControlInputId, @logicLevel, @activeState)";

                using (SqlCeCommand command = database.CreateCommand(sqlCommand))
                {
                    command.Parameters.AddWithValue("@deviceControlInputId", deviceControlInputPrimaryKey);
                    command.Parameters.AddWithValue("@logicLevel", logicLevel);
                    command.Parameters.AddWithValue("@activeState", activeState);

                    // This stays 0 when ExecuteInsert did not see exactly one affected row.
                    primaryKey = database.ExecuteInsert(command);
                }
            }
            catch (SqlCeException exception)
            {
                ExceptionManager.LogException(exception);
                throw;
            }

            return primaryKey;
        }
        
        public static SqlCeDataReader List(int deviceControlInputId)
        {
            SqlCeDataReader reader = null;

            try
            {
                DatabaseManager database = DatabaseFactory.GetDatabase("Teltetia.Database");

                const string sqlCommand =
                    "SELECT [LogicLevel], [ActiveState] " +
                    "FROM [DigitalControlInput] " +
                    "WHERE DeviceControlInputId = @DeviceControlInputId";

                using (SqlCeCommand command = database.CreateCommand(sqlCommand))
                {
                    command.Parameters.AddWithValue("@DeviceControlInputId", deviceControlInputId);

                    reader = database.ExecuteReader(command);
                }
            }
            catch (SqlCeException exception)
            {
                ExceptionManager.LogException(exception);
                throw;
            }

            // The caller owns the returned reader and must dispose it, as Fill does with its using
            // block.
            return reader;
        }

        public static void Fill(int deviceControlInputPrimaryKey, DigitalControlInput input)
        {
            using (SqlCeDataReader controlInputReader = DigitalControlInputDA.List(deviceControlInputPrimaryKey))
            {
                // With several rows, each pass overwrites the previous values and the last row
                // wins; with no rows, input is left untouched.
                while (controlInputReader.Read())
                {
                    try
                    {
                        // GetByte expects both columns to hold byte-sized values, and the numbers
                        // are cast to the enums without any range check.
                        input.LogicLevel = (DigitalControlInputThresholdLevels)controlInputReader.GetByte(controlInputReader.GetOrdinal("LogicLevel"));
                        input.ActiveState = (DigitalControlInputActiveLogicStates)controlInputReader.GetByte(controlInputReader.GetOrdinal("ActiveState"));

                        // This lookup uses the same key as the outer reader, so every pass copies
                        // the same name, description, channel and event.
                        using (SqlCeDataReader deviceControlInputReader = DeviceControlInputDA.Get(deviceControlInputPrimaryKey))
                        {
                            // Only the first matching row is used; if there is none, only the
                            // logic level and active state are set.
                            if (deviceControlInputReader.Read())
                            {
                                try
                                {
                                    // ReadControlInput builds a temporary DeviceControlInput from
                                    // the current row, and only the fields below are copied onto
                                    // input.
                                    DeviceControlInput dig = ControlInputReader.ReadControlInput(deviceControlInputReader, input.HardwareDevice);

                                    input.Name = dig.Name;
                                    input.Description = dig.Description;
                                    input.ChannelNumber = dig.ChannelNumber;
                                    input.AssignEvent(dig.LogicEventType, dig.LogicEvent);
                                }
                                catch (SqlCeException exception)
                                {
                                    ExceptionManager.LogException(exception);
                                    throw;
                                }
                            }
                        }
                    }
                    catch (SqlCeException exception)
                    {
                        // An error that the inner catch already logged and rethrew is caught here
                        // again, so it is logged a second time before it leaves Fill.
                        ExceptionManager.LogException(exception);
                        throw;
                    }
                }
            }
        }
    }
}
