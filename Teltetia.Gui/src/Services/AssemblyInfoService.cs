/*
 * Reads identity metadata of the assembly that contains this class through reflection, and
 * recomputes every value on each property read with no caching. Each string property fetches one
 * assembly-level attribute and falls back to an empty string when that attribute is absent. The
 * version properties all derive from the assembly name's Version.
 */
using System;
using System.Windows.Forms;
using System.Reflection;

namespace Teltetia.Gui.Services
{
    public static class AssemblyInfoService
    {
        public static string Title
        {
            get
            {
                string result = string.Empty;

                // GetExecutingAssembly is the assembly holding this code, which need not be the
                // process entry assembly. Inheritance is not searched, and only the first matching
                // attribute is used.
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);

                if (attributes.Length > 0)
                {
                    result = ((AssemblyTitleAttribute)attributes[0]).Title;
                }

                return result;
            }
        }

        public static uint VersionNumber
        {
            get
            {
                return Convert.ToUInt32(Version.Revision);
            }
        }

        public static Version Version
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetName().Version;
            }
        }

        public static string ShortVersion
        {
            get
            {
                return string.Format("{0}.{1}", Version.Major, Version.Minor);
            }
        }

        public static string Description
        {
            get
            {
                string result = string.Empty;

                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);

                if (attributes.Length > 0)
                {
                    result = ((AssemblyDescriptionAttribute)attributes[0]).Description;
                }

                return result;
            }
        }

        public static string Product
        {
            get
            {
                string result = string.Empty;

                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);

                if (attributes.Length > 0)
                {
                    result = ((AssemblyProductAttribute)attributes[0]).Product;
                }

                return result;
            }
        }

        public static string Copyright
        {
            get
            {
                string result = string.Empty;

                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);

                if (attributes.Length > 0)
                {
                    result = ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
                }

                return result;
            }
        }

        public static string Company
        {
            get
            {
                string result = string.Empty;

                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);

                if (attributes.Length > 0)
                {
                    result = ((AssemblyCompanyAttribute)attributes[0]).Company;
                }

                return result;
            }
        }
    }
}
