/*
 * Holds the version strings a device reports: bootloader and firmware text, optional CobraNet
 * bootloader and two DSP versions, the flash bank, and whether the firmware type is PC-based or
 * embedded. ExtractFirmwareVersionInformation fills an existing instance from a received string
 * section. It splits bootloader from firmware on '*' and firmware from the CobraNet details on
 * '|', and falls back to hex CRC values from a separate section when the string has no CobraNet
 * part. ToString renders either the bare firmware text or a bank-prefixed summary.
 * ConvertVersionStringToDateTime parses a build timestamp against a fixed set of invariant-culture
 * formats.
 */
using System;
using System.Globalization;
using System.Text;
using Teltetia.Devices;
using Teltetia.Network.Protocols.Sections;

namespace Teltetia.Network.Firmware
{
    public class FirmwareVersion
    {
        /// <summary>
        /// '*' separates bootloader from firmware, '|' separates firmware from the CobraNet block,
        /// and '#' separates the three CobraNet fields inside that block.
        /// </summary>
        public const char FirmwareVersionDelimiter = '*';
        public const char HostAndCobraNetFirmwareVersionSeparator = '|';
        public const char CobraNetFirmwareVersionDelimiter = '#';
        public const string FirmwareVersionUnknown = "TBD";

        private string _bootloader;
        private string _cobraNetBootloader;
        private string _cobraNetDSPA;
        private string _cobraNetDSPB;
        private FlashBank _flashBank;
        private string _firmware;
        private FirmwareFileTypes _firmwareType;

        public FirmwareVersion()
        {
            //Default constructor needed for serialization
        }

        /// <summary>
        /// Sets FlashBank to Unknown but leaves FirmwareFileType at its default value; only the
        /// single-argument constructor sets the type.
        /// </summary>
        public FirmwareVersion(string bootloader, string firmware, string cobraNetBootloader = null, string cobraNetDSPA = null, string cobraNetDSPB = null)
        {
            Bootloader = bootloader;
            Firmware = firmware;
            CobraNetBootloader = cobraNetBootloader;
            CobraNetDSPA = cobraNetDSPA;
            CobraNetDSPB = cobraNetDSPB;
            FlashBank = FlashBank.Unknown;
        }

        /// <summary>
        /// Keeps only the firmware string, and marks the type PC-based so that ToString returns
        /// that string alone.
        /// </summary>
        public FirmwareVersion(string firmware)
        {
            _firmwareType = FirmwareFileTypes.PCBasedDevice;
            Firmware = firmware;
        }

        public FlashBank FlashBank
        {
            get { return _flashBank; }
            set { _flashBank = value; }
        }

        public string Firmware
        {
            get { return _firmware; }
            set { _firmware = value; }
        }

        public string Bootloader
        {
            get { return _bootloader; }
            set { _bootloader = value; }
        }

        public string CobraNetBootloader
        {
            get { return _cobraNetBootloader; }
            set { _cobraNetBootloader = value; }
        }

        public string CobraNetDSPA
        {
            get { return _cobraNetDSPA; }
            set { _cobraNetDSPA = value; }
        }

        public string CobraNetDSPB
        {
            get { return _cobraNetDSPB; }
            set { _cobraNetDSPB = value; }
        }

        public FirmwareFileTypes FirmwareFileType
        {
            get { return _firmwareType; }
            set { _firmwareType = value; }
        }

        public override string ToString()
        {
            // Missing values are replaced by placeholder text that is written back into the
            // properties, so after the first call Firmware and Bootloader are no longer null.
            switch (_firmwareType)
            {
                case FirmwareFileTypes.PCBasedDevice:
                    if (Firmware == null)
                    {
                        Firmware = "FATAL ERROR: UNKNOWN FIRMWARE VERSION";
                    }
                    return Firmware.ToString();
                default:
                    if (Firmware == null)
                    {
                        Firmware = "FATAL ERROR: UNKNOWN FIRMWARE VERSION";
                    }

                    if (Bootloader == null)
                    {
                        Bootloader = "FATAL ERROR: UNKNOWN BOOTLOADER VERSION";
                    }

                    // Example for bank value 1, bootloader "B1", firmware "F2" and CobraNet fields
                    // "a", "b", "c": "Bank 1: B1 | F2 | CN [A:B:C]". The bank is shown as its
                    // numeric enum value, and the CN block is left out when CobraNetBootloader is
                    // null.
                    var builder =
                        new StringBuilder("Bank " + ((int) FlashBank) + ": " + Bootloader + " | " + Firmware);

                    if (CobraNetBootloader != null)
                    {
                        builder.Append(" | CN [");
                        builder.Append(CobraNetBootloader.ToUpper());
                        builder.Append(":");
                        builder.Append(CobraNetDSPA.ToUpper());
                        builder.Append(":");
                        builder.Append(CobraNetDSPB.ToUpper());
                        builder.Append("]");
                    }
                    return builder.ToString();
            }
        }

