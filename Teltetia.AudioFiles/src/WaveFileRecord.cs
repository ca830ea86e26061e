/*
 * Holds the basic properties of a wave file (sample rate, bits per sample, channel count, length
 * in milliseconds and format tag) as plain settable values, with no validation or calculation.
 */
using System;

namespace Teltetia.AudioFiles
{
    public class WaveFileRecord
    {
        private int sampleRate;
        private int bitsPerSample = 0;
        private int numChannels = 0;
        private int length = 0;
        private UInt16 formatTag = 0;

        public WaveFileRecord()
        {
        }

        //Non-default constructor
        public WaveFileRecord(int rate, int bits, int channels)
        {
            sampleRate = rate;
            bitsPerSample = bits;
            numChannels = channels;
        }



        public int SampleRate
        {
            get
            {
                return sampleRate;
            }
            set
            {
                sampleRate = value;
            }
        }
        public int BitsPerSample
        {
            get
            {
                return bitsPerSample;
            }
            set
            {
                bitsPerSample = value;
            }
        }
        public int NumChannels
        {
            get
            {
                return numChannels;
            }
            set
            {
                numChannels = value;
            }
        }
        /// <summary>
        /// Stores whatever value it is given. It is not derived from the other fields.
        /// </summary>
        public int LengthInMilliSecs
        {
            get
            {
                return length;
            }
            set
            {
                length = value;
            }
        }

        public UInt16 FormatTag
        {
            get
            {
                return formatTag;
            }
            set
            {
                formatTag = value;
            }
        }
    }
}
