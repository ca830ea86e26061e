using System;
using System.Collections.Generic;
using Teltetia.Resource;
using Teltetia.Devices;

namespace Teltetia.BusinessLayer.Managers
{
    /// <summary>
    /// Helper methods for device diagnostics
    /// </summary>
     public static class DiagnosticManager
    {
        /// <summary>
        /// Lazily filled by LoadTypeToTextMap on the first title lookup, and shared by all callers
        /// afterwards.
        /// </summary>
        private static Dictionary<DiagnosticType, String> typeToTextMap;
        /// <summary>
        /// Reverse of typeToTextMap, without the IdBit0 and IdBit1 entries, so each key is a base
        /// title such as the Abletec limit or thermal text.
        /// </summary>
        private static Dictionary<String, DiagnosticType> textToTypeMap;

        /// <summary>
        /// Check if the device type support the specific diagnostics
        /// </summary>
        /// <param name="deviceType"></param>
        /// <returns></returns>

        public static bool SupportsDiagnostic(DeviceType deviceType)
        {
            // Returns false for every device type, whatever GetDataDiagnosticTypes lists for it.
            bool retVal = false;

            return retVal;
        }

        /// <summary>
        /// Get max and min range of the selected diagnostic
        /// </summary>
        /// <param name="type">Diagnostic type</param>
        /// <param name="max">True for MaxRange, False for MinRange of the diagnostic</param>
        /// <returns></returns>
        public static float GetRangeValue(DiagnosticType type, bool max = true)
        {
            // Each reading's bounds are fixed here. The ranges are in the unit that GetUnitText
            // gives for the same type.
            switch (type)
            {
                case DiagnosticType.MicInput:
                    {
                        if (max == true)
                            return 10;
                        else
                            return -110;
                    }
                case DiagnosticType.ChInputD:
                    {
                        if (max == true)
                            return 10;
                        else
                            return -110;
                    }
                case DiagnosticType.D2ProtectionChannel:
                    {
                        if (max == true)
                            return 1;
                        else
                            return 0;
                    }
                case DiagnosticType.D1CompressionLevel:
                    {
                        if (max == true)
                            return 0;
                        else
                            return -25;
                    }
                case DiagnosticType.ChTotalGain:
                    {
                        if (max == true)
                            return 0;
                        else
                            return -6;
                    }
                case DiagnosticType.ChFIRGain:
                    {
                        if (max == true)
                            return 0;
                        else
                            return -12;
                    }
                case DiagnosticType.ChTemp:
                    {
                        if (max == true)
                            return 125;
                        else
                            return 0;
                    }
                case DiagnosticType.ZynqTemp:
                    {
                        if (max == true)
                            return 100;
                        else
                            return 0;
                    }
                case DiagnosticType.Watt:
                    {
                        if (max == true)
                            return 350;
                        else
                            return 0;
                    }
                case DiagnosticType.ChassisWatt:
                    {
                        if (max == true)
                            return 1300;
                        else
                            return 0;
                    }
                case DiagnosticType.ChassisPercentage:
                    {
                        if (max == true)
                            return 100;
                        else
                            return 0;
                    }
                case DiagnosticType.ChPercentage:
                    {
                        if (max == true)
                            return 100;
                        else
                            return 0;
                    }
                case DiagnosticType.FanSpeed:
                    {
                        if (max == true)
                            return 100; //percentage of full speed
                        else
                            return 0;
                    }
                // Abletec and Thermal are 0/1 flags. Their bit types fall to the default range of
                // 0 to 0.1, but GetChartType draws them on the Abletec or Thermal chart, which
                // uses this 0 to 1 range.
                case DiagnosticType.Abletec:
                case DiagnosticType.Thermal:
                    {
                        if (max == true)
                            return 1;
                        else
                            return 0;
                    }
                // Any type not listed above, including the bit types, gets 0 to 0.1.
                default:
                    {
                        if (max == true)
                            return 0.1f;
                        else
                            return 0;
                    }
            }

        }

