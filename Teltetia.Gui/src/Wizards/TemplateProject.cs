using System;
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Resource;

namespace Teltetia.Gui.Wizards
{
    /// <summary>
    /// This class is used to track how many of a given type of device template to create in the project wizard.
    /// When a device template is created, the count should be decremented to aviod duplciating the device.
    /// </summary>
    [Serializable]
    public class DeviceTypeInfo
    {
        /// <summary>
        /// The device template type
        /// </summary>
        public WizardTemplateType DeviceType { get; set; }

        /// <summary>
        /// The type of the device as a string
        /// </summary>
        public string KnownDeviceType
        {
            // The display text comes from the enum's description, so renaming a description
            // changes what appears in the grid.
            get { return EnumHelper.GetDescription(DeviceType); }
        }

        /// <summary>
        /// This is the category of the device type, used to create categories in the grid control.
        /// </summary>
        public string Category { get; set; }

        /// <summary>
        /// Specifies the group index so we know where in the grid the categories should be started on a new line.
        /// </summary>
        public int GroupIndex { get; set; }

        /// <summary>
        /// The number of devices for the matching type
        /// </summary>
        public int Value { get; set; }

        /// <summary>
        /// Returns a list of the supported device types.
        /// </summary>
        public static List<DeviceTypeInfo> GetTemplateTypes()
        {
            // Entries are listed in display order. GroupIndex starts at 0 and goes up by one with
            // each new Category, so a new type has to be placed among others of the same category
            // and given their index.
            List<DeviceTypeInfo> templates = new List<DeviceTypeInfo>();

            DeviceTypeInfo templateDS4 = new DeviceTypeInfo();
            templateDS4.DeviceType = WizardTemplateType.DS4;
            templateDS4.Category = "Inputs";
            templateDS4.GroupIndex = 0;
            // Value defaults to 0, meaning no devices of this type are created unless the user
            // enters a count.
            templateDS4.Value = 0;
            templates.Add(templateDS4);

            DeviceTypeInfo templateDS10 = new DeviceTypeInfo();
            templateDS10.DeviceType = WizardTemplateType.DS10;
            templateDS10.Category = "Inputs";
            templateDS10.GroupIndex = 0;
            templateDS10.Value = 0;
            templates.Add(templateDS10);

            DeviceTypeInfo templateWS4 = new DeviceTypeInfo();
            templateWS4.DeviceType = WizardTemplateType.WS4;
            templateWS4.Category = "Inputs";
            templateWS4.GroupIndex = 0;
            templateWS4.Value = 0;
            templates.Add(templateWS4);

            DeviceTypeInfo templateWS10 = new DeviceTypeInfo();
            templateWS10.DeviceType = WizardTemplateType.WS10;
            templateWS10.Category = "Inputs";
            templateWS10.GroupIndex = 0;
            templateWS10.Value = 0;
            templates.Add(templateWS10);

            DeviceTypeInfo templateEWS4 = new DeviceTypeInfo();
            templateEWS4.DeviceType = WizardTemplateType.EWS4;
            templateEWS4.Category = "Inputs";
            templateEWS4.GroupIndex = 0;
            templateEWS4.Value = 0;
            templates.Add(templateEWS4);

            DeviceTypeInfo templateEWS10 = new DeviceTypeInfo();
            templateEWS10.DeviceType = WizardTemplateType.EWS10;
            templateEWS10.Category = "Inputs";
            templateEWS10.GroupIndex = 0;
            templateEWS10.Value = 0;
            templates.Add(templateEWS10);

            DeviceTypeInfo templateVI6 = new DeviceTypeInfo();
            templateVI6.DeviceType = WizardTemplateType.VI6;
            templateVI6.Category = "Inputs";
            templateVI6.GroupIndex = 0;
            templateVI6.Value = 0;
            templates.Add(templateVI6);

            DeviceTypeInfo templateVI8 = new DeviceTypeInfo();
            templateVI8.DeviceType = WizardTemplateType.VI8;
            templateVI8.Category = "Inputs";
            templateVI8.GroupIndex = 0;
            templateVI8.Value = 0;
            templates.Add(templateVI8);

            DeviceTypeInfo templateVoIP1 = new DeviceTypeInfo();
            templateVoIP1.DeviceType = WizardTemplateType.VoIP1;
            templateVoIP1.Category = "Inputs";
            templateVoIP1.GroupIndex = 0;
            templateVoIP1.Value = 0;
            templates.Add(templateVoIP1);

            DeviceTypeInfo templatePOTS1 = new DeviceTypeInfo();
            templatePOTS1.DeviceType = WizardTemplateType.POTS1;
            templatePOTS1.Category = "Inputs";
            templatePOTS1.GroupIndex = 0;
            templatePOTS1.Value = 0;
            templates.Add(templatePOTS1);

            DeviceTypeInfo templateVA2060 = new DeviceTypeInfo();
            templateVA2060.DeviceType = WizardTemplateType.VA2060;
            templateVA2060.Category = "Outputs";
            templateVA2060.GroupIndex = 1;
            templateVA2060.Value = 0;
            templates.Add(templateVA2060);

            DeviceTypeInfo templateVA2060e = new DeviceTypeInfo();
            templateVA2060e.DeviceType = WizardTemplateType.VA2060e;
            templateVA2060e.Category = "Outputs";
            templateVA2060e.GroupIndex = 1;
            templateVA2060e.Value = 0;
            templates.Add(templateVA2060e);

            DeviceTypeInfo templateVA4030 = new DeviceTypeInfo();
            templateVA4030.DeviceType = WizardTemplateType.VA4030;
            templateVA4030.Category = "Outputs";
            templateVA4030.GroupIndex = 1;
            templateVA4030.Value = 0;
            templates.Add(templateVA4030);

            DeviceTypeInfo templateVA4030e = new DeviceTypeInfo();
            templateVA4030e.DeviceType = WizardTemplateType.VA4030e;
            templateVA4030e.Category = "Outputs";
            templateVA4030e.GroupIndex = 1;
            templateVA4030e.Value = 0;
            templates.Add(templateVA4030e);

            DeviceTypeInfo templateVA8600 = new DeviceTypeInfo();
            templateVA8600.DeviceType = WizardTemplateType.VA8600;
            templateVA8600.Category = "Outputs";
            templateVA8600.GroupIndex = 1;
            templateVA8600.Value = 0;
            templates.Add(templateVA8600);

            DeviceTypeInfo templateVA8150CV = new DeviceTypeInfo();
            templateVA8150CV.DeviceType = WizardTemplateType.VA8150CV;
            templateVA8150CV.Category = "Outputs";
            templateVA8150CV.GroupIndex = 1;
            templateVA8150CV.Value = 0;
            templates.Add(templateVA8150CV);

            DeviceTypeInfo templateVA4300CV = new DeviceTypeInfo();
            templateVA4300CV.DeviceType = WizardTemplateType.VA4300CV;
            templateVA4300CV.Category = "Outputs";
            templateVA4300CV.GroupIndex = 1;
            templateVA4300CV.Value = 0;
            templates.Add(templateVA4300CV);
            
            DeviceTypeInfo templateVO4 = new DeviceTypeInfo();
            templateVO4.DeviceType = WizardTemplateType.VO4;
            templateVO4.Category = "Outputs";
            templateVO4.GroupIndex = 1;
            templateVO4.Value = 0;
            templates.Add(templateVO4);

            DeviceTypeInfo templateLSI = new DeviceTypeInfo();
            templateLSI.DeviceType = WizardTemplateType.LSI;
            templateLSI.Category = "Controllers";
            templateLSI.GroupIndex = 2;
            templateLSI.Value = 0;
            templates.Add(templateLSI);

            DeviceTypeInfo templateLSI16e = new DeviceTypeInfo();
            templateLSI16e.DeviceType = WizardTemplateType.LSI16e;
            templateLSI16e.Category = "Controllers";
            templateLSI16e.GroupIndex = 2;
            templateLSI16e.Value = 0;
            templates.Add(templateLSI16e);
            
            DeviceTypeInfo templateANC = new DeviceTypeInfo();
            templateANC.DeviceType = WizardTemplateType.ANC;
            templateANC.Category = "Controllers";
            templateANC.GroupIndex = 2;
            templateANC.Value = 0;
            templates.Add(templateANC);
            
            DeviceTypeInfo templateWR1 = new DeviceTypeInfo();
            templateWR1.DeviceType = WizardTemplateType.WR1;
            templateWR1.Category = "Controllers";
            templateWR1.GroupIndex = 2;
            templateWR1.Value = 0;
            templates.Add(templateWR1);
            
            DeviceTypeInfo templateMS1 = new DeviceTypeInfo();
            templateMS1.DeviceType = WizardTemplateType.MS1;
            templateMS1.Category = "Processors";
            templateMS1.GroupIndex = 3;
            templateMS1.Value = 0;
            templates.Add(templateMS1);

            DeviceTypeInfo templateTts = new DeviceTypeInfo();
            templateTts.DeviceType = WizardTemplateType.TTS1;
            templateTts.Category = "Processors";
            templateTts.GroupIndex = 3;
            templateTts.Value = 0;
            templates.Add(templateTts);

            // From here on, Value holds the number of items to generate, such as page codes, zones
            // or sequences, rather than hardware devices.
            DeviceTypeInfo templatePageCodes = new DeviceTypeInfo();
            templatePageCodes.DeviceType = WizardTemplateType.PageCodes;
            templatePageCodes.Category = "Page Codes";
            templatePageCodes.GroupIndex = 4;
            templatePageCodes.Value = 0;
            templates.Add(templatePageCodes);

            DeviceTypeInfo templateEmergencyPageCodes = new DeviceTypeInfo();
            templateEmergencyPageCodes.DeviceType = WizardTemplateType.EmergencyPageCodes;
            templateEmergencyPageCodes.Category = "Page Codes";
            templateEmergencyPageCodes.GroupIndex = 4;
            templateEmergencyPageCodes.Value = 0;
            templates.Add(templateEmergencyPageCodes);
            
            DeviceTypeInfo templateZones = new DeviceTypeInfo();
            templateZones.DeviceType = WizardTemplateType.Zones;
            templateZones.Category = "Zones";
            templateZones.GroupIndex = 5;
            templateZones.Value = 0;
            templates.Add(templateZones);

            DeviceTypeInfo templateEmergencyZones = new DeviceTypeInfo();
            templateEmergencyZones.DeviceType = WizardTemplateType.EmergencyZones;
            templateEmergencyZones.Category = "Zones";
            templateEmergencyZones.GroupIndex = 5;
            templateEmergencyZones.Value = 0;
            templates.Add(templateEmergencyZones);

            DeviceTypeInfo templateTTSSequences = new DeviceTypeInfo();
            templateTTSSequences.DeviceType = WizardTemplateType.TTSSequences;
            templateTTSSequences.Category = "TTS Sequences";
            templateTTSSequences.GroupIndex = 6;
            templateTTSSequences.Value = 0;
            templates.Add(templateTTSSequences);
 
            DeviceTypeInfo templateRecordedAnnouncements = new DeviceTypeInfo();
            templateRecordedAnnouncements.DeviceType = WizardTemplateType.RecordedAnnouncements;
            templateRecordedAnnouncements.Category = "Scheduler";
            templateRecordedAnnouncements.GroupIndex = 7;
            templateRecordedAnnouncements.Value = 0;
            templates.Add(templateRecordedAnnouncements);

            // This last entry does not hold a count. Value is a level setting, and its default of
            // -30 is negative, unlike every other entry.
            DeviceTypeInfo templateLevel = new DeviceTypeInfo();
            templateLevel.DeviceType = WizardTemplateType.OutputChannelLevel;
            templateLevel.Category = "Miscellaneous";
            templateLevel.GroupIndex = 8;
            // Code that reads Value as a count must skip this entry. Otherwise -30 will be treated
            // as a number of items to create.
            templateLevel.Value = -30;
            templates.Add(templateLevel);

            return templates;
        }
    }

