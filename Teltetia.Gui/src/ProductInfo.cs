/*
 * Holds product-wide static dates and file-version numbers. The four version fields are read from
 * AssemblyInfoService.Version when the type is first used. UPDATE comes from Revision and BUILD
 * from Build.
 */
using System;
using System.Windows.Forms;
using Teltetia.Gui.Main;
using Teltetia.Resource;

namespace Teltetia.Gui
{
    public class ProductInfo
    {
        /// <summary>
        /// Both dates start as null and stay null unless other code assigns them.
        /// </summary>
        public static Nullable<DateTime> EXPIRATION_DATE = null;
        public static Nullable<DateTime> RELEASE_DATE = null;

        /// <summary>
        /// Set the FILE_VERSION information in this class from assemblyInfo.cs
        /// </summary>

        public static UInt16 FILE_VERSION_MAJOR = Convert.ToUInt16(Teltetia.Gui.Services.AssemblyInfoService.Version.Major);
        public static UInt16 FILE_VERSION_MINOR = Convert.ToUInt16(Teltetia.Gui.Services.AssemblyInfoService.Version.Minor);
        public static UInt16 FILE_VERSION_UPDATE = Convert.ToUInt16(Teltetia.Gui.Services.AssemblyInfoService.Version.Revision);
        public static UInt16 FILE_VERSION_BUILD = Convert.ToUInt16(Teltetia.Gui.Services.AssemblyInfoService.Version.Build);
    }
}
