/*
 * Represents one entry of the firmware combo box: either a plain text label, or a firmware file
 * paired with its device mapping, with ToString supplying the text the combo box displays.
 */
using Teltetia.Core;
using Teltetia.Gui.Models;
using Teltetia.Gui.Services.Firmware;

namespace Teltetia.Gui.Firmware
{
    public class SelectedFirmwareData
    {
        private readonly string text;
        private readonly FirmwareFile firmwareFile;
        private readonly DeviceFirmwareMapping mapping;
        private readonly bool showVerbose;

        /// <summary>
        /// Creates a text-only entry; the firmware file and mapping stay null.
        /// </summary>
        public SelectedFirmwareData(string text)
        {
            this.text = text;
        }

        /// <summary>
        /// The text stays null here, so ToString falls through to the mapping.
        /// </summary>
        public SelectedFirmwareData(FirmwareFile firmwareFile, DeviceFirmwareMapping mapping, bool showVerbose)
        {
            this.firmwareFile = firmwareFile;
            this.mapping = mapping;
            this.showVerbose = showVerbose;
        }

        public FirmwareFile FirmwareFile
        {
            get
            {
                return firmwareFile;
            }
        }

        public DeviceFirmwareMapping Mapping
        {
            get { return mapping; }
        }

        public string Text
        {
            get { return text; }
        }

        /// <summary>
        /// Non-empty text wins. Otherwise the mapping gives its verbose or its short version, and
        /// with neither the entry shows as an empty string. An entry built with a file, a mapping
        /// and showVerbose set to false shows mapping.DisplayVersion.
        /// </summary>
        public override string ToString()
        {
            if (!string.IsNullOrEmpty(text))
            {
                return text;
            }
            if (mapping != null)
            {                
                return showVerbose ? mapping.ToVerboseString() : mapping.DisplayVersion;
            }
            return string.Empty;
        }
    }
}
