/*
 * Holds the settings of one amplifier channel as plain fields behind get/set properties: identity,
 * compressor/limiter values, final trim with its control handle, and the biquad EQ array. The
 * setters here only store the value. PropertyChanged is raised through OnPropertyChanged, which
 * the subclasses call with a property name.
 */
using System.ComponentModel;
using Teltetia.Core;
using Teltetia.Devices.DspStructures;

namespace Teltetia.Gui.Controls.DevicePanels
{
    /// <summary>
    /// Screen-side settings shared by amplifier input and output channels: the channel's number,
    /// name and description, its compressor/limiter, final trim and biquad EQs. Property changes
    /// are reported through PropertyChanged by the subclasses.
    /// </summary>
    public abstract class AmplifierChannelBase : INotifyPropertyChanged
    {
        private byte channelId;
        private string name;
        private string description;
        private double compLimitAttack;
        private bool compLimitEnabled;
        private double compLimitRatio;
        private double compLimitRelease;
        private double compLimitThreshold;
        private bool compLimitSoftKnee;
        private double finalTrim;
        private ControlHandle finalTrimControlHandle;
        /// <summary>
        /// Starts as an empty array, not null, so a channel that never had its EQs assigned can
        /// still be enumerated. The setter accepts whatever array it is given.
        /// </summary>
        private BiquadEq[] biquadEqs = new BiquadEq[0];

        public event PropertyChangedEventHandler PropertyChanged;

        public byte ChannelId
        {
            get { return channelId; }
            // Setting a value here raises no event. Notifying listeners is left to a subclass
            // calling OnPropertyChanged.
            set { channelId = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public double CompLimitAttack
        {
            get { return compLimitAttack; }
            set { compLimitAttack = value; }
        }

        public bool CompLimitEnabled
        {
            get { return compLimitEnabled; }
            set { compLimitEnabled = value; }
        }

        public double CompLimitRatio
        {
            get { return compLimitRatio; }
            set { compLimitRatio = value; }
        }

        public double CompLimitRelease
        {
            get { return compLimitRelease; }
            set { compLimitRelease = value; }
        }

        public double CompLimitThreshold
        {
            get { return compLimitThreshold; }
            set { compLimitThreshold = value; }
        }

        public bool CompLimitSoftKnee
        {
            get { return compLimitSoftKnee; }
            set { compLimitSoftKnee = value; }
        }

        public double FinalTrim
        {
            get { return finalTrim; }
            set { finalTrim = value; }
        }

        public ControlHandle FinalTrimControlHandle
        {
            get { return finalTrimControlHandle; }
            set { finalTrimControlHandle = value; }
        }

        public BiquadEq[] BiquadEqs
        {
            get { return biquadEqs; }
            set { biquadEqs = value; }
        }

        protected void OnPropertyChanged(string propertyName)
        {
            // With no subscribers nothing is raised. The name is passed on exactly as given, so a
            // subclass must supply the real property name for bindings to match it.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