        /// <summary>
        /// Get the unit of text display.
        /// </summary>
        /// <param name="type">Diagnostic type</param>
        /// <returns></returns>
        public static String GetUnitText(DiagnosticType type)
        {
            // Flags and bit types have no unit and fall to the empty string.
            switch (type)
            {
                case DiagnosticType.MicInput:
                case DiagnosticType.ChInputD:
                case DiagnosticType.ChFIRGain:
                case DiagnosticType.D1CompressionLevel:
                case DiagnosticType.ChTotalGain:
                    {
                        return "dB";
                    }
                case DiagnosticType.ChTemp:
                case DiagnosticType.ZynqTemp:
                    {
                        return "C";
                    }
                case DiagnosticType.Watt:
                case DiagnosticType.ChassisWatt:
                    {
                        return "W";
                    }
                case DiagnosticType.ChassisPercentage:
                case DiagnosticType.ChPercentage:
                case DiagnosticType.FanSpeed:
                    {
                        return "%";
                    }
                // Callers can append this result directly, since it is never null.
                default:
                    {
                        return "";
                    }
            }

        }

        /// <summary>
        /// Return a list of DiagnosticType applicable to a device type
        /// </summary>
        /// <param name="deviceType"></param>
        /// <returns></returns>
        public static List<DiagnosticType> GetDataDiagnosticTypes(DeviceType deviceType)
        {
            // Any model other than M100P or M180P gets an empty list, not null.
            List<DiagnosticType> retVal = new List<DiagnosticType>();

            if (deviceType == DeviceType.M100P || deviceType == DeviceType.M180P)
            {
                retVal.Add(DiagnosticType.MicInput);
                retVal.Add(DiagnosticType.ChInputD);
                retVal.Add(DiagnosticType.D2ProtectionChannel);
                retVal.Add(DiagnosticType.D1CompressionLevel);
                retVal.Add(DiagnosticType.ChTotalGain);
                retVal.Add(DiagnosticType.ChFIRGain);
                retVal.Add(DiagnosticType.ChTemp);
                retVal.Add(DiagnosticType.ZynqTemp);
                retVal.Add(DiagnosticType.Watt);
                retVal.Add(DiagnosticType.ChassisWatt);
                retVal.Add(DiagnosticType.ChassisPercentage);
                retVal.Add(DiagnosticType.ChPercentage);
                retVal.Add(DiagnosticType.FanSpeed);

                // Only the bit types are listed, not Abletec or Thermal. They are still charted
                // under those two types through GetChartType.
                retVal.Add(DiagnosticType.BitLimit);
                retVal.Add(DiagnosticType.Bit1Limit);

                retVal.Add(DiagnosticType.BitThermal);
                retVal.Add(DiagnosticType.Bit1Thermal);
            }

            return retVal;
        }