    /// <summary>
    /// This class specifies the template device information.
    /// It is serializable so we can save the templates imported to later reuse the information.
    /// </summary>
    [Serializable]
    public class TemplateProject
    {
        /// <summary>
        /// The collection of templates to create
        /// </summary>
        public List<DeviceTypeInfo> DeviceTemplate { get; set; }

        /// <summary>
        /// Flag indicating whether zones are to be automatically assigned to page codes
        /// </summary>
        public bool AssignZonesToPageCodes { get; set; }

        /// <summary>
        /// Flag indicating whether zones are to be automatically assigned to background channels
        /// </summary>
        public bool AssignZonesToBackgroundChannels { get; set; }

        /// <summary>
        /// Flag indicating whether zones are to be automatically assigned to output devices such as amplifiers
        /// </summary>
        public bool AssignZonesToOutputDevices { get; set; }

        /// <summary>
        /// Flag indicating whether page codes are to be automatically assigned to paging inputs such as WS10 microphones
        /// </summary>
        public bool AssignPageCodesToPagingStations { get; set; }

        /// <summary>
        /// Flag indicating whether emergency page codes are to be automatically assigned to paging inputs such as WS10 microphones
        /// </summary>
        public bool AssignEmergencyPageCodesToPagingStations { get; set; }

