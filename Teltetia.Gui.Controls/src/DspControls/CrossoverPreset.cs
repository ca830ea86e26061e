/*
 * Holds one named crossover preset, the unit that XmlSerializer writes to and reads from a .xop
 * file: a name, the filter array and per-channel visibility flags.
 */
using System;
using System.Xml.Serialization;
using Teltetia.Devices.DspStructures;

namespace Teltetia.Gui.Controls.DspControls
{
    [Serializable]
    [XmlRoot(ElementName = "CrossoverPreset", IsNullable = false)]
    public class CrossoverPreset
    {
        /// <summary>
        /// XmlSerializer needs this parameterless constructor to read a preset back.
        /// </summary>
        public CrossoverPreset()
        {}

        public CrossoverPreset(
            String presetName, 
            Teltetia.Devices.DspStructures.CrossoverEq[] eqs,
            Boolean[] visibleChannels)
        {
            _presetName = presetName;
            // The arrays are stored as given, not copied, so callers pass clones when the preset
            // must stay independent of the table.
            _eqs = eqs;
            _visibleChannel = visibleChannels;
        }

        #region Public Methods

        public String PresetName
        {
            get { return _presetName; }
            set { _presetName = value; }
        }

        public Teltetia.Devices.DspStructures.CrossoverEq[] Eqs
        {
            get { return _eqs; }
            set { _eqs = value; }
        }

        public Boolean[] VisibleChannels
        {
            get { return _visibleChannel; }
            set { _visibleChannel = value; }
        }

        #endregion

        // Instance variable portion.
        #region Private Instance Members
        
        private Teltetia.Devices.DspStructures.CrossoverEq[] _eqs;
        private Boolean[] _visibleChannel;
        /// <summary>
        /// Defaults to empty, so a preset built without a name has an empty name rather than null.
        /// </summary>
        private String _presetName = "";

        #endregion
    }
}