        /// <summary>
        /// Load the internal dictionary (static object for all instance to map between diagnostic type and text)
        /// </summary>
        private static void LoadTypeToTextMap()
        {
            // The reverse map below is built from this one, so this block must run first.
            if (typeToTextMap == null)
            {
                typeToTextMap = new Dictionary<DiagnosticType, String>();

                typeToTextMap.Add(DiagnosticType.MicInput, Resources.IdInputLevel);
                typeToTextMap.Add(DiagnosticType.ChInputD, Resources.IdOutputLevel);

                typeToTextMap.Add(DiagnosticType.D2ProtectionChannel, Resources.IdD2ProtectionChannel);
                typeToTextMap.Add(DiagnosticType.D1CompressionLevel, Resources.IdD2CompressionLevel);
                typeToTextMap.Add(DiagnosticType.ChTotalGain, Resources.IdTotalChannelDerating);
                // ChFIRGain carries the chassis derating title, which is why IsChassisBased treats
                // it as chassis based despite its prefix.
                typeToTextMap.Add(DiagnosticType.ChFIRGain, Resources.IdChassisDerating);

                typeToTextMap.Add(DiagnosticType.ChTemp, Resources.IdChannelTemperature);
                typeToTextMap.Add(DiagnosticType.ZynqTemp, Resources.IdZynqTemperature);

                typeToTextMap.Add(DiagnosticType.Watt, Resources.IdChannelPower);
                typeToTextMap.Add(DiagnosticType.ChassisWatt, Resources.IdChassisPower);

                typeToTextMap.Add(DiagnosticType.ChassisPercentage, Resources.IdEnergyReserveChassis);
                typeToTextMap.Add(DiagnosticType.ChPercentage, Resources.IdEnergyReserveChannel);
                typeToTextMap.Add(DiagnosticType.FanSpeed, Resources.IdFanSpeed);

                typeToTextMap.Add(DiagnosticType.Abletec, Resources.IdAbletecLimit);
                // Both limit and thermal bits share IdBit0 and IdBit1 as values. The full record
                // title is put together in GetRecordTitleFromDiagnosticType instead.
                typeToTextMap.Add(DiagnosticType.BitLimit, Resources.IdBit0);
                typeToTextMap.Add(DiagnosticType.Bit1Limit, Resources.IdBit1);
                typeToTextMap.Add(DiagnosticType.Thermal, Resources.IdAbletecThermal);
                typeToTextMap.Add(DiagnosticType.BitThermal, Resources.IdBit0);
                typeToTextMap.Add(DiagnosticType.Bit1Thermal, Resources.IdBit1);
            }

            if (textToTypeMap == null)
            {
                textToTypeMap = new Dictionary<string, DiagnosticType>();

                foreach (KeyValuePair<DiagnosticType, string> pair in typeToTextMap)
                {
                    // Both BitLimit and BitThermal hold IdBit0, so adding them would put the same
                    // key in twice and Add would throw. They are resolved from the "base:bit" form
                    // instead.
                    if (pair.Value != Resources.IdBit0 && pair.Value != Resources.IdBit1)
                    {
                        textToTypeMap.Add(pair.Value, pair.Key);
                    }
                }
            }

        }

        //Get the record name from type
        public static string GetRecordTitleFromDiagnosticType(DiagnosticType type)
        {
            LoadTypeToTextMap();
            // Types with no title give an empty string rather than an exception.
            if (typeToTextMap.ContainsKey(type))
            {
                // Bit titles are the parent title and the bit text joined by ':', which is the
                // form GetDiagnosticTypeFromRecordTitle splits apart again.
                switch (type)
                {
                    case DiagnosticType.BitLimit:
                        return $"{Resources.IdAbletecLimit}:{Resources.IdBit0}";
                    case DiagnosticType.Bit1Limit:
                        return $"{Resources.IdAbletecLimit}:{Resources.IdBit1}";
                    case DiagnosticType.BitThermal:
                        return $"{Resources.IdAbletecThermal}:{Resources.IdBit0}";
                    case DiagnosticType.Bit1Thermal:
                        return $"{Resources.IdAbletecThermal}:{Resources.IdBit1}";
                    default:
                        return typeToTextMap[type];
                }
            }
            else
                return "";
        }
        //get the record name based on index and type.
        //Empty string if Chassis Based
        public static string GetTextFromDiagnosticType(DiagnosticType dataType, int index)
        {
            // The index is zero based but shown one based, so index 0 of ChTemp gives "<ChTemp
            // title>:1". Chassis readings have no per-channel text.
            if (!DiagnosticManager.IsChassisBased(dataType))
                return String.Format("{0}:{1}", GetRecordTitleFromDiagnosticType(dataType), index + 1);
            else
                return "";
        }

