namespace Teltetia.Network
{
    #region Using Directives

using System.Collections.Generic;

#endregion
    
    /// <summary>
    /// A <strong>CobraNetDeviceAudioResourceUtilisation</strong> indicates what the audio
    /// requirements are for a device on either a per-device or per-CobraNetHardwareDevice basis,
    /// and provides utility methods for determining what the worst case audio resource utilisation
    /// ( so far as the CobraNet DSP and network utilisation is concerned is?) that the device will
    /// experience given a specific CobraNet firmware build, and given the number of pages outstanding.
    /// </summary>
    public class CobraNetDeviceAudioResourceUtilisation
    {
        /// <summary>
        /// These dictionaries are stored as given, not copied, so a caller who changes its
        /// dictionary later also changes this object.
        /// </summary>
        private readonly Dictionary<int, AudioBundle> audioBeingTransmitted;
        private readonly Dictionary<int, AudioBundle> worstCaseUnicastAudioBeingReceived;
        private readonly string deviceIdentifier;
        private readonly bool deviceUtilisationNeedsToBeConsidered;

        /// <summary>
        /// Creates a new CobraNetDeviceAudioResourceUtilisation.
        /// </summary>
        /// <param name="deviceIdentifier">The device whose resource utilisation is being computed</param>
        /// <param name="deviceUtilisationNeedsToBeConsidered">true/false if the device utilisation really needs to be
        /// considered - used by the caller</param>
        /// <param name="audioBeingTransmitted">The list of all audio being transmitted on the device</param>
        /// <param name="worstCaseAudioBeingReceived">The list of all audio being received on the device, considering receipt of MultiUnicast bundles on the device</param>
        public CobraNetDeviceAudioResourceUtilisation(string deviceIdentifier, bool deviceUtilisationNeedsToBeConsidered, Dictionary<int, AudioBundle> audioBeingTransmitted, Dictionary<int, AudioBundle> worstCaseAudioBeingReceived)
        {
            this.deviceIdentifier = deviceIdentifier;
            this.deviceUtilisationNeedsToBeConsidered = deviceUtilisationNeedsToBeConsidered;
            this.audioBeingTransmitted = audioBeingTransmitted;
            // The received dictionary only holds the unicast part of what is received. Multicast
            // reception is counted elsewhere as a fixed per-device cost.
            this.worstCaseUnicastAudioBeingReceived = worstCaseAudioBeingReceived;
        }

        #region Public Read Only Properties
        public Dictionary<int, AudioBundle> AudioBeingTransmitted
        {
            get { return this.audioBeingTransmitted; }
        }

        /// <summary>
        /// Gets the audio being recieved, only including the unicast component of any received multi-unicast audio.
        /// This is used by the CobraNet Performance Analysis functionality in the world editor to verify
        /// that the system does work in the absolute worst case, and that at the time any System Mute occurs
        /// that page sources don't immediately interrupt their sources and make resources start failing.  If
        /// Multicast pages result from this action, the system is broken, as Multicast pages are guaranteed
        /// to be able to function without any issues.
        /// 
        /// It is never required to know about multicast bundle receipt.
        /// </summary>
        public Dictionary<int, AudioBundle> WorstCaseUnicastAudioBeingReceived
        {
            get { return this.worstCaseUnicastAudioBeingReceived; }
        }

        public string DeviceIdentifier
        {
            get { return this.deviceIdentifier; }
        }
        
        public bool DeviceUtilisationNeedsToBeConsidered
        {
            get { return this.deviceUtilisationNeedsToBeConsidered; }
        }

        #endregion

        #region Public Instance Methods

        /// <summary>
        /// Both dictionaries are copied, but the AudioBundle values inside them are shared with the
        /// original, so changing a bundle shows up in both.
        /// </summary>
        public static CobraNetDeviceAudioResourceUtilisation
            CreateCopyOfCobraNetDeviceAudioResourceUtilisation(CobraNetDeviceAudioResourceUtilisation utilisationToCopy)
        {
            // A null argument, or a null dictionary inside it, throws here.
            return new CobraNetDeviceAudioResourceUtilisation(
                utilisationToCopy.DeviceIdentifier,
                utilisationToCopy.DeviceUtilisationNeedsToBeConsidered,
                new Dictionary<int, AudioBundle>(utilisationToCopy.AudioBeingTransmitted),
                new Dictionary<int, AudioBundle>(utilisationToCopy.WorstCaseUnicastAudioBeingReceived)
                );
        }
        #endregion
    }
}
