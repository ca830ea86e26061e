/*
 * Defines the data behind preset files. BiquadPreset pairs a name with an array of BiquadEq
 * filters and is what each .bqp file holds, while PresetList is a list of those presets with an
 * extra file-name property.
 */
using System;
using System.Xml.Serialization;
using Teltetia.Devices.DspStructures;

namespace Teltetia.Gui.Controls.DspControls
{
    [Serializable()]
    [XmlRootAttribute(ElementName="BiquadEq", IsNullable=false)] 
    public class PresetList : System.Collections.Generic.List<BiquadPreset>
    {
        string _presetFileName = "";

        public PresetList()
        {
        }

        public string PresetFileName
        {
            get
            {
                return _presetFileName;
            }
            set
            {
                _presetFileName = value;
            }
        }
    }

    /// <summary>
    /// The parameterless constructor and public read-write properties let XmlSerializer create it
    /// and fill it.
    /// </summary>
    [Serializable()]
    [XmlRootAttribute(ElementName = "BiquadPreset", IsNullable = false)]
    public class BiquadPreset
    {
        string _presetName = "";
        BiquadEq[] _eqs;

        public BiquadPreset()
        {
        }

        public BiquadPreset(string presetName, BiquadEq[] eqs)
        {
            _presetName = presetName;
            // Stores the given array reference as it is.
            _eqs = eqs;
        }

        public string PresetName
        {
            get
            {
                return _presetName;
            }

            set
            {
                _presetName = value;
            }
        }

        public BiquadEq[] Eqs
        {
            get
            {
                return _eqs;
            }
            set
            {
                _eqs = value;
            }
        }
    }
}
