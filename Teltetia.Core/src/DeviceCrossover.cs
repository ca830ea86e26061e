/*
 * Holds one crossover's settings (type, frequency, sub type, enabled and phase reverse flags, and
 * an Id) as plain properties with no validation. ConvertToDspType copies them into a new
 * CrossoverEq for the device layer.
 */
using System;
using Teltetia.Devices.DspStructures;
using Teltetia.Resource;
using Teltetia.Devices;

namespace Teltetia.Core
{
    /// <summary>
    /// A core-friendly version of crossover
    /// </summary>
    [Serializable]
    public class DeviceCrossover : UniverseEntity
    {
        /// <summary>
        /// Id is not copied by ConvertToDspType, so it identifies the crossover only on this side.
        /// </summary>
        private byte id;
        private CrossoverEqTypes crossoverType;
        private double crossoverFrequency;
        /// <summary>
        /// Held as an int and cast to CrossoverEqSubTypes only at conversion time.
        /// </summary>
        private int crossoverSubType;
        private bool crossoverEnabled;
        private bool crossoverPhaseReverse;

        public byte Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        public CrossoverEqTypes CrossoverType
        {
            get { return this.crossoverType; }
            set { this.crossoverType = value; }
        }

        public double CrossoverFrequency
        {
            get { return this.crossoverFrequency; }
            set { this.crossoverFrequency = value; }
        }

        public int CrossoverSubType
        {
            get { return this.crossoverSubType; }
            set { this.crossoverSubType = value; }
        }

        public bool CrossoverEnabled
        {
            get { return this.crossoverEnabled; }
            set { this.crossoverEnabled = value; }
        }

        public bool CrossoverPhaseReverse
        {
            get { return this.crossoverPhaseReverse; }
            set { this.crossoverPhaseReverse = value; }
        }

        public DeviceCrossover()
        {
        }

        /// <summary>
        /// This copies the settings into a new DSP structure. SubType is cast without a range
        /// check, so it passes through any int unchanged.
        /// </summary>
        public CrossoverEq ConvertToDspType()
        {
            // A fresh structure is built on each call, so edits to the returned CrossoverEq never
            // flow back into this object.
            CrossoverEq newCrossover = new CrossoverEq();

            newCrossover.Frequency = this.CrossoverFrequency;
            newCrossover.Type = this.CrossoverType;
            newCrossover.SubType = (CrossoverEqSubTypes)this.CrossoverSubType;
            // PhaseReverse maps to Phase180 and Enabled maps to IsActive.
            newCrossover.Phase180 = this.CrossoverPhaseReverse;
            newCrossover.IsActive = this.CrossoverEnabled;

            return newCrossover;
        }
    }

}
