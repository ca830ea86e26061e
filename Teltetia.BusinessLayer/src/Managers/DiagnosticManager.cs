/*
 * Maps device diagnostic types to the data a display needs: value ranges, unit labels, the types a
 * device model records, localized record titles and the way back, whether a type is per chassis,
 * and how types group into charts. The two lookup dictionaries start as null and are filled by
 * LoadTypeToTextMap, which each title method calls first, so no call order is needed from outside.
 * Abletec limit and Abletec thermal each split into two bit series. GetChartType folds a bit type
 * into its chart type, and GetChartSeriesDiagnosticType expands it again. Titles for bit series
 * take the form chart text, colon, bit text, and GetDiagnosticTypeFromRecordTitle parses that form
 * back.
 */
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
        /// Maps each type to its localized text. It stays null until the first title call. The four
        /// bit types share only two texts: both Bit0 types map to IdBit0 and both Bit1 types map to
        /// IdBit1.
        /// </summary>
        private static Dictionary<DiagnosticType, String> typeToTextMap;
        /// <summary>
        /// Reverse of typeToTextMap, from text to type, with the bit entries left out. A shared bit
        /// text would be added as a duplicate key, and Dictionary.Add throws on duplicate keys.
        /// </summary>
        private static Dictionary<String, DiagnosticType> textToTypeMap;

        /// <summary>
        /// Check if the device type support the specific diagnostics
        /// </summary>
        /// <param name="deviceType"></param>
        /// <returns></returns>

        public static bool SupportsDiagnostic(DeviceType deviceType)
        {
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
            // Returns the upper bound when max is true (the default) and the lower bound
            // otherwise. The bit types such as AbletecLimit_Bit0 are not listed here, so they fall
            // through to the default case.
            switch (type)
            {
                case DiagnosticType.InputLevel:
                    {
                        if (max == true)
                            return 10;
                        else
                            return -110;
                    }
                case DiagnosticType.OutputLevel:
                    {
                        if (max == true)
                            return 10;
                        else
                            return -110;
                    }
                case DiagnosticType.D2ProtectChannel:
                    {
                        if (max == true)
                            return 1;
                        else
                            return 0;
                    }
                case DiagnosticType.D2CompressionLevel:
                    {
                        if (max == true)
                            return 0;
                        else
                            return -25;
                    }
                case DiagnosticType.TotalChannelDerating:
                    {
                        if (max == true)
                            return 0;
                        else
                            return -6;
                    }
                case DiagnosticType.ChassisDerating:
                    {
                        if (max == true)
                            return 0;
                        else
                            return -12;
                    }
                case DiagnosticType.ChannelTemperature:
                    {
                        if (max == true)
                            return 125;
                        else
                            return 0;
                    }
                case DiagnosticType.ZynqTemperature:
                    {
                        if (max == true)
                            return 100;
                        else
                            return 0;
                    }
                case DiagnosticType.ChannelPower:
                    {
                        if (max == true)
                            return 350;
                        else
                            return 0;
                    }
                case DiagnosticType.ChassisPower:
                    {
                        if (max == true)
                            return 1300;
                        else
                            return 0;
                    }
                case DiagnosticType.EnergyReserveChassis:
                    {
                        if (max == true)
                            return 100;
                        else
                            return 0;
                    }
                case DiagnosticType.EnergyReserveChannel:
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
                // Both Abletec chart types run from 0 to 1, so each bit series drawn on these
                // charts fits that scale.
                case DiagnosticType.AbletecLimit:
                case DiagnosticType.AbletecThermal:
                    {
                        if (max == true)
                            return 1;
                        else
                            return 0;
                    }
                // Any unlisted type gets the range 0 to 0.1. For example,
                // GetRangeValue(AbletecThermal_Bit1) returns 0.1f and
                // GetRangeValue(AbletecThermal_Bit1, false) returns 0, so the span is never zero.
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
            // Unit suffix for display. D2ProtectChannel, every Abletec type and any unlisted type
            // fall to the default and get an empty string.
            switch (type)
            {
                case DiagnosticType.InputLevel:
                case DiagnosticType.OutputLevel:
                case DiagnosticType.ChassisDerating:
                case DiagnosticType.D2CompressionLevel:
                case DiagnosticType.TotalChannelDerating:
                    {
                        return "dB";
                    }
                case DiagnosticType.ChannelTemperature:
                case DiagnosticType.ZynqTemperature:
                    {
                        return "C";
                    }
                case DiagnosticType.ChannelPower:
                case DiagnosticType.ChassisPower:
                    {
                        return "W";
                    }
                case DiagnosticType.EnergyReserveChassis:
                case DiagnosticType.EnergyReserveChannel:
                case DiagnosticType.FanSpeed:
                    {
                        return "%";
                    }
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
            // A new list is built on each call. Any device type other than the two listed returns
            // an empty list, never null. Entries keep the order in which they are added.
            List<DiagnosticType> retVal = new List<DiagnosticType>();

            if (deviceType == DeviceType.VA8150CV || deviceType == DeviceType.VA4300CV)
            {
                retVal.Add(DiagnosticType.InputLevel);
                retVal.Add(DiagnosticType.OutputLevel);
                retVal.Add(DiagnosticType.D2ProtectChannel);
                retVal.Add(DiagnosticType.D2CompressionLevel);
                retVal.Add(DiagnosticType.TotalChannelDerating);
                retVal.Add(DiagnosticType.ChassisDerating);
                retVal.Add(DiagnosticType.ChannelTemperature);
                retVal.Add(DiagnosticType.ZynqTemperature);
                retVal.Add(DiagnosticType.ChannelPower);
                retVal.Add(DiagnosticType.ChassisPower);
                retVal.Add(DiagnosticType.EnergyReserveChassis);
                retVal.Add(DiagnosticType.EnergyReserveChannel);
                retVal.Add(DiagnosticType.FanSpeed);

                // The bit types are listed instead of AbletecLimit and AbletecThermal, so each bit
                // becomes its own record. GetChartType maps a bit type back to the chart that
                // draws it.
                retVal.Add(DiagnosticType.AbletecLimit_Bit0);
                retVal.Add(DiagnosticType.AbletecLimit_Bit1);

                retVal.Add(DiagnosticType.AbletecThermal_Bit0);
                retVal.Add(DiagnosticType.AbletecThermal_Bit1);
            }

            return retVal;
        }

        /// <summary>
        /// Load the internal dictionary (static object for all instance to map between diagnostic type and text)
        /// </summary>
        private static void LoadTypeToTextMap()
        {
            // The null check builds the map only once. Later calls skip straight to the
            // reverse-map check.
            if (typeToTextMap == null)
            {
                typeToTextMap = new Dictionary<DiagnosticType, String>();

                typeToTextMap.Add(DiagnosticType.InputLevel, Resources.IdInputLevel);
                typeToTextMap.Add(DiagnosticType.OutputLevel, Resources.IdOutputLevel);

                typeToTextMap.Add(DiagnosticType.D2ProtectChannel, Resources.IdD2ProtectionChannel);
                typeToTextMap.Add(DiagnosticType.D2CompressionLevel, Resources.IdD2CompressionLevel);
                typeToTextMap.Add(DiagnosticType.TotalChannelDerating, Resources.IdTotalChannelDerating);
                typeToTextMap.Add(DiagnosticType.ChassisDerating, Resources.IdChassisDerating);

                typeToTextMap.Add(DiagnosticType.ChannelTemperature, Resources.IdChannelTemperature);
                typeToTextMap.Add(DiagnosticType.ZynqTemperature, Resources.IdZynqTemperature);

                typeToTextMap.Add(DiagnosticType.ChannelPower, Resources.IdChannelPower);
                typeToTextMap.Add(DiagnosticType.ChassisPower, Resources.IdChassisPower);

                typeToTextMap.Add(DiagnosticType.EnergyReserveChassis, Resources.IdEnergyReserveChassis);
                typeToTextMap.Add(DiagnosticType.EnergyReserveChannel, Resources.IdEnergyReserveChannel);
                typeToTextMap.Add(DiagnosticType.FanSpeed, Resources.IdFanSpeed);

                // The combined chart types keep their own texts here. Only these texts can be
                // found again through textToTypeMap.
                typeToTextMap.Add(DiagnosticType.AbletecLimit, Resources.IdAbletecLimit);
                typeToTextMap.Add(DiagnosticType.AbletecLimit_Bit0, Resources.IdBit0);
                typeToTextMap.Add(DiagnosticType.AbletecLimit_Bit1, Resources.IdBit1);
                typeToTextMap.Add(DiagnosticType.AbletecThermal, Resources.IdAbletecThermal);
                typeToTextMap.Add(DiagnosticType.AbletecThermal_Bit0, Resources.IdBit0);
                typeToTextMap.Add(DiagnosticType.AbletecThermal_Bit1, Resources.IdBit1);
            }

            // Built from typeToTextMap, so it has to run after the block above has filled that
            // map.
            if (textToTypeMap == null)
            {
                textToTypeMap = new Dictionary<string, DiagnosticType>();

                foreach (KeyValuePair<DiagnosticType, string> pair in typeToTextMap)
                {
                    // The bit texts are skipped because each one appears under two keys. Every
                    // other text must be unique, or Add throws ArgumentException the first time
                    // the map is built.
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
            // Fills both maps on first use, so the lookups below never see null.
            LoadTypeToTextMap();
            // A type with no entry gives an empty title instead of throwing.
            if (typeToTextMap.ContainsKey(type))
            {
                switch (type)
                {
                    // Bit types get a two-part title of chart text, colon, bit text.
                    // GetDiagnosticTypeFromRecordTitle splits on that colon to tell the two bits
                    // apart.
                    case DiagnosticType.AbletecLimit_Bit0:
                        return $"{Resources.IdAbletecLimit}:{Resources.IdBit0}";
                    case DiagnosticType.AbletecLimit_Bit1:
                        return $"{Resources.IdAbletecLimit}:{Resources.IdBit1}";
                    case DiagnosticType.AbletecThermal_Bit0:
                        return $"{Resources.IdAbletecThermal}:{Resources.IdBit0}";
                    case DiagnosticType.AbletecThermal_Bit1:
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
            // Per-channel types get a one-based channel suffix. For example, ChannelPower with
            // index 0 gives the ChannelPower text followed by ":1". Chassis-based types get an
            // empty string.
            if (!DiagnosticManager.IsChassisBased(dataType))
                return String.Format("{0}:{1}", GetRecordTitleFromDiagnosticType(dataType), index + 1);
            else
                return "";
        }

        /// <summary>
        /// Reverses GetRecordTitleFromDiagnosticType. When the first part of the title matches no
        /// text, the enum's zero value comes back.
        /// </summary>
        public static DiagnosticType GetDiagnosticTypeFromRecordTitle(String title)
        {
            DiagnosticType retVal = 0;
            LoadTypeToTextMap();

            String titleMain = title;
            // Cuts the title at '[' and also drops the one character just before it. For example,
            // "A:B [2]" becomes "A:B".
            if (title.IndexOf('[') >= 0)
                titleMain = title.Substring(0, title.IndexOf('[') - 1);

            // String.Split returns at least one element. The first element is the main text and
            // the optional second one is the bit text.
            String[] temp = titleMain.Split(':');
            if (temp.Length >= 1)
            {

                // Only the texts in textToTypeMap are found here. A bare bit text matches nothing,
                // because bit entries were left out of that map.
                retVal = GetDiagnosticTypeFromText(temp[0]);
                if (temp.Length >= 2)
                {
                    // A second part turns into a bit type only when it equals a bit text and the
                    // main type is an Abletec chart type. Otherwise, for example with a channel
                    // title such as "X:1", the second part is ignored and the main type is
                    // returned.
                    if (temp[1] == Resources.IdBit0)
                    {
                        switch (retVal)
                        {
                            case DiagnosticType.AbletecLimit:
                                return DiagnosticType.AbletecLimit_Bit0;
                            case DiagnosticType.AbletecThermal:
                                return DiagnosticType.AbletecThermal_Bit0;
                        }
                    }
                    else if (temp[1] == Resources.IdBit1)
                    {
                        switch (retVal)
                        {
                            case DiagnosticType.AbletecLimit:
                                return DiagnosticType.AbletecLimit_Bit1;
                            case DiagnosticType.AbletecThermal:
                                return DiagnosticType.AbletecThermal_Bit1;
                        }
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Gives the enum's zero value for unknown text, and also for a bit text on its own.
        /// </summary>
        public static DiagnosticType GetDiagnosticTypeFromText(String text)
        {
            LoadTypeToTextMap();
            if (textToTypeMap.ContainsKey(text))
                return textToTypeMap[text];
            else
                return 0;
        }

        public static bool IsChassisBased(DiagnosticType type)
        {
            // A false result makes GetTextFromDiagnosticType add a channel index, and a true
            // result makes it return an empty string. Unlisted types fall to false and so count as
            // per channel.
            switch (type)
            {
                case DiagnosticType.InputLevel:
                case DiagnosticType.OutputLevel:
                case DiagnosticType.D2ProtectChannel:
                case DiagnosticType.D2CompressionLevel:
                case DiagnosticType.TotalChannelDerating:
                case DiagnosticType.ChannelTemperature:
                case DiagnosticType.ChannelPower:
                case DiagnosticType.EnergyReserveChannel:
                    return false;
                case DiagnosticType.ChassisDerating:
                case DiagnosticType.ZynqTemperature:
                case DiagnosticType.ChassisPower:
                case DiagnosticType.EnergyReserveChassis:
                case DiagnosticType.FanSpeed:
                case DiagnosticType.AbletecLimit:
                case DiagnosticType.AbletecLimit_Bit0:
                case DiagnosticType.AbletecLimit_Bit1:
                case DiagnosticType.AbletecThermal:
                case DiagnosticType.AbletecThermal_Bit0:
                case DiagnosticType.AbletecThermal_Bit1:
                    return true;
                default:
                    return false;
            }

        }

        /// <summary>
        /// Folds each bit type into the chart type it is drawn on. Every other type is its own
        /// chart type.
        /// </summary>
        public static DiagnosticType GetChartType(DiagnosticType dataType)
        {
            switch (dataType)
            {
                case DiagnosticType.AbletecLimit_Bit0:
                case DiagnosticType.AbletecLimit_Bit1:
                    return DiagnosticType.AbletecLimit;
                case DiagnosticType.AbletecThermal_Bit0:
                case DiagnosticType.AbletecThermal_Bit1:
                    return DiagnosticType.AbletecThermal;
                default:
                    return dataType;
            }
        }

        /// <summary>
        /// The series drawn on the chart of a chart type: the two bit types for the Abletec limit
        /// and thermal charts, and the type itself for every other chart (the reverse of
        /// GetChartType).
        /// </summary>
        public static DiagnosticType[] GetChartSeriesDiagnosticType(DiagnosticType chartType)
        {
            switch (chartType)
            {
                case DiagnosticType.AbletecLimit:
                    return new DiagnosticType[] { DiagnosticType.AbletecLimit_Bit0, DiagnosticType.AbletecLimit_Bit1 };
                case DiagnosticType.AbletecThermal:
                    return new DiagnosticType[] { DiagnosticType.AbletecThermal_Bit0, DiagnosticType.AbletecThermal_Bit1 };
                default:
                    // A new one-element array is returned on each call, so the caller may change
                    // it freely.
                    return new DiagnosticType[] { chartType };
            }
        }

        /// <summary>
        /// No offset is applied, so channel 3 gives "Ch 3", while GetTextFromDiagnosticType adds
        /// one to its index.
        /// </summary>
        public static String GetChannelText(int channel)
        {
            return $"Ch {channel}";
        }
    }
}
