#region Using

using System;
using System.Collections.Generic;

using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Controls.Meters;
using Teltetia.Network.Metering;
using Teltetia.Resource;


#endregion






namespace Teltetia.Gui
{
    public partial class DanTestForm : BaseWindowView, IMACLevelMeteringSink
    {
        /// <summary>
        /// The results containing decoded symbols at each packet seen.
        /// </summary>
        private class SymbolDecodeResults
        {
            private List<bool> validDecodes;
            private List<char> decodedSymbols;
            /// <summary>
            /// Builds two lists of equal length, one entry per metering word, so index i in both
            /// refers to the same packet.
            /// </summary>
            public SymbolDecodeResults(bool lowRange, List<uint> meteringData)
            {
                validDecodes = new List<bool>(meteringData.Count);
                decodedSymbols = new List<char>(meteringData.Count);

                foreach (uint data in meteringData)
                {
                    // lowRange selects the upper 16 bits of each word; otherwise the lower 16 bits
                    // are read.
                    if (lowRange)
                    {
                        // If the low range has the valid flag set
                        if ((data & 0xFFFF0000) > 0)
                        {
                            // Any set bit in the upper half counts as a valid decode, not only a
                            // dedicated flag bit.
                            validDecodes.Add(true);

                            // Get the byte value that holds the signal symbol
                            byte symbolCode = (byte)((data & 0x00FF0000) >> 16);
                            // The symbol code is an offset from 'A', so code 0 gives 'A' and code
                            // 2 gives 'C'; codes past 25 run beyond 'Z' into other characters.
                            decodedSymbols.Add((char)(Convert.ToInt32('A') + symbolCode));
                        }
                        else
                        {
                            validDecodes.Add(false);
                            // 'X' marks a packet with nothing in the chosen half, so an invalid
                            // slot still keeps its place in the list.
                            decodedSymbols.Add('X');
                        }
                    }                        
                    else // assume cleaning up the top symbol
                    {
                        // If the low range has the valid flag set
                        if ((data & 0xFFFF) > 0)
                        {
                            validDecodes.Add(true);

                            // Get the byte value that holds the signal symbol
                            byte symbolCode = (byte)(data & 0x00FF);
                            // Only the low byte is used here, while validity is tested on the full
                            // low 16 bits, so 0x0100 counts as valid and decodes to 'A'.
                            decodedSymbols.Add((char)(Convert.ToInt32('A') + symbolCode));
                        }
                        else
                        {
                            validDecodes.Add(false);
                            decodedSymbols.Add('X');
                        }
                    }
                }
            }


            #region Properties

            public List<char> DecodedSymbols
            {
                get {return decodedSymbols; }
            }
            public List<bool> ValidDecodes
            {
                get {return validDecodes; }
            }
            #endregion
        }
        /// <summary>
        /// The results containing only the filtered symbols.
        /// </summary>
        private class SymbolFilteringResults
        {
            private List<byte> symbolCounts;
            private List<char> filteredSymbols;
            /// <summary>
            /// Zero words are skipped, so these lists can be shorter than meteringData and do not
            /// line up with packet positions.
            /// </summary>
            public SymbolFilteringResults(List<uint> meteringData)
            {
                symbolCounts = new List<byte>(meteringData.Count);
                filteredSymbols = new List<char>(meteringData.Count);

                foreach (uint data in meteringData)
                {
                    // Check for meaningful data.
                    if (data > 0)
                    {
                        // Get the byte value that holds the signal symbol
                        byte symbolCode = (byte)((data & 0x0000FF00)>>8);
                        // Codes 0 to 10 map to 'A' to 'K'; anything above becomes 'X'. For
                        // example, word 0x0305 gives symbol 'D' with count 5.
                        if (symbolCode > 10)
                            filteredSymbols.Add('X');
                        else
                            filteredSymbols.Add((char)(Convert.ToInt32('A') + symbolCode));

                        // The count comes from the low byte and is added for every non-zero word,
                        // so both lists always stay the same length.
                        symbolCounts.Add((byte)(data & 0x00FF));
                    }
                }
            }
            #region Properties

            public List<char> DecodedSymbols
            {
                get { return filteredSymbols; }
            }
            public List<byte> SymbolCounts
            {
                get { return symbolCounts; }
            }
            #endregion
        }


        #region RMSMeteringDataSink

        /// <summary>
        /// Provides a metering sink component to gather metering data.
        /// </summary>
        private class RMSMeteringSink : IMeteringSink
        {
            // The meters display components that will display the RMS data.
            private Meter[] meters;

            // Member variables used for debugging and message logging.
            private byte world;           // The world to match against with any network messages
            private DeviceTypeId device;  // The target device to match with any network messages

            /// <summary>
            /// The meters array is stored as given; NotifyMeteringDataArrived indexes 0 to 3, so it
            /// needs at least four entries.
            /// </summary>
            public RMSMeteringSink(Meter[] meters, byte world, DeviceTypeId device)
            {
                this.meters = meters;
                this.world = world;
                this.device = device;
            }

            #region IMeteringSink Members

            /// Interface function used to gather the target device and to make matches with the incoming RMS data.
            public DeviceTypeId GetMeteringTargetDevice()
            {
                return device;
            }

            /// Interface function used to publish metering data to its associated components.
            public void NotifyMeteringDataArrived(List<BaseMeteringData> meterData)
            {
                // The count is incremented but never read.
                int count = 0;
                foreach (BaseMeteringData data in meterData)
                {
                    // Check to see if this data is simple metering data.
                    SimpleMeteringData md = data as SimpleMeteringData;
                    if (md != null)
                    {
                        // Assign the RMS values to the appropriate meters.
                        if (md.DataType == MeteringDataTypes.RMSData4Chan)
                        {
                            // Meter channels are numbered from 1 while the array is numbered from
                            // 0.
                            meters[0].Value = md.GetFloatingPointMeterChannelValue(1);
                            meters[1].Value = md.GetFloatingPointMeterChannelValue(2);
                            meters[2].Value = md.GetFloatingPointMeterChannelValue(3);
                            meters[3].Value = md.GetFloatingPointMeterChannelValue(4);
                        }
                        count++;
                    }
                }
            }
            /// <summary>
            /// Reports activity only until StopMetering clears the meters; after that this returns
            /// false.
            /// </summary>
            public bool IsMeteringSinkStillShowingMetering()
            {
                // Simple meters are always active.  Should inhibit sending metering approrpiately.
                return (meters != null);
            }


            /// Gets the world id associated with the metering sink.
            public byte WorldId { get { return world; } }

            /// Gets the metering mask.  Not used here.
            public uint GetMeteringMask()
            {
                return 0;
            }

            /// Clears any references by the metering sink.
            public void StopMetering()
            {
                // Clear meter references.
                meters = null;
            }

            #endregion
        }
        #endregion

    }
}
