/*
 * Loads, edits, analyses and rewrites 16-bit PCM wave files that can carry two extra subchunks,
 * SGPSSubchunk and TextAssociationSubchunk. The constructors load the RIFF structure through the
 * base class, then UpdateSGPSReferences caches those two subchunks in fields that the Set methods,
 * Save and NormaliseAudioData all read. Save and NormaliseAudioData write the RIFF header, then
 * the format, data and optional subchunks in that order to a temporary file, streaming sample data
 * from the original file. Loudness work is meant to run in sequence: ComputeRMSOfAudioData gives
 * the level and extremes, WillNormalisationClip tests a scaling factor against those extremes, and
 * NormaliseAudioData applies it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Teltetia.RIFF;
using Teltetia.RIFF.Wave;
using System.IO;
using Teltetia.Resource;
using Teltetia.BinaryUtils;

namespace Teltetia.AudioFiles
{
    public class TeltetiaWaveFile : WaveFileContainer
    {
        public const ushort BitsPerSample = 16;
        public const ushort NumChannels = 1;
        /// <summary>
        /// Samples strictly between these two levels (-7 to 7) count as silence and are left out of
        /// the RMS sum.
        /// </summary>
        private const short PositiveSilenceLevel = 8;
        private const short NegativeSilenceLevel = -8;

        /// <summary>
        /// Used as the size of every I/O buffer, and also as the size of the normalisation lookup
        /// table, where 65536 is exactly the number of distinct 16-bit sample values.
        /// </summary>
        private const int bufferSize = 65536;

        private SGPSSubchunk sgpsSubchunk;
        private TextAssociationSubchunk textAssociationSubchunk;

        #region Constructors

        // Load from file
        public TeltetiaWaveFile(String fileName) : base(fileName, false)
        {
            // Must run after base construction, so the cached subchunk fields match the subchunks
            // just loaded.
            UpdateSGPSReferences();
        }

        // Load from file, but with existing RiffChunk (prevents duplicate load from disk)
        public TeltetiaWaveFile(String fileName, WaveFileRIFFChunk riffChunk) : base(fileName, riffChunk)
        {
            UpdateSGPSReferences();
        }


        #endregion

        public int LengthInMilliseconds
        {
            get
            {
                if (FormatSubchunk != null && DataSubchunk != null)
                {
                    // Works out to SubchunkSize * 1000 / (SampleRate * BlockAlign); for example,
                    // 16000 bytes at 8000 Hz with BlockAlign 2 gives 16000 * 0.125 * 0.5 = 1000
                    // ms.
                    return (int)((float)DataSubchunk.SubchunkSize
                        * (1000.0f / (float)FormatSubchunk.SampleRate)
                        * (8.0f / (FormatSubchunk.BlockAlign * 8.0f)));
                }
                else
                {
                    // -1 signals that the format or data subchunk was not loaded.
                    return -1;
                }
            }
        }

        public string TextAssociation
        {
            get
            {
                if (textAssociationSubchunk != null)
                {
                    return textAssociationSubchunk.Text;
                }
                else
                {
                    return String.Empty;
                }
            }
        }

        public SGPSSubchunk SgpsSubchunk
        {
            get
            {
                return sgpsSubchunk;
            }
        }

        public TextAssociationSubchunk TextAssociationSubchunk
        {
            get
            {
                return textAssociationSubchunk;
            }
        }

        private void UpdateSGPSReferences()
        {
            // Both fields are cleared first so a file without these subchunks leaves them null; if
            // a subchunk type appears more than once, the last one found wins.
            sgpsSubchunk = null;
            textAssociationSubchunk = null;

            if (RIFFChunk != null)
            {
                foreach(Subchunk subchunk in RIFFChunk.Subchunks)
                {
                    if (subchunk is SGPSSubchunk)
                    {
                        sgpsSubchunk = (SGPSSubchunk)subchunk;
                    }
                    else if(subchunk is TextAssociationSubchunk)
                    {
                        textAssociationSubchunk = (TextAssociationSubchunk)subchunk;
                    }
                }
            }
        }

        public void SetAudioFileType(uint audioFileType)
        {
            if(sgpsSubchunk == null)
            {
                //No SGPS chunk in file - create one
                sgpsSubchunk = new SGPSSubchunk(audioFileType);
            }
            else
            {
                //Exiting SGPS chunk in file - only need to set its audio file type property
                sgpsSubchunk.AudioFileType = audioFileType;
            }

            // The Contains check keeps repeated calls from adding the same subchunk twice;
            // RIFFChunk must not be null here.
            if(!RIFFChunk.Subchunks.Contains(sgpsSubchunk))
            {
                RIFFChunk.Subchunks.Add(sgpsSubchunk);
            }
        }

        public void SetTextAssociation(string text)
        {
            if(textAssociationSubchunk == null)
            {
                textAssociationSubchunk = new TextAssociationSubchunk(text);
            }
            else
            {
                textAssociationSubchunk.Text = text;
            }

            // As in SetAudioFileType, this adds the subchunk only on first use, so updating the
            // text on later calls only changes the existing object.
            if (!RIFFChunk.Subchunks.Contains(textAssociationSubchunk))
            {
                RIFFChunk.Subchunks.Add(textAssociationSubchunk);
            }
        }

        public void Save(uint audioFileType)
        {
            //Save to new file
            string tempFileName = System.IO.Path.GetTempFileName();

            try
            {
                // Output goes to a temporary file because WriteDataChunk still reads sample bytes
                // from FileName while the new file is being written; the original is replaced only
                // after all writes succeed.
                System.IO.File.Copy(FileName, tempFileName, true);

                using (System.IO.FileStream outputFileStream = System.IO.File.Create(tempFileName, bufferSize))
                {
                    using (System.IO.BinaryWriter outputFileBinaryWriter = new System.IO.BinaryWriter(outputFileStream))
                    {
                        //Write our SGPS Subchunk
                        SetAudioFileType(audioFileType);

                        //Write our RIFF Chunk
                        RIFFChunk.WriteBytes(outputFileBinaryWriter);

                        //Write our Format Subchunk
                        FormatSubchunk.WriteBytes(outputFileBinaryWriter);

                        //Write our Data Subchunk
                        DataSubchunk.WriteBytes(outputFileBinaryWriter);

                        //Write our data from the original file if it hasn't been yet
                        if (DataSubchunk.Loaded == false)
                        {
                            // When the samples were not loaded into memory, they are copied
                            // straight from the original file after the data header.
                            WriteDataChunk(outputFileBinaryWriter);
                        }

                        //Write our SGPS Subchunk
                        sgpsSubchunk.WriteBytes(outputFileBinaryWriter);

                        // Write out our TextAssociation subchunk if we've got one
                        if(textAssociationSubchunk != null)
                        {
                            textAssociationSubchunk.WriteBytes(outputFileBinaryWriter);
                        }
                    }
                }
                //Copy temp file over original one
                System.IO.File.Copy(tempFileName, FileName, true);
            }
            finally
            {
                // Runs even if writing or the final copy throws, so the temporary file is always
                // removed.
                System.IO.File.Delete(tempFileName);
            }
        }

        private void WriteDataChunk(BinaryWriter writer)
        {
            byte[] buffer = new byte[bufferSize];
            using(FileStream stream = System.IO.File.OpenRead(FileName))
            {
                // DataSubchunk.Offset is treated as the file position of the first sample byte.
                stream.Seek(DataSubchunk.Offset, SeekOrigin.Begin);

                int totalBytesRead = 0;

                int bytesRead = stream.Read(buffer, 0, bufferSize);

                while ( bytesRead > 0)
                {
                    totalBytesRead += bytesRead;
                    // The total may pass SubchunkSize, because the file can hold bytes after the
                    // data. With SubchunkSize 100000 and 65536-byte reads, the first read writes
                    // 65536 bytes, and the second writes only 100000 - 65536 = 34464. Reads after
                    // that give a negative count and write nothing until end of file.
                    if (totalBytesRead > DataSubchunk.SubchunkSize)
                    {
                        int bytesToWrite = Convert.ToInt32(DataSubchunk.SubchunkSize - (totalBytesRead - bytesRead));
                        if (bytesToWrite > 0)
                        {
                            writer.Write(buffer, 0, bytesToWrite);
                        }
                    }
                    else
                    {
                        writer.Write(buffer, 0, bytesRead);
                    }

                    bytesRead = stream.Read(buffer, 0, bufferSize);
                }
            }
            buffer = null;
        }

        /// <summary>
        /// Builds a complete wave file in memory with subchunks in the order format, data, SGPS,
        /// text association. When swapBytes is true, rawData is byte-swapped in place, so the
        /// caller's array is changed.
        /// </summary>
        public static byte[] GenerateWaveFileFromRawData(byte[] rawData, bool swapBytes, uint sampleRate, byte sgpsAudioFileType, string textAssociation)
        {
            if (swapBytes)
            {
                EndianSwap16BitWaveData(rawData);
            }

            var chunks = new List<Subchunk>();

            var formatSubchunk = new FormatSubchunk(1, 1, sampleRate, 16);
            chunks.Add(formatSubchunk);

            var dataSubchunk = new DataSubchunk(rawData);
            chunks.Add(dataSubchunk);

            var sgpsSubchunk = new SGPSSubchunk(sgpsAudioFileType);
            chunks.Add(sgpsSubchunk);

            var textAssociationSubchunk = new TextAssociationSubchunk(textAssociation);
            chunks.Add(textAssociationSubchunk);

            var riffChunk = new WaveFileRIFFChunk(chunks);

            using (var stream = new MemoryStream())
            {
                using (var writer = new BinaryWriter(stream))
                {
                    // The RIFF header is written first, then each subchunk in list order, so the
                    // output layout follows the order in which the chunks were added above.
                    riffChunk.WriteBytes(writer);

                    foreach (Subchunk subchunk in riffChunk.Subchunks)
                    {
                        subchunk.WriteBytes(writer);
                    }
                }
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Reverses each byte pair to switch 16-bit samples between big- and little-endian order.
        /// Because each step touches data[i + 1], data must have an even length.
        /// </summary>
        private static void EndianSwap16BitWaveData(byte[] data)
        {
            for (int i = 0; i < data.Length; i += 2)
            {
                byte temp = data[i];
                data[i] = data[i + 1];
                data[i + 1] = temp;
            }
        }

        /// <summary>
        /// Reads samples through reader, not from FileName, so reader must be open on this file. It
        /// returns false, with all outputs zero, when the data is empty or not 16-bit, or when
        /// every sample is silence.
        /// </summary>
        public bool ComputeRMSOfAudioData(out double rmsIndBFS, out short maxSample, out short minSample, BinaryReader reader)
        {
            rmsIndBFS = 0.0;
            maxSample = 0;
            minSample = 0;

            // samples must be in 16-bit PCM format
            if (DataSubchunk.SubchunkSize > 0 && FormatSubchunk.BitsPerSample == 16 )
            {
                double samplesCount = 0;
                double sumSamples = 0;
                double rms = 0;

                long dataCount = 0;

                byte[] buffer = new byte[bufferSize];

                // Starting at the opposite extremes means the first sample read replaces both
                // values.
                maxSample = short.MinValue;
                minSample = short.MaxValue;

                reader.BaseStream.Seek(DataSubchunk.Offset, SeekOrigin.Begin);

                long dataEnd = DataSubchunk.Offset + DataSubchunk.SubchunkSize;

                while(reader.BaseStream.Position < dataEnd)
                {
                    // The last read stops at dataEnd, so bytes after the data are not counted.
                    int bytesRead = reader.Read(buffer, 0, (int)Math.Min(bufferSize, dataEnd - reader.BaseStream.Position));

                    if (bytesRead <= 0)
                    {
                        break;
                    }

                    for (int sampleIndex = 0; sampleIndex < bytesRead; sampleIndex+=2)
                    {
                        short sample = LittleEndian.ExtractInt16(buffer, sampleIndex);

                        if(sample > maxSample)
                        {
                            maxSample = sample;
                        }

                        if(sample < minSample)
                        {
                            minSample = sample;
                        }

                        // Min and max cover every sample, but only samples at or beyond ±8 add to
                        // the RMS sum and count.
                        if ((sample >= PositiveSilenceLevel) || (sample <= NegativeSilenceLevel))
                        {
                            sumSamples += (sample * sample);
                            dataCount++;
                        }
                    }
                }

                samplesCount = Convert.ToDouble(short.MaxValue);

                // If no sample passed the silence test, this is 0/0, which gives NaN and leads to
                // a false return.
                rms = Math.Sqrt(sumSamples / dataCount);

                if (double.IsNaN(rms))
                {
                    return false;
                }

                // Converts to dB relative to full scale (32767); for example, an RMS of 3276.7
                // gives 20 * log10(0.1) = -20 dB.
                rmsIndBFS = 20.0f * Math.Log10( rms / samplesCount);

                return true;
            }
            return false;
        }

        /// <summary>
        /// Writes a scaled copy of the file to a new temporary file and returns its path, which the
        /// caller then owns. It returns null for empty or non-16-bit data. reader must be open on
        /// this file.
        /// </summary>
        public string NormaliseAudioData(double scalingFactor, BinaryReader reader)
        {
            if (DataSubchunk.SubchunkSize > 0 && FormatSubchunk.BitsPerSample == 16)
            {
                int index = 0;

                int[] lookup = new int[bufferSize];

                //16 bit - signed ints
                for (int i = Int16.MinValue; i <= Int16.MaxValue; i++)
                {
                    // Index 0 holds sample -32768 and index 65535 holds 32767. For example, with
                    // factor 1.5, sample 1000 sits at index 33768 and maps to 1500, rounded by
                    // Convert.ToInt32.
                    lookup[index] = Convert.ToInt32(scalingFactor * i);
                    index++;
                }


                string newFileName = System.IO.Path.GetTempFileName();

                byte[] buffer = new byte[bufferSize];

                using (System.IO.FileStream outputFileStream = System.IO.File.Create(newFileName, bufferSize))
                {
                    using (System.IO.BinaryWriter outputFileBinaryWriter = new System.IO.BinaryWriter(outputFileStream))
                    {
                        //Write our RIFF Chunk
                        RIFFChunk.WriteBytes(outputFileBinaryWriter);

                        //Write our Format Subchunk
                        FormatSubchunk.WriteBytes(outputFileBinaryWriter);

                        //Write our Data Subchunk
                        DataSubchunk.WriteBytes(outputFileBinaryWriter);


                        //Read data from file, adjust volume across samples
                        reader.BaseStream.Seek(DataSubchunk.Offset, SeekOrigin.Begin);
                        int totalSamples = 0;
                        int bytesRead = 1;
                        // Writing stops after exactly SubchunkSize / 2 samples, so the data length
                        // matches the header already written and trailing file bytes are skipped.
                        uint totalSamples2 = DataSubchunk.SubchunkSize/2;
                        while (bytesRead > 0)
                        {
                            bytesRead = reader.Read(buffer, 0, bufferSize);
                            if(bytesRead > 0)
                            {
                                for (int j = 0; j < bytesRead; j += 2)
                                {
                                    Int16 word = BitConverter.ToInt16(buffer, j);
                                    // Subtracting Int16.MinValue shifts the signed sample into the
                                    // 0 to 65535 table range.
                                    word = (Int16)lookup[word - Int16.MinValue];

                                    outputFileBinaryWriter.Write(word);
                                    totalSamples++;

                                    if (totalSamples == totalSamples2)
                                    {
                                        // Setting -1 ends the outer while loop as well as the
                                        // inner for loop.
                                        bytesRead = -1;
                                        break;
                                    }
                                }
                            }
                        }

                        if (sgpsSubchunk != null)
                        {
                            sgpsSubchunk.WriteBytes(outputFileBinaryWriter);
                        }

                        // Write out our TextAssociation subchunk if we've got one
                        if (textAssociationSubchunk != null)
                        {
                            textAssociationSubchunk.WriteBytes(outputFileBinaryWriter);
                        }
                    }
                }

                return newFileName;
            }

            return null;
        }

        /// <summary>
        /// Scales the extremes from ComputeRMSOfAudioData. For example, maxSample 20000 with factor
        /// 2 gives 40000, which is above 32767, so the result is true. It throws for any bit depth
        /// other than 16.
        /// </summary>
        public bool WillNormalisationClip(double scalingFactor, short maxSample, short minSample)
        {
            //16 bit - signed ints
            if (FormatSubchunk.BitsPerSample == 16)
            {
                int maxSampleScaled = Convert.ToInt32(scalingFactor * maxSample);
                int minSampleScaled = Convert.ToInt32(scalingFactor*minSample);

                if (maxSampleScaled > 32767 || minSampleScaled < -32768)
                {
                    return true;
                }

                return false;
            }
            else
            {
                throw new NotSupportedException("Only 16-bit Wave Files are supported");
            }

        }

   }
}
