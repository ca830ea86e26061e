namespace Teltetia.Network.TimeZones
{
    using System;
    using System.IO;
    using System.Reflection;
    using System.Xml;
    using System.Collections.Generic;  

    /// <summary>
    /// Maps Windows time zones to Linux tz names, using an embedded XML resource filtered to the
    /// zones known on this machine.
    /// </summary>
    public static class WindowsToLinuxTimeZoneMapping
    {
        private static List<TimeZoneMapping> _timeZoneMappings;

        static WindowsToLinuxTimeZoneMapping()
        {
            // Loaded once at type initialization; a failed load makes every later use of the type
            // throw.
            ParseTimeZoneMappings();
        }

        public static List<TimeZoneInfo> SupportedTimeZones
        {
            get
            {
                var list = new List<TimeZoneInfo>();
                foreach (var mapping in _timeZoneMappings)
                {
                    list.Add(mapping.WindowsTimeZone);
                }

                return list;
            }
        }

        /// <summary>
        /// Returns Windows TimzeZoneInfo object based on 3.x or 2.x mapping with time.h
        /// Preconditions: The string that maps timeZoneInfo.StandardName can be found in the resources file.
        /// Returns:
        ///     Windows TimzeZoneInfo that maps to the given string.
        ///     Returns null if the mapping is not found or the TimezoneInfo.StandardName cannot be found or the precondition is not met.
        /// </summary>
        public static TimeZoneInfo GetWindowsTimeZoneInfoThatMatches(string ubuntuTimeZone)
        {
            TimeZoneInfo tzInfo = null;
            if (_timeZoneMappings == null)
            {
                ParseTimeZoneMappings();
            }

            // look up the windows timezone info from the linux string provided
            TimeZoneMapping mapping = _timeZoneMappings.Find(x =>
                x.UbuntuTimeZone.Equals(ubuntuTimeZone) == true);

            if (mapping != null)
            {
                tzInfo = mapping.WindowsTimeZone;
            }

            return tzInfo;
        }

        /// <summary>
        /// Returns string with time.h timezone value based on a windows TZ mapping
        /// Preconditions: Passed TimeZoneInfo.Id is among the mapped zones.
        /// Returns:
        ///     Sting formatted for the Linux timezone file.  E.g. "America/New_York"
        ///     Null if string is empty or could not be mapped.
        /// </summary>
        public static string GetUbuntuTimeZoneThatMatches(TimeZoneInfo timeZoneInfo)
        {
            string timeZone = null;

            if (_timeZoneMappings == null)
            {
                ParseTimeZoneMappings();
            }

            if (timeZoneInfo != null)
            {
                TimeZoneMapping mapping = _timeZoneMappings.Find(x =>
                    x.WindowsTimeZone.Id.Equals(timeZoneInfo.Id) == true);

                if (mapping != null)
                {
                    timeZone = mapping.UbuntuTimeZone;
                }
            }

            return timeZone;
        }

        private static void ParseTimeZoneMappings()
        {
            _timeZoneMappings = new List<TimeZoneMapping>();
            var assembly = Assembly.GetExecutingAssembly();
            var doc = new XmlDocument();
            // No resolver, so external entities and DTDs in the resource are not fetched.
            doc.XmlResolver = null;

            const string timeZoneMapResourceFile = "Teltetia.Network.Resources.windowstolinuxtimzonemapping.xml";
            using (Stream stream = assembly.GetManifestResourceStream(timeZoneMapResourceFile))
            {
                // A missing resource gives a null stream and Load throws.
                doc.Load(stream);
                stream.Close();
            }

            var zones = TimeZoneInfo.GetSystemTimeZones();
            var systemTimeZones = new List<string>();
            foreach (var zone in zones)
            {
                systemTimeZones.Add(zone.Id);
            }

            var mappingNodes = doc.GetElementsByTagName("timezone");
            foreach (XmlNode mappingNode in mappingNodes)
            {
                // the zone is taken by its Windows id, or by its tz name on a host whose system
                // zones carry tz names (Mono on Linux)
                string id = systemTimeZones.Contains(mappingNode.Attributes["win"].Value) ? mappingNode.Attributes["win"].Value : mappingNode.Attributes["linux"].Value;

                // only add the entry in the mapping if the zone string is found in the system zones
                if (systemTimeZones.Contains(id))
                {
                    // since a tz match was found in the system, we can add it to our list.
                    TimeZoneMapping timeZoneInfo =
                        new TimeZoneMapping(TimeZoneInfo.FindSystemTimeZoneById(id),
                            mappingNode.Attributes["linux"].Value);
                    _timeZoneMappings.Add(timeZoneInfo);
                }
            }

            // Sorted by display name so SupportedTimeZones can be shown in order without further
            // sorting.
            _timeZoneMappings.Sort((x, y) => x.WindowsTimeZone.DisplayName.CompareTo(y.WindowsTimeZone.DisplayName));
        }

        private class TimeZoneMapping
        {
            private TimeZoneInfo _windowsTimeZone;
            private string _ubuntuTimeZone;

            public TimeZoneMapping(TimeZoneInfo windows, string ubuntu)
            {
                this.WindowsTimeZone = windows;
                this.UbuntuTimeZone = ubuntu;
            }

            public string UbuntuTimeZone
            {
                get { return _ubuntuTimeZone; }
                set { _ubuntuTimeZone = value; }
            }

            public TimeZoneInfo WindowsTimeZone
            {
                get { return _windowsTimeZone; }
                set { _windowsTimeZone = value; }
            }
        }
    }  
}
