/*
 * Event data for a log update, carrying a World value, a device identifier, a list of log entries
 * and an IsNew flag. Each value is set once by the constructor; the setters are private.
 */
using System;
using System.Collections.Generic;
using Teltetia.Devices;
using Teltetia.Gui.Logging;

namespace Teltetia.Gui.Services
{
    public class LogUpdatedEventArgs : EventArgs
    {
        private byte world;
        private DeviceTypeId device;
        private List<LogFileEntryEx> logEntries;
        private bool isNew;

        public LogUpdatedEventArgs(byte world, DeviceTypeId device, List<LogFileEntryEx> logEntries, bool isNew)
        {
            World = world;
            Device = device;
            // The caller's list is stored by reference, so later changes to it show through
            // LogEntries, and handlers can change it too.
            LogEntries = logEntries;
            IsNew = isNew;
        }

        public byte World
        {
            get
            {
                return world;
            }
            private set
            {
                world = value;
            }
        }

        public DeviceTypeId Device
        {
            get
            {
                return device;
            }
            private set
            {
                device = value;
            }
        }

        public List<LogFileEntryEx> LogEntries
        {
            get
            {
                return logEntries;
            }
            private set
            {
                logEntries = value;
            }
        }

        public bool IsNew
        {
            get
            {
                return isNew;
            }
            private set
            {
                isNew = value;
            }
        }
    }
}