        /// <summary>
        /// MS1 and TTS1 devices run on a PC; every other device type is treated as embedded.
        /// </summary>
        public FirmwareFileTypes GetFirmwareFileTypeForDevice(DeviceTypeId device)
        {
            switch (device.DeviceType)
            {
                case DeviceType.MS1:
                case DeviceType.TTS1:
                    return FirmwareFileTypes.PCBasedDevice;
                default:
                    return FirmwareFileTypes.EmbeddedDevice;
            }
        }

        /// <summary>
        /// Writes into the caller's instance and returns true once the section splits into exactly
        /// two '*' parts, even if the CobraNet part is missing or malformed. A null section, or any
        /// other part count, returns false and leaves the instance untouched.
        /// </summary>
        public static bool ExtractFirmwareVersionInformation(StringSection stringSection,
                                                             CobraNetCRCsSection cobraNetCRCsSection,
                                                             FirmwareVersion firmwareVersion)
        {
            bool success = false;

            if (stringSection != null)
            {
                //A regular firmware string section should look like this:
                //BootloaderVersionInformation*FirmwareVersionInformation|CobraNetVersionInformation
                //Or if no CobraNet:
                //BootloaderVersionInformation*FirmwareVersionInformation
                string[] items = stringSection.String.Split(FirmwareVersionDelimiter);

                //Make sure there are only two entries
                if (items.Length == 2)
                {
                    firmwareVersion.Bootloader = items[0];

                    // Example: "1.2*3.4 | a#b#c" gives Bootloader "1.2" and separator index 4.
                    // Firmware becomes "3.4" after trimming, and the CobraNet fields become "a",
                    // "b", "c" once the leading '|' and spaces are stripped.
                    int separatorIndex = items[1].IndexOf(HostAndCobraNetFirmwareVersionSeparator);
                    if (separatorIndex > 0) //If it is less than or equal to 0, there is is no CobraNet information
                    {
                        // An empty char array makes TrimEnd remove trailing whitespace.
                        firmwareVersion.Firmware = items[1].Substring(0, separatorIndex).TrimEnd(new char[]{});

                        string cnInfo = items[1].Substring(separatorIndex).TrimStart(new[]
                        {HostAndCobraNetFirmwareVersionSeparator, ' '});

                        if (String.IsNullOrEmpty(cnInfo) == false)
                        {
                            string[] cnItems = cnInfo.Split(CobraNetFirmwareVersionDelimiter);

                            // The CobraNet fields are set only for exactly three '#' parts with a
                            // non-empty first part; otherwise they keep whatever the instance
                            // already held.
                            if ((cnItems.Length == 3) && (cnItems[0].Length > 0))
                            {
                                firmwareVersion.CobraNetBootloader = cnItems[0];
                                firmwareVersion.CobraNetDSPA = cnItems[1];
                                firmwareVersion.CobraNetDSPB = cnItems[2];
                            }
                        }
                    }
                    else
                    {
                        firmwareVersion.Firmware = items[1];
                        // Without CobraNet text, the CRCs from the separate section stand in for
                        // the three CobraNet versions as eight uppercase hex digits, e.g. 0x1A2B
                        // becomes "00001A2B".
                        if ((cobraNetCRCsSection != null) && (cobraNetCRCsSection.HaveCRC32s))
                        {
                            firmwareVersion.CobraNetBootloader = cobraNetCRCsSection.BootloaderCRC32.ToString("X8");
                            firmwareVersion.CobraNetDSPA = cobraNetCRCsSection.DSPACRC32.ToString("X8");
                            firmwareVersion.CobraNetDSPB = cobraNetCRCsSection.DSPBCRC32.ToString("X8");
                        }
                    }

                    success = true;
                }
            }

            return success;
        }

        /// <summary>
        /// Returns the parsed timestamp, or Time.KermitTime.TheEpoch when the string matches none
        /// of the formats, which includes a null string.
        /// </summary>
        public static DateTime ConvertVersionStringToDateTime(string versionString)
        {
            DateTime value;

            // The formats with two spaces before d match a single-digit day padded with a space,
            // e.g. "Jul  7 2015 09:05". Each layout appears with and without the comma and with
            // and without seconds.
            string[] DateTimeFormats =
                {
                    "MMM dd yyyy, HH:mm:ss", // e.g. "Jul 17 2015, 00:01:44"
                    "MMM  d yyyy, HH:mm:ss",
                    "MMM dd yyyy HH:mm:ss",
                    "MMM  d yyyy HH:mm:ss",
                    "MMM dd yyyy, HH:mm",
                    "MMM  d yyyy, HH:mm",
                    "MMM dd yyyy HH:mm",
                    "MMM  d yyyy HH:mm"
                };

            if (DateTime.TryParseExact(versionString, DateTimeFormats, CultureInfo.InvariantCulture,
                                       DateTimeStyles.None, out value))
            {
                return value;
            }
            
            return Time.KermitTime.TheEpoch;
        }
    }
}
