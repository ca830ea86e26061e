/*
 * Carries one band's new centre frequency and bandwidth, identified by its band index, as event
 * data; the values are fixed by the constructor and exposed through read-only properties.
 */
using System;

namespace Teltetia.Gui.Controls
{
    public class CentreFrequencyChanged : EventArgs
    {
        private int bandIndex;
        private float centreFrequency;
        private float bandWidth;

        /// <summary>
        /// Stores the arguments exactly as given, with no range or sign checks.
        /// </summary>
        public CentreFrequencyChanged(int bandIndex, float centreFrequency, float bandWidth)
        {
            this.bandIndex = bandIndex;
            this.centreFrequency = centreFrequency;
            this.bandWidth = bandWidth;
        }

        public int BandIndex
        {
            get { return bandIndex; }
        }

        public float CentreFrequency
        {
            get { return centreFrequency; }
        }

        public float BandWidth
        {
            get { return bandWidth; }
        }
    }
}