        /// <summary>
        /// Flag indicating whether emergency page code zones should be added to all non-emergency page codes.
        /// 
        /// For example, if there is an emergency page code that contains zones 1,2 and 3, then every non-emergency page code will get
        /// zones 1,2 and 3 added to those zones already assigned.  This is a safety feature to ensure that normal page codes also get the
        /// benefit of the emergency page code zone paging functionality.
        /// </summary>
        public bool AssignEmergencyZonesToPageCodes { get; set; }

        /// <summary>
        /// Flag indicating whether zones should be automatically assigned to any WR1 control inputs.  Since a WR1 has all 32 supported
        /// contacts available (they're not direct inputs/outputs) we need a way to safely assume what the output zones should be.
        /// </summary>
        public bool AssignZonesToWR1 { get; set; }

        /// <summary>
        /// Flag indicating whether a VTP user is to be created for every paging station such as a WS10 mic.
        /// </summary>
        public bool CreateVTPUser { get; set; }

        /// <summary>
        /// Flag indicating whether device assignments will be done in an incremental way.
        /// 
        /// For example, if the assignment of zones 1 thru 32 are to be assigned to output devices, then the first output device will be assigned
        /// zone 1, the second output device (such as an amplifier) will be assigned zone 2, etc.
        /// </summary>
        public bool IncrementalAssignment { get; set; }
    }
}
