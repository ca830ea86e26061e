/*
 * Stores the settings of a voice-activity detector as plain values. These are a peak flag, attack
 * and release for both the detector and the hold stage, a threshold, and on and off debounce
 * delays. The class has no logic; its only rules are the field initialisers. A new instance has
 * hold attack and hold release of 1, threshold -30 and both delays 500, with peak off and detector
 * attack and release at 0.
 */
using System;
using Teltetia.Devices;
using Teltetia.Network;

namespace Teltetia.Core
{
    [Serializable]
    public class Vox : WorldEntity
    {
        #region Private members
        bool peakEnabled;
        float detectorAttack;
        /// <summary>
        /// The DetectorRelease property reads and writes this field. Binary serialization through
        /// [Serializable] stores the field under the name spelled here, so renaming the field
        /// changes the stored form.
        /// </summary>
        float detectorRelase;
        float holdAttack = 1;
        float holdRelease = 1;
        /// <summary>
        /// Nothing in this class limits the threshold range; -30 is only the starting value.
        /// </summary>
        float threshold = -30;
        /// <summary>
        /// Both debounce delays are unsigned, so they cannot be negative, and both start at 500.
        /// </summary>
        uint debouncerDelayOn = 500;
        uint debouncerDelayOff = 500;
        #endregion // Private members

        #region Properties
        /// <summary>
        /// Is peak enabled 
        /// </summary>
        public bool PeakEnabled
        {
            get { return this.peakEnabled; }
            set { this.peakEnabled = value; }
        }

        /// <summary>
        /// detector attack
        /// </summary>
        public float DetectorAttack
        {
            get { return this.detectorAttack; }
            set { this.detectorAttack = value; }
        }

        /// <summary>
        /// detector release
        /// </summary>
        public float DetectorRelease
        {
            get { return this.detectorRelase; }
            set { this.detectorRelase = value; }
        }

        /// <summary>
        /// Hold attack
        /// </summary>
        public float HoldAttack
        {
            get { return this.holdAttack; }
            set { this.holdAttack = value; }
        }

        /// <summary>
        /// Hold release
        /// </summary>
        public float HoldRelease
        {
            get { return this.holdRelease; }
            set { this.holdRelease = value; }
        }

        /// <summary>
        /// threshold
        /// </summary>
        public float Threshold
        {
            get { return this.threshold; }
            set { this.threshold = value; }
        }

        /// <summary>
        /// Door bell on delay
        /// </summary>
        public uint DebouncerDelayOn
        {
            get { return this.debouncerDelayOn; }
            set { this.debouncerDelayOn = value; }
        }

        /// <summary>
        /// Door bell off delay
        /// </summary>
        public uint DebouncerDelayOff
        {
            get { return this.debouncerDelayOff; }
            set { this.debouncerDelayOff = value; }
        }
        #endregion // Properties

        /// <summary>
        /// Constructor
        /// </summary>
        public Vox()
        {
        }
    }
}