        /// <summary>
        /// Reverses GetRecordTitleFromDiagnosticType and GetTextFromDiagnosticType. A title that is
        /// not recognised gives DiagnosticType 0.
        /// </summary>
        public static DiagnosticType GetDiagnosticTypeFromRecordTitle(String title)
        {
            // This is the value 0 of the enum, returned whenever the title is not recognised.
            DiagnosticType retVal = 0;
            LoadTypeToTextMap();

            String titleMain = title;
            // Cuts off the bracketed suffix together with the one character before '['. For
            // example, "X [2]" becomes "X".
            if (title.IndexOf('[') >= 0)
                titleMain = title.Substring(0, title.IndexOf('[') - 1);

            // Split always returns at least one element, so temp[0] always exists. For a channel
            // title like "T:1", temp[1] is "1" and the base type is returned.
            String[] temp = titleMain.Split(':');
            if (temp.Length >= 1)
            {

                // Gives 0 when the part before ':' is not a known base title.
                retVal = GetDiagnosticTypeFromText(temp[0]);
                if (temp.Length >= 2)
                {
                    // This only applies when the base resolves to Abletec or Thermal. Any other
                    // base with a bit suffix keeps the base type.
                    if (temp[1] == Resources.IdBit0)
                    {
                        switch (retVal)
                        {
                            case DiagnosticType.Abletec:
                                return DiagnosticType.BitLimit;
                            case DiagnosticType.Thermal:
                                return DiagnosticType.BitThermal;
                        }
                    }
                    else if (temp[1] == Resources.IdBit1)
                    {
                        switch (retVal)
                        {
                            case DiagnosticType.Abletec:
                                return DiagnosticType.Bit1Limit;
                            case DiagnosticType.Thermal:
                                return DiagnosticType.Bit1Thermal;
                        }
                    }
                }
            }
            return retVal;
        }

        public static DiagnosticType GetDiagnosticTypeFromText(String text)
        {
            LoadTypeToTextMap();
            // Lookups must match the resource text exactly, including case.
            if (textToTypeMap.ContainsKey(text))
                return textToTypeMap[text];
            else
                return 0;
        }

        /// <summary>
        /// Types not listed here count as per channel.
        /// </summary>
        public static bool IsChassisBased(DiagnosticType type)
        {
            switch (type)
            {
                case DiagnosticType.MicInput:
                case DiagnosticType.ChInputD:
                case DiagnosticType.D2ProtectionChannel:
                case DiagnosticType.D1CompressionLevel:
                case DiagnosticType.ChTotalGain:
                case DiagnosticType.ChTemp:
                case DiagnosticType.Watt:
                case DiagnosticType.ChPercentage:
                    return false;
                case DiagnosticType.ChFIRGain:
                case DiagnosticType.ZynqTemp:
                case DiagnosticType.ChassisWatt:
                case DiagnosticType.ChassisPercentage:
                case DiagnosticType.FanSpeed:
                case DiagnosticType.Abletec:
                case DiagnosticType.BitLimit:
                case DiagnosticType.Bit1Limit:
                case DiagnosticType.Thermal:
                case DiagnosticType.BitThermal:
                case DiagnosticType.Bit1Thermal:
                    return true;
                default:
                    return false;
            }

        }

        /// <summary>
        /// Bit types are drawn on their parent flag's chart, and every other type is drawn on its
        /// own.
        /// </summary>
        public static DiagnosticType GetChartType(DiagnosticType dataType)
        {
            switch (dataType)
            {
                case DiagnosticType.BitLimit:
                case DiagnosticType.Bit1Limit:
                    return DiagnosticType.Abletec;
                case DiagnosticType.BitThermal:
                case DiagnosticType.Bit1Thermal:
                    return DiagnosticType.Thermal;
                default:
                    return dataType;
            }
        }

        public static String GetChannelText(int channel)
        {
            // The channel number is used exactly as given, with no +1 offset, unlike
            // GetTextFromDiagnosticType.
            return $"Ch {channel}";
        }
    }
}
